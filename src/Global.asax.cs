/*
 * Registers the routes at application start: .axd handler requests are ignored,
 * "{controller}.mvc/{action}/{id}" URLs reach controllers with Price and Search as defaults, and
 * the empty URL goes to ShopUnit's SearchUnit.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace ShopPrice
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default", // 路由名称
                "{controller}.mvc/{action}/{id}", // 带有参数的 URL
                new { controller = "Price", action = "Search", id = "" } // 参数默认值
            );
            // The empty URL that Default.aspx rewrites requests to is matched by this route.
            routes.MapRoute(
                "Root",
                "", // Matches the root URL
                new { controller = "ShopUnit", action = "SearchUnit", id = "" }
            );
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
