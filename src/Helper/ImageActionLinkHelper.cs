/*
 * Extension helpers that return raw HTML strings: links whose content is an image, in Ajax and
 * plain forms, and a checkbox with an optional label. Each image link is built by asking
 * ActionLink for a link whose text is the placeholder [replaceme], then swapping that placeholder
 * for a self-closing img tag, because ActionLink HTML-encodes its link text and an img tag passed
 * in directly would show as text. The plain overloads that take route values fall back to the
 * overload without them when routeValues is null.
 */
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;

namespace ShopPrice.Helper
{
    public static class ImageActionLinkHelper
    {
        /// <summary>
        /// The title text comes before the alt text here, the reverse of the order used by the
        /// HtmlHelper overloads below.
        /// </summary>
        public static string ImageActionLink(this AjaxHelper helper, string imageUrl, string titleText, string altText, string actionName, object routeValues, AjaxOptions ajaxOptions)
        {

            var img = new TagBuilder("img");
            img.MergeAttribute("src", imageUrl);
            img.MergeAttribute("alt", altText);
            img.MergeAttribute("title", titleText);

            string html = helper.ActionLink("[replaceme]", actionName, routeValues, ajaxOptions).ToString();

            return html.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));
        }

        /// <summary>
        /// Same as the overload above but the image gets no title attribute.
        /// </summary>
        public static string ImageActionLink(this AjaxHelper helper, string imageUrl, string altText, string actionName, object routeValues, AjaxOptions ajaxOptions)
        {

            var img = new TagBuilder("img");
            img.MergeAttribute("src", imageUrl);
            img.MergeAttribute("alt", altText);

            string html = helper.ActionLink("[replaceme]", actionName, routeValues, ajaxOptions).ToString();

            return html.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));
        }

        public static string ImageActionLink(this HtmlHelper helper, string imageUrl, string altText, string titleText, string actionName)
        {

            var img = new TagBuilder("img");
            img.MergeAttribute("src", imageUrl);
            img.MergeAttribute("alt", altText);
            img.MergeAttribute("title", titleText);

            string html = helper.ActionLink("[replaceme]", actionName).ToString();

            return html.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));
        }

        public static string ImageActionLink(this HtmlHelper helper, string imageUrl, string altText, string titleText, string actionName, object routeValues)
        {

            var img = new TagBuilder("img");
            img.MergeAttribute("src", imageUrl);
            img.MergeAttribute("alt", altText);
            img.MergeAttribute("title", titleText);

            // With no route values the four-argument overload builds a link to the action alone.
            if (null != routeValues)
            {
                var html = helper.ActionLink("[replaceme]", actionName, routeValues).ToString();
                return html.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));
            }
            else
            {
                return ImageActionLink(helper, imageUrl, altText, titleText, actionName);
            }
        }

        /// <summary>
        /// When routeValues is null this falls back to the four-argument overload, so
        /// htmlAttributes are then not applied to the link.
        /// </summary>
        public static string ImageActionLink(this HtmlHelper helper, string imageUrl, string altText, string titleText, string actionName, object routeValues, object htmlAttributes)
        {

            var img = new TagBuilder("img");
            img.MergeAttribute("src", imageUrl);
            img.MergeAttribute("alt", altText);
            img.MergeAttribute("title", titleText);

            if (null != routeValues)
            {
                var html = helper.ActionLink("[replaceme]", actionName, routeValues, htmlAttributes).ToString();
                return html.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));
            }
            else
            {
                return ImageActionLink(helper, imageUrl, altText, titleText, actionName);
            }
        }

        /// <summary>
        /// The markup is filled in with string.Format and name serves as both id and name; e.g.
        /// CheckBox(a, Apple, 1, true) gives an input with id and name a, value 1 and
        /// checked="checked", followed by a label with id a_label and for a. With null or empty
        /// text no label is written.
        /// </summary>
        public static string CheckBox(this HtmlHelper helper, string name, string text, string value, bool isChecked)
        {
            var html = "<input id=\"{0}\" name=\"{0}\" value=\"{1}\" {2} type=\"checkbox\" />{3}";

            return string.Format(
                html, 
                name, 
                value, 
                isChecked ? "checked=\"checked\"" : "", 
                string.IsNullOrEmpty(text) ? "" : string.Format("<label id=\"{0}\" for=\"{1}\">{2}</label>", name + "_label", name, text));
        }
    }
}
