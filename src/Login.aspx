<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="WELREREL.login" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL</title></head>
<body>
    <form id="form1" runat="server">
        <p>Usuário: <asp:TextBox ID="txtUsuario" runat="server" /></p>
        <p>Senha: <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" /></p>
        <p><asp:ImageButton ID="btEntrar" runat="server" AlternateText="Entrar" OnClick="btEntrar_Click" /></p>
        <p><asp:Label ID="lblStatus" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
