<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.ModelList<Elvelix.Mvc.ViewModels.PostViewListModel>>" %>
<% Html.RenderPartial("Header"); %>
<% if (!string.IsNullOrEmpty(Model.ViewTitle)) { %><h2><%= Html.Encode(Model.ViewTitle) %></h2><% } %>
<% foreach (var item in Model.List) { %>
<div class="post">
<h2><%= Engine.Post.PostLinkPartial(item.Post) %></h2>
<p><%= Engine.GetFormatedDate(item.Post.PostTimeGMT, true) %> | <%= Html.Encode(item.Author == null ? "" : item.Author.DisplayName) %> | 分类: <%= Engine.Term.CategoryOfPostPartial(item.Categories) %> | 标签: <%= Engine.Term.TagOfPostPartial(item.Tags) %> | <%= Engine.Post.PostLinkPartial(item.Post, item.Post.Comments + " 条评论", "comments") %></p>
<div><%= string.IsNullOrEmpty(item.Post.PostAbstract) ? item.Post.PostContent : item.Post.PostAbstract %></div>
</div>
<% } %>
<p class="pager">
<% string action = (string)ViewContext.RouteData.Values["action"]; %>
<% if (action == "List") { %>
<%= Engine.OlderPageLinkPartial("« 更早的文章", Model.PageNumber, Model.PageCount, null) %> <%= Engine.NewlyPageLinkPartial("更新的文章 »", Model.PageNumber, null) %>
<% } else if (action == "ListBySearch") { %>
<% if (Model.PageNumber > 1) { %><a href="<%= Engine.GetSiteUrl(false) + Url.RouteUrl("PageOfPostsBySearch", new { pageNumber = Model.PageNumber - 1, key = Model.ViewTitle }) %>">&laquo; 上一页</a><% } %>
<% if (Model.PageNumber < Model.PageCount) { %><a href="<%= Engine.GetSiteUrl(false) + Url.RouteUrl("PageOfPostsBySearch", new { pageNumber = Model.PageNumber + 1, key = Model.ViewTitle }) %>">下一页 &raquo;</a><% } %>
<% } else { %>
<%= Engine.PagerPartial(2, Model.PageNumber, Model.PageCount, Engine.GetSiteUrl(false) + System.Text.RegularExpressions.Regex.Replace(Request.RawUrl.Split('?')[0], "/(page-\\d+/?)?$", ""), "", "") %>
<% } %>
</p>
<% Html.RenderPartial("Footer"); %>
