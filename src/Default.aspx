<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShopPrice._Default" %>
