<%@ Page Language="C#" Inherits="WEBServiciosTuristicosLista" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Servicios turísticos</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblServTurTipoId" runat="server" Visible="false" />
        <asp:Label ID="lblIdioma" runat="server" Visible="false" />
        <asp:Image ID="imgGuia" runat="server" ImageUrl="iconos/guia_serv_tur_esp.gif" />
        <asp:DataList ID="dlServTurTipos" runat="server" RepeatDirection="Horizontal" OnItemCommand="dlServTurTipos_ItemCommand">
            <ItemTemplate>
                <asp:HyperLink ID="lnkTipo" runat="server" NavigateUrl='<%# "WEBServiciosTuristicosLista.aspx?id=" + Eval("id") + "&idioma=" + lblIdioma.Text %>'>
                    <asp:Image ID="imgIcono" runat="server" ImageUrl='<%# Eval("icono") %>' />
                    <%# Server.HtmlEncode(Eval("nombre").ToString()) %>
                </asp:HyperLink>
            </ItemTemplate>
        </asp:DataList>
        <div>
            <asp:Label ID="lblRegiones" runat="server" Text="Región" Visible="false" />
            <asp:DropDownList ID="ddlRegiones" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlRegiones_SelectedIndexChanged" />
            <asp:Label ID="lblMunicipios" runat="server" Text="Municipio / Municipality" Visible="false" />
            <asp:DropDownList ID="ddlMunicipios" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlMunicipios_SelectedIndexChanged" />
            <asp:Label ID="lblZonas" runat="server" Text="Zona" />
            <asp:DropDownList ID="ddlZonas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlZonas_SelectedIndexChanged" />
            <asp:Label ID="lblCategoria" runat="server" Text="Categoría" Visible="false" />
            <asp:DropDownList ID="ddlCategorias" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddlCategorias_SelectedIndexChanged" />
        </div>
        <div>
            <% if (distintivoM) { %><img id="imgDistintivoM" src="iconos/distintivo_m.gif" alt="Distintivo M" /><% } %>
            <% if (distintivoH) { %><img id="imgDistintivoH" src="iconos/distintivo_h.gif" alt="Distintivo H" /><% } %>
        </div>
        <div>Total: <asp:Label ID="lblTotalRegistros" runat="server" /></div>
        <asp:GridView ID="grdLista" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false"
            OnPageIndexChanging="grdLista_PageIndexChanging" OnRowDataBound="grdLista_RowDataBound" OnDataBound="grdLista_DataBound">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Image ID="imgLogotipo" runat="server" ImageUrl='<%# Eval("Logotipo") %>' Visible='<%# Eval("Logotipo").ToString() != "" %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <b><%# Server.HtmlEncode(Eval("Nombre").ToString()) %></b>
                        <asp:Image ID="imgIconoCategoria" runat="server" ImageUrl='<%# Eval("IconoCategoria") %>' AlternateText='<%# Eval("Categoria") %>' /><br />
                        <%# Server.HtmlEncode(Eval("Direccion").ToString()) %> <%# Server.HtmlEncode(Eval("Asentamiento").ToString()) %><br />
                        <%# Server.HtmlEncode(Eval("Municipio").ToString()) %><br />
                        <%# Server.HtmlEncode(Eval("Telefonos").ToString()) %><br />
                        <%# Server.HtmlEncode(Eval("Web").ToString()) %> <%# Server.HtmlEncode(Eval("Email").ToString()) %>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lkbDetalle" runat="server" CommandArgument='<%# Eval("id") %>' OnClick="lkbDetalle_OnClick" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <PagerTemplate>
                <asp:ImageButton ID="imbPrimera" runat="server" ImageUrl="iconos/pag_primera.gif" AlternateText="«" CommandArgument="First" OnCommand="imb_Command" />
                <asp:ImageButton ID="imbAnterior" runat="server" ImageUrl="iconos/pag_anterior.gif" AlternateText="‹" CommandArgument="Prev" OnCommand="imb_Command" />
                <asp:DropDownList ID="ddlPaginas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPaginas_SelectedIndexChanged" />
                / <asp:Label ID="lblNumeroPaginas" runat="server" />
                <asp:ImageButton ID="imbSiguiente" runat="server" ImageUrl="iconos/pag_siguiente.gif" AlternateText="›" CommandArgument="Next" OnCommand="imb_Command" />
                <asp:ImageButton ID="imbUltima" runat="server" ImageUrl="iconos/pag_ultima.gif" AlternateText="»" CommandArgument="Last" OnCommand="imb_Command" />
            </PagerTemplate>
        </asp:GridView>
    </form>
</body>
</html>
