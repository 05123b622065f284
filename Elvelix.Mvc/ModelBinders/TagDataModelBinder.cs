using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;
namespace Elvelix.Mvc.ModelBinders
{
    public class TagDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            // A missing or non-string value reaches TagData as null.
            return new TagData(controllerContext.RouteData.Values["tagData"] as string);
        }
    }
}
