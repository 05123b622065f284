/*
 * Paged admin model carrying tag statistics rows and tag cloud entries for tag management.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;


namespace Elvelix.Mvc.ViewModels.Admin
{
    public class TagManageViewModel : PagedViewModel
    {
        public IList<IView_TermClassifyStat> Tags { get; set; }
        public IList<TagCloud> TagClouds { get; set; }
    }
}
