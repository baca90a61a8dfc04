/*
 * Checks adding, editing and deleting units and looking them up by initials, all through the site.
 * Each unit is read back from the rendered list with Row, and the CheckBox helper is called
 * directly. Add expects the literal answer true and finds the new row on the last page, because
 * the list is ordered by numID.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ShopPrice.Helper;
using Xunit;

namespace ShopPrice.Tests
{
    [Collection("site")]
    public class ShopUnitTests
    {
        private readonly SiteFixture site;

        public ShopUnitTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The row of the list that holds the unit, as its fields in order: unit|initials|position|scope|numID|…
        /// </summary>
        private static string Row(string page, string unit)
        {
            // Matches one table row that contains the unit in quotes, such as an input value. The
            // ((?!</tr>).)* parts keep the match inside a single row, and Singleline lets them
            // cross line breaks.
            string row = Regex.Match(page, "<tr>((?!</tr>).)*\"" + unit + "\"((?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // Each match fills only one of its two groups, so concatenating them yields either the
            // input value or the cell text, e.g. 杭州酒店|HZJD|二楼|餐饮 followed by the numID.
            return string.Join("|", Regex.Matches(row, "value=\"([^\"]*)\"|<td>([^<]+)</td>").Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value));
        }

        /// <summary>
        /// Adds a unit and answers its row on the last page of the list
        /// </summary>
        private string Add(string unit, string position = "一楼", string businessScope = "百货")
        {
            Assert.Equal("true", site.Post("ShopUnit.mvc/AddShopUnit", "Unit", unit, "Position", position, "Business_Scope", businessScope));
            return Row(site.LastPage(), unit);
        }

        [Fact]
        public void AddedUnitsAreListedWithTheirInitials()
        {
            Assert.Contains("添加单位", site.Get("ShopUnit.mvc/AddShopUnit"));
            Assert.StartsWith("杭州酒店|HZJD|二楼|餐饮|", Add("杭州酒店", "二楼", "餐饮"));
            Assert.StartsWith("苏州商场|SZSC|三楼|服装|", Add("苏州商场", "三楼", "服装"));
        }

        [Fact]
        public void AddingAUnitWithoutANameAnswersFalse()
        {
            Assert.Equal("false", site.Post("ShopUnit.mvc/AddShopUnit", "Unit", "", "Position", "一楼"));
        }

        [Fact]
        public void EditStoresTheNewValuesAndInitials()
        {
            // Field 4 of the row is the numID.
            string id = Add("编辑前").Split('|')[4];
            // A GET to Edit must answer a non-success status, which EnsureSuccessStatusCode turns
            // into an exception; only the POST below edits the unit.
            Assert.ThrowsAny<System.Exception>(() => site.Get("ShopUnit.mvc/Edit?E.numID=" + id + "&E.Unit=GET"));
            site.Post("ShopUnit.mvc/Edit", "E.numID", id, "E.Unit", "编辑后", "E.Position", "五楼", "E.Business_Scope", "家电");
            string page = site.LastPage();
            Assert.DoesNotContain("编辑前", page);
            // The initials are recomputed from the new name: 编辑后 gives BJH.
            Assert.StartsWith("编辑后|BJH|五楼|家电|" + id + "|", Row(page, "编辑后"));
        }

        [Fact]
        public void DeleteRemovesTheUnit()
        {
            string id = Add("删除我").Split('|')[4];
            string page = site.LastPage();
            // The delete link posts by ajax and reloads the page on success.
            Assert.Contains("data-ajax-method=\"Post\" data-ajax-success=\"location.reload()\" href=\"/ShopUnit.mvc/Delete?numID=" + id, page);
            // As with Edit, a GET must fail and leave the unit in the list.
            Assert.ThrowsAny<System.Exception>(() => site.Get("ShopUnit.mvc/Delete?numID=" + id));
            Assert.Contains("删除我", site.LastPage());
            site.Post("ShopUnit.mvc/Delete?numID=" + id);
            Assert.DoesNotContain("删除我", site.LastPage());
        }

        [Fact]
        public void SearchByPYAnswersTheUnitsWhoseInitialsBeginWithQ()
        {
            Add("无锡商场");
            Assert.Contains("\"Unit\":\"无锡商场\",\"Unit_PY\":\"WXSC\"", site.Get("ShopUnit.mvc/SearchByPY?q=WXS"));
            // A query with no match answers an empty JSON array, not an error.
            Assert.Equal("[]", site.Get("ShopUnit.mvc/SearchByPY?q=QQQQ"));
        }

        [Fact]
        public void CheckBoxWritesTheInputAndALabelForItsText()
        {
            Assert.Equal("<input id=\"a\" name=\"a\" value=\"1\" checked=\"checked\" type=\"checkbox\" /><label id=\"a_label\" for=\"a\">甲</label>",
                ImageActionLinkHelper.CheckBox(null, "a", "甲", "1", true));
            // With no text, no label is written, and the omitted checked attribute leaves two
            // spaces before type.
            Assert.Equal("<input id=\"a\" name=\"a\" value=\"1\"  type=\"checkbox\" />", ImageActionLinkHelper.CheckBox(null, "a", null, "1", false));
        }
    }
}
