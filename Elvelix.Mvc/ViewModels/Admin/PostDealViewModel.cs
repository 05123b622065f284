using System;
using System.Collections.Generic;
using System.Linq;
using Elvelix.Interface.Model;
using ObsaLor.Mvc;

namespace Elvelix.Mvc.ViewModels.Admin {
    /// <summary>
    /// Model for the admin post editor.
    /// </summary>
    public class PostDealViewModel:ViewModel {

        /// <summary>
        /// The lists start empty rather than null, so the helpers below can enumerate them before
        /// any data is loaded.
        /// </summary>
        public PostDealViewModel() {
            AllCategories= new List<ITerm_Classify>();
            Tags = new List<IView_TermClassifyWithRelationship>();
            Categroies = new List<IView_TermClassifyWithRelationship>();
        }

        public IPosts Post { get; set; }

        /// <summary>
        /// 所有的分类条目
        /// </summary>
        /// <value>All categories.</value>
        public IList<ITerm_Classify> AllCategories { get; set; }
        /// <summary>
        /// Gets or sets the author.
        /// </summary>
        /// <value>The author.</value>
        public IUsers Author { get; set; }

        /// <summary>
        /// Gets or sets the tags.
        /// </summary>
        /// <value>The tags.</value>
        public IList<IView_TermClassifyWithRelationship> Tags { get; set; }
        /// <summary>
        /// Gets or sets the categroies.
        /// </summary>
        /// <value>The categroies.</value>
        public IList<IView_TermClassifyWithRelationship> Categroies { get; set; }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the pub stat.
        /// </summary>
        /// <value>The pub stat.</value>
        public string PubStat { get; set; }
    }

    /// <summary>
    /// View helpers for the editor. When no Post is loaded they return "", 0, false or the draft
    /// label instead of dereferencing null.
    /// </summary>
    public static class PostDealViewModelExtensions {

        public static bool IsPublishedOrEdited(this PostDealViewModel model) {
            return IsPublishSuccess(model) || IsEditSuccess(model);
        }
        public static bool IsPublishSuccess(this PostDealViewModel model) {
            // Exact, case-sensitive match on "published". Null or empty gives false.
            return !string.IsNullOrEmpty(model.PubStat) && model.PubStat == "published";
        }

        public static bool IsEditSuccess(this PostDealViewModel model) {
            return !string.IsNullOrEmpty(model.PubStat) && model.PubStat == "edited";
        }

        public static bool IsEditPost(this PostDealViewModel model) {
            // Only the exact value "edit" counts. Null or any other value gives false.
            return model.Type == "edit";
        }

        /// <summary>
        /// Gets the post title.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.String.</returns>
        public static string GetPostTitle(this PostDealViewModel model) {
            if (model.Post != null) {
                return model.Post.PostTitle;
            }
            return "";
        }
        /// <summary>
        /// Gets the post short name.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.String.</returns>
        public static string GetPostShortName(this PostDealViewModel model) {
            if (model.Post != null) {
                return model.Post.PostShortName;
            }
            return "";
        }
        /// <summary>
        /// Gets the post content.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.String.</returns>
        public static string GetPostContent(this PostDealViewModel model) {
            if (model.Post != null) {
                return model.Post.PostContent;
            }
            return "";
        }
        /// <summary>
        /// Gets the post abstract.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.String.</returns>
        public static string GetPostAbstract(this PostDealViewModel model) {
            if (model.Post != null) {
                return model.Post.PostAbstract;
            }
            return "";
        }

        /// <summary>
        /// Gets the tag names split with ',' .
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.String.</returns>
        public static string GetPostTags(this PostDealViewModel model) {
            // Names are joined with ',' and no spaces, so tags A and B give "A,B". The result is
            // "" when there is no post or no tags.
            if (model.Post != null) {
                var names = new List<string>();
                foreach (var item in model.Tags) {
                    names.Add(item.TermName);
                }
                return string.Join(",", names.ToArray());
            }
            return "";
        }

        /// <summary>
        /// Gets the name of the term.
        /// </summary>
        /// <param name="termId">The term id.</param>
        /// <returns>System.String.</returns>
        public static string GetTermName(this PostDealViewModel model, int termId) {
            // Makes one TermService lookup per call. An unknown id gives "".
            var term = SF.TermService.GetTermsById(termId);
            if (term != null) {
                return term.TermName;
            }
            return "";
        }
        /// <summary>
        /// Gets the all category names.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetAllCategoryNames(this PostDealViewModel model) {
            // Makes one term lookup per category. An unknown id leaves an empty slot, for example
            // "A,,C".
            var names = new List<string>();
            foreach (var item in model.AllCategories) {
                names.Add(GetTermName(model, item.TermID));
            }
            return string.Join(",", names.ToArray());
        }
        /// <summary>
        /// Gets the category ids.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetCategoryIds(this PostDealViewModel model) {
            // IDs are joined with ',', for example "3,7". The result is "" when there is no post.
            if (model.Post != null) {
                var ids = new List<string>();
                foreach (var item in model.Categroies) {
                    ids.Add(item.ID.ToString());
                }
                return string.Join(",", ids.ToArray());
            }
            return "";
        }
        /// <summary>
        /// Determines whether [is in category] [the specified cat].
        /// </summary>
        /// <param name="cat">The cat.</param>
        /// <returns><c>true</c> if [is in category] [the specified cat]; otherwise, <c>false</c>.</returns>
        public static bool IsInCategory(this PostDealViewModel model, ITerm_Classify cat) {
            if (model.Post != null) {
                // Matches on ID. With no post, nothing counts as selected.
                return model.Categroies.Any(p => p.ID == cat.ID);
            }
            return false;
        }

        /// <summary>
        /// Gets the post id.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.Int32.</returns>
        public static int GetPostId(this PostDealViewModel model) {
            if (model.Post != null) {
                return model.Post.ID;
            }
            // 0 stands for "no post loaded".
            return 0;
        }

        /// <summary>
        /// Gets the post staus.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>System.String.</returns>
        public static string GetPostStaus(this PostDealViewModel model) {
            if (model.Post != null) {
                // 1 is published, 2 is draft and 3 is private. Any other status, and the no-post
                // case, fall back to the draft label.
                switch (model.Post.PostStatus) {
                    case (int)PostStatus.Draft:
                        return "草稿";
                    case (int)PostStatus.Private:
                        return "私人的";
                    case (int)PostStatus.Publish:
                        return "已发布";
                }
            }
            return "草稿";
        }
    }
}
