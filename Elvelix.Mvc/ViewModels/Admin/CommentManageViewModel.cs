/*
 * Admin view models: a paged comment list with optional list type, post id and status, and a named
 * model carrying one comment.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels.Admin
{
    public class CommentManageViewModel : PagedViewModel
    {
        public IList<IComments> Comments { get; set; }



        public int? ListType { get; set; }

        public int? PostId { get; set; }

        public int? Status { get; set; }
    }

    public class CommentDealViewModel : NamedViewModel
    {
        public IComments Comment { get; set; }
    }
}
