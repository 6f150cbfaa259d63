<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminLugaresNuevo" Title="Lugar" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <asp:Label ID="lblLugarId" runat="server" />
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
        <tr><td><asp:Label ID="lblNombreLugar" runat="server" Text="Nombre:" /></td><td><asp:TextBox ID="txtNombreLugar" runat="server" Columns="50" /></td></tr>
        <tr>
            <td><asp:Label ID="lblMapa" runat="server" Text="Mapa:" /></td>
            <td>
                <asp:FileUpload ID="filMapa" runat="server" />
                <asp:Button ID="btnMapa" runat="server" Text="Subir mapa" OnClick="btnMapa_Click" />
                <asp:Label ID="lblMapas" runat="server" />
                <br />
                <asp:Image ID="imgMapa" runat="server" AlternateText="Mapa" />
            </td>
        </tr>
        <tr><td><asp:Label ID="lblUbicacion" runat="server" Text="Ubicación:" /></td><td><asp:TextBox ID="txtUbicacion" runat="server" Columns="50" /></td></tr>
        <tr><td><asp:Label ID="lblDireccion" runat="server" Text="Dirección:" /></td><td><asp:TextBox ID="txtDireccion" runat="server" Columns="50" /></td></tr>
        <tr><td><asp:Label ID="lblAsentamiento" runat="server" Text="Colonia:" /></td><td><asp:TextBox ID="txtAsentamiento" runat="server" Columns="50" /></td></tr>
        <tr>
            <td><asp:Label ID="lblEstado" runat="server" Text="Estado:" /></td>
            <td><asp:DropDownList ID="ddlEstados" runat="server" DataSourceID="dsEstados" DataTextField="nombre" DataValueField="id"
                AutoPostBack="true" OnSelectedIndexChanged="ddlEstados_SelectedIndexChanged" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblRegion" runat="server" Text="Región:" /></td>
            <td><asp:DropDownList ID="ddlRegiones" runat="server" DataSourceID="dsRegiones" DataTextField="nombre" DataValueField="id"
                AutoPostBack="true" OnSelectedIndexChanged="ddlRegiones_SelectedIndexChanged" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblMunicipio" runat="server" Text="Municipio:" /></td>
            <td><asp:DropDownList ID="ddlMunicipios" runat="server" DataSourceID="dsMunicipios" DataTextField="nombre" DataValueField="id" /></td>
        </tr>
        <tr><td><asp:Label ID="lblCP" runat="server" Text="C.P.:" /></td><td><asp:TextBox ID="txtCP" runat="server" Columns="8" /></td></tr>
        <tr>
            <td><asp:Label ID="lblTelefono1" runat="server" Text="Teléfono 1:" /></td>
            <td><asp:TextBox ID="txtAreaTel1" runat="server" Columns="4" /> <asp:TextBox ID="txtTel1" runat="server" Columns="12" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lblTelefono2" runat="server" Text="Teléfono 2:" /></td>
            <td><asp:TextBox ID="txtAreaTel2" runat="server" Columns="4" /> <asp:TextBox ID="txtTel2" runat="server" Columns="12" /></td>
        </tr>
        <tr><td><asp:Label ID="lblWeb" runat="server" Text="Web:" /></td><td><asp:TextBox ID="txtWeb" runat="server" Columns="50" /></td></tr>
        <tr><td><asp:Label ID="lblEmail" runat="server" Text="E-mail:" /></td><td><asp:TextBox ID="txtEmail" runat="server" Columns="50" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Orden:" /></td><td><asp:TextBox ID="txtOrden" runat="server" Columns="4" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Activo:" /></td><td><asp:CheckBox ID="chkActivo" runat="server" Checked="true" /></td></tr>
        <tr>
            <td></td>
            <td>
                <asp:Button ID="btnRegistrar" runat="server" Text="Registrar" OnClick="btnRegistrar_Click" />
                <a href="adminLugaresLista.aspx">Lista de lugares</a>
            </td>
        </tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:SqlDataSource ID="dsEstados" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionEstados" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="dsRegiones" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionRegiones" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="estadoId" ControlID="ddlEstados" PropertyName="SelectedValue" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsMunicipios" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionMunicipios" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="regionId" ControlID="ddlRegiones" PropertyName="SelectedValue" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
