/*
 * Checks that the home page shows one page of ten units with a link to page 2. It also checks that
 * the last page holds the newest unit with its initials, then calls pyHelper directly.
 */
using System.Text.RegularExpressions;
using ShopPrice.Helper;
using Xunit;

namespace ShopPrice.Tests
{
    [Collection("site")]
    public class UnitListTests
    {
        private readonly SiteFixture site;

        public UnitListTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void HomePageListsTenUnitsAndThePagerLinksToTheRest()
        {
            for (int i = 1; i <= 11; i++)
                Assert.Equal("true", site.Post("ShopUnit.mvc/AddShopUnit", "Unit", "列表" + i + "号", "Position", "一楼"));

            string home = site.Get("");
            // Each listed unit is a <tr> whose first child is a <td>, so this counts the rows on
            // the page: 10 at 10 per page.
            Assert.Equal(10, Regex.Matches(home, "<tr>\\s*<td>").Count);
            Assert.DoesNotContain("列表11号", home);
            Assert.Contains("<a href=\"/ShopUnit.mvc/SearchUnit/2\">", home);

            string last = site.LastPage();
            Assert.Contains("列表11号", last);
            Assert.Contains("LB11H", last);
            Assert.Contains("<a href=\"/ShopUnit.mvc/SearchUnit/1\">", last);
            // Default.aspx must render exactly the same page as the site root.
            Assert.Equal(home, site.Get("Default.aspx"));
        }

        [Fact]
        public void FirstLettersComeFromTheGB2312CodesOfChineseCharacters()
        {
            Assert.Equal("BJSD", pyHelper.GetFirstLetter("北京商店"));
            // ASCII letters and digits are single bytes in GB2312, so they pass through and only
            // 区号 becomes QH.
            Assert.Equal("A1QH", pyHelper.GetFirstLetter("A1区号"));
            Assert.Null(pyHelper.GetFirstLetter(null));
        }
    }
}
