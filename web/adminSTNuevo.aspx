<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminSTNuevo" Title="Directorio" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <asp:Label ID="lblServTurId" runat="server" />
    <asp:HyperLink ID="lnkMostrar" runat="server" Text="Ver en la guía" />
    <table>
        <tr>
            <td>Idioma:</td>
            <td>
                <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
                    <asp:ListItem Value="ESP">Español</asp:ListItem>
                    <asp:ListItem Value="ING">Inglés</asp:ListItem>
                    <asp:ListItem Value="FRA">Francés</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td>Tipo:</td>
            <td>
                <asp:DropDownList ID="ddlTiposServTur" runat="server" DataSourceID="dsTipos" DataValueField="id" DataTextField="nombre"
                    AutoPostBack="true" OnSelectedIndexChanged="ddlTiposServTur_SelectedIndexChanged" />
                <asp:Label ID="lblST" runat="server" />
            </td>
        </tr>
        <tr><td>Nombre:</td><td><asp:TextBox ID="txtNombre" runat="server" MaxLength="150" Width="300" /></td></tr>
        <tr>
            <td>Categoría:</td>
            <td><asp:DropDownList ID="ddlCategorias" runat="server" DataSourceID="dsCategorias" DataValueField="id" DataTextField="nombre" /></td>
        </tr>
        <tr>
            <td>Estado:</td>
            <td>
                <asp:DropDownList ID="ddlEstados" runat="server" DataSourceID="dsEstados" DataValueField="id" DataTextField="nombre"
                    AutoPostBack="true" OnSelectedIndexChanged="ddlEstados_SelectedIndexChanged" />
            </td>
        </tr>
        <tr>
            <td>Región:</td>
            <td>
                <asp:DropDownList ID="ddlRegiones" runat="server" DataSourceID="dsRegiones" DataValueField="id" DataTextField="nombre"
                    AutoPostBack="true" OnSelectedIndexChanged="ddlRegiones_SelectedIndexChanged" />
            </td>
        </tr>
        <tr>
            <td>Municipio:</td>
            <td>
                <asp:DropDownList ID="ddlMunicipios" runat="server" DataSourceID="dsMunicipios" DataValueField="id" DataTextField="nombre"
                    AutoPostBack="true" OnSelectedIndexChanged="ddlMunicipios_SelectedIndexChanged" />
            </td>
        </tr>
        <tr>
            <td>Zona:</td>
            <td><asp:DropDownList ID="ddlZonas" runat="server" DataSourceID="dsZonas" DataValueField="id" DataTextField="nombre" /></td>
        </tr>
        <tr><td>Dirección:</td><td><asp:TextBox ID="txtDireccion" runat="server" MaxLength="200" Width="300" /></td></tr>
        <tr><td>Asentamiento:</td><td><asp:TextBox ID="txtAsentamiento" runat="server" MaxLength="100" /></td></tr>
        <tr><td>C.P.:</td><td><asp:TextBox ID="txtCP" runat="server" MaxLength="10" /></td></tr>
        <tr><td>Ciudad:</td><td><asp:TextBox ID="txtCiudad" runat="server" MaxLength="100" /></td></tr>
        <tr>
            <td>Teléfono 1:</td>
            <td><asp:TextBox ID="txtAreaTel1" runat="server" MaxLength="5" Width="40" /> <asp:TextBox ID="txtTelefono1" runat="server" MaxLength="20" /></td>
        </tr>
        <tr>
            <td>Teléfono 2:</td>
            <td><asp:TextBox ID="txtAreaTel2" runat="server" MaxLength="5" Width="40" /> <asp:TextBox ID="txtTelefono2" runat="server" MaxLength="20" /></td>
        </tr>
        <tr><td>Teléfono 800:</td><td><asp:TextBox ID="txtTel800" runat="server" MaxLength="20" /></td></tr>
        <tr>
            <td>Fax:</td>
            <td><asp:TextBox ID="txtAreaFax" runat="server" MaxLength="5" Width="40" /> <asp:TextBox ID="txtFax" runat="server" MaxLength="20" /></td>
        </tr>
        <tr><td>Web:</td><td><asp:TextBox ID="txtWeb" runat="server" MaxLength="150" Width="300" /></td></tr>
        <tr><td>E-mail:</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="150" Width="300" /></td></tr>
        <tr>
            <td></td>
            <td>
                <asp:CheckBox ID="chkDistintivoM" runat="server" Text="Distintivo M" />
                <asp:CheckBox ID="chkDistintivoH" runat="server" Text="Distintivo H" />
                <asp:CheckBox ID="chkActivo" runat="server" Text="Activo" Checked="true" />
            </td>
        </tr>
        <tr>
            <td>Logotipo:</td>
            <td>
                <asp:FileUpload ID="filLogo" runat="server" />
                <asp:Button ID="btnLogo" runat="server" Text="Subir" OnClick="btnLogo_Click" />
                <asp:Image ID="imgLogo" runat="server" />
                <asp:Label ID="lblLogo" runat="server" Visible="false" />
            </td>
        </tr>
        <tr><td></td><td><asp:Button ID="btnRegistrar" runat="server" Text="Guardar" OnClick="btnRegistrar_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <br />
    <asp:LinkButton ID="lnkFotos" runat="server" Text="Fotos" OnClick="lnkFotos_Click" CausesValidation="false" />
    <asp:HyperLink ID="hlEditarFicha" runat="server" Text="Ficha" Visible="false" />
    <a href="adminSTLista.aspx">Lista de Directorios</a>
    <asp:SqlDataSource ID="dsTipos" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioSTTipos" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsCategorias" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioCategorias" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="tipo" ControlID="lblST" PropertyName="Text" Type="Int32" DefaultValue="0" />
            <asp:ControlParameter Name="tipoLista" ControlID="ddlTiposServTur" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsEstados" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioEstados" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="dsRegiones" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioRegiones" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="estadoId" ControlID="ddlEstados" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsMunicipios" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioMunicipios" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="regionId" ControlID="ddlRegiones" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsZonas" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioZonas" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="municipioId" ControlID="ddlMunicipios" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
            <asp:ControlParameter Name="regionId" ControlID="ddlRegiones" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
