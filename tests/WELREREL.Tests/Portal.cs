// The master collaborator's first access, done once for the whole run: every test then logs in with its new password.
using System.Text.RegularExpressions;
using Npgsql;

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

    /// <summary>The initial password that a save shows for the access it created.</summary>
    public static string SenhaMostrada(Navegador n)
    {
        var m = Regex.Match(n.Html, "Senha inicial(?: do administrador)?: ([^<\\s]+)");
        Assert.True(m.Success, "senha inicial não mostrada");
        return m.Groups[1].Value;
    }

    /// <summary>Opens quantos browsers as the master on the page, prepares each, then runs clique in all at once.</summary>
    public static async Task<Navegador[]> EmParalelo(int quantos, string pagina, Func<Navegador, int, Task> prepara, Func<Navegador, int, Task> clique)
    {
        var navegadores = await Task.WhenAll(Enumerable.Range(0, quantos).Select(_ => Master_em(pagina)));
        for (int i = 0; i < quantos; i++) await prepara(navegadores[i], i);
        await Task.WhenAll(navegadores.Select((n, i) => clique(n, i)));
        return navegadores;
    }

    /// <summary>One value read straight from the database, as PostgreSQL holds it behind the SQL Server stand-in.</summary>
    public static async Task<object> Banco(string sql, params object[] valores)
    {
        await using var con = new NpgsqlConnection("Host=127.0.0.1;Username=welrerel;Password=welrerel;Database=welrerel;Pooling=false");
        await con.OpenAsync();
        await using var cmd = new NpgsqlCommand(sql, con);
        foreach (var v in valores) cmd.Parameters.Add(new NpgsqlParameter { Value = v });
        return await cmd.ExecuteScalarAsync();
    }
}
