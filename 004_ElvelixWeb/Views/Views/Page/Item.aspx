<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.PageViewModel>" %>
<% Html.RenderPartial("Header"); %>
<h2><%= Html.Encode(Model.Post.PostTitle) %></h2>
<div><%= Model.Post.PostContent %></div>
<% Html.RenderPartial("Comments"); %>
<% Html.RenderPartial("Footer"); %>
