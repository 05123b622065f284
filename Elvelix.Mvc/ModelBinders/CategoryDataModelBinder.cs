/*
 * Binds a CategoryData from the categoryData route value; a missing or non-string value reaches
 * the constructor as null.
 */
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ModelBinders
{
    public class CategoryDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            return new CategoryData(controllerContext.RouteData.Values["categoryData"] as string);
        }
    }
}
