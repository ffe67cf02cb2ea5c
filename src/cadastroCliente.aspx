<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="cadastroCliente.aspx.cs" Inherits="WELREREL.cadastroCliente" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>WELREREL - Clientes</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Voltar" OnClick="btSair_Click" />
            <asp:ImageButton ID="btnovo" runat="server" AlternateText="Novo" OnClick="btnovo_Click" /></p>
        <p>Razão social: <asp:TextBox ID="txtNome" runat="server" Width="300" /></p>
        <p>CNPJ: <asp:TextBox ID="txtCNPJ" runat="server" /></p>
        <p>Nome fantasia: <asp:TextBox ID="txtNomeFantasia" runat="server" Width="300" /></p>
        <p>Responsável: <asp:TextBox ID="txtNomeResp" runat="server" Width="300" /></p>
        <p>E-mail do responsável: <asp:TextBox ID="txtEmailResp" runat="server" Width="300" /></p>
        <p>Telefone do responsável: <asp:TextBox ID="txtTelResp" runat="server" /></p>
        <p>Situação: <asp:TextBox ID="txtStatus" runat="server" ReadOnly="true" /></p>
        <p><asp:Label ID="lblMensagem" runat="server" /></p>
        <p><asp:ImageButton ID="btGravar" runat="server" AlternateText="Gravar" OnClick="btGravar_Click" />
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Sair" OnClick="btSair_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlClientes" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="Razão social">
                    <ItemTemplate>
                        <asp:Button ID="btSelecionar" runat="server" Text='<%# Eval("NOME_RAZAO") %>' CommandName="Selecionar" CommandArgument='<%# Eval("COD_CLIENTE") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="CNPJ" HeaderText="CNPJ" />
                <asp:BoundField DataField="STATUS_CLIENTE" HeaderText="Situação" />
                <asp:BoundField DataField="COD_COLABORADOR" HeaderText="Usuário do administrador" />
                <asp:BoundField DataField="MATRICULA" HeaderText="Matrícula" />
                <asp:BoundField DataField="DESC_TIPO_ACESSO" HeaderText="Tipo de acesso" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlClientes" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient"
            SelectCommand="SELECT A.COD_CLIENTE, A.NOME_RAZAO, A.CNPJ, A.STATUS_CLIENTE, B.COD_COLABORADOR, B.MATRICULA,
                CASE WHEN C.TIPO_ACESSO = 2 THEN 'ADMINISTRADOR' WHEN C.TIPO_ACESSO = 3 THEN 'ADMINISTRADOR FERRAMENTA' END AS DESC_TIPO_ACESSO
                FROM WELREREL_CLIENTE A
                LEFT JOIN WELREREL_COLABORADORES B ON B.WELREREL_CLIENTE_COD_CLIENTE = A.COD_CLIENTE AND B.MATRICULA = '01'
                LEFT JOIN WELREREL_COLABORADOR_ACESSO C ON C.WELREREL_COLABORADORES_COD_COLABORADOR = B.COD_COLABORADOR
                ORDER BY A.NOME_RAZAO" />
    </form>
</body>
</html>
