<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatCategorias" Title="Categorías" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Categorías</h3>
    <p>Tipo de servicio:
        <asp:DropDownList ID="ddlTiposCategorias" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTiposCategorias_SelectedIndexChanged" /></p>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblCategoriaId" runat="server" /></td></tr>
        <tr><td>Español:</td><td><asp:TextBox ID="txtCategoriaEsp" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Inglés:</td><td><asp:TextBox ID="txtCategoriaIng" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Francés:</td><td><asp:TextBox ID="txtCategoriaFra" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Orden:</td><td><asp:TextBox ID="txtOrden" runat="server" MaxLength="4" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnGuardarCategoria" runat="server" Text="Guardar" OnClick="btnGuardarSalon_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdCategorias" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdCategorias_RowDataBound"
        OnRowDeleting="grdCategorias_RowDeleting" OnRowEditing="grdCategorias_RowEditing">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:BoundField DataField="nombreEsp" HeaderText="Español" />
            <asp:BoundField DataField="nombreIng" HeaderText="Inglés" />
            <asp:BoundField DataField="nombreFra" HeaderText="Francés" />
            <asp:BoundField DataField="orden" HeaderText="Orden" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbEditar" runat="server" CommandName="Edit" Text="Editar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
