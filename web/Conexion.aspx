<%@ Page Language="C#" Inherits="Conexion" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Conexión</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Usuario:</td><td><asp:TextBox ID="txtUsuario" runat="server" /></td></tr>
            <tr><td>Contraseña:</td><td><asp:TextBox ID="txtContraseña" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td><asp:Button ID="bntEntrar" runat="server" Text="Entrar" OnClick="bntEntrar_Click" /></td></tr>
        </table>
        <asp:Label ID="lblMensaje" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
