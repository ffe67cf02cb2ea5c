<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="WELREREL.Account.Login" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL - Entrar</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Entrar</h2>
        <p>Sem conta? <asp:HyperLink ID="RegisterHyperLink" runat="server" Text="Registre-se" /></p>
        <asp:Login ID="LoginUser" runat="server" UserNameLabelText="Usuário:" PasswordLabelText="Senha:" LoginButtonText="Entrar"
            RememberMeText="Manter conectado" TitleText="" FailureText="Usuário ou senha inválidos." />
    </form>
</body>
</html>
