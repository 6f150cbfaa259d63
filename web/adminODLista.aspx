<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminODLista" Title="Actividades" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblIdioma" runat="server" Text="Idioma:" />
    <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
        <asp:ListItem Value="ESP">Español</asp:ListItem>
        <asp:ListItem Value="ING">Inglés</asp:ListItem>
        <asp:ListItem Value="FRA">Francés</asp:ListItem>
    </asp:DropDownList>
    <asp:Label ID="Label1" runat="server" Text="Buscar:" />
    <asp:TextBox ID="txtBuscar" runat="server" />
    <asp:Button ID="btnBuscar" runat="server" Text="Buscar" OnClick="btnBuscar_Click" />
    <a href="adminODNueva.aspx">Nueva actividad</a>
    <br />
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <br />
    <asp:Label ID="Label2" runat="server" Text="Actividades" Font-Bold="true" />
    <asp:GridView ID="grdActividades" runat="server" DataSourceID="dsOD" AutoGenerateColumns="false"
        OnRowDeleting="grdActividades_RowDeleting" OnRowDataBound="grdActividades_RowDataBound" EmptyDataText="No hay actividades.">
        <Columns>
            <asp:BoundField DataField="ID" HeaderText="Id" />
            <asp:BoundField DataField="nombre" HeaderText="Nombre" />
            <asp:BoundField DataField="slogan" HeaderText="Slogan" />
            <asp:CheckBoxField DataField="activo" HeaderText="Activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="lnkEditar" runat="server" NavigateUrl='<%# "adminODNueva.aspx?id=" + Eval("ID") %>' Text="Editar" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsOD" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionOD" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
            <asp:ControlParameter Name="textoBusqueda" ControlID="txtBuscar" PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
