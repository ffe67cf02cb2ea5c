<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="lorrator/frmAlterarSenha.aspx.cs" Inherits="lorrator.frmAlterarSenha" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>WELREREL - Alterar senha</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Sair" OnClick="btSair_Click" /></p>
        <p>Olá, <asp:Label ID="lblNome" runat="server" />. No primeiro acesso, escolha uma nova senha.</p>
        <p><asp:TextBox ID="txtStatus" runat="server" ReadOnly="true" BorderStyle="None" /></p>
        <p>Nova senha: <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" /></p>
        <p>Confirme a senha: <asp:TextBox ID="txtConfSenha" runat="server" TextMode="Password" /></p>
        <p><asp:ImageButton ID="btAlterarSenhaFavorecido" runat="server" AlternateText="Alterar senha" OnClick="btAlterarSenhaFavorecido_Click" /></p>
    </form>
</body>
</html>
