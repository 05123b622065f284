<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<Elvelix.Mvc.ViewModels.NamedViewModel>" %>
<% Html.RenderPartial("Header"); %>
<h2>提示</h2>
<p id="message"><%= Html.Encode(Model.ViewTitle) %></p>
<p><a href="javascript:history.back()">返回</a></p>
<% Html.RenderPartial("Footer"); %>
