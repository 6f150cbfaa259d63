<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminPrincipal" Title="Administración" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>Bienvenido a la administración de la guía turística. Elija una opción del menú.</p>
</asp:Content>
