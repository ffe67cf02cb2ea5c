/*
 * Checks the login page's messages for empty fields and for a wrong password. It also reads where
 * the master's first access went, which the shared Portal fixture recorded once before these tests
 * ran.
 */
namespace WELREREL.Tests;

[Collection("portal")]
public class LoginTests(Portal portal)
{
    [Fact]
    public async Task Campos_vazios_dao_as_mensagens_do_login()
    {
        var n = await Portal.Entra("1", "");
        Assert.Contains("Senha obrigatória!", n.Html);
        await n.Clica("btEntrar", new() { ["txtUsuario"] = "", ["txtSenha"] = "x" });
        Assert.Contains("Usuário obrigatório!", n.Html);
    }

    [Fact]
    public void Primeiro_acesso_do_master_vai_para_a_troca_de_senha()
    {
        Assert.Equal("/frmAlterarSenha.aspx", portal.PrimeiroAcesso);
    }

    [Fact]
    public async Task Senha_errada_e_recusada()
    {
        var n = await Portal.Entra(Portal.Master, "errada", "default.aspx");
        Assert.Contains("usuário ou senha inválidos.", n.Html);
        Assert.EndsWith("default.aspx", n.Url.AbsolutePath);
    }
}
