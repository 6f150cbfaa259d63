<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatRegiones" Title="Regiones" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3><asp:Label ID="Label34" runat="server" Text="Regiones" /></h3>
    <p><a href="adminCatRegiones.aspx">Nueva región</a> <asp:Label ID="lblEditando" runat="server" Font-Bold="true" /></p>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblRegionId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label32" runat="server" Text="Español:" /></td><td><asp:TextBox ID="txtRegionEsp" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Inglés:" /></td><td><asp:TextBox ID="txtRegionIng" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Francés:" /></td><td><asp:TextBox ID="txtRegionFra" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Cuadro:" /></td>
            <td><asp:FileUpload ID="filCuadro" runat="server" Enabled="false" />
                <asp:Button ID="btnCuadro" runat="server" Text="Subir" OnClick="btnCuadro_Click" />
                <asp:Button ID="btnBorrarCuadro" runat="server" Text="Borrar" OnClick="btnBorrarCuadro_Click" />
                <asp:Image ID="imgCuadro" runat="server" ImageUrl="img/na.gif" />
                <asp:Label ID="lblCuadro" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Mapa:" /></td>
            <td><asp:FileUpload ID="filMapa" runat="server" Enabled="false" />
                <asp:Button ID="btnMapa" runat="server" Text="Subir" OnClick="btnMapa_Click" />
                <asp:Button ID="btnBorrarMapa" runat="server" Text="Borrar" OnClick="btnBorrarMapa_Click" />
                <asp:Image ID="imgMapa" runat="server" ImageUrl="img/na.gif" />
                <asp:Label ID="lblMapa" runat="server" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnGuardarRegion" runat="server" Text="Guardar" OnClick="btnGuardarRegion_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdRegiones" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdRegiones_RowDataBound"
        OnRowDeleting="grdRegiones_RowDeleting">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:TemplateField HeaderText="Cuadro">
                <ItemTemplate><asp:Image ID="imgGrdCuadro" runat="server" ImageUrl='<%# Eval("imgcuadro") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Mapa">
                <ItemTemplate><asp:Image ID="imgGrdMapa" runat="server" ImageUrl='<%# Eval("mapa") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="nombreEsp" HeaderText="Español" />
            <asp:BoundField DataField="nombreIng" HeaderText="Inglés" />
            <asp:BoundField DataField="nombreFra" HeaderText="Francés" />
            <asp:TemplateField>
                <ItemTemplate><asp:HyperLink ID="hlEditar" runat="server" Text="Editar" NavigateUrl='<%# Eval("id", "adminCatRegiones.aspx?id={0}") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
