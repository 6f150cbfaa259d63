<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminSTLista" Title="Directorios" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <br />
    <asp:Label ID="Label1" runat="server" Text="Tipo:" />
    <asp:DropDownList ID="ddlTipos" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTipos_SelectedIndexChanged" />
    <asp:Label ID="lblIdioma" runat="server" Text="Idioma:" />
    <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
        <asp:ListItem Value="ESP">Español</asp:ListItem>
        <asp:ListItem Value="ING">Inglés</asp:ListItem>
        <asp:ListItem Value="FRA">Francés</asp:ListItem>
    </asp:DropDownList>
    <br />
    <asp:Label ID="Label2" runat="server" Text="Buscar:" />
    <asp:TextBox ID="txtBuscar" runat="server" />
    <asp:Button ID="btnBuscar" runat="server" Text="Buscar" OnClick="btnBuscar_Click" />
    <a href="adminSTNuevo.aspx">Nuevo Directorio</a>
    <br />
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdST" runat="server" DataSourceID="dsST" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
        OnPageIndexChanging="grdST_PageIndexChanging" OnSorting="grdST_Sorting" OnRowDeleting="grdST_RowDeleting" OnRowDataBound="grdST_RowDataBound"
        EmptyDataText="No hay directorios.">
        <PagerSettings Mode="NumericFirstLast" />
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" SortExpression="id" />
            <asp:BoundField DataField="nombre" HeaderText="Nombre" SortExpression="nombre" />
            <asp:BoundField DataField="categoria" HeaderText="Categoría" SortExpression="categoria" />
            <asp:BoundField DataField="municipio" HeaderText="Municipio" SortExpression="municipio" />
            <asp:CheckBoxField DataField="activo" HeaderText="Activo" SortExpression="activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="lnkEditar" runat="server" NavigateUrl='<%# "adminSTNuevo.aspx?id=" + Eval("id") %>' Text="Editar" />
                    <asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsSTTipos" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioSTTipos" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsST" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioST" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="tipo" ControlID="ddlTipos" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="textoBusqueda" ControlID="txtBuscar" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
