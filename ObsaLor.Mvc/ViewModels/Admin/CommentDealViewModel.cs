/*
 * Named view model that carries a single IComments instance to its view.
 */
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ViewModels.Admin
{
    public class CommentDealViewModel : NamedViewModel
    {
        public IComments Comment { get; set; }
    }
}
