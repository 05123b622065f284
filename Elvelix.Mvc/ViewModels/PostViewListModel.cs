using System.Collections.Generic;
using Elvelix.Interface.Model;


namespace Elvelix.Mvc.ViewModels
{
    /// <summary>
    /// 博客展示列表的文章页视图模型
    /// </summary>
    public class PostViewListModel
    {

        /// <summary>
        /// 文章正文
        /// </summary>
        public IPosts Post { get; set; }

        /// <summary>
        /// 文章分类的列表
        /// </summary>
        public IList<IView_TermClassifyWithRelationship> Categories { get; set; }

        /// <summary>
        /// 文章标签的列表
        /// </summary>
        public IList<IView_TermClassifyWithRelationship> Tags { get; set; }

        /// <summary>
        /// 文章的作者
        /// </summary>
        public IUsers Author { get; set; }

        /// <summary>
        /// 文章词语的信息
        /// </summary>
        public ITerms Term { get; set; }
    }

    /// <summary>
    /// Wraps one item with the fields of NamedViewModel so a single object can use the same view
    /// base.
    /// </summary>
    public class ModelItem<T> : NamedViewModel
    {
        public T Item { get; set; }
    }
}
