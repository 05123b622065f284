/*
 * Builds a DsEngine from a view page's HtmlHelper and model; the untyped overload casts with as,
 * passing null for a non-ViewModel model.
 */
using System.Web.Mvc;
using Elvelix.Mvc.ViewModels;
namespace Elvelix.Mvc.Extensions
{
    public static class ViewPageExtensions
    {
        public static DsEngine CreateEngine(this ViewPage page)
        {
            return new DsEngine(page.Html.ViewData.Model as ViewModel, page.Html);
        }

        public static DsEngine CreateEngine<TModel>(this ViewPage<TModel> page) where TModel : ViewModel
        {
            return new DsEngine(page.Html.ViewData.Model, page.Html);
        }
    }
}
