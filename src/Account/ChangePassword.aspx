<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePassword.aspx.cs" Inherits="WELREREL.Account.ChangePassword" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL - Alterar senha</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Alterar senha</h2>
        <asp:ChangePassword ID="ChangeUserPassword" runat="server" SuccessPageUrl="ChangePasswordSuccess.aspx" ContinueDestinationPageUrl="ChangePasswordSuccess.aspx" ChangePasswordTitleText=""
            PasswordLabelText="Senha atual:" NewPasswordLabelText="Nova senha:" ConfirmNewPasswordLabelText="Confirme a nova senha:"
            ChangePasswordButtonText="Alterar senha" CancelButtonText="Cancelar" ChangePasswordFailureText="Senha atual incorreta ou nova senha inválida."
            SuccessTitleText="Senha alterada" SuccessText="Sua senha foi alterada." ContinueButtonText="Continuar" />
    </form>
</body>
</html>
