using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ModelBinders
{
    public class CategoryDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            // A missing or non-string value reaches CategoryData as null.
            object catData = controllerContext.RouteData.Values["categoryData"];
            return new CategoryData(catData as string);
        }
    }
}
