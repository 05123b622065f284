<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.PostViewModel>" %>
<% Html.RenderPartial("Header"); %>
<h2><%= Html.Encode(Model.Post.PostTitle) %></h2>
<p><%= Engine.GetFormatedDate(Model.Post.PostTimeGMT, true) %> | <%= Html.Encode(Model.Author == null ? "" : Model.Author.DisplayName) %> | 分类: <%= Engine.Term.CategoryOfPostPartial(Model.Categories) %> | 标签: <%= Engine.Term.TagOfPostPartial(Model.Tags) %></p>
<div><%= Model.Post.PostContent %></div>
<p><% if (Model.PrevPost != null) { %>上一篇: <%= Engine.Post.PostLinkPartial(Model.PrevPost, new { rel = "prev" }) %><% } %>
<% if (Model.NextPost != null) { %>下一篇: <%= Engine.Post.PostLinkPartial(Model.NextPost, new { rel = "next" }) %><% } %></p>
<% Html.RenderPartial("Comments"); %>
<% Html.RenderPartial("Footer"); %>
