/*
 * Exercises the portal's main page through the shared Portal fixture: first-access password
 * change, the menu, photo upload, the lesson player, logout and the alternate main page. Tests log
 * in as the master user via Portal.Entra or Portal.Master_em, then drive a Navegador by clicking
 * named controls and checking the resulting path and HTML.
 */
using System.Text;

namespace WELREREL.Tests;

[Collection("portal")]
public class PrincipalTests(Portal portal)
{
    [Fact]
    public async Task Troca_de_senha_do_primeiro_acesso_leva_ao_principal_e_o_proximo_login_vai_direto()
    {
        Assert.Equal("/principal.aspx", portal.AposTroca);
        var n = await Portal.Entra(Portal.Master, Portal.SenhaMaster);
        Assert.Equal("/principal.aspx", n.Url.AbsolutePath);
        // The initial password must now fail, showing the change was saved.
        Assert.Contains("usuário ou senha inválidos.", (await Portal.Entra(Portal.Master, Portal.SenhaInicial)).Html);
    }

    [Fact]
    public async Task Principal_mostra_nome_e_menu_do_tipo_de_acesso_e_o_menu_leva_a_pagina()
    {
        var n = await Portal.Entra(Portal.Master, Portal.SenhaMaster);
        Assert.Contains("value=\"ADMINISTRADOR\"", n.Html);
        Assert.Contains("MEUS CURSOS", n.Html);
        foreach (var item in new[] { "MEUS CURSOS", "COLABORADORES", "CURSOS", "TREINAMENTOS", "CLIENTES" })
            n.Botao(item);
        await n.Clica(n.Botao("COLABORADORES"));
        Assert.Equal("/cadastroColaborador.aspx", n.Url.AbsolutePath);
    }

    [Fact]
    public async Task Foto_enviada_fica_na_pasta_do_colaborador_e_txt_e_recusado()
    {
        var n = await Portal.Entra(Portal.Master, Portal.SenhaMaster);
        var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");
        await n.Clica("cmdAlterafOTO", upload: ("fileAlteraFoto", "foto.png", png));
        Assert.Equal("/principal.aspx", n.Url.AbsolutePath);
        Assert.Contains("src=\"fotos_colaborador/1/foto.png\"", n.Html);
        // Downloads the stored file and compares bytes with what was sent.
        Assert.Equal(png, await (await n.Get("fotos_colaborador/1/foto.png")).Content.ReadAsByteArrayAsync());

        await n.Clica("cmdAlterafOTO", upload: ("fileAlteraFoto", "nota.txt", Encoding.ASCII.GetBytes("texto")));
        // The expected message matches the page's text exactly, spelling included.
        Assert.Contains("O arquivo selecionado possui uma extenção inválida:.TXT", n.Html);
    }

    [Fact]
    public async Task PlayAula_mostra_o_player_do_swf_da_pasta_do_curso()
    {
        var n = await Portal.Master_em("playAula.aspx?nomeaula=introducao");
        Assert.Contains("<embed src=\"/cursos_clientes/1/introducao/introducao.swf\"", n.Html);
    }

    [Fact]
    public async Task Sair_volta_ao_login_e_encerra_a_sessao()
    {
        var n = await Portal.Master_em("listaCursos.aspx");
        // Keeps the list page's HTML and URL from before logout so its form can be replayed
        // afterwards.
        var (lista, endereco) = (n.Html, n.Url);
        await n.Abre("principal.aspx");
        await n.Clica("ImageButton1");
        Assert.Equal("/LOGIN.aspx", n.Url.AbsolutePath);
        Assert.Contains("name=\"btEntrar\"", n.Html);

        await n.Abre("principal.aspx");
        Assert.Equal("/LOGIN.aspx", n.Url.AbsolutePath);
        (n.Html, n.Url) = (lista, endereco);
        await n.Clica("btFiltrarTreinamento", new() { ["txtTreinamento"] = "curso" });
        Assert.Equal("/LOGIN.aspx", n.Url.AbsolutePath);
    }

    [Fact]
    public async Task PrincipalNew_abre()
    {
        // A fresh Navegador with no login, so this page opens without a session.
        var r = await new Navegador().Get("principalNew.aspx");
        Assert.True(r.IsSuccessStatusCode);
        Assert.Contains("id=\"form1\"", await r.Content.ReadAsStringAsync());
    }
}
