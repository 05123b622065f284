/*
 * Renders the comment area of a view: the author name or link for a posted comment, the prefilled
 * name, email and site inputs, the content textarea, and the top approved comments from
 * CommonCacheProcess. Each helper that takes an attributes object copies it onto the tag first. It
 * then sets its fixed attributes with MergeAttribute, which does not replace existing keys, so a
 * caller-supplied id or name wins over the defaults. The input helpers fill their values from
 * data.Engine.GetUser().
 */
using System;
using System.Collections.Generic;
using System.Web;
using Elvelix.Interface.Model;
using System.Web.Mvc;
using Elvelix.IOC;
using Elvelix.Mvc.CacheServices;
using Elvelix.Mvc.Routing;
using Elvelix.Mvc.ViewModels;
using DsEngine=Elvelix.Mvc.Extensions.DsEngine;
using ObsaLor.Mvc.CacheServices;

namespace Elvelix.Mvc.Extensions
{
    public static class _CommentExtensions
    {
        public static IList<IComments> GetTopApprovedList(this DsEngine._Comment data, int top)
        {
            // The cache process is resolved from the container on each call rather than held by
            // the extension class.
            CommonCacheProcess cacheProcess = IOCContainer.Instance.Resolve<CommonCacheProcess>();
            return cacheProcess.GetTopApprovedList(top);
        }

        public static string CommentAutherLinkPartial(this DsEngine._Comment data, IComments comment)
        {
            return CommentAutherLinkPartial(data, comment, new { });
        }

        public static string CommentAutherLinkPartial(this DsEngine._Comment data, IComments comment, object linkAttributes)
        {
            // Only an absolute http or https AuthorUrl gets a link. An empty or relative value, or
            // one with another scheme such as mailto, falls back to a plain span, and the author
            // name is HTML-encoded in both cases.
            if (string.IsNullOrEmpty(comment.AuthorUrl) || !IsWebUrl(comment.AuthorUrl))
                return string.Format("<span id='commentauthor-{0}'>{1}</span>", comment.ID, data.Html.Encode(comment.Author));

            TagBuilder tagBuilder = new TagBuilder("a");
            // Caller attributes go in first, so the href and id set after this keep any value the
            // caller already gave for those keys.
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(linkAttributes));
            tagBuilder.MergeAttribute("href", comment.AuthorUrl);
            tagBuilder.MergeAttribute("id", string.Format("commentauthor-{0}", comment.ID));
            // InnerHtml is written unencoded, so the author name is encoded here.
            tagBuilder.InnerHtml = data.Html.Encode(comment.Author);
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        private static bool IsWebUrl(string url)
        {
            Uri uri;
            // Trimming lets a URL with surrounding spaces still parse, and the scheme test rejects
            // absolute URIs such as ftp or file ones.
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public static string CommentAutherInputPartial(this DsEngine._Comment data)
        {
            return CommentAutherInputPartial(data, new { });
        }

        public static string CommentAutherInputPartial(this DsEngine._Comment data, object htmlAttributes)
        {
            var tagBuilder = new TagBuilder("input");
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.MergeAttribute("id", "commentAuthor");
            tagBuilder.MergeAttribute("name", "commentAuthor");
            tagBuilder.MergeAttribute("type", "text");
            // TagBuilder encodes attribute values when rendering, so the user name needs no manual
            // encoding here.
            tagBuilder.MergeAttribute("value", data.Engine.GetUser().UserName);
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        public static string CommentAutherMailInputPartial(this DsEngine._Comment data)
        {
            return CommentAutherMailInputPartial(data, new { });
        }

        public static string CommentAutherMailInputPartial(this DsEngine._Comment data, object htmlAttributes)
        {
            var tagBuilder = new TagBuilder("input");
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.MergeAttribute("id", "authorMail");
            tagBuilder.MergeAttribute("name", "authorMail");
            tagBuilder.MergeAttribute("type", "text");
            tagBuilder.MergeAttribute("value", data.Engine.GetUser().Email);
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        public static string CommentAutherUrlInputPartial(this DsEngine._Comment data)
        {
            return CommentAutherUrlInputPartial(data, new { });
        }

        public static string CommentAutherUrlInputPartial(this DsEngine._Comment data, object htmlAttributes)
        {
            var tagBuilder = new TagBuilder("input");
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.MergeAttribute("id", "authorSite");
            tagBuilder.MergeAttribute("name", "authorSite");
            tagBuilder.MergeAttribute("type", "text");
            tagBuilder.MergeAttribute("value", data.Engine.GetUser().HostUrl);
            return tagBuilder.ToString(TagRenderMode.Normal);
        }

        public static string CommentContentTextAreaPartial(this DsEngine._Comment data, int postId)
        {
            return CommentContentTextAreaPartial(data, postId, new { });
        }

        public static string CommentContentTextAreaPartial(this DsEngine._Comment data, int postId, object htmlAttributes)
        {
            var tagBuilder = new TagBuilder("textarea");
            tagBuilder.MergeAttributes(new System.Web.Routing.RouteValueDictionary(htmlAttributes));
            tagBuilder.MergeAttribute("id", "commentContent");
            tagBuilder.MergeAttribute("name", "commentContent");

            // The hidden postId field follows the textarea, so a form posting the content also
            // carries the post's ID. The htmlAttributes apply only to the textarea. With postId 7
            // the output ends in a hidden input named postId with value 7.
            var hidden = new TagBuilder("input");
            hidden.MergeAttribute("type", "hidden");
            hidden.MergeAttribute("id", "postId");
            hidden.MergeAttribute("name", "postId");
            hidden.MergeAttribute("value", postId.ToString());
            return tagBuilder.ToString(TagRenderMode.Normal)+hidden.ToString(TagRenderMode.Normal);
        }
    }
}
