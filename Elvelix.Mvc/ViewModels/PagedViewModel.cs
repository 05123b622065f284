/*
 * NamedViewModel that adds the current page number and the page count.
 */
using System.Web;

namespace Elvelix.Mvc.ViewModels
{
    public class PagedViewModel : NamedViewModel
    {
        public int PageNumber { get; set; }
        public int PageCount { get; set; }
    }
}
