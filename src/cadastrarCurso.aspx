<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cadastrarCurso.aspx.cs" Inherits="WELREREL.cadastrarCurso" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>WELREREL - Cursos</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Voltar" OnClick="btSair_Click" CausesValidation="false" /></p>
        <h2>Cadastro de cursos</h2>
        <p>Nome do curso: <asp:TextBox ID="txtNomedoCurso" runat="server" Width="300" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtNomedoCurso" ErrorMessage="Nome do curso obrigatório!" ForeColor="Red" /></p>
        <p>Pasta: <asp:TextBox ID="txtPasta" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPasta" ErrorMessage="Pasta obrigatória!" ForeColor="Red" /></p>
        <p><asp:ImageButton ID="btGravar1" runat="server" AlternateText="Gravar curso" OnClick="ImageButton2_Click" /></p>
        <p>Arquivos do curso (.js, .html, .swf): <asp:FileUpload ID="UplArqCursos" runat="server" Enabled="false" />
            <asp:ImageButton ID="btGravarcurso" runat="server" AlternateText="Enviar arquivo" OnClick="btGravarcurso_Click" /></p>
        <p><asp:Label ID="lblErro" runat="server" ForeColor="Red" /></p>
        <p><asp:ListBox ID="lstArquivos" runat="server" Rows="6" Width="300" Enabled="false" /></p>
        <p><asp:Label ID="lblStatus" runat="server" /></p>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlCursos" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="Curso">
                    <ItemTemplate>
                        <asp:Button ID="btSelecionar" runat="server" Text='<%# Eval("NOME_CURSO") %>' CommandName="Selecionar" CommandArgument='<%# Eval("ID_CURSO") %>' CausesValidation="false" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="CAMINHO_CURSO" HeaderText="Pasta" />
                <asp:BoundField DataField="NOME_ARQUIVO" HeaderText="Arquivo" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlCursos" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
    </form>
</body>
</html>
