/*
 * Binds TagData by passing the raw "tagData" route value to its constructor. A missing or
 * non-string value is passed as null.
 */
using System.Web; 
using ObsaLor.Interface.Model;
 

namespace ObsaLor.Mvc.ModelBinders
{ 
    public class TagDataModelBinder : System.Web.Mvc.IModelBinder
    {
        #region IModelBinder 成员

        public object BindModel(System.Web.Mvc.ControllerContext controllerContext, System.Web.Mvc.ModelBindingContext bindingContext)
        {
            return new TagData(controllerContext.RouteData.Values["tagData"] as string);
        }

        #endregion
    }
}
