/*
 * Builds a DsEngine from a user control's HtmlHelper and model; the untyped overload casts with
 * as, passing null for a non-ViewModel model.
 */
using System.Web.Mvc;
using Elvelix.Mvc.ViewModels;

namespace Elvelix.Mvc.Extensions
{
    public static class ViewUserControlExtensions
    {
        public static DsEngine CreateEngine(this ViewUserControl page)
        {
            return new DsEngine(page.Html.ViewData.Model as ViewModel, page.Html);
        }

        public static DsEngine CreateEngine<TModel>(this ViewUserControl<TModel> page) where TModel : ViewModel
        {
            return new DsEngine(page.Html.ViewData.Model, page.Html);
        }
    }
}
