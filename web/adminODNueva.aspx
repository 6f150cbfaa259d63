<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminODNueva" Title="Actividad" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <asp:Label ID="lblODId" runat="server" />
    <table>
        <tr>
            <td><asp:Label ID="lblIdioma" runat="server" Text="Idioma:" /></td>
            <td>
                <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
                    <asp:ListItem Value="ESP">Español</asp:ListItem>
                    <asp:ListItem Value="ING">Inglés</asp:ListItem>
                    <asp:ListItem Value="FRA">Francés</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr><td><asp:Label ID="lblNombre" runat="server" Text="Nombre:" /></td><td><asp:TextBox ID="txtNombre" runat="server" Columns="50" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Slogan:" /></td><td><asp:TextBox ID="txtSlogan" runat="server" Columns="50" /></td></tr>
        <tr>
            <td><asp:Label ID="lblIcono" runat="server" Text="Icono:" /></td>
            <td>
                <asp:FileUpload ID="filIcono" runat="server" />
                <asp:Button ID="btnIcono" runat="server" Text="Subir icono" OnClick="btnIcono_Click" />
                <asp:Image ID="imgIcono" runat="server" ImageUrl="img/na.gif" AlternateText="Icono" />
                <asp:Label ID="lblIcon" runat="server" />
            </td>
        </tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Activo:" /></td><td><asp:CheckBox ID="chkActivo" runat="server" Checked="true" /></td></tr>
        <tr>
            <td><asp:Label ID="lblDescripcion" runat="server" Text="Descripción:" /></td>
            <td><asp:TextBox ID="txtDescripcion" runat="server" TextMode="MultiLine" Rows="6" Columns="50" /></td>
        </tr>
        <tr>
            <td></td>
            <td>
                <asp:Button ID="btnReg" runat="server" Text="Registrar" OnClick="btnReg_Click" />
                <asp:LinkButton ID="lnkFotos" runat="server" Text="Fotografías" OnClick="lnkFotos_Click" CausesValidation="false" />
                <a href="adminODLista.aspx">Lista de actividades</a>
            </td>
        </tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
</asp:Content>
