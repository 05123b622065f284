/*
 * ViewModel that adds a container name and a title.
 */
using System.Web;

namespace Elvelix.Mvc.ViewModels
{
    public class NamedViewModel : ViewModel
    {
        public string Container { get; set; }
        public string ViewTitle { get; set; }
    }
}
