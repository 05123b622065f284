/*
 * Builds a PageData from the route value "pageData", passing null when that value is absent or not
 * a string.
 */
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ModelBinders
{
    public class PageDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            return new PageData(controllerContext.RouteData.Values["pageData"] as string);
        }
    }
}
