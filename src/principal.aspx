<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="WELREREL.WebForm1" %>
<!DOCTYPE html>
<html>
<head>
    <title>WELREREL</title>
    <script type="text/javascript" src="js/welrerel.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <asp:Image ID="FotoUsuario" runat="server" AlternateText="Foto" Width="80" />
            <asp:TextBox ID="txtNomeColaboradr" runat="server" ReadOnly="true" BorderStyle="None" Width="300" />
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Sair" OnClick="btSair_Click" CausesValidation="false" />
        </p>
        <p>
            Alterar foto: <asp:FileUpload ID="fileAlteraFoto" runat="server" />
            <asp:ImageButton ID="cmdAlterafOTO" runat="server" AlternateText="Enviar foto" OnClick="cmdAlteraArquivo_Click" />
            <asp:Label ID="lblErroFoto" runat="server" ForeColor="Red" />
            <asp:Label ID="Label1" runat="server" Visible="false" />
            <asp:FileUpload ID="FileUpload1" runat="server" Visible="false" />
        </p>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlMenuAcesso" AutoGenerateColumns="false" ShowHeader="false"
            OnRowCommand="GridView1_RowCommand" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btMenu" runat="server" Text='<%# Eval("DESCRICAO") %>' CommandName="Menu" CommandArgument='<%# Eval("ID_MENU") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlMenuAcesso" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
        <h2><asp:Label ID="LBLSELECAO" runat="server" /></h2>
        <asp:GridView ID="grdCursos" runat="server" DataSourceID="SqlCursos" AutoGenerateColumns="false" OnRowCommand="grdCursos_RowCommand">
            <Columns>
                <asp:BoundField DataField="NOME_CURSO" HeaderText="Curso" />
                <asp:BoundField DataField="DATA_HORA_INICIO" HeaderText="Início" />
                <asp:BoundField DataField="DATA_HORA_FIM" HeaderText="Válido até" />
                <asp:BoundField DataField="MATRICULA" HeaderText="Matrícula" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btAssistir" runat="server" Text="Assistir" CommandName="Assistir" CommandArgument='<%# Eval("CAMINHO_CURSO") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SqlCursos" runat="server" ConnectionString="<%$ ConnectionStrings:welrerel %>" ProviderName="System.Data.SqlClient" />
        <p><asp:Label ID="lblStatus" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
