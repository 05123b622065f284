/*
 * User-control base classes that give markup a DsEngine built from the view's model and HTML
 * helper, in untyped and typed forms.
 */
using System.Web.Mvc;
using Elvelix.Mvc.ViewModels;
using Elvelix.Mvc.Extensions;

namespace Elvelix.Mvc
{	public class ViewEngineControl : ViewUserControl
	{
        private DsEngine engine;
        public DsEngine Engine
        {
            get
            {
                if (engine == null)
                {
                    // The as cast yields null when the model is not a ViewModel. The engine is
                    // created on first access and then reused for the control's lifetime.
                    engine = new DsEngine(this.ViewData.Model as ViewModel, this.Html);
                }
                return engine;
            }
        }
	}

    public class ViewEngineControl<TModel> : ViewUserControl<TModel> where TModel : ViewModel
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
