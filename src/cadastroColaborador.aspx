<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cadastroColaborador.aspx.cs" Inherits="WELREREL.cadastroColaborador" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>WELREREL - Colaboradores</title>
    <script type="text/javascript" src="js/welrerel.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Voltar" OnClick="btSair_Click" CausesValidation="false" /></p>
        <h2><asp:Label ID="LblSelecao" runat="server" /></h2>
        <p>
            <asp:RadioButton ID="RdTipoD" runat="server" GroupName="tipo" Text="Digitação" Checked="true" AutoPostBack="true" OnCheckedChanged="RdTipoD_CheckedChanged" />
            <asp:RadioButton ID="RdTipoI" runat="server" GroupName="tipo" Text="Importação" AutoPostBack="true" OnCheckedChanged="RdTipoI_CheckedChanged" />
        </p>
        <div id="div_Importacao" style="display:none">
            <asp:FileUpload ID="flpIMportacao" runat="server" />
            <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Importar" CausesValidation="false" />
        </div>
        <div id="div_Digitacao" style="display:block">
            <p>Código: <asp:Label ID="lblCodCliente" runat="server" />
                <asp:ImageButton ID="btnovo" runat="server" AlternateText="Novo" OnClick="btnovo_Click" CausesValidation="false" /></p>
            <p>Nome: <asp:TextBox ID="txtNome" runat="server" Width="300" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNome" ErrorMessage="Nome obrigatório!" ForeColor="Red" /></p>
            <p>Nascimento (dd/mm/aaaa): <asp:TextBox ID="txtNascimento" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNascimento" ErrorMessage="Nascimento obrigatório!" ForeColor="Red" /></p>
            <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" Width="300" /></p>
            <p>Matrícula: <asp:TextBox ID="txtMatricula" runat="server" /></p>
            <p>Tipo de usuário:
                <asp:DropDownList ID="drpTipoUsuario" runat="server">
                    <asp:ListItem Value="1">PADRÃO</asp:ListItem>
                    <asp:ListItem Value="2">ADMINISTRADOR</asp:ListItem>
                    <asp:ListItem Value="3">ADMINISTRADOR FERRAMENTA</asp:ListItem>
                </asp:DropDownList></p>
            <p>
                <asp:ImageButton ID="btGravar" runat="server" AlternateText="Gravar" OnClick="btGravar_Click" />
                <asp:ImageButton ID="btResetSenha" runat="server" AlternateText="Resetar senha" OnClick="btResetSenha_Click" CausesValidation="false" />
                <asp:ImageButton ID="excluir" runat="server" AlternateText="Excluir" OnClick="excluir_Click" CausesValidation="false" />
            </p>
        </div>
        <p>Filtrar por nome: <asp:TextBox ID="txtFiltroNome" runat="server" />
            <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Filtrar" OnClick="ImageButton3_Click" CausesValidation="false" />
            <asp:ImageButton ID="ImageButton4" runat="server" AlternateText="Limpar" OnClick="ImageButton4_Click" CausesValidation="false" /></p>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlColaboradores" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="Nome">
                    <ItemTemplate>
                        <asp:Button ID="btSelecionar" runat="server" Text='<%# Eval("NOME") %>' CommandName="Selecionar" CommandArgument='<%# Eval("COD_COLABORADOR") %>' CausesValidation="false" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="EMAIL" HeaderText="E-mail" />
                <asp:BoundField DataField="DESC_TIPO_ACESSO" HeaderText="Tipo de acesso" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlColaboradores" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
        <div id="dialog11" style="display:none">
            <p><asp:Label ID="lblMensagem" runat="server" /></p>
            <asp:ImageButton ID="btexcluir" runat="server" AlternateText="Excluir" CausesValidation="false" />
            <asp:ImageButton ID="btOK" runat="server" AlternateText="OK" OnClick="btOK_Click" CausesValidation="false" />
        </div>
    </form>
</body>
</html>
