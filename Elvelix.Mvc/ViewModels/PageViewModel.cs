using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels
{
    /// <summary>
    /// Page counts and the page number come from PagedViewModel; here they page the comments.
    /// </summary>
    public class PageViewModel : PagedViewModel
    {
        /// <summary>
        /// page.
        /// </summary>
        public IPosts Post { get; set; }
        
        /// <summary>
        /// comment list.
        /// </summary>
        public IList<IComments> CommentList { get; set; }

        /// <summary>
        /// trackback list.
        /// </summary>
        public IList<IComments> Trackbacks { get; set; }
        
        /// <summary>
        /// page author.
        /// </summary>
        public IUsers Author { get; set; }
    }
}
