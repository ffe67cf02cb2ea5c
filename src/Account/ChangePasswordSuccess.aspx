<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="WELREREL.Account.ChangePasswordSuccess" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL - Senha alterada</title></head>
<body>
    <h2>Alterar senha</h2>
    <p>Sua senha foi alterada com sucesso.</p>
</body>
</html>
