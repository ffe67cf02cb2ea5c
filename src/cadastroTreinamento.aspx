<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cadastroTreinamento.aspx.cs" Inherits="WELREREL.cadastroTreinamento" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>WELREREL - Treinamento</title>
    <script type="text/javascript" src="js/welrerel.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Voltar" OnClick="btSair_Click" CausesValidation="false" /></p>
        <h2>Cadastro de treinamento</h2>
        <p>Código: <asp:TextBox ID="txtCod_treinamento" runat="server" ReadOnly="true" /></p>
        <p>Curso: <asp:TextBox ID="txtCursoSel" runat="server" ReadOnly="true" Width="50" />
            <asp:TextBox ID="txtNomedoCurso" runat="server" ReadOnly="true" Width="300" />
            <asp:ImageButton ID="btBuscarcurso" runat="server" AlternateText="Buscar curso" OnClick="btBuscarcurso_Click" CausesValidation="false" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCursoSel" ErrorMessage="Selecione o curso!" ForeColor="Red" /></p>
        <p>Duração: <asp:TextBox ID="txtDuracao" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDuracao" ErrorMessage="Duração obrigatória!" ForeColor="Red" /></p>
        <p>Quantidade de acessos: <asp:TextBox ID="txtQtdAcessos" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtQtdAcessos" ErrorMessage="Quantidade obrigatória!" ForeColor="Red" /></p>
        <p>Início (dd/mm/aaaa): <asp:TextBox ID="txtDatainicio" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtDatainicio" ErrorMessage="Início obrigatório!" ForeColor="Red" /></p>
        <p>Válido até (dd/mm/aaaa): <asp:TextBox ID="txtValidoAte" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtValidoAte" ErrorMessage="Validade obrigatória!" ForeColor="Red" /></p>
        <p><asp:ImageButton ID="ImageButton5" runat="server" AlternateText="Gravar treinamento" OnClick="ImageButton5_Click1" /></p>
        <p><asp:Label ID="lblSelTreinandos" runat="server" Text="Colaboradores matriculados" />
            <asp:ImageButton ID="btBuscarAluno" runat="server" AlternateText="Matricular colaboradores" OnClick="btBuscarAluno_Click" CausesValidation="false" /></p>
        <asp:GridView ID="grdColaboradoresExistentes" runat="server" DataSourceID="SqlColabMatriculados" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="NOME" HeaderText="Nome" />
                <asp:BoundField DataField="MATRICULA" HeaderText="Matrícula" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlColabMatriculados" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
        <div id="dialog12" style="display:none">
            <p>Curso: <asp:TextBox ID="txtCurso" runat="server" />
                <asp:ImageButton ID="btFiltrarCurso" runat="server" AlternateText="Filtrar cursos" OnClick="btFiltrarCurso_Click" CausesValidation="false" />
                <asp:ImageButton ID="btLimparCurso" runat="server" AlternateText="Limpar cursos" OnClick="btLimparCurso_Click" CausesValidation="false" /></p>
            <asp:GridView ID="grdCursos" runat="server" DataSourceID="SqlCursos" AutoGenerateColumns="false" OnRowCommand="grdCursos_RowCommand">
                <Columns>
                    <asp:TemplateField HeaderText="Curso">
                        <ItemTemplate>
                            <asp:Button ID="btSelecionar" runat="server" Text='<%# Eval("NOME_CURSO") %>' CommandName="Selecionar" CommandArgument='<%# Eval("ID_CURSO") %>' CausesValidation="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="SqlCursos" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
        </div>
        <div id="dialog11" style="display:none">
            <p>Nome: <asp:TextBox ID="txtFiltroNome" runat="server" />
                <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Filtrar colaboradores" OnClick="ImageButton3_Click" CausesValidation="false" />
                <asp:ImageButton ID="ImageButton4" runat="server" AlternateText="Limpar colaboradores" OnClick="ImageButton4_Click" CausesValidation="false" /></p>
            <asp:GridView ID="grdColaboradores" runat="server" DataSourceID="SqlColaboradores" AutoGenerateColumns="false">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate><asp:CheckBox ID="chkUsuarios" runat="server" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="NOME" HeaderText="Nome" />
                    <asp:BoundField DataField="COD_COLABORADOR" HeaderText="Código" />
                    <asp:BoundField DataField="EMAIL" HeaderText="E-mail" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="SqlColaboradores" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
            <p><asp:ImageButton ID="btGravar" runat="server" AlternateText="Matricular" OnClick="btGravar_Click" CausesValidation="false" /></p>
        </div>
    </form>
</body>
</html>
