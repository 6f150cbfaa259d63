<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminFotos" Title="Fotografías" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblOpcion" runat="server" Visible="false" />
    <asp:Label ID="lblId" runat="server" Visible="false" />
    <table>
        <tr>
            <td><asp:Label ID="Label1" runat="server" Text="Foto (.jpg):" /></td>
            <td>
                <asp:FileUpload ID="filUpload" runat="server" />
                <asp:CheckBox ID="chkDefault" runat="server" Text="Predeterminada" />
            </td>
        </tr>
        <tr>
            <td><asp:Label ID="lblDescripcion" runat="server" Text="Descripción:" /></td>
            <td>
                <asp:Label ID="lblDescripcionEsp" runat="server" Text="Español" />
                <asp:TextBox ID="txtDescripcionFotoEsp" runat="server" MaxLength="200" Width="300" /><br />
                <asp:Label ID="lblDescripcionIng" runat="server" Text="Inglés" />
                <asp:TextBox ID="txtDescripcionFotoIng" runat="server" MaxLength="200" Width="300" /><br />
                <asp:Label ID="lblDescripcionFra" runat="server" Text="Francés" />
                <asp:TextBox ID="txtDescripcionFotoFra" runat="server" MaxLength="200" Width="300" />
            </td>
        </tr>
        <tr><td></td><td><asp:Button ID="btnUpload" runat="server" Text="Subir foto" OnClick="btnUpload_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <table>
        <tr>
            <td style="vertical-align: top">
                <asp:Label ID="Label2" runat="server" Text="Fotos:" /><br />
                <asp:ListBox ID="lbxFotos" runat="server" Rows="10" Width="200" AutoPostBack="true" OnSelectedIndexChanged="lbxFotos_SelectedIndexChanged" /><br />
                <asp:Button ID="btnDefault" runat="server" Text="Predeterminada" OnClick="btnDefault_Click" />
                <asp:Button ID="btnQuitar" runat="server" Text="Quitar" OnClick="btnQuitar_Click" OnClientClick="return confirm('¿Desea quitar la foto?');" />
            </td>
            <td style="vertical-align: top">
                <asp:Label ID="Label3" runat="server" Text="Vista previa:" /><br />
                <asp:Image ID="img320" runat="server" Width="320" />
                <asp:Image ID="img120" runat="server" Width="120" />
            </td>
        </tr>
    </table>
    <asp:LinkButton ID="lnkRegresar" runat="server" Text="Regresar" OnClick="lnkRegresar_Click" CausesValidation="false" />
</asp:Content>
