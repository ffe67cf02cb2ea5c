/*
 * Exercises the Account pages end to end through Navegador. Each test registers a fresh user, and
 * the browser's cookies then carry that sign-in. The test checks which page the site lands on and
 * what it shows. Registra and Entra each open a new Navegador, so a login through Entra starts
 * without Registra's cookies. Every test uses its own user names, because the membership provider
 * keeps users for the whole run and refuses a name it already holds.
 */
namespace WELREREL.Tests;

[Collection("portal")]
public class AccountTests
{
    static async Task<Navegador> Registra(string usuario, string senha, string retorno)
    {
        var n = new Navegador();
        // The return address is escaped so that its slashes and colons reach the page as a single
        // query value. The test below passes both a local address and outside addresses through
        // it.
        await n.Abre("Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(retorno));
        await n.Clica(n.Botao("Criar usuário"), new()
        {
            ["RegisterUser$ctl02$UserName"] = usuario, ["RegisterUser$ctl02$Password"] = senha,
            ["RegisterUser$ctl02$ConfirmPassword"] = senha, ["RegisterUser$ctl02$Email"] = usuario + "@welrerel.local"
        });
        return n;
    }

    static async Task<Navegador> Entra(string usuario, string senha)
    {
        var n = new Navegador();
        // The ReturnUrl is fixed, so a successful login ends on /Account/ChangePassword.aspx. The
        // tests treat that path as the sign of success and any other page as a refusal.
        await n.Abre("Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx");
        await n.Clica("LoginUser$LoginButton", new() { ["LoginUser$UserName"] = usuario, ["LoginUser$Password"] = senha });
        return n;
    }

    [Fact]
    public async Task Registro_entra_com_o_usuario_e_redireciona_so_dentro_do_site()
    {
        var n = await Registra("rita", "segredo1", "/Account/ChangePassword.aspx");
        Assert.Equal("/Account/ChangePassword.aspx", n.Url.AbsolutePath);
        Assert.Contains("Alterar senha", n.Html);

        // Both an absolute outside address and a scheme-relative one ("//example.com/") must leave
        // the browser somewhere under the site's own Base after registering.
        foreach (var (usuario, fora) in new[] { ("rui", "http://example.com/"), ("rosa", "//example.com/") })
            Assert.StartsWith(Navegador.Base, (await Registra(usuario, "segredo1", fora)).Url.ToString());
    }

    [Fact]
    public async Task Login_aceita_a_senha_certa_e_recusa_a_errada()
    {
        await Registra("saulo", "segredo1", "/");
        Assert.Contains("Usuário ou senha inválidos.", (await Entra("saulo", "errada")).Html);
        Assert.Equal("/Account/ChangePassword.aspx", (await Entra("saulo", "segredo1")).Url.AbsolutePath);
    }

    [Fact]
    public async Task Troca_de_senha_leva_ao_sucesso_e_a_senha_antiga_e_recusada()
    {
        var n = await Registra("tania", "segredo1", "/Account/ChangePassword.aspx");
        await n.Clica("ChangeUserPassword$ChangePasswordContainerID$ChangePasswordPushButton", new()
        {
            ["ChangeUserPassword$ChangePasswordContainerID$CurrentPassword"] = "segredo1",
            ["ChangeUserPassword$ChangePasswordContainerID$NewPassword"] = "segredo2",
            ["ChangeUserPassword$ChangePasswordContainerID$ConfirmNewPassword"] = "segredo2"
        });
        // The path is checked only after Continue is clicked in the success container, so the
        // assertion covers the page reached once the change was accepted.
        await n.Clica("ChangeUserPassword$SuccessContainerID$ContinuePushButton");
        Assert.Equal("/Account/ChangePasswordSuccess.aspx", n.Url.AbsolutePath);
        Assert.Contains("Usuário ou senha inválidos.", (await Entra("tania", "segredo1")).Html);
        Assert.Equal("/Account/ChangePassword.aspx", (await Entra("tania", "segredo2")).Url.AbsolutePath);
    }
}
