/*
 * Paged list of posts with counts per status, the current status filter and a search key.
 */
using System.Collections.Generic;
using System.Web;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels.Admin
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

        /// <summary>
        /// Appends a Chinese status label to draft and private titles, such as "Intro - 草稿" for a
        /// draft titled "Intro". Published and unknown statuses show the bare title.
        /// </summary>
        public string GetPostTitle(IPosts post)
        {
            switch (post.PostStatus)
            {
                case (int)(PostStatus.Draft):
                    return post.PostTitle + " - 草稿";
                case (int)(PostStatus.Private):
                    return post.PostTitle + " - 私人的";
                case (int)(PostStatus.Publish):
                    return post.PostTitle;
                default:
                    return post.PostTitle;
            }
        }
    }
}
