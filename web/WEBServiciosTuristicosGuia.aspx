<%@ Page Language="C#" Inherits="WEBServiciosTuristicosGuia" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Guía de servicios turísticos</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblIdioma" runat="server" Visible="false" />
        <asp:Image ID="imgGuia" runat="server" ImageUrl="iconos/guia_serv_tur_esp.gif" />
        <asp:DataList ID="dlServTurTipos" runat="server" RepeatColumns="3">
            <ItemTemplate>
                <asp:HyperLink ID="lnkTipo" runat="server" NavigateUrl='<%# "WEBServiciosTuristicosLista.aspx?id=" + Eval("id") + "&idioma=" + lblIdioma.Text %>'>
                    <asp:Image ID="imgIcono" runat="server" ImageUrl='<%# Eval("icono") %>' />
                    <%# Server.HtmlEncode(Eval("nombre").ToString()) %>
                </asp:HyperLink>
            </ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
