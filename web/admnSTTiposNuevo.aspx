<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="admnSTTiposNuevo" Title="Tipo de Directorio" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <asp:Label ID="lblODId" runat="server" Visible="false" />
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
        <tr>
            <td><asp:Label ID="lblNombre" runat="server" Text="Nombre:" /></td>
            <td><asp:TextBox ID="txtNombre" runat="server" MaxLength="100" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblIcono" runat="server" Text="Icono:" /></td>
            <td>
                <asp:FileUpload ID="filIcono" runat="server" />
                <asp:Button ID="btnIcono" runat="server" Text="Subir" OnClick="btnIcono_Click" />
                <asp:Image ID="imgIcono" runat="server" />
                <asp:Label ID="lblIcon" runat="server" Visible="false" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="Label3" runat="server" Text="Activo:" /></td>
            <td><asp:CheckBox ID="chkActivo" runat="server" Checked="true" /></td>
        </tr>
        <tr>
            <td></td>
            <td><asp:Button ID="btnReg" runat="server" Text="Registrar" OnClick="btnReg_Click" /></td>
        </tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <br />
    <a href="adminSTTiposLista.aspx">Tipos de Directorio</a>
</asp:Content>
