/*
 * Uses the AjustePonto form on the Ponto database. One collaborator has punches on two days; the
 * first day is loaded, its Saida1 is changed and saved, and then the day is deleted. Direct
 * queries confirm each step.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>Adjusting a day's time-clock punches through AjustePonto's own handlers.</summary>
public class PontoTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn db;

    public PontoTests(SqlServerStandIn db)
    {
        this.db = db;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        BancoLoja.Cria(db, "Ponto");
    }

    [Fact]
    public void AlteraEExcluiAsMarcacoesDeUmDia()
    {
        BancoLoja.Executa(db, "Ponto", "insert into Colaborador (Nome, Inativo) values ('ANA SILVA', 'N'); " +
            "insert into Ponto (CodColaborador, DataPonto, Entrada1, Saida1, Entrada2, Saida2, Entrada3, Saida3) values (1, '2026-12-10', '08:00', '12:00', '13:00', '17:30', '', ''), (1, '2026-12-11', '08:00', '12:00', '', '', '', '')");
        using var form = new Ponto.AjustePonto();
        form.Show();
        void Dia(string dia)
        {
            Forms.Campo<TextBox>(form, "txbCodColaborador").Text = "1";
            // Writes the day as a pt-BR short date, so 2026-12-10 becomes 10/12/2026, as a user
            // would type it.
            Forms.Campo<TextBox>(form, "txbDataPonto").Text = DateTime.Parse(dia, CultureInfo.InvariantCulture).ToShortDateString();
        }

        Dia("2026-12-10");
        Forms.Evento(form, "btnBuscar_Click");
        Assert.Equal("17:30", Forms.Campo<MaskedTextBox>(form, "txbSaida2").Text);
        Forms.Campo<MaskedTextBox>(form, "txbSaida1").Text = "12:30";
        Forms.Evento(form, "btnAtualizar_Click");
        // The four times are joined with spaces, so only Saida1 should differ from the inserted
        // values.
        Assert.Equal("08:00 12:30 13:00 17:30", BancoLoja.Valor(db, "Ponto", "select Entrada1 + ' ' + Saida1 + ' ' + Entrada2 + ' ' + Saida2 from Ponto where CodColaborador = 1 and DataPonto = '2026-12-10'"));

        Dia("2026-12-10");
        // With this box checked, the same update handler removes the day instead of saving it.
        Forms.Campo<CheckBox>(form, "chkExcluirLancamento").Checked = true;
        using (var mensagens = new Mensagens())
        {
            Forms.Evento(form, "btnAtualizar_Click");
            Assert.Contains("Ponto excluído com sucesso", mensagens.Textos);
        }
        // Style 120 yields yyyy-mm-dd hh:mi:ss, and varchar(10) keeps only the date; the remaining
        // punch must be the 11th, which the deletion did not touch.
        Assert.Equal("2026-12-11", BancoLoja.Valor(db, "Ponto", "select convert(varchar(10), DataPonto, 120) from Ponto where CodColaborador = 1"));
    }
}
