/*
 * Paged admin view model holding a post list, counts per status, the status filter and the search
 * text, plus a helper that labels titles by status.
 */
using System.Collections.Generic;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ViewModels.Admin
{
    public class PageManageViewModel : PagedViewModel
    {
        public int PublishCount { get; set; }
        public int PrivateCount { get; set; }
        public int DraftCount { get; set; }
        public int DeletedCount { get; set; }
        public IList<IPosts> Posts { get; set; }
        public string ListStatus { get; set; }
        public string SearchKey { get; set; }

        public string GetPostTitle(IPosts post)
        {
            // Drafts get " - 草稿" and private posts get " - 私人的" appended; published posts and any
            // unmatched status return the bare title.
            switch (post.PostStatus)
            {
                case (int)PagePostStatus.发布草稿:
                    return post.PostTitle + " - 草稿";
                case (int)PagePostStatus.私有:
                    return post.PostTitle + " - 私人的";
                case (int)PagePostStatus.发布:
                default:
                    return post.PostTitle;
            }
        }
    }
}
