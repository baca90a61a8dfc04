<%@ Application Language="C#" Inherits="ShopPrice.MvcApplication" %>
