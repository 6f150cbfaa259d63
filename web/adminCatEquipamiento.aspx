<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatEquipamiento" Title="Equipamiento" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Equipamiento</h3>
    <p><asp:Label ID="Label34" runat="server" Text="Tipo de servicio:" />
        <asp:DropDownList ID="ddlTiposServicios" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTiposServicios_SelectedIndexChanged">
            <asp:ListItem Value="8" Text="Hoteles (en cuarto)" />
            <asp:ListItem Value="3" Text="Cabañas (en cabaña)" />
        </asp:DropDownList></p>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblEquipamientoId" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label32" runat="server" Text="Español:" /></td><td><asp:TextBox ID="txtServicioEsp" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Inglés:" /></td><td><asp:TextBox ID="txtServicioIng" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Francés:" /></td><td><asp:TextBox ID="txtServicioFra" runat="server" MaxLength="100" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnGuardarServicio" runat="server" Text="Guardar" OnClick="btnGuardarSalon_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdServicios" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdServicios_RowDataBound"
        OnRowDeleting="grdServicios_RowDeleting" OnRowEditing="grdServicios_RowEditing">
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
