<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="principalNew.aspx.cs" Inherits="WELREREL.principalNew" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
