<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.NamedViewModel>" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="Elvelix.Interface.Model" %>
<% Html.RenderPartial("Header"); %>
<h2>站点地图 <%= Html.Encode(Model.ViewTitle) %></h2>
<ul><% foreach (var post in Model.GetItem<IList<IPosts>>("PostList")) { %>
<li><%= Engine.GetFormatedDate(post.PostTimeGMT) %> <%= Engine.Post.PostLinkPartial(post) %></li>
<% } %></ul>
<% Html.RenderPartial("Footer"); %>
