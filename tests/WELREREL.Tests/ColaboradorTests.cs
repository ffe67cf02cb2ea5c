using System.Text.RegularExpressions;

namespace WELREREL.Tests;

[Collection("portal")]
public class ColaboradorTests
{
    static async Task<Navegador> Cadastro()
    {
        return await Portal.Master_em("cadastroColaborador.aspx");
    }

    static async Task<string> Grava(Navegador n, string nome, string tipo = "1")
    {
        await n.Clica("btGravar", new() { ["txtNome"] = nome, ["txtNascimento"] = "25/12/1990", ["txtEmail"] = "x@y.z", ["txtMatricula"] = "100", ["drpTipoUsuario"] = tipo });
        Assert.Contains("Operação concluida corretamente!", n.Html);
        await n.Clica(n.Botao(nome));
        return Regex.Match(n.Html, "<span id=\"lblCodCliente\">(\\d+)</span>").Groups[1].Value;
    }

    [Fact]
    public async Task Novo_colaborador_aparece_na_grade_e_entra_com_a_senha_padrao()
    {
        var n = await Cadastro();
        var codigo = await Grava(n, "Ana Nova");
        Assert.Contains("value=\"25/12/1990\"", n.Html);
        var ana = await Portal.Entra(codigo, "WELREREL123");
        Assert.Equal("/frmAlterarSenha.aspx", ana.Url.AbsolutePath);
        await Portal.TrocaSenha(ana, "ana");
        Assert.Equal(new[] { "MEUS CURSOS" }, Regex.Matches(ana.Html, "name=\"GridView1\\$[^\"]*\" value=\"([^\"]*)\"").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public async Task Gravar_o_colaborador_selecionado_altera_sem_criar_outro()
    {
        var n = await Cadastro();
        var codigo = await Grava(n, "Bia Antes");
        await n.Clica("btGravar", new() { ["txtNome"] = "Bia Depois" });
        Assert.Contains("value=\"Bia Depois\"", n.Html);
        Assert.DoesNotContain("Bia Antes", n.Html);
        await n.Clica(n.Botao("Bia Depois"));
        Assert.Contains("<span id=\"lblCodCliente\">" + codigo + "</span>", n.Html);
    }

    [Fact]
    public async Task Filtro_acha_por_parte_do_nome_e_limpar_volta_a_lista()
    {
        var n = await Cadastro();
        await Grava(n, "Caio Filtrado");
        await n.Clica("ImageButton3", new() { ["txtFiltroNome"] = "filtr" });
        Assert.Contains("value=\"Caio Filtrado\"", n.Html);
        Assert.DoesNotContain("value=\"ADMINISTRADOR\"", n.Html);
        await n.Clica("ImageButton4");
        Assert.Contains("value=\"ADMINISTRADOR\"", n.Html);
    }

    [Fact]
    public async Task Resetar_senha_faz_o_proximo_login_pedir_nova_senha()
    {
        var n = await Cadastro();
        var codigo = await Grava(n, "Davi Reset");
        await Portal.TrocaSenha(await Portal.Entra(codigo, "WELREREL123"), "davi");
        Assert.Equal("/principal.aspx", (await Portal.Entra(codigo, "davi")).Url.AbsolutePath);
        await n.Clica("btResetSenha");
        Assert.Equal("/frmAlterarSenha.aspx", (await Portal.Entra(codigo, "davi")).Url.AbsolutePath);
    }

    [Fact]
    public async Task Importacao_troca_o_painel_e_excluir_pede_confirmacao()
    {
        var n = await Cadastro();
        await n.Clica(null, new() { ["tipo"] = "RdTipoI" }, alvo: "RdTipoI");
        Assert.Contains("Cadastro de Colaboradores - Importação", n.Html);
        Assert.Contains("getElementById('div_Importacao').style.display='block'", n.Html);
        await n.Clica(n.Botao("ADMINISTRADOR"));
        await n.Clica("excluir");
        Assert.Contains("Você está prestes a excluir o colaborador(a),<br>ADMINISTRADOR confirma?", n.Html);
        Assert.Contains("ativar_Div('#dialog11')", n.Html);
    }
}
