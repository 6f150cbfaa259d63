<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminLugaresODLista" Title="Lugares/Actividades" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <br />
    <asp:Label ID="Label1" runat="server" Text="Actividad:" />
    <asp:DropDownList ID="ddlActividades" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlActividades_SelectedIndexChanged" />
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
    <a href="adminLugaresODNuevo.aspx">Nuevo lugar/actividad</a>
    <br />
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdLugares" runat="server" DataSourceID="dsLugaresOD" AutoGenerateColumns="false"
        OnRowDeleting="grdLugares_RowDeleting" OnRowDataBound="grdLugares_RowDataBound" EmptyDataText="No hay lugares para esta actividad.">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:BoundField DataField="lugar" HeaderText="Lugar" />
            <asp:BoundField DataField="slogan" HeaderText="Slogan" />
            <asp:BoundField DataField="orden" HeaderText="Orden" />
            <asp:CheckBoxField DataField="activo" HeaderText="Activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="lnkEditar" runat="server" NavigateUrl='<%# "adminLugaresODNuevo.aspx?id=" + Eval("id") %>' Text="Editar" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsLugaresOD" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionLugaresOD" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="opciondiversionId" ControlID="ddlActividades" PropertyName="SelectedValue" Type="Int32" />
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="textoBusqueda" ControlID="txtBuscar" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
