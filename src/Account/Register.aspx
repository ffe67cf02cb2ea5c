<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="WELREREL.Account.Register" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL - Registrar</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Criar uma conta</h2>
        <asp:CreateUserWizard ID="RegisterUser" runat="server" OnCreatedUser="RegisterUser_CreatedUser" CreateUserButtonText="Criar usuário"
            UserNameLabelText="Usuário:" PasswordLabelText="Senha:" ConfirmPasswordLabelText="Confirme a senha:" EmailLabelText="E-mail:"
            ConfirmPasswordCompareErrorMessage="A senha e a confirmação devem ser iguais.">
            <WizardSteps>
                <asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" Title="" />
                <asp:CompleteWizardStep runat="server" />
            </WizardSteps>
        </asp:CreateUserWizard>
    </form>
</body>
</html>
