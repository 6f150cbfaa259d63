<%@ Page Language="C#" Inherits="WEBServiciosTuristicosDetalle" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Servicio turístico</title>
    <style>.titulo { display: block; font-weight: bold; margin-top: 1em; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblServTurId" runat="server" Visible="false" />
        <asp:Label ID="lblIdioma" runat="server" Visible="false" />
        <h2><asp:Label ID="lblServicioTuristicoNombre" runat="server" /> <asp:Image ID="imgCategoria" runat="server" /></h2>
        <asp:Image ID="imgLogo" runat="server" />
        <div>
            <asp:Label ID="lblDireccion" runat="server" /> <asp:Label ID="lblAsentamiento" runat="server" /><br />
            <asp:Label ID="lblMunicipioEstado" runat="server" /><br />
            <asp:Label ID="lblTelefonos" runat="server" /><br />
            <asp:HyperLink ID="lnkWeb" runat="server" /><br />
            <asp:HyperLink ID="lnkEmail" runat="server" />
        </div>
        <p><asp:Label ID="lblDescripcion" runat="server" /></p>
        <asp:Image ID="imgFoto" runat="server" />
        <asp:DataList ID="dlFotos" runat="server" RepeatDirection="Horizontal" OnItemDataBound="dlFotos_ItemDataBound">
            <ItemTemplate><asp:Image ID="imgFotoTN" runat="server" ImageUrl='<%# Eval("Foto") %>' Width="80px" /></ItemTemplate>
        </asp:DataList>

        <asp:Label ID="lblDatosE" runat="server" Visible="false" CssClass="titulo" />
        <asp:PlaceHolder ID="phHabitaciones" runat="server" Visible="false" />
        <asp:Label ID="lblUnidadesCabanas" runat="server" Visible="false" CssClass="titulo" />
        <asp:PlaceHolder ID="phCabanas" runat="server" Visible="false" />

        <asp:Label ID="lbl0" runat="server" Visible="false" CssClass="titulo" />
        <asp:DataList ID="dlHostales" runat="server" Visible="false" RepeatColumns="3">
            <ItemTemplate><%# Server.HtmlEncode(Eval("nombre").ToString()) %></ItemTemplate>
        </asp:DataList>
        <asp:Label ID="lbl2" runat="server" Visible="false" CssClass="titulo" />
        <asp:DataList ID="dlEquipamiento" runat="server" Visible="false" RepeatColumns="3">
            <ItemTemplate><%# Server.HtmlEncode(Eval("nombre").ToString()) %></ItemTemplate>
        </asp:DataList>
        <asp:DataList ID="dlCabanaAdicionales" runat="server" Visible="false" RepeatColumns="3">
            <ItemTemplate><%# Server.HtmlEncode(Eval("nombre").ToString()) %></ItemTemplate>
        </asp:DataList>
        <asp:Label ID="lbl1" runat="server" Visible="false" CssClass="titulo" />
        <asp:DataList ID="dlServicios" runat="server" Visible="false" RepeatColumns="3">
            <ItemTemplate><%# Server.HtmlEncode(Eval("nombre").ToString()) %></ItemTemplate>
        </asp:DataList>
        <asp:DataList ID="dlCabana" runat="server" Visible="false" RepeatColumns="3">
            <ItemTemplate><%# Server.HtmlEncode(Eval("nombre").ToString()) %></ItemTemplate>
        </asp:DataList>
        <asp:Label ID="lblTarjetas" runat="server" Visible="false" CssClass="titulo" />
        <asp:DataList ID="dlTarjetas" runat="server" Visible="false" RepeatDirection="Horizontal">
            <ItemTemplate><%# Server.HtmlEncode(Eval("nombre").ToString()) %></ItemTemplate>
        </asp:DataList>
        <asp:Label ID="lblSalones" runat="server" Visible="false" CssClass="titulo" />
        <asp:GridView ID="grdSalones" runat="server" Visible="false" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Nombre" HeaderText="Salón / Room" />
                <asp:BoundField DataField="M2" HeaderText="m²" />
                <asp:BoundField DataField="Auditorio" HeaderText="Auditorio / Theater" />
                <asp:BoundField DataField="Escuela" HeaderText="Escuela / Classroom" />
                <asp:BoundField DataField="Herradura" HeaderText="Herradura / U-shape" />
                <asp:BoundField DataField="Banquete" HeaderText="Banquete / Banquet" />
                <asp:BoundField DataField="Coctail" HeaderText="Coctel / Cocktail" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
