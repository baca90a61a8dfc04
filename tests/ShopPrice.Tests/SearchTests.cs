/*
 * Exercises the unit search over HTTP through the shared site fixture. Search posts the three
 * filter fields to the first results page, and Total reads the row count shown as 共N条. Unit names
 * are unique to each test because every class in the site collection shares one database.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace ShopPrice.Tests
{
    [Collection("site")]
    public class SearchTests
    {
        private readonly SiteFixture site;

        public SearchTests(SiteFixture site) { this.site = site; }

        private string Search(string unit, string position = "", string businessScope = "")
        {
            // Empty fields are sent rather than left out, and the pager test relies on this to
            // clear the kept filter.
            return site.Post("ShopUnit.mvc/SearchUnit/1", "Unit", unit, "Position", position, "Business_Scope", businessScope);
        }

        private static string Total(string page)
        {
            // Answers an empty string when the page shows no count.
            return Regex.Match(page, "共(\\d+)条").Groups[1].Value;
        }

        [Fact]
        public void SearchReturnsTheUnitsThatMatchPartOfEachField()
        {
            site.Post("ShopUnit.mvc/AddShopUnit", "Unit", "查询一店", "Position", "东区", "Business_Scope", "水果");
            site.Post("ShopUnit.mvc/AddShopUnit", "Unit", "查询二店", "Position", "西区", "Business_Scope", "蔬菜");

            string byName = Search("询一");
            // The search answer is a fragment for the ajax update target, not a whole layout page.
            Assert.DoesNotContain("<html", byName);
            Assert.Contains("查询一店", byName);
            Assert.Equal("1", Total(byName));
            // Unit and position filters are both applied: 查询 matches both stores but 西 only the
            // second, so the total is 1.
            string byPosition = Search("查询", "西"), byBusinessScope = Search("", "", "水果");
            Assert.Contains("查询二店", byPosition);
            Assert.Equal("1", Total(byPosition));
            Assert.Contains("查询一店", byBusinessScope);
            Assert.Equal("1", Total(byBusinessScope));
        }

        [Fact]
        public void AjaxPagerKeepsTheFilterUntilTheFieldIsSentEmpty()
        {
            for (int i = 1; i <= 11; i++)
                site.Post("ShopUnit.mvc/AddShopUnit", "Unit", "翻页" + i + "号");

            string first = Search("翻页");
            Assert.Equal("11", Total(first));
            // 11 matches at 10 per page leave the 11th for page 2.
            Assert.DoesNotContain("翻页11号", first);
            Assert.Contains("data-ajax=\"true\" data-ajax-method=\"Post\" data-ajax-mode=\"replace\" data-ajax-update=\"#divupdate\" href=\"/ShopUnit.mvc/SearchUnit/2\"", first);

            // A post without fields still gives all 11 matches, so the last filter carries over
            // between requests.
            string second = site.Post("ShopUnit.mvc/SearchUnit/2");
            Assert.Equal("11", Total(second));
            Assert.Contains("翻页11号", second);

            // Posting an empty unit clears the kept filter, so the total equals the unfiltered
            // home page.
            Assert.Equal(Total(site.Get("")), Total(Search("")));
        }

        [Fact]
        public void SearchThatMatchesNothingShowsNoPager()
        {
            Assert.DoesNotContain("renvevik_mvc_pager", Search("没有这个单位"));
        }
    }
}
