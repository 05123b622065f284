/*
 * View model for the admin link-management page. It holds a paged list of links, a category list
 * and an optional category filter. Both lists start out empty, so views can enumerate them without
 * null checks.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;
using ObsaLor.Mvc;

namespace Elvelix.Mvc.ViewModels.Admin
{
    /// <summary>
    /// 友情链接
    /// </summary>
    public class LinkManageViewModel : PagedViewModel
    {
        public LinkManageViewModel()
        {
            Links = new List<ILinks>();
            Categories = new List<IView_TermClassifyStat>();
        }
        
        /// <summary>
        /// 链接
        /// </summary>
        public IList<ILinks> Links { get; set; }
        /// <summary>
        /// 栏目列表
        /// </summary>
        public IList<IView_TermClassifyStat> Categories { get; set; }
        /// <summary>
        /// 栏目
        /// </summary>
        public int? CategoryId { get; set; }
        

    }

    public static class LinkManageViewModelExtensions
    {
        /// <summary>
        /// Looks up the categories tied to linkId through SF.TermService.GetLinkListByLinkId on
        /// every call. Nothing stored on the model feeds into the result.
        /// </summary>
        public static IList<IView_TermClassifyWithRelationship> GetCategories(this LinkManageViewModel model, int linkId)
        {
            return SF.TermService.GetLinkListByLinkId(linkId);
        }

        


    }
}
