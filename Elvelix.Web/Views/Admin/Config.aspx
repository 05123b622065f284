<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<SysConfigManageViewModel>" %>
<%
    var s = Model.Site;
    // A labelled text field, and a checkbox that sends True or False.
    Func<string, string, object, string> text = (label, name, value) => string.Format("<p>{0} <input name=\"{1}\" size=\"50\" value=\"{2}\" /></p>", label, name, Html.Encode(value));
    Func<string, string, bool, string> check = (label, name, value) => string.Format("<p><label><input type=\"checkbox\" name=\"{1}\"{2} /> {0}</label></p>", label, name, value ? " checked=\"checked\"" : "");
    string type = Model.Type.ToLower();
%>
<html>
<head><title><%= Engine.GetAdminTitle(Model.ViewTitle) %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1><%= Model.ViewTitle %></h1>
<form onsubmit="post(this.getAttribute('data-action'), fields(this)); return false;" data-action="<%= type == "normal" ? "NormalConfig" : type == "readingset" ? "ReadingSetConfig" : type == "comment" ? "CommentConfig" : type == "mail" ? "MailConfig" : type == "rewriting" ? "RewritingConfig" : "CacheConfig" %>">
<% if (type == "normal") { %>
<%= text("博客名称", "site_name", s.BlogName) %><%= text("博客描述", "site_desc", s.BlogDesc) %><%= text("博客地址", "blog_url", s.SiteUrl) %>
<%= text("管理员邮件", "admin_mail", s.AdminEmail) %><%= text("日期格式", "date_format", s.DateFormat) %><%= text("时间格式", "time_format", s.TimeFormat) %><%= text("时区 (小时)", "time_zone", s.TimeZone) %>
<% } else if (type == "readingset") { %>
<%= text("每页文章数", "show_posts", s.ShowPosts) %><%= text("RSS 文章数", "rss_show_posts", s.RssShowPosts) %><%= check("RSS 显示全文", "rss_show_content", s.RssShowContent) %>
<%= text("标题分隔符", "title_spliter", s.TitleSpliter) %><%= text("Meta 描述", "meta_description", s.MetaDescription) %><%= text("Meta 关键字", "meta_keywords", s.MetaKeywords) %>
<%= check("自动链接关键字", "autolink_keywords", s.AutoLinkKeywords) %><%= check("关键字只链接第一次", "link_keywords_firstonly", s.LinkKeywordsFirstOnly) %>
<%= text("页面编码", "page_encode", s.PageEncode) %><%= check("文章页生成关键字", "generate_keywords", s.GenerateKeywordsOnPostPage) %>
<% } else if (type == "comment") { %>
<%= text("每页评论数", "comment_show_perpage", s.CommentShowPerPage) %><%= check("评论须填名字和邮件", "comment_with_nameandemail", s.CommentWithNameAndEmail) %>
<%= text("审核关键字", "comment_audit_keywords", s.CommentAuditKeywords) %><%= text("黑名单", "comment_blacklist", s.CommentBlacklist) %>
<%= check("含链接的评论须审核", "auditcomment_withlink", s.AuditCommentWithLink) %><%= check("评论过的人不再审核", "noaudit_when_commented", s.NoAuditWhenCommented) %>
<% } else if (type == "mail") { %>
<%= text("SMTP 服务器", "smtp_server", s.SmtpServer) %><%= text("SMTP 端口", "smtp_port", s.SmtpPort) %><%= text("用户名", "mail_user_name", s.MailUserName) %>
<%= text("密码", "mail_password", s.MailPassword) %><%= text("发件人名称", "mail_display_name", s.MailDisplayName) %><%= check("使用 SSL", "smtp_SSL", s.SmtpSSL) %>
<% } else if (type == "rewriting") { %>
<% foreach (var url in new[] { Elvelix.Mvc.Routing.RoutingConfiguartionBuilder.defaultUrl, Elvelix.Mvc.Routing.RoutingConfiguartionBuilder.dateUrl, Elvelix.Mvc.Routing.RoutingConfiguartionBuilder.monthUrl, Elvelix.Mvc.Routing.RoutingConfiguartionBuilder.postidUrl }) { %>
<p><label><input type="radio" name="rewriting_url" value="<%= url %>"<%= url == s.PostRewriting ? " checked=\"checked\"" : "" %> /> <%= url %></label></p><% } %>
<%= check("以页面作为首页", "page_as_index", s.PageAsIndex) %><%= text("首页页面短名称", "page_name_for_index", s.PageNameForIndex) %>
<% } else { %>
<%= text("缓存时间 (分钟)", "cache_expire", s.CacheExpire) %>
<% } %>
<input type="submit" value="保存设置" />
</form>
<% if (type == "cache") { %><p><input type="button" value="清除缓存" onclick="post('ClearCache', {});" /></p><% } %>
</body>
</html>
