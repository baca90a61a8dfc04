<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<ShopPrice.Helper.PaginatedList<ShopPrice.Models.Entities.Shop_Unit>>" %>
<table>
    <tr><th>单位</th><th>拼音</th><th>位置</th><th>经营范围</th></tr>
<% foreach (var unit in Model) { %>
    <tr><td><%: unit.Unit %></td><td><%: unit.Unit_PY %></td><td><%: unit.Position %></td><td><%: unit.Business_Scope %></td></tr>
<% } %>
</table>
<%= Html.RenvevikPager(Model.Page) %>
