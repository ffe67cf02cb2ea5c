<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="playAula.aspx.cs" Inherits="WELREREL.playAula" %>
<%@ Register Assembly="WELREREL" Namespace="Bewise.Web.UI.WebControls" TagPrefix="Bewise" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL - Aula</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <Bewise:FlashControl ID="flashAula" runat="server" Width="800" Height="600" />
    </form>
</body>
</html>
