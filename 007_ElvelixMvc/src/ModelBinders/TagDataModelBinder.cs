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
            object tagData = controllerContext.RouteData.Values["tagData"];
            return new TagData(tagData as string);
        }
    }
}
