/*
 * Covers courses and trainings as the master. Curso saves a course with its folder. Treinamento
 * picks the course through the course dialog, then saves fixed dates and limits. Codigo reads the
 * training code from the query of the page landed on. The tests check several things: file upload
 * to the course folder, reloading and altering a training, enrolling collaborators and what they
 * then see, the training list's filter, and trainings saved at the same moment. A last test checks
 * the database sessions left after a missing training is opened.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace WELREREL.Tests;

[Collection("portal")]
public class CursoTests
{
    static async Task<Navegador> Curso(string nome, string pasta)
    {
        var n = await Portal.Master_em("cadastrarCurso.aspx");
        await n.Clica("btGravar1", new() { ["txtNomedoCurso"] = nome, ["txtPasta"] = pasta });
        return n;
    }

    static async Task<Navegador> Treinamento(string curso)
    {
        var n = await Portal.Master_em("cadastroTreinamento.aspx");
        await EscolheCurso(n, curso);
        await GravaTreinamento(n);
        return n;
    }

    static async Task EscolheCurso(Navegador n, string curso)
    {
        await n.Clica("btBuscarcurso");
        Assert.Contains("ativar_Div('#dialog12')", n.Html);
        // The course is chosen by the dialog button whose value is its name, so course names must
        // be unique in the run.
        await n.Clica(n.Botao(curso));
    }

    /// <summary>
    /// Dates are entered as day/month/year. The enrolled collaborator's grid later shows them as
    /// month/day/year.
    /// </summary>
    static Task GravaTreinamento(Navegador n) =>
        n.Clica("ImageButton5", new() { ["txtDuracao"] = "10", ["txtQtdAcessos"] = "3", ["txtDatainicio"] = "01/12/2026", ["txtValidoAte"] = "31/12/2026" });

    /// <summary>
    /// Gives an empty string when the current URL carries no cod_treinamento, which the reload test
    /// rejects.
    /// </summary>
    static string Codigo(Navegador n) => Regex.Match(n.Url.Query, "cod_treinamento=(\\d+)").Groups[1].Value;

    [Fact]
    public async Task Curso_gravado_cria_a_pasta_e_recebe_swf_mas_nao_txt()
    {
        var n = await Curso("Curso Arquivos", "arquivos");
        Assert.Contains("value=\"Curso Arquivos\"", n.Html);
        // Any bytes pass under an .swf name. The refusal of nota.txt below shows that the check
        // goes by extension.
        var swf = Encoding.ASCII.GetBytes("FWS-teste");
        await n.Clica("btGravarcurso", upload: ("UplArqCursos", "arquivos.swf", swf));
        Assert.Contains("Arquivo incluído corretamente", n.Html);
        Assert.Contains("<option value=\"arquivos.swf\">arquivos.swf</option>", n.Html);
        Assert.Contains("<td>arquivos</td><td>arquivos.swf</td>", n.Html);
        // The uploaded file is served back byte for byte, from cursos_clientes/1/ followed by the
        // course's folder.
        Assert.Equal(swf, await (await n.Get("cursos_clientes/1/arquivos/arquivos.swf")).Content.ReadAsByteArrayAsync());

        // The second upload posts from the page the first one left, so the same course is still
        // being edited.
        await n.Clica("btGravarcurso", upload: ("UplArqCursos", "nota.txt", Encoding.ASCII.GetBytes("x")));
        Assert.Contains("Apenas os arquivos do tipo (.js, .html e .swf), são válidos paa o curso!", n.Html);
        Assert.DoesNotContain("nota.txt", n.Html);
    }

    [Fact]
    public async Task Treinamento_gravado_recarrega_e_gravar_de_novo_altera()
    {
        await Curso("Curso Treino", "treino");
        var n = await Treinamento("Curso Treino");
        var codigo = Codigo(n);
        Assert.NotEqual("", codigo);
        Assert.Contains("value=\"Curso Treino\"", n.Html);
        Assert.Contains("value=\"01/12/2026\"", n.Html);
        Assert.Contains("value=\"31/12/2026\"", n.Html);

        await n.Clica("ImageButton5", new() { ["txtDuracao"] = "20" });
        // Saving again with only txtDuracao changed must keep the same code in the URL. The list
        // must then hold the course once, so the save altered the training and added none.
        Assert.Equal(codigo, Codigo(n));
        Assert.Contains("value=\"20\" name=\"txtDuracao\"", n.Html);
        await n.Abre("listaCursos.aspx");
        Assert.Single(Regex.Matches(n.Html, "<td>Curso Treino</td>"));
    }

    [Fact]
    public async Task Matricula_lista_os_colaboradores_e_o_curso_aparece_para_eles_e_na_lista()
    {
        var c = await Portal.Master_em("cadastroColaborador.aspx");
        var senhas = new List<string>();
        foreach (var nome in new[] { "Eva Aluna", "Fabio Aluno" })
        {
            await c.Clica("btGravar", new() { ["txtNome"] = nome, ["txtNascimento"] = "01/02/2000", ["txtEmail"] = "a@b.c", ["txtMatricula"] = "M-" + nome[0], ["drpTipoUsuario"] = "1" });
            senhas.Add(Portal.SenhaMostrada(c));
        }
        await Curso("Curso Matricula", "matricula");
        var n = await Treinamento("Curso Matricula");
        await n.Clica("btBuscarAluno");
        Assert.Contains("ativar_Div('#dialog11')", n.Html);
        var codigos = new List<string>();
        var marcados = new Dictionary<string, string>();
        foreach (var nome in new[] { "Eva Aluna", "Fabio Aluno" })
        {
            // Each collaborator's checkbox is found by the cells that follow it: the name, then
            // the numeric code. The checkbox's own name is posted with "on" to mark it.
            var linha = Regex.Match(n.Html, "name=\"(grdColaboradores[^\"]*chkUsuarios)\"[^<]*</td><td>" + nome + "</td><td>(\\d+)</td>");
            Assert.True(linha.Success, nome);
            marcados[linha.Groups[1].Value] = "on";
            codigos.Add(linha.Groups[2].Value);
        }
        await n.Clica("btGravar", marcados);
        Assert.Contains("<td>Eva Aluna</td><td>M-E</td>", n.Html);
        Assert.Contains("<td>Fabio Aluno</td><td>M-F</td>", n.Html);
        // After the save, the enrolled grid shows the registration number (M-E) in place of the
        // collaborator's code.
        Assert.DoesNotContain("<td>Eva Aluna</td><td>" + codigos[0] + "</td>", n.Html);

        var eva = await Portal.Entra(codigos[0], senhas[0]);
        await Portal.TrocaSenha(eva, "eva");
        // The collaborator sees the dates as month/day/year: 12/01/2026 for the 01/12/2026
        // entered.
        Assert.Contains("<td>Curso Matricula</td><td>12/01/2026</td><td>12/31/2026</td><td>M-E</td>", eva.Html);
        await eva.Clica(eva.Botao("Assistir"));
        // Only the rendered embed path is checked, not whether the file exists.
        Assert.Contains("<embed src=\"/cursos_clientes/1/matricula/matricula.swf\"", eva.Html);

        await n.Abre("listaCursos.aspx");
        // The fourth cell counts the enrolled collaborators, which is 2 here.
        Assert.Matches("<td>Curso Matricula</td><td>[^<]*</td><td>[^<]*</td><td>2</td>", n.Html);
        await n.Clica("btFiltrarTreinamento", new() { ["txtTreinamento"] = "matric" });
        Assert.Contains("<td>Curso Matricula</td>", n.Html);
        Assert.DoesNotContain("<td>Curso Treino</td>", n.Html);
        await n.Clica("btFiltrarTreinamento", new() { ["txtTreinamento"] = "nenhum" });
        Assert.DoesNotContain("<td>Curso Matricula</td>", n.Html);
        await n.Clica("btLimparTreinamento");
        Assert.Contains("<td>Curso Matricula</td>", n.Html);
        await n.Clica("btNovoTreinamento");
        Assert.Equal("/cadastroTreinamento.aspx", n.Url.AbsolutePath);
    }

    [Fact]
    public async Task Treinamentos_gravados_ao_mesmo_tempo_tem_cada_um_o_seu_codigo()
    {
        await Curso("Curso Junto", "junto");
        var navegadores = await Portal.EmParalelo(6, "cadastroTreinamento.aspx", (n, i) => EscolheCurso(n, "Curso Junto"), (n, i) => GravaTreinamento(n));
        // Six trainings saved at once must receive six distinct codes.
        Assert.Equal(6, navegadores.Select(Codigo).Distinct().Count());
    }

    [Fact]
    public async Task Treinamento_inexistente_nao_deixa_conexao_aberta()
    {
        var n = await Portal.Master_em("cadastroTreinamento.aspx?cod_treinamento=999999");
        const string abertas = "select count(*) from pg_stat_activity where datname = 'welrerel'";
        // Counts the sessions on the welrerel database first. Ten reloads of a missing training
        // may then add fewer than five, which leaves room for other activity.
        var antes = (long)await Portal.Banco(abertas);
        for (int i = 0; i < 10; i++) await n.Abre("cadastroTreinamento.aspx?cod_treinamento=999999");
        Assert.True((long)await Portal.Banco(abertas) < antes + 5);
    }
}
