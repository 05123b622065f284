<%@ Page Language="C#" Inherits="Elvelix.Mvc.ViewEnginePage<LinkDealViewModel>" %>
<% var l = Model.LinkForEdit ?? new Elvelix.Interface.Model.LinksModel { LinkTarget = "_blank", LinkStatus = (int)Elvelix.LinkStatus.Public }; string linkCats = "," + Model.GetLinkCategoryIds() + ","; %>
<html>
<head><title><%= Engine.GetAdminTitle(Model.IsEdit() ? "编辑链接" : "添加链接") %></title></head>
<body>
<% Html.RenderPartial("AdminMenu"); %>
<h1><%= Model.IsEdit() ? "编辑链接" : "添加链接" %></h1>
<form onsubmit="save(this); return false;">
<p>名称 <input name="link_name" value="<%= Html.Encode(l.Linkname) %>" /></p>
<p>地址 <input name="link_url" size="60" value="<%= Html.Encode(l.Linkurl) %>" /></p>
<p>描述 <input name="link_description" size="60" value="<%= Html.Encode(l.LinkDescription) %>" /></p>
<p>打开方式 <select name="link_target"><% foreach (var t in new[] { "_blank", "_self", "_top" }) { %><option<%= l.LinkTarget == t ? " selected=\"selected\"" : "" %>><%= t %></option><% } %></select></p>
<p>图片地址 <input name="link_image" size="60" value="<%= Html.Encode(l.LinkImage) %>" /></p>
<p>RSS 地址 <input name="link_rss" size="60" value="<%= Html.Encode(l.LinkRss) %>" /></p>
<p>级别 <input name="link_level" value="<%= l.LinkLevel %>" /></p>
<p><label><input type="checkbox" name="is_private"<%= l.LinkStatus == (int)Elvelix.LinkStatus.Private ? " checked=\"checked\"" : "" %> /> 私有</label></p>
<p>分类 <span id="cats"><% foreach (var c in Model.AllLinkClassify) { %><label><input type="checkbox" name="link_cats" value="<%= c.ID %>"<%= linkCats.Contains("," + c.ID + ",") ? " checked=\"checked\"" : "" %> /> <%= Html.Encode(Model.GetTermName(c.TermID)) %></label> <% } %></span>
<input id="newCat" /> <input type="button" value="添加分类" onclick="addCat()" /></p>
<input type="submit" value="保存链接" />
</form>
<script type="text/javascript">
function save(f) {
  var d = fields(f), cats = [], boxes = f.querySelectorAll('input[name=link_cats]:checked');
  for (var i = 0; i < boxes.length; i++) cats.push(boxes[i].value);
  d.link_cats = cats.join(','); d.type = '<%= Model.IsEdit() ? "edit" : "new" %>';
  <% if (Model.IsEdit()) { %>d.id = <%= l.ID %>;<% } %>
  post('SaveLink', d, function (r) { location = '<%= Url.Action("LinkDeal") %>?type=edit&id=' + r.id; });
}
function addCat() {
  var name = document.getElementById('newCat').value;
  post('QuickAddTerm', { term_name: name }, function (r) {
    if (r.error) return;
    var l = document.createElement('label'); l.innerHTML = '<input type="checkbox" name="link_cats" checked="checked" value="' + r.id + '" /> ';
    l.appendChild(document.createTextNode(name)); document.getElementById('cats').appendChild(l);
  });
}
</script>
</body>
</html>
