/*
 * Paged admin view model holding the tag statistics rows and the tag cloud entries for the tag
 * management view.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using ObsaLor.Interface.Model;
using ObsaLor.Mvc.ViewModels;

namespace ObsaLor.Mvc.ViewModels.Admin {
    public class TagManageViewModel : PagedViewModel {
        public IList<IView_TermClassifyStat> Tags { get; set; }
        public IList<TagCloud> TagClouds { get; set; }
    }
}
