<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminCatZonas" Title="Zonas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Zonas</h3>
    <p>Región:
        <asp:DropDownList ID="ddlRegiones" runat="server" AutoPostBack="true" DataSourceID="sdsRegiones" DataTextField="nombreEsp" DataValueField="id" /></p>
    <asp:DetailsView ID="dvZona" runat="server" DataSourceID="sdsZonas" DefaultMode="Insert" AutoGenerateRows="false" GridLines="None">
        <Fields>
            <asp:TemplateField HeaderText="Español:">
                <InsertItemTemplate><asp:TextBox ID="txtZonaEsp" runat="server" MaxLength="100" Text='<%# Bind("nombreEsp") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Inglés:">
                <InsertItemTemplate><asp:TextBox ID="txtZonaIng" runat="server" MaxLength="100" Text='<%# Bind("nombreIng") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Francés:">
                <InsertItemTemplate><asp:TextBox ID="txtZonaFra" runat="server" MaxLength="100" Text='<%# Bind("nombreFra") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <InsertItemTemplate><asp:Button ID="btnAgregar" runat="server" CommandName="Insert" Text="Agregar" /></InsertItemTemplate>
            </asp:TemplateField>
        </Fields>
    </asp:DetailsView>
    <asp:GridView ID="grdZonas" runat="server" DataSourceID="sdsZonas" DataKeyNames="id" AutoGenerateColumns="false" EmptyDataText="La región no tiene zonas.">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="Id" ReadOnly="true" />
            <asp:TemplateField HeaderText="Español">
                <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("nombreEsp")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtZonaEsp" runat="server" MaxLength="100" Text='<%# Bind("nombreEsp") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Inglés">
                <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("nombreIng")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtZonaIng" runat="server" MaxLength="100" Text='<%# Bind("nombreIng") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Francés">
                <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("nombreFra")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtZonaFra" runat="server" MaxLength="100" Text='<%# Bind("nombreFra") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbEditar" runat="server" CommandName="Edit" Text="Editar" CausesValidation="false" /></ItemTemplate>
                <EditItemTemplate><asp:LinkButton ID="lkbGuardar" runat="server" CommandName="Update" Text="Guardar" />
                    <asp:LinkButton ID="lkbCancelar" runat="server" CommandName="Cancel" Text="Cancelar" CausesValidation="false" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" CausesValidation="false"
                    OnClientClick="return confirm('¿Desea borrar la zona?');" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="sdsRegiones" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="procGetRegionesAdminCat" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="sdsZonas" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsCatZonas" SelectCommandType="StoredProcedure"
        InsertCommand="dsCatZonasAgregar" InsertCommandType="StoredProcedure"
        UpdateCommand="dsCatZonasModificar" UpdateCommandType="StoredProcedure"
        DeleteCommand="dsCatZonasBorrar" DeleteCommandType="StoredProcedure">
        <SelectParameters>
            <asp:ControlParameter Name="regionId" ControlID="ddlRegiones" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
        </SelectParameters>
        <InsertParameters>
            <asp:ControlParameter Name="regionId" ControlID="ddlRegiones" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" />
            <asp:Parameter Name="nombreEsp" Type="String" />
            <asp:Parameter Name="nombreIng" Type="String" />
            <asp:Parameter Name="nombreFra" Type="String" />
        </InsertParameters>
        <UpdateParameters>
            <asp:Parameter Name="id" Type="Int32" />
            <asp:Parameter Name="nombreEsp" Type="String" />
            <asp:Parameter Name="nombreIng" Type="String" />
            <asp:Parameter Name="nombreFra" Type="String" />
        </UpdateParameters>
        <DeleteParameters>
            <asp:Parameter Name="id" Type="Int32" />
        </DeleteParameters>
    </asp:SqlDataSource>
</asp:Content>
