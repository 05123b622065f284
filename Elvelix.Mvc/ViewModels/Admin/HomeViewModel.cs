using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels.Admin {
    /// <summary>
    /// Figures for the admin dashboard. Nothing here ties the approved, pending and spam counts to
    /// CommentCount; each holds whatever the caller assigns. The recent lists stay null unless set.
    /// </summary>
    public class HomeViewModel:ViewModel {
        /// <summary>
        /// Gets or sets the post count.
        /// </summary>
        /// <value>The post count.</value>
        public int PostCount { get; set; }
        /// <summary>
        /// Gets or sets the pages count.
        /// </summary>
        /// <value>The pages count.</value>
        public int PagesCount { get; set; }
        /// <summary>
        /// Gets or sets the category count.
        /// </summary>
        /// <value>The category count.</value>
        public int CategoryCount { get; set; }
        /// <summary>
        /// Gets or sets the tag count.
        /// </summary>
        /// <value>The tag count.</value>
        public int TagCount { get; set; }
        /// <summary>
        /// Gets or sets the comment count.
        /// </summary>
        /// <value>The comment count.</value>
        public int CommentCount { get; set; }
        /// <summary>
        /// Gets or sets the approved count.
        /// </summary>
        /// <value>The approved count.</value>
        public int ApprovedCount { get; set; }
        /// <summary>
        /// Gets or sets the pending count.
        /// </summary>
        /// <value>The pending count.</value>
        public int PendingCount { get; set; }
        /// <summary>
        /// Gets or sets the spam count.
        /// </summary>
        /// <value>The spam count.</value>
        public int SpamCount { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public IList<IComments> RecentComments { get; set; }

        /// <summary>
        /// Gets or sets the posts.
        /// </summary>
        /// <value>The posts.</value>
        public IList<IPosts> RecentPosts { get; set; }

        /// <summary>
        /// Gets or sets the drafts.
        /// </summary>
        /// <value>The drafts.</value>
        public IList<IPosts> RecentDrafts { get; set; }
    }
}
