/*
 * Builds each RetoController with a new EFRetoRepository, so each request gets its own context,
 * and leaves other controller types to MVC's default factory.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;
using SMS.Domain.Concrete;
using SMS.WebUI.Controllers;

namespace SMS.WebUI.Infrastructure
{
    /// <summary>
    /// Hands RetoController the EF-backed repository.
    /// </summary>
    public class EFControllerFactory : DefaultControllerFactory
    {
        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
        {
            // Needed because RetoController has no parameterless constructor, which the default
            // factory requires to create it.
            if (controllerType == typeof(RetoController))
                return new RetoController(new EFRetoRepository());
            return base.GetControllerInstance(requestContext, controllerType);
        }
    }
}
