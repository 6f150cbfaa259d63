<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" Inherits="adminLugaresODNuevo" Title="Lugar/Actividad" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="lblTitulo" runat="server" Font-Bold="true" />
    <asp:Label ID="lblLugarODId" runat="server" />
    <table>
        <tr>
            <td>Idioma:</td>
            <td>
                <asp:DropDownList ID="ddlIdiomas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIdiomas_SelectedIndexChanged">
                    <asp:ListItem Value="ESP">Español</asp:ListItem>
                    <asp:ListItem Value="ING">Inglés</asp:ListItem>
                    <asp:ListItem Value="FRA">Francés</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td>Lugar:</td>
            <td><asp:DropDownList ID="ddlLugar" runat="server" DataSourceID="dsLugares" DataTextField="lugar" DataValueField="id"
                AutoPostBack="true" OnSelectedIndexChanged="ddlLugar_SelectedIndexChanged" /></td>
        </tr>
        <tr>
            <td>Actividad:</td>
            <td><asp:DropDownList ID="ddlOD" runat="server" DataSourceID="dsOD" DataTextField="nombre" DataValueField="id"
                AutoPostBack="true" OnSelectedIndexChanged="ddlOD_SelectedIndexChanged" /></td>
        </tr>
        <tr><td>Slogan:</td><td><asp:TextBox ID="txtSlogan" runat="server" Columns="50" /></td></tr>
        <tr><td>Descripción:</td><td><asp:TextBox ID="txtDescripcion" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /></td></tr>
        <tr><td>Actividades (separadas por &bull;):</td><td><asp:TextBox ID="txtActividades" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
        <tr><td>Tipo:</td><td><asp:TextBox ID="txtTipo" runat="server" Columns="50" /></td></tr>
        <tr><td>Temporada:</td><td><asp:TextBox ID="txtTemporada" runat="server" Columns="50" /></td></tr>
        <tr><td>Dificultad:</td><td><asp:TextBox ID="txtDificultad" runat="server" Columns="50" /></td></tr>
        <tr><td>Distancia:</td><td><asp:TextBox ID="txtDistancia" runat="server" Columns="50" /></td></tr>
        <tr><td>Duración:</td><td><asp:TextBox ID="txtDuracion" runat="server" Columns="50" /></td></tr>
        <tr><td>Requerimientos:</td><td><asp:TextBox ID="txtRequerimientos" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
        <tr><td>Horarios:</td><td><asp:TextBox ID="txtHorarios" runat="server" Columns="50" /></td></tr>
        <tr><td>Orden:</td><td><asp:TextBox ID="txtOrden" runat="server" Columns="4" /></td></tr>
        <tr><td>Activo:</td><td><asp:CheckBox ID="chkActivo" runat="server" Checked="true" /></td></tr>
        <tr>
            <td></td>
            <td>
                <asp:Button ID="btnRegistrar" runat="server" Text="Registrar" OnClick="btnRegistrar_Click" />
                <asp:LinkButton ID="lnkFotos" runat="server" Text="Fotografías" OnClick="lnkFotos_Click" CausesValidation="false" />
                <asp:HyperLink ID="lnkMostrar" runat="server" Text="Ver en la guía" />
                <a href="adminLugaresODLista.aspx">Lista de lugares/actividades</a>
            </td>
        </tr>
    </table>
    <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    <asp:SqlDataSource ID="dsLugares" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionLugaresTodos" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="dsOD" runat="server" ConnectionString="<%$ ConnectionStrings:cadcon %>"
        SelectCommand="dsDiversionODTodas" SelectCommandType="StoredProcedure" />
</asp:Content>
