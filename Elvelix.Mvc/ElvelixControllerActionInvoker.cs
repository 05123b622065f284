/*
 * Customizes how MVC runs actions. Before filters run, it gives each controller an empty ViewModel
 * and appends a SiteConfigFilter to the action filters. After the action, it turns the return
 * value into a result.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using ObsaLor.Mvc.Filters;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc
{
    public class ElvelixControllerActionInvoker : ControllerActionInvoker
    {
        /// <summary>
        /// The private constructor keeps this the only instance.
        /// </summary>
        public static readonly ElvelixControllerActionInvoker Instance = new ElvelixControllerActionInvoker();

        private ElvelixControllerActionInvoker()
        {
        }

        protected override FilterInfo GetFilters(ControllerContext controllerContext, ActionDescriptor actionDescriptor)
        {
            // Set before base.GetFilters, so ViewData holds a ViewModel before any filter or the
            // action runs.
            controllerContext.Controller.ViewData.Model = new ViewModel();
            FilterInfo filters = base.GetFilters(controllerContext, actionDescriptor);
            filters.ActionFilters.Add(new SiteConfigFilter());
            return filters;
        }

         protected override ActionResult CreateActionResult(ControllerContext controllerContext, ActionDescriptor actionDescriptor, object actionReturnValue)
        {
            // The return value is mapped in order: null resets the model and throws
            // InvalidOperationException; a JsonResultViewModel is wrapped in a JsonResult; an
            // ActionResult passes through; any other object becomes the model of a ViewResult that
            // shares the controller's ViewData and TempData.
            if (actionReturnValue == null)
            {
                controllerContext.Controller.ViewData.Model = new ViewModel();
                throw new InvalidOperationException("非法访问");
            }
            if (typeof(JsonResultViewModel).IsAssignableFrom(actionReturnValue.GetType()))
            {
                JsonResult result = new JsonResult();
                result.Data = actionReturnValue;
                return result;
            }
            if (typeof(ActionResult).IsAssignableFrom(actionReturnValue.GetType()))
            {
                return actionReturnValue  as ActionResult ;
            }
            controllerContext.Controller.ViewData.Model = actionReturnValue;
            ViewResult viewResult = new ViewResult();
            viewResult.ViewData = controllerContext.Controller.ViewData;
            viewResult.TempData = controllerContext.Controller.TempData;
            return viewResult;
        }
    }
}
