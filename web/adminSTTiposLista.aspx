<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminSTTiposLista" Title="Tipos de Directorio" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <b>Tipos de Directorio</b>
    <br />
    Idioma:
    <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
        <asp:ListItem Value="ESP">Español</asp:ListItem>
        <asp:ListItem Value="ING">Inglés</asp:ListItem>
        <asp:ListItem Value="FRA">Francés</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnBuscar" runat="server" Text="Mostrar" OnClick="btnBuscar_Click" />
    <a href="admnSTTiposNuevo.aspx">Nuevo tipo de Directorio</a>
    <br />
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:GridView ID="grdActividades" runat="server" DataSourceID="dsSTTipos" AutoGenerateColumns="false"
        OnRowDeleting="grdActividades_RowDeleting" OnRowDataBound="grdActividades_RowDataBound" EmptyDataText="No hay tipos de Directorio.">
        <Columns>
            <asp:BoundField DataField="ID" HeaderText="Id" />
            <asp:BoundField DataField="nombre" HeaderText="Nombre" />
            <asp:TemplateField HeaderText="Icono">
                <ItemTemplate><asp:Image ID="imgIcono" runat="server" ImageUrl='<%# Eval("icono") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:CheckBoxField DataField="activo" HeaderText="Activo" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:HyperLink ID="lnkEditar" runat="server" NavigateUrl='<%# "admnSTTiposNuevo.aspx?id=" + Eval("ID") %>' Text="Editar" />
                    <asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsSTTipos" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDirectorioSTTiposLista" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="idioma" ControlID="ddlIdiomas" PropertyName="SelectedValue" Type="String" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
