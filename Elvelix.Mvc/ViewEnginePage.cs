/*
 * Page base classes that give markup a DsEngine built from the view's model and HTML helper, in
 * untyped and typed forms.
 */
using System.Web.Mvc;
using Elvelix.Mvc.Extensions;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc
{  
    public class ViewEnginePage : ViewPage
    {
        private DsEngine engine;
        public DsEngine Engine
        {
            get
            {
                if (engine == null)
                {
                    // The as cast yields null when the model is not a ViewModel. The engine is
                    // created once, on first access, and reused afterwards.
                    engine = new DsEngine(this.ViewData.Model as ViewModel, this.Html);
                }
                return engine;
            }
        }
    }

    public class ViewEnginePage<TModel> : ViewPage<TModel> where TModel : ViewModel
    {
        private DsEngine engine;
        public DsEngine Engine
        {
            get
            {
                if (engine == null)
                {
                    engine = new DsEngine(this.ViewData.Model, this.Html);
                }
                return engine;
            }
        }
    }
}
