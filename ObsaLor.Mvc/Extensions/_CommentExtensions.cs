/*
 * Extension methods on the comment section of DsEngine. They return HTML strings for a comment
 * form and for comment author names, plus a cached list of approved comments. Each rendering
 * overload without attributes passes an empty anonymous object to the full overload. Caller
 * attributes are merged into the tag first, and the fixed id, name, type, value or href merged
 * afterwards do not overwrite keys already present. A caller-supplied id or name therefore changes
 * the posted field name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.Extensions
{
    public static class _CommentExtensions
    {

        /// <summary>
        /// 获取已审核的评论
        /// </summary> 
        public static IList<IComments> GetTopApprovedList(this DsEngine._Comment data, int top)
        {
            // top is handed to CacheServices.CommonCacheProcess unchanged; this method adds no
            // limit or check of its own.
            return CacheServices.CommonCacheProcess.GetTopApprovedList(top);
        }


        /// <summary>
        /// 评论者链接标签 （传入标签属性）
        /// </summary>
        public static string CommentAutherLinkPartial(this DsEngine._Comment data, IComments comment)
        {
            return data.CommentAutherLinkPartial(comment, new { });
        }

        /// <summary>
        /// 评论者链接标签 （传入标签属性）
        /// </summary>
        public static string CommentAutherLinkPartial(this DsEngine._Comment data, IComments comment, object linkAttributes)
        {
            if (string.IsNullOrEmpty(comment.AuthorUrl) || !IsWebUrl(comment.AuthorUrl))
            {
                return string.Format("<span id='commentauthor-{0}'>{1}</span>", comment.ID, data.Html.Encode(comment.Author));
            }
            else
            {
                TagBuilder link = new TagBuilder("a");
                // MergeAttributes runs on an empty tag, so every caller attribute is kept. A
                // caller href or id then takes precedence over the ones merged below.
                link.MergeAttributes(new RouteValueDictionary(linkAttributes));
                // The href is the stored AuthorUrl as given, not the trimmed string that IsWebUrl
                // checked.
                link.MergeAttribute("href", comment.AuthorUrl);
                link.MergeAttribute("id", string.Format("commentauthor-{0}", comment.ID));
                // The author name is HTML-encoded here, while TagBuilder encodes attribute values
                // itself when rendering.
                link.InnerHtml = data.Html.Encode(comment.Author);

                return link.ToString(TagRenderMode.Normal);
            }
        }

        private static bool IsWebUrl(string url)
        {
            Uri uri;
            // Trims before parsing so surrounding spaces do not fail the check; only the http and
            // https schemes pass.
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }



        /// <summary>
        /// 评论者昵称输入框
        /// </summary>
        public static string CommentAutherInputPartial(this DsEngine._Comment data)
        {
            return data.CommentAutherInputPartial(new { });
        }

        /// <summary>
        /// 评论者昵称输入框
        /// </summary>
        public static string CommentAutherInputPartial(this DsEngine._Comment data, Object htmlAttributes)
        {
            TagBuilder input = new TagBuilder("input");
            input.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            input.MergeAttribute("id", "commentAuthor");
            input.MergeAttribute("name", "commentAuthor");
            input.MergeAttribute("type", "text");
            // The value is prefilled from the UserName of data.Engine.GetUser(); the mail and site
            // inputs below do the same with Email and HostUrl.
            input.MergeAttribute("value", data.Engine.GetUser().UserName);

            return input.ToString(TagRenderMode.Normal);
        }




        /// <summary>
        /// 评论者邮箱输入框
        /// </summary>
        public static string CommentAutherMailInputPartial(this DsEngine._Comment data)
        {
            return data.CommentAutherMailInputPartial(new { });
        }

        /// <summary>
        /// 评论者邮箱输入框
        /// </summary>
        public static string CommentAutherMailInputPartial(this DsEngine._Comment data, Object htmlAttributes)
        {
            TagBuilder input = new TagBuilder("input");
            input.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            input.MergeAttribute("id", "authorMail");
            input.MergeAttribute("name", "authorMail");
            input.MergeAttribute("type", "text");
            input.MergeAttribute("value", data.Engine.GetUser().Email);

            return input.ToString(TagRenderMode.Normal);
        }


        /// <summary>
        /// 评论者主页输入框
        /// </summary>
        public static string CommentAutherUrlInputPartial(this DsEngine._Comment data)
        {
            return data.CommentAutherUrlInputPartial(new { });
        }

        /// <summary>
        /// 评论者主页输入框
        /// </summary>
        public static string CommentAutherUrlInputPartial(this DsEngine._Comment data, Object htmlAttributes)
        {
            TagBuilder input = new TagBuilder("input");
            input.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            input.MergeAttribute("id", "authorSite");
            input.MergeAttribute("name", "authorSite");
            input.MergeAttribute("type", "text");
            input.MergeAttribute("value", data.Engine.GetUser().HostUrl);

            return input.ToString(TagRenderMode.Normal);
        }




        /// <summary>
        /// 评论内容输入框
        /// </summary>
        /// <param name="postId">对应文章ID</param>
        public static string CommentContentTextAreaPartial(this DsEngine._Comment data, int postId)
        {
            return data.CommentContentTextAreaPartial(postId, new { });
        }

        /// <summary>
        /// 评论内容输入框
        /// </summary>
        /// <param name="postId">对应文章ID</param>
        public static string CommentContentTextAreaPartial(this DsEngine._Comment data, int postId, object htmlAttributes)
        {
            TagBuilder textarea = new TagBuilder("textarea");
            textarea.MergeAttributes(new RouteValueDictionary(htmlAttributes));
            textarea.MergeAttribute("id", "commentContent");
            textarea.MergeAttribute("name", "commentContent");

            // The post id goes in a hidden input after the textarea, which takes no caller
            // attributes; postId 42 renders value="42".
            TagBuilder pid = new TagBuilder("input");
            pid.MergeAttribute("type", "hidden");
            pid.MergeAttribute("id", "postId");
            pid.MergeAttribute("name", "postId");
            pid.MergeAttribute("value", postId.ToString())


                ;

            // The two tags are joined with nothing between them, so the caller gets both form
            // fields in one string.
            return textarea.ToString(TagRenderMode.Normal) + pid.ToString(TagRenderMode.Normal);
        }
    }
}
