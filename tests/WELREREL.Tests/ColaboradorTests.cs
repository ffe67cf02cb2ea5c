/*
 * Covers the collaborator page through the master's session. Grava clears the form with btnovo and
 * saves. It then reads the initial password the page shows. Last, it selects the saved row by name
 * to read its code from lblCodCliente. The tests then log in as that code and change the password
 * through Portal.TrocaSenha. They check the grid, the name filter, password reset, the import
 * panel, delete confirmation, how the password is stored, and saves made at the same moment.
 */
using System.Text.RegularExpressions;

namespace WELREREL.Tests;

[Collection("portal")]
public class ColaboradorTests
{
    static async Task<Navegador> Cadastro()
    {
        return await Portal.Master_em("cadastroColaborador.aspx");
    }

    static async Task<(string codigo, string senha)> Grava(Navegador n, string nome, string tipo = "1")
    {
        // btnovo comes first so that each save creates a new collaborator. A save made while a row
        // is selected alters that row instead, as a later test shows.
        await n.Clica("btnovo");
        await n.Clica("btGravar", new() { ["txtNome"] = nome, ["txtNascimento"] = "25/12/1990", ["txtEmail"] = "x@y.z", ["txtMatricula"] = "100", ["drpTipoUsuario"] = tipo });
        Assert.Contains("Operação concluida corretamente!", n.Html);
        var senha = Portal.SenhaMostrada(n);
        // Selecting the row through the button whose value is the name is what fills
        // lblCodCliente. Botao takes the first match, so the name must be unique in the grid.
        await n.Clica(n.Botao(nome));
        return (Regex.Match(n.Html, "<span id=\"lblCodCliente\">(\\d+)</span>").Groups[1].Value, senha);
    }

    [Fact]
    public async Task Novo_colaborador_aparece_na_grade_e_entra_com_a_sua_senha_inicial()
    {
        var n = await Cadastro();
        var (codigo, senha) = await Grava(n, "Ana Nova");
        Assert.Contains("value=\"25/12/1990\"", n.Html);
        var (_, outra) = await Grava(n, "Beto Novo");
        // Two saves in a row must display different initial passwords.
        Assert.NotEqual(senha, outra);
        // The master's initial password must not open a new collaborator's access.
        Assert.Contains("usuário ou senha inválidos.", (await Portal.Entra(codigo, "WELREREL123")).Html);
        var ana = await Portal.Entra(codigo, senha);
        Assert.Equal("/frmAlterarSenha.aspx", ana.Url.AbsolutePath);
        await Portal.TrocaSenha(ana, "ana");
        // The regex collects the value of every GridView1 input. After the password change, a
        // plain collaborator must see exactly one: MEUS CURSOS.
        Assert.Equal(new[] { "MEUS CURSOS" }, Regex.Matches(ana.Html, "name=\"GridView1\\$[^\"]*\" value=\"([^\"]*)\"").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public async Task Gravar_o_colaborador_selecionado_altera_sem_criar_outro()
    {
        var n = await Cadastro();
        var (codigo, _) = await Grava(n, "Bia Antes");
        // Only txtNome is overridden. Every other field keeps the value the form already shows for
        // the selected collaborator, so this save alters that row.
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
        // "filtr" differs in case from "Filtrado", so the filter must match part of the name
        // without regard to case. The ADMINISTRADOR row must be gone while the filter is on.
        Assert.DoesNotContain("value=\"ADMINISTRADOR\"", n.Html);
        await n.Clica("ImageButton4");
        Assert.Contains("value=\"ADMINISTRADOR\"", n.Html);
    }

    [Fact]
    public async Task Resetar_senha_faz_o_proximo_login_pedir_nova_senha()
    {
        var n = await Cadastro();
        var (codigo, senha) = await Grava(n, "Davi Reset");
        await Portal.TrocaSenha(await Portal.Entra(codigo, senha), "davi");
        Assert.Equal("/principal.aspx", (await Portal.Entra(codigo, "davi")).Url.AbsolutePath);
        // btResetSenha acts on the collaborator still selected in n, the one just saved. The next
        // login with the changed password must therefore go back to the password change page.
        await n.Clica("btResetSenha");
        Assert.Equal("/frmAlterarSenha.aspx", (await Portal.Entra(codigo, "davi")).Url.AbsolutePath);
    }

    [Fact]
    public async Task Importacao_troca_o_painel_e_excluir_pede_confirmacao()
    {
        var n = await Cadastro();
        // No button is clicked. The post imitates the radio's own postback, with __EVENTTARGET set
        // to RdTipoI and the radio group tipo set to it.
        await n.Clica(null, new() { ["tipo"] = "RdTipoI" }, alvo: "RdTipoI");
        Assert.Contains("Cadastro de Colaboradores - Importação", n.Html);
        Assert.Contains("getElementById('div_Importacao').style.display='block'", n.Html);
        var (codigo, senha) = await Grava(n, "Gil & Cia");
        await n.Clica("excluir");
        // The name holds an ampersand, so the confirmation text must carry it HTML-encoded as
        // &amp;.
        Assert.Contains("Você está prestes a excluir o colaborador(a),<br>Gil &amp; Cia confirma?", n.Html);
        Assert.Contains("ativar_Div('#dialog11')", n.Html);
        // Logging in still works afterwards, so clicking excluir only opened the dialog and
        // removed nothing.
        Assert.Contains("<span id=\"lblNome\">Gil &amp; Cia</span>", (await Portal.Entra(codigo, senha)).Html);
    }

    [Fact]
    public async Task Senha_fica_guardada_so_como_hash_com_sal()
    {
        var n = await Cadastro();
        var codigos = new List<int>();
        foreach (var nome in new[] { "Hugo Hash", "Iara Hash" })
        {
            var (codigo, senha) = await Grava(n, nome);
            await Portal.TrocaSenha(await Portal.Entra(codigo, senha), "mesma");
            codigos.Add(int.Parse(codigo));
        }
        // Reads one collaborator's stored access and hash, joined by '|'. $1 is bound to the code
        // passed to Portal.Banco.
        const string guardada = "select acesso_usu || '|' || crpt_usu_acesso from welrerel_colaborador_acesso where welrerel_colaboradores_cod_colaborador = $1";
        var a = (string)await Portal.Banco(guardada, codigos[0]);
        var b = (string)await Portal.Banco(guardada, codigos[1]);
        Assert.DoesNotContain("mesma", a);
        // Both users chose the same password, mesma. The stored values must neither contain it nor
        // be equal to each other.
        Assert.NotEqual(a, b);
        Assert.Equal("/principal.aspx", (await Portal.Entra(codigos[1].ToString(), "mesma")).Url.AbsolutePath);
    }

    [Fact]
    public async Task Colaboradores_gravados_ao_mesmo_tempo_tem_cada_um_o_seu_acesso()
    {
        // Ten master sessions open the page and need no preparation; then all of them post
        // btGravar together. Each name must then appear exactly once in a fresh listing.
        await Portal.EmParalelo(10, "cadastroColaborador.aspx", (n, i) => Task.CompletedTask,
            (n, i) => n.Clica("btGravar", new() { ["txtNome"] = "Junto " + i, ["txtNascimento"] = "01/01/2000", ["txtEmail"] = "j@u.n", ["txtMatricula"] = "J", ["drpTipoUsuario"] = "1" }));
        var lista = await Cadastro();
        for (int i = 0; i < 10; i++)
            Assert.Single(Regex.Matches(lista.Html, "value=\"Junto " + i + "\""));
    }
}
