<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<ShopPrice.Helper.PaginatedList<ShopPrice.Models.Entities.Shop_Unit>>" %>
<table>
    <tr><th>单位</th><th>拼音</th><th>位置</th><th>经营范围</th><th></th></tr>
<% foreach (var unit in Model) { string form = "edit" + unit.numID; %>
    <tr>
        <td><input name="E.Unit" value="<%: unit.Unit %>" form="<%= form %>" /></td>
        <td><%: unit.Unit_PY %></td>
        <td><input name="E.Position" value="<%: unit.Position %>" form="<%= form %>" /></td>
        <td><input name="E.Business_Scope" value="<%: unit.Business_Scope %>" form="<%= form %>" /></td>
        <td>
            <% using (Ajax.BeginForm("Edit", null, new AjaxOptions { OnSuccess = "location.reload()" }, new { id = form })) { %>
                <input type="hidden" name="E.numID" value="<%= unit.numID %>" /><input type="submit" value="修改" />
                <%= Ajax.ImageActionLink(Url.Content("~/Content/delete.svg"), "删除", "删除", "Delete", new { numID = unit.numID },
                        new AjaxOptions { HttpMethod = "Post", OnSuccess = "location.reload()" }) %>
            <% } %>
        </td>
    </tr>
<% } %>
</table>
<%= Html.RenvevikPager(Model.Page) %>
