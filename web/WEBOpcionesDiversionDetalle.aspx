<%@ Page Language="C#" Inherits="WEBOpcionesDiversionDetalle" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Opciones de diversión</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblLODid" runat="server" Visible="false" />
        <asp:Label ID="lblIdioma" runat="server" Visible="false" />
        <asp:Image ID="imgIcono" runat="server" ImageUrl="img/na.gif" />
        <h2><asp:Label ID="lblLugar" runat="server" /></h2>
        <table>
            <tr>
                <td valign="top">
                    <asp:Image ID="imgFoto" runat="server" ImageUrl="img/na.gif" /><br />
                    <asp:DataList ID="dlFotos" runat="server" RepeatColumns="5" RepeatDirection="Horizontal" OnItemDataBound="dlFotos_ItemDataBound">
                        <ItemTemplate>
                            <asp:Image ID="imgFotoTN" runat="server" ImageUrl='<%# Eval("Foto") %>' Width="60" />
                        </ItemTemplate>
                    </asp:DataList>
                </td>
                <td valign="top">
                    <asp:Label ID="lblDescripcion" runat="server" /><br />
                    <asp:Label ID="lblUbicacion" runat="server" /><br />
                    <asp:Label ID="lblDir" runat="server" Text="Dirección / Address:" Font-Bold="true" />
                    <asp:Label ID="lblDireccion" runat="server" />
                    <asp:Label ID="lblAsentamiento" runat="server" />
                    <asp:Label ID="lblMunicipioEstado" runat="server" /><br />
                    <asp:Label ID="lblTelefonos" runat="server" /><br />
                    <asp:HyperLink ID="lnkWeb" runat="server" /><br />
                    <asp:HyperLink ID="lnkEmail" runat="server" /><br />
                    <asp:Image ID="imgMapa" runat="server" ImageUrl="img/na.gif" />
                </td>
            </tr>
        </table>
        <asp:Label ID="lblAct" runat="server" Text="Actividades / Activities" Font-Bold="true" />
        <asp:GridView ID="grdActividades" runat="server" AutoGenerateColumns="false" ShowHeader="false" GridLines="None">
            <Columns>
                <asp:BoundField DataField="item" />
            </Columns>
        </asp:GridView>
        <asp:GridView ID="grdAdicional" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Tipo" HeaderText="Tipo / Type" />
                <asp:BoundField DataField="Temporada" HeaderText="Temporada / Season" />
                <asp:BoundField DataField="Dificultad" HeaderText="Dificultad / Difficulty" />
                <asp:BoundField DataField="Distancia" HeaderText="Distancia / Distance" />
                <asp:BoundField DataField="Duracion" HeaderText="Duración / Duration" />
                <asp:BoundField DataField="Requerimientos" HeaderText="Requerimientos / Requirements" />
                <asp:BoundField DataField="Horarios" HeaderText="Horarios / Schedule" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
