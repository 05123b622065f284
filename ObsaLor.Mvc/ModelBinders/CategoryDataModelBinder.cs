/*
 * Builds a CategoryData from the "categoryData" route value, passing null when that value is
 * missing or is not a string.
 */
using System.Web.Mvc;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ModelBinders {
    public class CategoryDataModelBinder : IModelBinder {
        public object BindModel( ControllerContext controllerContext, ModelBindingContext bindingContext ) {
            return new CategoryData( controllerContext.RouteData.Values["categoryData"] as string );
        }
    }
}
