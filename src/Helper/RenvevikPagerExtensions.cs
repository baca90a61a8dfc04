/*
 * Renders a pager for a PaginatedList page as an HTML string: a summary of page size, total rows,
 * current page and page count, then first and previous links, up to ten numbered page links, and
 * next and last links. The shorter overloads only fill in missing pieces, taking action and
 * controller from the current route data and turning an object of values into a
 * RouteValueDictionary, and all of them end in the last overload. Links are Ajax POSTs that
 * replace the element with id divupdate when the page info has a Filter, or when it has no
 * ActionName but a non-empty Extens; otherwise they are ordinary links.
 */
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace ShopPrice.Helper
{
public static class RenvevikPagerExtensions
{
    /// <summary>
    /// GetRequiredString throws when the route data has no such value, so these overloads need a
    /// routed request.
    /// </summary>
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data) { string action = html.ViewContext.RouteData.GetRequiredString("action"); return RenvevikPager(html, data, action); }
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, object values) { string action = html.ViewContext.RouteData.GetRequiredString("action"); return RenvevikPager(html, data, action, values); }
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, string action) { return RenvevikPager(html, data, action, null); }
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, string action, object values) { string controller = html.ViewContext.RouteData.GetRequiredString("controller"); return RenvevikPager(html, data, action, controller, values); }
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, string action, string controller, object values) { return RenvevikPager(html, data, action, controller, new RouteValueDictionary(values)); }
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, RouteValueDictionary values) { string action = html.ViewContext.RouteData.GetRequiredString("action"); return RenvevikPager(html, data, action, values); }
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, string action, RouteValueDictionary values) { string controller = html.ViewContext.RouteData.GetRequiredString("controller"); return RenvevikPager(html, data, action, controller, values); }
    /// <summary>
    /// Each link's id route value is a page number; links go to data.ActionName and
    /// data.ControllerName when ActionName is set, else to the action and controller arguments.
    /// </summary>
    public static string RenvevikPager<T>(this HtmlHelper html, PaginatedList<T>.PageInfo data, string action, string controller, RouteValueDictionary valuedic)
    {
        // No rows means no pager at all, not even the summary.
        if (data.TotalCount == 0) return "";
        // The window of numbered links starts five pages before the current one, but not below 1,
        // and holds at most ten pages; e.g. page 12 of 30 gives start 7 and end 16, while page 3
        // of 4 gives start 1 and end 4.
        int startIndex = data.PageIndex - 5 >= 1 ? data.PageIndex - 5 : 1;
        int endIndex = data.TotalPages - startIndex > 9 ? startIndex + 9 : data.TotalPages;
        StringBuilder strbui = new StringBuilder();
        // The Ajax links need an AjaxHelper, built here from the same view context and view data
        // as html.
        AjaxHelper ah = new AjaxHelper(html.ViewContext, html.ViewDataContainer);//全局实例化供无参数调用
        // With a Filter, every link is an Ajax POST carrying Filter and the page id, so the filter
        // reaches the action along with the page.
        if (!string.IsNullOrEmpty(data.Filter))
        {
            // The summary shows page size, total rows, current page and page count; the div opened
            // here is closed after the last links.
            strbui.AppendFormat("<div class=\"renvevik_mvc_pager\">每页" + data.PageSize + "条/共" + data.TotalCount + "条 第" + data.PageIndex + "页/共" + data.TotalPages + "页 ");
            //首页上一页----------------

            if (data.HasPreviousPage)
            {
                // First and previous links appear only when data.HasPreviousPage is true; previous
                // targets PageIndex - 1.
                if (string.IsNullOrEmpty(data.ActionName))
                {
                    // Each Ajax link posts to its target and puts the returned HTML into the
                    // element with id divupdate.
                    strbui.Append(ah.ActionLink(" <<", action, controller, new { Filter = data.Filter, id = 1 }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));
                    strbui.Append(ah.ActionLink(" <", action, controller, new { Filter = data.Filter, id = data.PageIndex - 1 }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));//调用无参数的ajax
                    
                }
                else
                {
                    strbui.Append(ah.ActionLink(" <<", data.ActionName, data.ControllerName, new { Filter = data.Filter, id = 1 }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));

                    strbui.Append(ah.ActionLink("<", data.ActionName, data.ControllerName, new { Filter = data.Filter, id = data.PageIndex - 1 }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));

                }
            }
            //数字页----------------------
            for (; startIndex <= endIndex; startIndex++)
            {
                // With exactly one row no numbered links are written, not even the current page.
                if (data.TotalCount == 1) break;
                // The current page is shown as a font element with class thispagethis rather than
                // as a link.
                if (startIndex == data.PageIndex)
                    strbui.Append("<font class='thispagethis'>   " + startIndex + "    </font>");
                else {
                    // Numbered links choose their target the same way as the first and previous
                    // links above.
                    if (string.IsNullOrEmpty(data.ActionName))
                    {
                        strbui.Append(ah.ActionLink("  " + startIndex + "     ", action, controller, new { Filter = data.Filter, id = startIndex }, new AjaxOptions
                        {
                            UpdateTargetId = "divupdate",
                            HttpMethod = "Post",//Post/Get
                        }));//调用无参数的ajax
                        
                    }
                    else
                        strbui.Append(ah.ActionLink("  " + startIndex + "     ", data.ActionName, data.ControllerName, new { Filter = data.Filter, id = startIndex }, new AjaxOptions
                        {
                            UpdateTargetId = "divupdate",
                            HttpMethod = "Post",//Post/Get
                        }));
                }
                    
            }
            //尾页下一页---------------
            if (data.HasNextPage)
            {
                // Next targets PageIndex + 1 and last targets TotalPages.
                if (string.IsNullOrEmpty(data.ActionName))
                {
                    strbui.Append(ah.ActionLink(" >", action, controller, new { Filter = data.Filter, id = data.PageIndex + 1 }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));
                    strbui.Append(ah.ActionLink(" >>", action, controller, new { Filter = data.Filter, id = data.TotalPages }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));//调用无参数的ajax
                    
                }
                else
                {
                    strbui.Append(ah.ActionLink(" >", data.ActionName, data.ControllerName, new { Filter = data.Filter, id = data.PageIndex + 1 }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));
                    strbui.Append(ah.ActionLink(" >>", data.ActionName, data.ControllerName, new { Filter = data.Filter, id = data.TotalPages }, new AjaxOptions
                    {
                        UpdateTargetId = "divupdate",
                        HttpMethod = "Post",
                    }));
                }
            }
            strbui.Append("</div>");
        }
        else
        {
            // Without a Filter the links carry only the page id.
            strbui.AppendFormat("<div class=\"renvevik_mvc_pager\">每页" + data.PageSize + "条/共" + data.TotalCount + "条 第" + data.PageIndex + "页/共" + data.TotalPages + "页 ");
            //首页上一页----------------

            if (data.HasPreviousPage)
            {
                if (string.IsNullOrEmpty(data.ActionName))
                {
                    // Extens only decides the link type when ActionName is empty: a non-empty
                    // value gives Ajax POST links into divupdate, as for the filtered SearchUnit
                    // results in ShopUnitController, and an empty one gives plain links.
                    if (!string.IsNullOrEmpty(data.Extens))
                    {
                        // These Ajax links carry only id, so the target action must get any
                        // filters another way, as SearchUnit's POST does through TempData.
                        strbui.Append(ah.ActionLink(" <<", action, controller, new { id = 1 }, new AjaxOptions
                        {
                            UpdateTargetId = "divupdate",
                            HttpMethod = "Post",
                        }));//调用无参数的ajax
                        strbui.Append(ah.ActionLink(" <", action, controller, new { id = data.PageIndex - 1 }, new AjaxOptions
                        {
                            UpdateTargetId = "divupdate",
                            HttpMethod = "Post",
                        }));
                    }
                    else
                    {
                        // Plain links pass null html attributes and load a whole new page.
                        strbui.Append(html.ActionLink("  <<", action, controller, new { id = 1 }, null));
                        strbui.Append(html.ActionLink("  <", action, controller, new { id = data.PageIndex - 1 }, null));
                    }
                }
                else
                {
                    // An explicit ActionName always gives plain links in this branch, whatever
                    // Extens holds.
                    strbui.Append(html.ActionLink(" <<", data.ActionName, data.ControllerName, new { id = 1 }, null));
                    strbui.Append(html.ActionLink(" <", data.ActionName, data.ControllerName, new { id = data.PageIndex - 1 }, null));
                }
            }
            //数字页----------------------
            for (; startIndex <= endIndex; startIndex++)
            {
                if (data.TotalCount == 1)
                    break;

                if (startIndex == data.PageIndex)
                    strbui.Append("<font class='thispagethis'>     " + startIndex + "     </font>");
                else
                {
                    if (string.IsNullOrEmpty(data.ActionName))
                    {
                        if (!string.IsNullOrEmpty(data.Extens))
                        {
                            strbui.Append(ah.ActionLink("  " + startIndex + "     ", action, controller, new { id = startIndex }, new AjaxOptions
                            {
                                UpdateTargetId = "divupdate",
                                HttpMethod = "Post",//Post/Get
                            }));//调用无参数的ajax
                        }
                        else
                        {
                            strbui.Append(html.ActionLink("    " + startIndex + "    ", action, controller, new { id = startIndex }, null));
                        }
                    }
                    else
                    {
                        strbui.Append(html.ActionLink("    " + startIndex + "    ", data.ActionName, data.ControllerName, new { id = startIndex }, null));
                    }
                }
                
            }
            //尾页下一页---------------
            if (data.HasNextPage)
            {
                // The same three-way choice as for the first and previous links decides the type
                // of the next and last links.
                if (string.IsNullOrEmpty(data.ActionName))
                {
                    if (!string.IsNullOrEmpty(data.Extens))
                    {
                        strbui.Append(ah.ActionLink(" >", action, controller, new { id = data.PageIndex + 1 }, new AjaxOptions
                        {
                            UpdateTargetId = "divupdate",
                            HttpMethod = "Post",
                        }));
                        strbui.Append(ah.ActionLink(" >>", action, controller, new { id = data.TotalPages }, new AjaxOptions
                        {
                            UpdateTargetId = "divupdate",
                            HttpMethod = "Post",
                        }));//调用无参数的ajax
                    }
                    else
                    {
                        strbui.Append(html.ActionLink(" >", action, controller, new { id = data.PageIndex + 1 }, null));
                        strbui.Append(html.ActionLink(" >>", action, controller, new { id = data.TotalPages }, null));
                    }
                }
                else
                {
                    strbui.Append(html.ActionLink(" >", data.ActionName, data.ControllerName, new { id = data.PageIndex + 1 }, null));
                    strbui.Append(html.ActionLink(" >>", data.ActionName, data.ControllerName, new { id = data.TotalPages }, null));
                }
            }
            strbui.Append("</div>");
        }
        // The result is a plain string of markup, so a view has to output it without HTML encoding
        // for the links to render.
        return strbui.ToString();
    }
}
}
