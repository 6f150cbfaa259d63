<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatServicios" Title="Servicios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Servicios</h3>
    <p>Tipo de servicio:
        <asp:DropDownList ID="ddlTiposServicios" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTiposServicios_SelectedIndexChanged">
            <asp:ListItem Value="8" Text="Hoteles" />
            <asp:ListItem Value="3" Text="Cabañas" />
        </asp:DropDownList></p>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblServicioId" runat="server" /></td></tr>
        <tr><td>Español:</td><td><asp:TextBox ID="txtServicioEsp" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Inglés:</td><td><asp:TextBox ID="txtServicioIng" runat="server" MaxLength="100" /></td></tr>
        <tr><td>Francés:</td><td><asp:TextBox ID="txtServicioFra" runat="server" MaxLength="100" /></td></tr>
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
