using System.Collections.Generic;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ViewModels
{
    /// <summary>
    /// 文章页面
    /// </summary>
    public class PageViewModel: PagedViewModel
    {
        /// <summary>
        /// The displayed post; its ID marks the current page in PageListPartial.
        /// </summary>
        public IPosts Post { get; set; }

        /// <summary>
        /// 评论列表
        /// </summary>
        public IList<IComments> CommentList { get; set; }

        /// <summary>
        /// 引用通告
        /// </summary>
        public IList<IComments> Trackbacks { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        public IUsers Author { get; set; }
    }
}
