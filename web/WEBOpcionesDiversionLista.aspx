<%@ Page Language="C#" Inherits="WEBOpcionesDiversionLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Opciones de diversión</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblOpcionDiversionId" runat="server" Visible="false" />
        <asp:Label ID="lblIdioma" runat="server" Visible="false" />
        <asp:Image ID="imgGuia" runat="server" ImageUrl="iconos/opdiv_guia_esp.gif" />
        <table>
            <tr>
                <td valign="top">
                    <asp:DataList ID="dlOpcionesDiversion" runat="server" OnItemCommand="dlOpcionesDiversion_ItemCommand">
                        <ItemTemplate>
                            <asp:HyperLink ID="lnkOpcion" runat="server" Text='<%# Eval("Nombre") %>'
                                NavigateUrl='<%# "WEBOpcionesDiversionLista.aspx?id=" + Eval("id") + "&idioma=" + lblIdioma.Text %>' />
                        </ItemTemplate>
                    </asp:DataList>
                </td>
                <td valign="top">
                    <asp:Image ID="imgIcono" runat="server" ImageUrl="img/na.gif" />
                    <asp:Label ID="lblSlogan" runat="server" Font-Bold="true" /><br />
                    <asp:Label ID="lblDescripcion" runat="server" /><br />
                    <asp:Label ID="lblRegiones" runat="server" Text="Región / Region:" />
                    <asp:DropDownList ID="ddlRegiones" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRegiones_SelectedIndexChanged" />
                    <asp:Label ID="lblMunicipios" runat="server" Text="Municipio / Municipality:" />
                    <asp:DropDownList ID="ddlMunicipios" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMunicipios_SelectedIndexChanged" />
                    <asp:GridView ID="grdLista" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
                        ShowHeader="false" GridLines="None" OnPageIndexChanging="grdLista_PageIndexChanging">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:Image ID="imgFoto" runat="server" ImageUrl='<%# Eval("Foto") %>' Width="120" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <b><%# Eval("Lugar") %></b> <i><%# Eval("Slogan") %></i><br />
                                    <%# Eval("Municipio") %><br />
                                    <%# Eval("Descripcion") %><br />
                                    <asp:LinkButton ID="lkbDetalle" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="lkbDetalle_OnClick" Text="+ info" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>
