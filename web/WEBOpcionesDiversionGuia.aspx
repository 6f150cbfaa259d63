<%@ Page Language="C#" Inherits="WEBOpcionesDiversionGuia" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Opciones de diversión</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblIdioma" runat="server" Visible="false" />
        <asp:Image ID="imgGuia" runat="server" ImageUrl="iconos/opdiv_guia_esp.gif" />
        <asp:DataList ID="dlServTurTipos" runat="server" RepeatColumns="3">
            <ItemTemplate>
                <asp:HyperLink ID="lnkOpcion" runat="server" NavigateUrl='<%# "WEBOpcionesDiversionLista.aspx?id=" + Eval("id") + "&idioma=" + lblIdioma.Text %>'>
                    <asp:Image ID="imgIcono" runat="server" ImageUrl='<%# Eval("Icono") %>' AlternateText='<%# Eval("Nombre") %>' /><br />
                    <%# Eval("Nombre") %>
                </asp:HyperLink>
                <br /><%# Eval("Slogan") %>
            </ItemTemplate>
        </asp:DataList>
    </form>
</body>
</html>
