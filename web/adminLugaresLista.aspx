<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminLugaresLista" Title="Lugares" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <br />
    <asp:Label ID="lblIdioma" runat="server" Text="Idioma:" />
    <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
        <asp:ListItem Value="ESP">Español</asp:ListItem>
        <asp:ListItem Value="ING">Inglés</asp:ListItem>
        <asp:ListItem Value="FRA">Francés</asp:ListItem>
    </asp:DropDownList>
    <asp:Label ID="Label1" runat="server" Text="Buscar:" />
    <asp:TextBox ID="txtBuscar" runat="server" />
    <asp:Button ID="btnBuscar" runat="server" Text="Buscar" OnClick="btnBuscar_Click" />
    <a href="adminLugaresNuevo.aspx">Nuevo lugar</a>
    <br />
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdLugares" runat="server" DataSourceID="dsLugares" AutoGenerateColumns="false"
        OnRowDeleting="grdLugares_RowDeleting" OnRowDataBound="grdLugares_RowDataBound" EmptyDataText="No hay lugares.">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:BoundField DataField="lugar" HeaderText="Lugar" />
            <asp:BoundField DataField="municipio" HeaderText="Municipio" />
            <asp:BoundField DataField="orden" HeaderText="Orden" />
            <asp:CheckBoxField DataField="activo" HeaderText="Activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="lnkEditar" runat="server" NavigateUrl='<%# "adminLugaresNuevo.aspx?id=" + Eval("id") %>' Text="Editar" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsLugares" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionLugares" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="textoBusqueda" ControlID="txtBuscar" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
