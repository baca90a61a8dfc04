using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ShopPrice.Tests
{
    /// <summary>
    /// Starts the site with start.sh on a port of its own, over a copy of src/ with a fresh database,
    /// and speaks HTTP to it with one session cookie.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Fixed port. It must be free before the tests start.
        /// </summary>
        private const int Port = 8091;
        private readonly Process site;
        private readonly HttpClient client;

        public SiteFixture()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "start.sh"))) repo = Path.GetDirectoryName(repo);
            string folder = Path.Combine(Path.GetTempPath(), "shopprice-test");
            // The site runs from a temporary copy without App_Data. Each run starts with an empty
            // database, and the source tree is never written.
            Process.Start("bash", $"-c \"rm -rf {folder} && cp -r {repo}/src {folder} && rm -rf {folder}/App_Data\"").WaitForExit();
            site = Process.Start(new ProcessStartInfo("bash", $"{repo}/start.sh {Port} {folder}") { UseShellExecute = false });
            // One CookieContainer carries the session cookie across requests. The search tests
            // rely on it to keep the filter.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
            {
                BaseAddress = new Uri($"http://127.0.0.1:{Port}/")
            };
            // Polls up to 120 times, one second apart. A refused connection surfaces from .Result
            // as AggregateException, and a non-success status also keeps waiting.
            for (int i = 0; i < 120; i++, Thread.Sleep(1000))
            {
                try { if (client.GetAsync("").Result.IsSuccessStatusCode) return; }
                catch (AggregateException) { }
            }
            throw new Exception("the site did not start");
        }

        public string Get(string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Posts a form: fields are name, value, name, value…
        /// </summary>
        public string Post(string url, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            response.EnsureSuccessStatusCode();
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The last page of the unit list, which holds the unit added last
        /// </summary>
        public string LastPage()
        {
            // The page count comes from the "共N页" text on the home page.
            return Get("ShopUnit.mvc/SearchUnit/" + Regex.Match(Get(""), "共(\\d+)页").Groups[1].Value);
        }

        public void Dispose()
        {
            client.Dispose();
            // kill signals the bash process that runs start.sh. Then the fixture waits for it to
            // exit.
            Process.Start("kill", site.Id.ToString()).WaitForExit();
            site.WaitForExit();
        }
    }

    /// <summary>
    /// All test classes share one site and one database, and xUnit runs a collection's tests one at
    /// a time. Tests must not assume an empty list.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
