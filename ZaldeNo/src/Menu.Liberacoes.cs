/*
 * Polls once per second for a pending liberação, checking with the current user's credentials, and
 * opens the liberação screen when one is found and none is open yet. Exceptions from the check are
 * swallowed, so a failure just waits for the next pass. The file also declares time-of-day bounds
 * and a synchronous form of the check.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using Newtonsoft.Json;
using Principal;
using Principal.Classes;
using System;
using System.Windows.Forms;

namespace ZaldeNo
{
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Net.Http;
    using System.Threading.Tasks;

    public partial class Menu : Form
    {
        #region Metodos

        private async Task PolllingLiberacoesAsync()
        {
            while (true)
            {
                try
                {
                    // Task.Run moves the blocking check off the calling thread so the await does
                    // not stall the form.
                    bool existeLiberacaoPendente = await Task.Run(() =>
                        lib.verificaLiberacaoPendente(parametros.usuario, parametros.senhausuario)
                    );

                    if (existeLiberacaoPendente)
                    {
                        // Keeps a second screen from opening while one is open; the flag takes
                        // whatever abreLiberacao returns.
                        if (!liberacaoAberta)
                        {
                            liberacaoAberta = abreLiberacao();
                        }
                            
                    }
                }
                catch (Exception ex)
                {
                }

                // Runs after every pass, failed ones included, so a repeatedly throwing check
                // retries once a second rather than looping without pause.
                await Task.Delay(1000);
            }
        }

        /// <summary>
        /// Time-of-day bounds: 08:00 to 18:00 for the SEMANA pair and 08:00 to 12:00 for the SABADO
        /// pair.
        /// </summary>
        private static readonly TimeSpan ATEND_INI_SEMANA = new TimeSpan(08, 00, 00);
        private static readonly TimeSpan ATEND_FIM_SEMANA = new TimeSpan(18, 00, 00);
        private static readonly TimeSpan ATEND_INI_SABADO = new TimeSpan(08, 00, 00);
        private static readonly TimeSpan ATEND_FIM_SABADO = new TimeSpan(12, 00, 00);

        /// <summary>
        /// Same check as the polling loop, but run synchronously on the caller's thread.
        /// </summary>
        private bool verificaLiberacaoPendente()
        {
            return lib.verificaLiberacaoPendente(parametros.usuario, parametros.senhausuario);
        }

        #endregion

        // Menu items the designer wires that have nothing to do yet.
        private void exportarDadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void validadeDoProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void pagarPorPeriodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void receberPorPeríodoPorEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void receberPorClienteComBoletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void spedContribuiçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
