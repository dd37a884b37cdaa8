/*
 * At start, maps URLs of the form controller/action/id, so an empty path runs RetoController.List,
 * and makes EFControllerFactory build every controller that MVC asks for.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using SMS.WebUI.Infrastructure;

namespace SMS.WebUI
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Reto", action = "List", id = UrlParameter.Optional });
            ControllerBuilder.Current.SetControllerFactory(new EFControllerFactory());
        }
    }
}
