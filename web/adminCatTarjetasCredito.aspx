<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatTarjetasCredito" Title="Tarjetas de crédito" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Tarjetas de crédito</h3>
    <table>
        <tr><td>Id:</td><td><asp:Label ID="lblTarjetasCreditoId" runat="server" /></td></tr>
        <tr><td>Nombre:</td><td><asp:TextBox ID="txtTarjetasCredito" runat="server" MaxLength="100" /></td></tr>
        <tr><td></td><td><asp:Button ID="btnGuardarTarjeta" runat="server" Text="Guardar" OnClick="btnGuardarSalon_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdTarjetasCredito" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdTarjetasCredito_RowDataBound"
        OnRowDeleting="grdTarjetasCredito_RowDeleting" OnRowEditing="grdTarjetasCredito_RowEditing">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:BoundField DataField="nombre" HeaderText="Nombre" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbEditar" runat="server" CommandName="Edit" Text="Editar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
