<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Guía turística</title>
</head>
<body>
    <form id="form1" runat="server">
        <ul>
            <li><a href="WEBServiciosTuristicosGuia.aspx?idioma=ESP">Guía de servicios turísticos</a></li>
            <li><a href="WEBServiciosTuristicosGuia.aspx?idioma=ING">Tourist services guide</a></li>
            <li><a href="WEBOpcionesDiversionGuia.aspx?idioma=ESP">Opciones de diversión</a></li>
            <li><a href="WEBOpcionesDiversionGuia.aspx?idioma=ING">Entertainment options</a></li>
            <li><a href="Conexion.aspx">Administración</a></li>
        </ul>
    </form>
</body>
</html>
