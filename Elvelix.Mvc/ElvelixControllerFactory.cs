using System;
using System.Web.Mvc;
using System.Web.Routing;
using Elvelix.IOC;

namespace Elvelix.Mvc
{
    /// <summary>
    /// Builds controllers through the container, which passes the services their constructors
    /// take, and gives them the Elvelix action invoker. An unknown controller stays a 404.
    /// </summary>
    public class ElvelixControllerFactory : DefaultControllerFactory
    {
        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
        {
            if (controllerType == null)
            {
                return base.GetControllerInstance(requestContext, controllerType);
            }
            var controller = (Controller)IOCContainer.Instance.Resolve(controllerType);
            controller.ActionInvoker = ElvelixControllerActionInvoker.Instance;
            return controller;
        }
    }
}
