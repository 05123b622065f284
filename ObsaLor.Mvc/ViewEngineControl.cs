/*
 * User control that creates its DsEngine on first access, from the view's model cast to ViewModel
 * and its HtmlHelper. It then reuses that engine for the rest of the control's life.
 */
using System.Web.Mvc;
using ObsaLor.Mvc.Extensions;
using ObsaLor.Mvc.ViewModels;

namespace ObsaLor.Mvc {
    public class ViewEngineControl:ViewUserControl {
        private DsEngine engine;
        public DsEngine Engine {
            get {
                if(engine ==null)
                    engine = new DsEngine(ViewData.Model as ViewModel, Html);
                return engine;
            }
        }
    }
}
