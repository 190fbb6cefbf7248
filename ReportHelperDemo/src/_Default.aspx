<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReportHelperDemo._Default" %>

<!DOCTYPE html>
<html>
<head>
    <title>ReportHelperDemo</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Button1" runat="server" Text="健康报表" OnClick="Button1_Click" />
    </form>
</body>
</html>
