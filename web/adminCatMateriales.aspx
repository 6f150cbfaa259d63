<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatMateriales" Title="Materiales" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Materiales</h3>
    <p>Tipo de servicio:
        <asp:DropDownList ID="ddlTiposMateriales" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTiposMateriales_SelectedIndexChanged">
            <asp:ListItem Value="3" Text="Cabañas" />
        </asp:DropDownList></p>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblMaterialId" runat="server" /></td></tr>
        <tr><td>Español:</td><td><asp:TextBox ID="txtMaterialEsp" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Inglés:</td><td><asp:TextBox ID="txtMaterialIng" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Francés:</td><td><asp:TextBox ID="txtMaterialFra" runat="server" MaxLength="100" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnGuardarMaterial" runat="server" Text="Guardar" OnClick="btnGuardarSalon_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdMateriales" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdMateriales_RowDataBound"
        OnRowDeleting="grdMateriales_RowDeleting" OnRowEditing="grdMateriales_RowEditing">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:BoundField DataField="nombreEsp" HeaderText="Español" />
            <asp:BoundField DataField="nombreIng" HeaderText="Inglés" />
            <asp:BoundField DataField="nombreFra" HeaderText="Francés" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbEditar" runat="server" CommandName="Edit" Text="Editar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
