// Drives the running site as a browser does: cookies kept, redirects followed, a form posted back with its
// hidden fields, its current values and the clicked button.
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace WELREREL.Tests;

public class Navegador
{
    /// <summary>
    /// Relative paths resolve under Base. If WELREREL_URL lacks a trailing slash, its last segment
    /// is replaced instead of extended.
    /// </summary>
    public static readonly string Base = Environment.GetEnvironmentVariable("WELREREL_URL") ?? "http://127.0.0.1:8080/";
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Base) };
    public string Html = "";
    public Uri Url = new Uri(Base);

    public async Task<string> Abre(string pagina) => await Guarda(await http.GetAsync(pagina));

    async Task<string> Guarda(HttpResponseMessage r)
    {
        // RequestUri belongs to the last request after redirects are followed, so Url is the page
        // actually landed on.
        Url = r.RequestMessage!.RequestUri!;
        Html = await r.Content.ReadAsStringAsync();
        return Html;
    }

    static string Atributo(string tag, string nome)
    {
        // The leading whitespace stops a name such as data-name from matching name. Only
        // double-quoted values are read.
        var m = Regex.Match(tag, "\\s" + nome + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    Dictionary<string, string> Campos()
    {
        var campos = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
        {
            string tipo = Atributo(m.Value, "type"), nome = Atributo(m.Value, "name");
            // Buttons and file inputs are left out; Clica adds only the clicked button, and only
            // an upload adds a file.
            if (nome == null || tipo is "submit" or "image" or "file" or "button") continue;
            // Unchecked boxes and radios are not posted, as in a browser. A checked one with no
            // value posts "on".
            if (tipo is "checkbox" or "radio" && !m.Value.Contains("checked")) continue;
            campos[nome] = Atributo(m.Value, "value") ?? (tipo is "checkbox" or "radio" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            // A select posts the option marked selected, matched only with that attribute order.
            // Otherwise a drop-down without size posts its first option, and a list box with size
            // posts nothing.
            var opcao = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!opcao.Success && !m.Groups[1].Value.Contains("size=")) opcao = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            if (opcao.Success) campos[Atributo(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(opcao.Groups[1].Value);
        }
        return campos;
    }

    /// <summary>Name of the button (submit or image) whose value or alt text is the given text.</summary>
    public string Botao(string texto, int ordem = 0)
    {
        // ordem picks among several buttons with the same text, where 0 is the first in the page.
        var botoes = Regex.Matches(Html, "<input[^>]*type=\"(submit|image)\"[^>]*>").Cast<Match>()
            .Where(m => Atributo(m.Value, "value") == texto || Atributo(m.Value, "alt") == texto).ToList();
        Assert.True(botoes.Count > ordem, "botão não encontrado: " + texto);
        return Atributo(botoes[ordem].Value, "name");
    }

    /// <summary>Posts the form back as a click on the named button (or, with alvo, as __doPostBack(alvo)).</summary>
    public async Task<string> Clica(string botao, Dictionary<string, string> valores = null, (string campo, string arquivo, byte[] dados)? upload = null, string alvo = null)
    {
        var campos = Campos();
        foreach (var v in valores ?? new Dictionary<string, string>())
            if (v.Value == null) campos.Remove(v.Key); else campos[v.Key] = v.Value;
        if (alvo != null) campos["__EVENTTARGET"] = alvo;
        if (botao != null)
        {
            var tag = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(botao) + "\"[^>]*>").Value;
            // An image button posts click coordinates as name.x and name.y instead of a value.
            if (Atributo(tag, "type") == "image") { campos[botao + ".x"] = "1"; campos[botao + ".y"] = "1"; }
            else campos[botao] = Atributo(tag, "value") ?? "";
        }
        // The form's action is resolved against the current URL, so a relative action posts to the
        // current page's folder.
        var acao = new Uri(Url, Atributo(Regex.Match(Html, "<form[^>]*>").Value, "action"));
        HttpContent corpo;
        // An upload switches the body to multipart, with every field sent as a text part ahead of
        // the file.
        if (upload is { } u)
        {
            var multi = new MultipartFormDataContent();
            foreach (var c in campos) multi.Add(new StringContent(c.Value), c.Key);
            multi.Add(new ByteArrayContent(u.dados), u.campo, u.arquivo);
            corpo = multi;
        }
        else corpo = new FormUrlEncodedContent(campos);
        return await Guarda(await http.PostAsync(acao, corpo));
    }

    public async Task<HttpResponseMessage> Get(string caminho) => await http.GetAsync(caminho);
}
