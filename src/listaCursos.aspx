<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="listaCursos.aspx.cs" Inherits="WELREREL.listaCursos" %>
<!DOCTYPE html>
<html>
<head><title>WELREREL - Treinamentos</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Voltar" OnClick="btSair_Click" />
            <asp:ImageButton ID="btNovoTreinamento" runat="server" AlternateText="Novo treinamento" OnClick="btNovoTreinamento_Click" /></p>
        <h2>Treinamentos</h2>
        <p>Curso: <asp:TextBox ID="txtTreinamento" runat="server" />
            <asp:ImageButton ID="btFiltrarTreinamento" runat="server" AlternateText="Filtrar" OnClick="btFiltrarCurso_Click" />
            <asp:ImageButton ID="btLimparTreinamento" runat="server" AlternateText="Limpar" OnClick="btLimparCurso_Click" /></p>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlCursosClientes">
            <Columns>
                <asp:HyperLinkField Text="Abrir" DataNavigateUrlFields="COD_TREINAMENTO" DataNavigateUrlFormatString="cadastroTreinamento.aspx?cod_treinamento={0}" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlCursosClientes" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
    </form>
</body>
</html>
