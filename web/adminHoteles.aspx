<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminHoteles" Title="Hoteles" Culture="es-MX" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h3>Ficha de hotel</h3>
    <asp:Label ID="lblHotelId" runat="server" Visible="false" />
    <asp:Label ID="lblSalonId" runat="server" Visible="false" />
    <p>Hotel: <asp:DropDownList ID="ddlHotel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlHotel_SelectedIndexChanged" /></p>

    <h4>Datos generales</h4>
    <table>
        <tr><td>Nombre:</td><td><asp:Label ID="lblNombre" runat="server" /></td><td>Categoría:</td><td><asp:Label ID="lblCategoria" runat="server" /></td></tr>
        <tr><td>Dirección:</td><td><asp:Label ID="lblDireccion" runat="server" /></td><td>Asentamiento:</td><td><asp:Label ID="lblAsentamiento" runat="server" /></td></tr>
        <tr><td>Municipio:</td><td><asp:Label ID="lblMunicipio" runat="server" /></td><td>C.P.:</td><td><asp:Label ID="lblCP" runat="server" /></td></tr>
        <tr><td>Teléfonos:</td><td><asp:Label ID="lblTelefonos" runat="server" /></td><td>Fax:</td><td><asp:Label ID="lblFax" runat="server" /></td></tr>
        <tr><td>Lada 800:</td><td><asp:Label ID="lblLada800" runat="server" /></td><td>Web:</td><td><asp:Label ID="lblWeb" runat="server" /></td></tr>
    </table>

    <h4>Datos estadísticos</h4>
    <table>
        <tr><td>Inicio de operaciones (día / mes / año):</td>
            <td><asp:TextBox ID="txtDia" runat="server" Columns="2" /> / <asp:TextBox ID="txtMes" runat="server" Columns="2" /> / <asp:TextBox ID="txtAno" runat="server" Columns="4" /></td></tr>
        <tr><td>Cuartos totales:</td><td><asp:TextBox ID="txtCuartosTotales" runat="server" Columns="5" /></td></tr>
        <tr><td>Sencillos:</td><td><asp:TextBox ID="txtSencillos" runat="server" Columns="5" /></td></tr>
        <tr><td>Dobles:</td><td><asp:TextBox ID="txtDobles" runat="server" Columns="5" /></td></tr>
        <tr><td>Suites:</td><td><asp:TextBox ID="txtSuites" runat="server" Columns="5" /></td></tr>
        <tr><td>Dormitorios:</td><td><asp:TextBox ID="txtDormitorios" runat="server" Columns="5" /></td></tr>
        <tr><td>Otros:</td><td><asp:TextBox ID="txtOtros" runat="server" Columns="5" /></td></tr>
        <tr><td>Empleados totales:</td><td><asp:TextBox ID="txtEmpleadosTotales" runat="server" Columns="5" /></td></tr>
        <tr><td>Administración:</td><td><asp:TextBox ID="txtAdministracion" runat="server" Columns="5" /></td></tr>
        <tr><td>Alimentos y bebidas:</td><td><asp:TextBox ID="txtAlimentos" runat="server" Columns="5" /></td></tr>
        <tr><td>Cuartos:</td><td><asp:TextBox ID="txtCuartos" runat="server" Columns="5" /></td></tr>
        <tr><td>Otros departamentos:</td><td><asp:TextBox ID="txtOtrosDepartamentos" runat="server" Columns="5" /></td></tr>
    </table>

    <h4><asp:Label ID="lblEtServCuarto" runat="server" Text="Servicios en cuarto" /></h4>
    <asp:CheckBoxList ID="cblServiciosCuarto" runat="server" RepeatColumns="3" />
    <h4><asp:Label ID="lblEtServHotel" runat="server" Text="Servicios en hotel" /></h4>
    <asp:CheckBoxList ID="cblServiciosHotel" runat="server" RepeatColumns="3" />
    <h4><asp:Label ID="lblEtServHostal" runat="server" Text="Servicios en hostal" /></h4>
    <asp:CheckBoxList ID="cblServiciosHostal" runat="server" RepeatColumns="3" />
    <h4>Tarjetas de crédito</h4>
    <asp:CheckBoxList ID="cblTarjetasCredito" runat="server" RepeatColumns="3" />

    <h4>Información adicional</h4>
    <asp:TextBox ID="txtInformacionAdicional" runat="server" TextMode="MultiLine" Rows="4" Columns="60" />

    <h4>Datos específicos</h4>
    <table>
        <tr><td>Razón social:</td><td><asp:TextBox ID="txtRazonSocial" runat="server" /></td></tr>
        <tr><td>Operadora:</td><td><asp:TextBox ID="txtOperadora" runat="server" /></td></tr>
        <tr><td>RFC:</td><td><asp:TextBox ID="txtRFC" runat="server" /></td></tr>
        <tr><td>Cadena:</td><td><asp:TextBox ID="txtCadena" runat="server" /></td></tr>
    </table>

    <h4>Contactos</h4>
    <table>
        <tr><td>Gerente general:</td><td><asp:TextBox ID="txtGerenteGeneral" runat="server" /></td></tr>
        <tr><td>Correo electrónico:</td><td><asp:TextBox ID="txtGGCorreoElectronico" runat="server" /></td></tr>
        <tr><td>Teléfono:</td><td><asp:TextBox ID="txtGGTelefono" runat="server" /></td></tr>
        <tr><td>Propietario:</td><td><asp:TextBox ID="txtPropietario" runat="server" /></td></tr>
        <tr><td>Correo electrónico:</td><td><asp:TextBox ID="txtPCorreoElectronico" runat="server" /></td></tr>
        <tr><td>Teléfono:</td><td><asp:TextBox ID="txtPTelefono" runat="server" /></td></tr>
    </table>

    <h4>Distintivos</h4>
    <asp:CheckBox ID="chkDistintivoM" runat="server" Text="Distintivo M" />
    <asp:CheckBox ID="chkDistintivoH" runat="server" Text="Distintivo H" />

    <p><asp:Button ID="btnRegistrar" runat="server" Text="Registrar" OnClick="btnRegistrar_Click" />
    <asp:Label ID="lblResultado" runat="server" ForeColor="Red" /></p>

    <h4>Salones para eventos</h4>
    <asp:GridView ID="grdSalones" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdSalones_RowDataBound" OnRowDeleting="grdSalones_RowDeleting">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lkbBorrar" runat="server" CommandName="Delete" Text="Borrar" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="id" HeaderText="Id" />
            <asp:BoundField DataField="nombre" HeaderText="Salón" />
            <asp:BoundField DataField="m2" HeaderText="m²" />
            <asp:BoundField DataField="auditorio" HeaderText="Auditorio" />
            <asp:BoundField DataField="escuela" HeaderText="Escuela" />
            <asp:BoundField DataField="herradura" HeaderText="Herradura" />
            <asp:BoundField DataField="banquete" HeaderText="Banquete" />
            <asp:BoundField DataField="coctail" HeaderText="Coctel" />
            <asp:TemplateField>
                <ItemTemplate><asp:HyperLink ID="hlEditar" runat="server" Text="Editar" NavigateUrl='<%# "adminHoteles.aspx?id=" + ddlHotel.SelectedValue + "&salon=" + Eval("id") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <table>
        <tr><td>Salón:</td><td><asp:TextBox ID="txtSalon" runat="server" /></td></tr>
        <tr><td>m²:</td><td><asp:TextBox ID="txtm2" runat="server" Columns="5" /></td></tr>
        <tr><td>Auditorio:</td><td><asp:TextBox ID="txtAuditorio" runat="server" Columns="5" /></td></tr>
        <tr><td>Escuela:</td><td><asp:TextBox ID="txtEscuela" runat="server" Columns="5" /></td></tr>
        <tr><td>Herradura:</td><td><asp:TextBox ID="txtHerradura" runat="server" Columns="5" /></td></tr>
        <tr><td>Banquete:</td><td><asp:TextBox ID="txtBanquete" runat="server" Columns="5" /></td></tr>
        <tr><td>Coctel:</td><td><asp:TextBox ID="txtCoctail" runat="server" Columns="5" /></td></tr>
    </table>
    <asp:Button ID="btnGuardarSalon" runat="server" Text="Guardar salón" OnClick="btnGuardarSalon_Click" />
</asp:Content>
