/*
 * Model binder that builds a PageData from the route value "pageData". The as cast passes null to
 * the constructor when the value is missing or is not a string.
 */
using System.Web.Mvc;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ModelBinders
{
    /// <summary>
    /// 页面 转model
    /// </summary>
    public class PageDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            //控制器action定义的参数变量名是bar，默认情况下，QueryString里应该有个key为bar的值, 
            //为了可以使用Action参数名以外的key，我们可以这么处理
            return new PageData(controllerContext.RouteData.Values["pageData"] as string);
        }
    }
}
