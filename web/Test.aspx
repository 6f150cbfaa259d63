<%@ Page Language="C#" Inherits="Test" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Test</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>Test</div>
    </form>
</body>
</html>
