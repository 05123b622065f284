/*
 * Binds an ArchiveData from the archiveData route value; a missing or non-string value reaches the
 * constructor as null.
 */
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ModelBinders
{
    public class ArchiveDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            return new ArchiveData(controllerContext.RouteData.Values["archiveData"] as string);
        }
    }
}
