<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.ViewModel>" %><%-- A trackback reply (IsPing) and a comment feed (FeedType) are the shared views; otherwise the page. --%><% if (Model.GetItem<bool>("IsPing")) { Html.RenderPartial("Trackback"); } else if (Model.GetItem<string>("FeedType") != null) { Html.RenderPartial("CommentFeed"); } else { var page = (Elvelix.Mvc.ViewModels.PageViewModel)Model; %>
<% Html.RenderPartial("Header"); %>
<h2><%= Html.Encode(page.Post.PostTitle) %></h2>
<div><%= page.Post.PostContent %></div>
<% Html.RenderPartial("Comments"); %>
<% Html.RenderPartial("Footer"); %>
<% } %>
