<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatMunicipios" Title="Municipios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Municipios</h3>
    <asp:SqlDataSource ID="sdsRegiones" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="procGetRegionesAdminCat" SelectCommandType="StoredProcedure" />
    <p>Región:
        <asp:DropDownList ID="ddlRegiones" runat="server" AutoPostBack="true" DataSourceID="sdsRegiones" DataTextField="nombreEsp" DataValueField="id"
            AppendDataBoundItems="true" OnSelectedIndexChanged="ddlRegiones_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="(elija una región)" />
        </asp:DropDownList>
        <asp:Label ID="lblRegionId" runat="server" Visible="false" /></p>
    <p><asp:Label ID="lblEditando" runat="server" Font-Bold="true" /></p>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblMunicipioId" runat="server" /></td></tr>
        <tr><td>Municipio:</td><td><asp:TextBox ID="txtMunicipio" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Mapa de ubicación:</td>
            <td><asp:FileUpload ID="filMapa1" runat="server" Enabled="false" />
                <asp:Button ID="btnMapa1" runat="server" Text="Subir" OnClick="btnMapa1_Click" />
                <asp:Button ID="btnBorrarMapaUbucacion" runat="server" Text="Borrar" OnClick="btnBorrarMapaUbucacion_Click" />
                <asp:Image ID="imgMapa1" runat="server" ImageUrl="img/na.gif" />
                <asp:Label ID="lblMapa1" runat="server" /></td></tr>
        <tr><td>Mapa carretero:</td>
            <td><asp:FileUpload ID="filMapa2" runat="server" Enabled="false" />
                <asp:Button ID="btnMapa2" runat="server" Text="Subir" OnClick="btnMapa2_Click" />
                <asp:Button ID="btnBorraMapaCarretero" runat="server" Text="Borrar" OnClick="btnBorraMapaCarretero_Click" />
                <asp:Image ID="imgMapa2" runat="server" ImageUrl="img/na.gif" />
                <asp:Label ID="lblMapa2" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnGuardarMunicipio" runat="server" Text="Guardar" OnClick="btnGuardarMunicipio_Click" />
            <asp:LinkButton ID="lnkFotos" runat="server" Text="Fotos del municipio" OnClick="lnkFotos_Click" />
</td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdMunicipios" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdMunicipios_RowDataBound"
        OnRowDeleting="grdMunicipios_RowDeleting">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:TemplateField HeaderText="Ubicación">
                <ItemTemplate><asp:Image ID="imgGrdMapa1" runat="server" ImageUrl='<%# Eval("mapa1") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Carretero">
                <ItemTemplate><asp:Image ID="imgGrdMapa2" runat="server" ImageUrl='<%# Eval("mapa2") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="nombre" HeaderText="Municipio" />
            <asp:TemplateField>
                <ItemTemplate><asp:HyperLink ID="hlEditar" runat="server" Text="Editar" NavigateUrl='<%# "adminCatMunicipios.aspx?id=" + Eval("id") + "&region=" + Eval("regionId") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
