/*
 * Model binder that builds an ArchiveData from the route value "archiveData" instead of from the
 * action parameter name. A missing or non-string value reaches the constructor as null.
 */
using System.Web;
using System.Web.Mvc;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ModelBinders
{
    /// <summary>
    /// 文章归档 转model
    /// </summary> 
    public class ArchiveDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            //控制器action定义的参数变量名是bar，默认情况下，QueryString里应该有个key为bar的值, 
            //为了可以使用Action参数名以外的key，我们可以这么处理
            return new ArchiveData(controllerContext.RouteData.Values["archiveData"] as string);
        }
    }
}
