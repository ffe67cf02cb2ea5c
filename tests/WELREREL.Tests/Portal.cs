// The master collaborator's first access, done once for the whole run: every test then logs in with its new password.
namespace WELREREL.Tests;

[CollectionDefinition("portal")]
public class PortalColecao : ICollectionFixture<Portal> { }

public class Portal
{
    public const string Master = "1", SenhaInicial = "WELREREL123", SenhaMaster = "Master#2026";
    public readonly string PrimeiroAcesso, AposTroca;

    public Portal()
    {
        var n = Entra(Master, SenhaInicial).Result;
        PrimeiroAcesso = n.Url.AbsolutePath;
        TrocaSenha(n, SenhaMaster).Wait();
        AposTroca = n.Url.AbsolutePath;
    }

    public static async Task<Navegador> Entra(string usuario, string senha, string pagina = "Login.aspx")
    {
        var n = new Navegador();
        await n.Abre(pagina);
        await n.Clica("btEntrar", new() { ["txtUsuario"] = usuario, ["txtSenha"] = senha });
        return n;
    }

    /// <summary>The master, logged in, on the given page.</summary>
    public static async Task<Navegador> Master_em(string pagina)
    {
        var n = await Entra(Master, SenhaMaster);
        await n.Abre(pagina);
        return n;
    }

    public static async Task TrocaSenha(Navegador n, string senha) =>
        await n.Clica("btAlterarSenhaFavorecido", new() { ["txtSenha"] = senha, ["txtConfSenha"] = senha });
}
