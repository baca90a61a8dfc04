/*
 * Handles a request for this page by rewriting the path to the application root, so the empty
 * "Root" route sends it to ShopUnit's SearchUnit, running it through MvcHttpHandler, then
 * restoring the original path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;

namespace ShopPrice
{
    public class _Default : System.Web.UI.Page
    {
        public void Page_Load(object sender, EventArgs e)
        {
            var path = Request.Path;
            HttpContext.Current.RewritePath(Request.ApplicationPath, false);
            IHttpHandler httpHandler = new MvcHttpHandler();
            httpHandler.ProcessRequest(HttpContext.Current);
            HttpContext.Current.RewritePath(path, false);
        }   
    }
}
