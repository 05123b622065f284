using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels {
    /// <summary>
    /// Single-post page data. It adds the previous, next and related posts plus the post's
    /// categories and tags to PageViewModel.
    /// </summary>
    public class PostViewModel:PageViewModel {
        /// <summary>
        /// Gets or sets the RelatedPosts.
        /// </summary>
        /// <value>The RelatedPosts.</value>
        public IList<IPosts> RelatedPosts { get; set; }
        /// <summary>
        /// Gets or sets the prev post.
        /// </summary>
        /// <value>The prev post.</value>
        public IPosts PrevPost { get; set; }
        /// <summary>
        /// Gets or sets the next post.
        /// </summary>
        /// <value>The next post.</value>
        public IPosts NextPost { get; set; }
        /// <summary>
        /// Gets or set the Categories.
        /// </summary>
        /// <value>The Categories.</value>
        public IList<IView_TermClassifyWithRelationship> Categories {get;set;}
        /// <summary>
        /// Gets or set the Tags.
        /// </summary>
        /// <value>The Tags.</value>
        public IList<IView_TermClassifyWithRelationship> Tags { get; set; }
    }
}
