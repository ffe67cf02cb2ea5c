/*
 * Drives the client registration page as the master user. Grava saves a client from a fresh master
 * session. The tests then check the reloaded form and the grid of clients. They also check the
 * administrator access that a new client receives, and that saving an existing CNPJ alters the
 * client instead of adding one.
 */
using System.Text.RegularExpressions;

namespace WELREREL.Tests;

[Collection("portal")]
public class ClienteTests
{
    static async Task<Navegador> Grava(string nome, string cnpj)
    {
        var n = await Portal.Master_em("cadastroCliente.aspx");
        await n.Clica("btGravar", new() { ["txtNome"] = nome, ["txtCNPJ"] = cnpj, ["txtNomeFantasia"] = "Fantasia", ["txtNomeResp"] = "Resp " + nome, ["txtEmailResp"] = "r@c.com", ["txtTelResp"] = "1199" });
        return n;
    }

    [Fact]
    public async Task Novo_cliente_aparece_com_seu_administrador_e_o_formulario_o_mostra()
    {
        var n = await Grava("Cliente Novo", "111");
        // The new client's id must be a single digit from 2 to 9, so this check fails once ids
        // pass 9.
        Assert.Matches("/cadastroCliente.aspx\\?Cliente=[2-9]", n.Url.PathAndQuery);
        Assert.Contains("value=\"Cliente Novo\" name=\"txtNome\"", n.Html);
        Assert.Contains("value=\"ATIVO\" readonly=\"ReadOnly\" name=\"txtStatus\"", n.Html);
        var linha = Regex.Match(n.Html, "name=\"GridView1[^\"]*\" value=\"Cliente Novo\".*?</tr>", RegexOptions.Singleline).Value;
        // The grid row that follows the client's select button must hold a numeric access code,
        // then 01, then ADMINISTRADOR. That code is the login used next, with the initial password
        // that the save displayed.
        var admin = Regex.Match(linha, "<td>(\\d+)</td><td>01</td><td>ADMINISTRADOR</td>");
        Assert.True(admin.Success, linha);

        var adm = await Portal.Entra(admin.Groups[1].Value, Portal.SenhaMostrada(n));
        Assert.Equal("/frmAlterarSenha.aspx", adm.Url.AbsolutePath);
        await Portal.TrocaSenha(adm, "adm");
        Assert.Contains("value=\"Resp Cliente Novo\"", adm.Html);
        await adm.Abre("cadastroCliente.aspx");
        // The client's administrator is sent to LOGIN.aspx on opening client registration, while
        // the master can open it.
        Assert.Equal("/LOGIN.aspx", adm.Url.AbsolutePath);
    }

    [Fact]
    public async Task Mesmo_cnpj_altera_o_cliente()
    {
        await Grava("Cliente Antes", "222");
        var n = await Grava("Cliente Depois", "222");
        Assert.Contains("value=\"Cliente Depois\"", n.Html);
        Assert.DoesNotContain("Cliente Antes", n.Html);
        // After a second save with CNPJ 222, exactly one grid cell may hold that CNPJ.
        Assert.Single(Regex.Matches(n.Html, "<td>222</td>"));
    }

    [Fact]
    public async Task Selecionar_mostra_o_cliente_e_novo_limpa_o_formulario()
    {
        var n = await Grava("Cliente Escolhido", "333");
        await n.Clica("btnovo");
        Assert.Contains("<input type=\"text\" name=\"txtNome\"", n.Html);
        await n.Clica(n.Botao("WELREREL"));
        Assert.Contains("value=\"00000000000100\" name=\"txtCNPJ\"", n.Html);
        Assert.Contains("value=\"ADMINISTRADOR\" name=\"txtNomeResp\"", n.Html);
    }
}
