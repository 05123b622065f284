/*
 * Abstract base that stores the view model and HtmlHelper given at construction and exposes them
 * read-only; DsEngine and each of its section classes derive from it.
 */
using ObsaLor.Mvc.ViewModels;
using System.Web.Mvc;

namespace ObsaLor.Mvc.Extensions
{
    public abstract class Engine
    {
        public Engine(ViewModel model,HtmlHelper html)
        {
            this.model = model;
            this.html = html;
        }

        private ViewModel model;

        private HtmlHelper html;
        public ViewModel Model
        {
            get { return model; }
        }
        public HtmlHelper Html
        {
            get { return html; }
        }

    }
}
