/*
 * Holds a post, its author, a Type, a publish status and a list of pages, with extension methods
 * that read them for views. The post getters give an empty string or 0 when no post is set, so
 * fields render blank.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ViewModels.Admin
{
    public class PageDealViewModel : ViewModel
    {
        public PageDealViewModel()
        {
            // Pages starts empty so views can enumerate it without a null check.
            Pages = new List<IPosts>();
        }
        public IPosts Post { get; set; }
        public IUsers Author { get; set; }
        public string Type { get; set; }
        public string PubStat { get; set; }//published/edited
        public IList<IPosts> Pages { get; set; }
    }

    public static class PageDealViewModelExtensions
    {
        public static bool IsPublishedOrEdited(this PageDealViewModel model)
        {
            return model.IsPublishSuccess() || model.IsEditSuccess();
        }

        public static bool IsPublishSuccess(this PageDealViewModel model)
        {
            // Only the exact text "published" matches; null, other values or other casing give
            // false.
            return !string.IsNullOrEmpty(model.PubStat) && model.PubStat == "published";
        }
        public static bool IsEditSuccess(this PageDealViewModel model)
        {
            return !string.IsNullOrEmpty(model.PubStat) && model.PubStat == "edited";
        }

        public static bool IsEditPost(this PageDealViewModel model)
        {
            // Only Type "edit" returns true; any other value, including null, returns false.
            return model.Type == "edit";
        }

        public static string GetPostTitle(this PageDealViewModel model)
        {
            return model.Post != null ? model.Post.PostTitle : "";
        }

        public static string GetPostShortName(this PageDealViewModel model)
        {
            return model.Post != null ? model.Post.PostShortName : "";
        }

        public static string GetPostContent(this PageDealViewModel model)
        {
            return model.Post != null ? model.Post.PostContent : "";
        }

        public static string GetPostAbstract(this PageDealViewModel model)
        {
            return model.Post != null ? model.Post.PostAbstract : "";
        }

        public static int GetPostId(this PageDealViewModel model)
        {
            return model.Post != null ? model.Post.ID : 0;
        }

        public static string GetPostStaus(this PageDealViewModel model)
        {
            // Draft, Private and Publish map to their Chinese labels; any other status, or no post
            // at all, falls back to the Draft label.
            if (model.Post != null)
                switch (model.Post.PostStatus)
                {
                    case (int)PostStatus.Draft: return "草稿";
                    case (int)PostStatus.Private: return "私人的";
                    case (int)PostStatus.Publish: return "已发布";
                }
            return "草稿";
        }
    }
}
