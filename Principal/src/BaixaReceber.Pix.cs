/*
 * Handles two actions of the receivables settlement form: offsetting a client's open credit titles
 * against open debit titles, and settling the checked grid titles with a PIX payment. Both paths
 * read and write the ContaReceber table through the shared conn and comando objects, resetting the
 * connection before each statement. Each path ends by inserting one BaixaReceber row that lists
 * the settled title codes separated by commas. A partial payment splits a title: the original is
 * marked paid with the covered amount, and a new open title carries the rest, with an Observacao
 * naming the original code.
 */
using Principal.Aplicacoes;
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.Core.NFSe;
using ACBrLib.PosPrinter;
using ACBrLib.Core.NFeDFe;
using ACBrLib.Core.Config;
using ACBrLib.Core;
using ACBrLib.Core.CTe;
using ACBrLib.Core.PosPrinter;
using ACBrLib.Core.Module;
using ACBrLib.Core.MDFe;
using Centralizador;
using System.Security.Cryptography;
using System.Data.SqlClient;
using iTextSharp.text.pdf;
using iTextSharp.text;
using ACBrLib.Core.DFe;
using System.Management;
using System.Linq.Expressions;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        /// <summary>
        /// Offsets a client's open credit titles against their open debit titles. It requires the
        /// open-titles filter, a chosen client and a user holding the BAIXAR_RECEBER permission. It
        /// then settles every open credit and consumes debits in due-date order, splitting the
        /// debit where the credit runs out.
        /// </summary>
        private void btnAbaterCredito_Click(object sender, EventArgs e)
        {
            // The paid and all filters are refused because only open titles can be offset. These
            // branches only show a message; nothing follows the if/else chain, so the method ends
            // there.
            if (radioPagos.Checked == true)
            {
                MessageBox.Show("Só pode abater títulos em abertos");
            }
            else if (radioTodos.Checked == true)
            {
                MessageBox.Show("Só pode abater títulos em abertos");
            }
            else if (txbCodCliente.Text == "")
            {
                MessageBox.Show("Deve ser escolhido um cliente para abater o crédito");
                txbNomeCliente.Focus();
                return;
            }
            else
            {
                // Both shared fields are cleared before the credentials dialog opens. If the
                // dialog closes without filling them, the empty values read below count as a
                // cancel rather than as an earlier login.
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";
                UsuarioSenha buscaUsuario = new UsuarioSenha("BAIXAR RECEBER");
                buscaUsuario.ShowDialog();


                var usuario = parametros.permissaousuario;
                var senha = parametros.permissaosenha;

                // Only the case where both user and password are empty is treated as a cancel and
                // ends quietly.
                if (usuario == "" && senha == "")
                {
                    return;
                }

                Principal.Classes.buscaPermissaoUsuario buscaperm = new Principal.Classes.buscaPermissaoUsuario();

                // Only a result of "N" blocks the offset. The trailing arguments name the
                // permission, its group and its description.
                if (buscaperm.permissaoUsuario("PermBaixarReceber", "PERMISSAO", "BAIXAR_RECEBER", usuario, senha, "FINANCEIRO", "PERMITE BAIXAR CONTAS A RECEBER NA TELA DE BAIXA") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para baixar!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                // Credit titles are the client's rows flagged 'C' with neither DataPagamento nor
                // ValorPago set. isnull turns a missing Valor into zero, so float.Parse always
                // gets a number.
                List<titulosCredito> listaCredito = new List<titulosCredito>();

                // The shared connection is reset before the command is built. This
                // disconnect/connect pair repeats before every query and update in this file.
                conn.desconectar();
                string queryCredito = "select Codigo, isnull(Valor,0) Valor from ContaReceber where DataPagamento is null and ValorPago is null and DebitoCredito = 'C' and CodCliente = @CodCliente";
                SqlCommand cmdContaC = new SqlCommand(queryCredito, conn.conectar());
                cmdContaC.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                conn.conectar();
                SqlDataReader rdContaC = cmdContaC.ExecuteReader();
                if (rdContaC.HasRows)
                {
                    while (rdContaC.Read())
                    {
                        // Each row becomes a titulosCredito holding the title code and its value,
                        // with the sign kept as stored.
                        titulosCredito dc = new titulosCredito();

                        dc.codigoReceber = rdContaC["Codigo"].ToString();
                        dc.valor = float.Parse(rdContaC["Valor"].ToString());

                        listaCredito.Add(dc);
                    }
                }

                // With no open credit the method only shows a message, and nothing is written.
                if (listaCredito.Count > 0)
                {
                    List<titulosDebito> listaDebito = new List<titulosDebito>();

                    conn.desconectar();
                    // A null DebitoCredito counts as a debit. Ordering by due date makes the loop
                    // below consume the oldest titles first.
                    string queryDebito = "select Codigo, isnull(Valor,0) Valor from ContaReceber where isnull(DebitoCredito, 'D') = 'D' and DataPagamento is null and ValorPago is null and CodCliente = @CodCliente order by ContaReceber.DataVencimento";
                    SqlCommand cmdContaD = new SqlCommand(queryDebito, conn.conectar());
                    cmdContaD.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                    conn.conectar();
                    SqlDataReader rdContaD = cmdContaD.ExecuteReader();
                    if (rdContaD.HasRows)
                    {
                        while (rdContaD.Read())
                        {
                            titulosDebito dd = new titulosDebito();

                            dd.codigoReceber = rdContaD["Codigo"].ToString();
                            dd.valor = float.Parse(rdContaD["Valor"].ToString());

                            listaDebito.Add(dd);
                        }
                    }

                    // With credits but no open debits, a message is shown and nothing is written.
                    if (listaDebito.Count > 0)
                    {
                        // Both lists are totalled so the offset can be refused before any update
                        // runs.
                        float tituloCr = 0;

                        for (int j = 0; j < listaCredito.Count; j++)
                        {
                            tituloCr += listaCredito[j].valor;
                        }

                        float tituloDb = 0;

                        for (int k = 0; k < listaDebito.Count; k++)
                        {
                            tituloDb += listaDebito[k].valor;
                        }

                        // Credits are compared in absolute value because they may be stored
                        // negative; the PIX handler treats a negative grid value as a credit.
                        // Example: credits of -150 against debits 100+80+50=230 give 150 ≤ 230, so
                        // the offset proceeds. If the debits totalled 120, the method would stop
                        // with a message before any write.
                        if (Math.Abs(tituloCr) > tituloDb)
                        {
                            MessageBox.Show("Não existem títulos de débito suficientes para abater o crédito!");
                        }
                        else
                        {
                            // codbaixas collects every touched title code, each followed by a
                            // comma, for the BaixaReceber record.
                            string codbaixas = "";

                            // Every credit title is closed in full with TipoPagamento 'CRE'. Its
                            // ValorPago is its own stored value.
                            for (int j = 0; j < listaCredito.Count; j++)
                            {
                                // "N2" formats with the current culture. The two replacements turn
                                // a form such as "1.234,50" (dot grouping, comma decimal) into
                                // "1234.50" for the SQL parameter. The same conversion recurs
                                // throughout this file.
                                string vlrstring = listaCredito[j].valor.ToString("N2");
                                vlrstring = vlrstring.Replace(".", "");
                                vlrstring = vlrstring.Replace(',', '.');


                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.CommandText = "update ContaReceber set DataPagamento = getdate(), ValorPago = @ValorPago, TipoPagamento = 'CRE', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where codigo = @Codigo";
                                comando.Parameters.AddWithValue("@ValorPago", vlrstring);
                                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                comando.Parameters.AddWithValue("@Codigo", listaCredito[j].codigoReceber);
                                comando.ExecuteNonQuery();
                                conn.desconectar();

                                codbaixas = codbaixas + listaCredito[j].codigoReceber + ",";
                            }

                            // From here the credit is a positive amount to be spent across the
                            // debits.
                            tituloCr = Math.Abs(tituloCr);

                            // valor2 is the running total of debits seen, valor3 the credit
                            // already used, valor4 the part of the current debit that the leftover
                            // credit covers, and valor5 what would remain of that debit.
                            float valor2 = 0;
                            float valor3 = 0;
                            float valor4 = 0;
                            float valor5 = 0;

                            // Worked trace with a credit of 150 and debits 100, 80 and 50 in due
                            // order. The first debit closes fully (valor3 = 100). The second
                            // pushes valor2 to 180, so valor4 = 50 is paid on it and a new title
                            // for valor5 = 30 is created, raising valor3 to 150. For the third,
                            // valor4 is 0, so it stays open.
                            for (int j = 0; j < listaDebito.Count; j++)
                            {
                                valor2 += listaDebito[j].valor;

                                // A debit that still fits inside the credit is closed in full with
                                // 'CRD'.
                                if (valor2 <= tituloCr)
                                {
                                    string vlrstring = listaDebito[j].valor.ToString("N2");
                                    vlrstring = vlrstring.Replace(".", "");
                                    vlrstring = vlrstring.Replace(',', '.');

                                    valor3 += listaDebito[j].valor;

                                    conn.desconectar();
                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    comando.CommandText = "update ContaReceber set DataPagamento = getdate(), ValorPago = @ValorPago, TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where codigo = @Codigo";
                                    comando.Parameters.AddWithValue("@ValorPago", vlrstring);
                                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                    comando.Parameters.AddWithValue("@Codigo", listaDebito[j].codigoReceber);
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();

                                    codbaixas = codbaixas + listaDebito[j].codigoReceber + ",";
                                }
                                else
                                {
                                    // With positive debit values, this branch runs for the first
                                    // debit that overflows the credit and for every later one.
                                    // Only the first of these leaves valor4 above zero.
                                    if (valor3 >= 0)
                                    {
                                        valor4 = tituloCr - valor3;

                                        string vlrstring = valor4.ToString("N2");
                                        vlrstring = vlrstring.Replace(".", "");
                                        vlrstring = vlrstring.Replace(',', '.');

                                        valor5 = listaDebito[j].valor - valor4;

                                        // When the credit ended exactly on a debit boundary,
                                        // valor4 is 0 and the overflowing debit is left untouched.
                                        if (valor4 > 0)
                                        {
                                            conn.desconectar();
                                            conn.conectar();
                                            comando.Parameters.Clear();
                                            // Valor and ValorPago are both set to the covered
                                            // amount, so the original title becomes a fully paid
                                            // title of that smaller value.
                                            comando.CommandText = "update ContaReceber set DataPagamento = getdate(), Valor = @Valor, ValorPago = @Valor, TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where codigo = @Codigo";
                                            comando.Parameters.AddWithValue("@Valor", vlrstring);
                                            comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                            comando.Parameters.AddWithValue("@Codigo", listaDebito[j].codigoReceber);
                                            comando.ExecuteNonQuery();
                                            conn.desconectar();

                                            codbaixas = codbaixas + listaDebito[j].codigoReceber + ",";

                                            // Any uncovered remainder becomes a new open title. It
                                            // copies type, dates, sale, parcel and parcel count
                                            // from the original row read next.
                                            if (valor5 > 0)
                                            {
                                                string vlrstring2 = valor5.ToString("N2");
                                                vlrstring2 = vlrstring2.Replace(".", "");
                                                vlrstring2 = vlrstring2.Replace(',', '.');

                                                conn.conectar();
                                                comando.Parameters.Clear();
                                                comando.CommandText = "select CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodVendaC , Parcela, TotalParcela from ContaReceber where Codigo = @Codigo";
                                                comando.Parameters.AddWithValue("@Codigo", listaDebito[j].codigoReceber);
                                                SqlDataReader rdTitulo = comando.ExecuteReader();
                                                // The code comes from the debit query just run, so a
                                                // single row is read for it.
                                                rdTitulo.Read();
                                                int codtipoconta = int.Parse(rdTitulo["CodTipoConta"].ToString());
                                                string nometipoconta = rdTitulo["NomeTipoConta"].ToString();
                                                string datamovimento = rdTitulo["DataMovimento"].ToString();
                                                string datavencimento = rdTitulo["DataVencimento"].ToString();
                                                string codvenda = rdTitulo["CodVendaC"].ToString();
                                                string parcela = rdTitulo["Parcela"].ToString();
                                                string totalparcela = rdTitulo["TotalParcela"].ToString();
                                                conn.desconectar();

                                                conn.desconectar();
                                                conn.conectar();
                                                comando.Parameters.Clear();
                                                // The new title belongs to the same client, is typed
                                                // 'CRD', and its Observacao points back to the split
                                                // title's code.
                                                comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES (@CodTipoConta, @NomeTipoConta, @DataMovimento, @DataVencimento, @CodCliente, @NomeCliente, @Valor, @Parcela, @TotalParcela, @Observacao, 'CRD', @CodEmp, getdate(), @Usuario, @CodVendaC)";
                                                comando.Parameters.AddWithValue("@CodTipoConta", codtipoconta.ToString());
                                                comando.Parameters.AddWithValue("@NomeTipoConta", nometipoconta);
                                                comando.Parameters.AddWithValue("@DataMovimento", datamovimento);
                                                comando.Parameters.AddWithValue("@DataVencimento", datavencimento);
                                                comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                                comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                                comando.Parameters.AddWithValue("@Valor", vlrstring2);
                                                comando.Parameters.AddWithValue("@Parcela", parcela);
                                                comando.Parameters.AddWithValue("@TotalParcela", totalparcela);
                                                comando.Parameters.AddWithValue("@Observacao", "RESTANTE DO TÍTULO " + listaDebito[j].codigoReceber);
                                                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                                                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                                comando.Parameters.AddWithValue("@CodVendaC", codvenda);
                                                comando.ExecuteNonQuery();
                                                conn.desconectar();

                                                // Adding the covered part makes valor3 equal the
                                                // credit, so every later debit computes valor4 = 0
                                                // and stays open.
                                                valor3 += valor4;
                                            }
                                        }
                                    }
                                }
                            }

                            // This drops the final comma. At least one credit code was appended
                            // above, so the string is never empty here.
                            codbaixas = codbaixas.Remove(codbaixas.Length - 1);

                            //insere na baixa areceber
                            string vlrbaixa = tituloCr.ToString("N2");
                            vlrbaixa = vlrbaixa.Replace(".", "");
                            vlrbaixa = vlrbaixa.Replace(',', '.');

                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            // The offset is recorded as one BaixaReceber row with form 'DIN',
                            // cashier 0 and zero surcharge and discount. Its value is the credit
                            // consumed, and it lists the codes of every credit and debit touched.
                            comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa) values (getdate(), 0, @ValorBaixa, 'DIN', 0, 0, @CodCliente, @NomeCliente, 'N', @Titulos, @Usuario, @CodEmp, getdate())";
                            comando.Parameters.AddWithValue("@ValorBaixa", vlrbaixa);
                            comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                            comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                            comando.Parameters.AddWithValue("@Titulos", codbaixas);
                            comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                            comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            // The grid is reloaded and the screen cleared so the offset titles
                            // show their new state.
                            buscaReceber();
                            limpatela();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não foi encontrado débitos para abater!");
                    }
                }
                else
                {
                    MessageBox.Show("Não foi encontrado crédito para abater!");
                }
            }
        }

        /// <summary>
        /// This closing handler is empty, so closing the form runs no extra work.
        /// </summary>
        private void BaixaReceber_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Settles the checked titles with a PIX payment. It validates the selection and asks
        /// FormaPagamentoBaixaReceber for the amounts, optionally charging through TEF. It then
        /// settles rows in grid order against the paid amount, splitting the title where the money
        /// runs out. Finally it records a paid title for the receiving account, a cash register
        /// line and a BaixaReceber row, then prints and refreshes.
        /// </summary>
        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radioPagos.Checked == true)
            {
                MessageBox.Show("Verifique se os títulos estão baixados!");
                return;
            }

            if (radioTodos.Checked == true)
            {
                MessageBox.Show("Verifique se os títulos estão baixados!");
                return;
            }

            // valorselecionado is the form's running total of checked titles; zero or less means
            // nothing is checked.
            if (valorselecionado <= 0)
            {
                MessageBox.Show("Selecione um título para efetuar a baixa!");
                return;
            }

            // Column 0 holds the checkbox and column 6 the title value. A checked row with a
            // negative value is a credit, which this path refuses; credits are only offset through
            // btnAbaterCredito. Values that do not parse are ignored.
            bool temCredito = false;

            foreach (DataGridViewRow linha in dgvCliente.Rows)
            {
                bool estaMarcado = Convert.ToBoolean(linha.Cells[0].Value);

                if (estaMarcado)
                {
                    if (decimal.TryParse(linha.Cells[6].Value?.ToString(), out decimal valor))
                    {
                        if (valor < 0)
                        {
                            temCredito = true;
                            break;
                        }
                    }
                }
            }

            if (temCredito)
            {
                MessageBox.Show("Não é possível baixar título de crédito, somente abater.");
                return;
            }

            // The date is validated before the dialog opens. The same text is parsed again below
            // to build the payment date.
            if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataValida))
            {
                MessageBox.Show("Data inválida!");
                return;
            }
            // The dialog receives the company, the selected total with and without interest, the
            // mode "PIX", the client, the interest and the terminal. Its result, baixa, carries
            // the amounts, discount, surcharge, change, PIX account code and credit date used
            // below.
            FormaPagamentoBaixaReceber tela1 = new FormaPagamentoBaixaReceber(codigoempresa, valorselecionado, valorselecionadocomjuros, "PIX", txbCodCliente.Text, valorjuros, txbTerminal.Text);
            tela1.ShowDialog();

            baixa = tela1.baixa;

            // When the dialog returns a zero total, for example when it is closed without paying,
            // the method ends with nothing written.
            if (baixa.TotalBaixaDIN > 0)
            {
                int codigoconta = 0;
                string nomeconta = "";

                //busca dados da conta
                conn.desconectar();
                // CodPix is looked up as a Cliente code, and that record's CodConta and Nome
                // identify the account receiving the PIX. If several rows match, the last one read
                // wins. With no match, codigoconta stays 0 and nomeconta stays empty.
                String sql = "select CodConta, Nome from Cliente where Codigo = @Codigo";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@Codigo", baixa.CodPix ?? "");
                conn.conectar();
                SqlDataReader rd = cmd.ExecuteReader();
                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        codigoconta = int.Parse(rd["CodConta"].ToString());
                        nomeconta = rd["Nome"].ToString();
                    }
                }

                conn.desconectar();


                string dataAtual = txbDataAtual.Text;
                string DataCredito, valordigitado, vlracrescimo;
                float vlrbaixa, vlrcredito, valororiginal, desconto, acrescimo;

                // Both dates become yyyy-MM-dd strings for the SQL parameters. DataCreditoPIX must
                // be a parseable date at this point.
                dataAtual = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");
                DataCredito = DateTime.Parse(baixa.DataCreditoPIX).ToString("yyyy-MM-dd");

                //recebe os valores digitados e totalizados no form FormaPagamentoBaixaReceber
                valordigitado = baixa.TotalBaixaDIN.ToString("N2");
                valordigitado = valordigitado.Replace(".", "");
                valordigitado = valordigitado.Replace(',', '.');
                valorliquido = baixa.ValorLiquido;
                // vlrbaixa keeps the paid amount for the final records, while vlrcredito is a
                // working copy reduced as each title is settled.
                vlrbaixa = baixa.ValorPagoDIN;
                vlrcredito = baixa.ValorPagoDIN;

                // The bar advances once per grid row, from 0 up to the last row index.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dgvCliente.Rows.Count - 1;

                valororiginal = baixa.ValorOriginal;
                desconto = baixa.Desconto;
                acrescimo = baixa.Acrescimo;

                //verifica se o valor pago é zero
                if (vlrbaixa <= 0)
                {
                    MessageBox.Show("Valor pago não pode ser zero!!!");
                    return;
                }

                // These stay empty unless a TEF charge succeeds. The inserts below write them as
                // they are.
                string codigovendaTEF = "", comprovanteCliente = "", comprovanteEstabelecimento = "", nsuHost = "", nsuTEF = "", bandeira = "";

                //recebimento PIX em TEF
                if (pdEmpresaTEF != "")
                {
                    string[] VcodigosPermitidos = pdTerminaisUtilizaTEF.Split(',');
                    bool buscaTermianlTEF = VcodigosPermitidos.Select(t => t.Trim()).Contains(txbTerminal.Text);
                    if (buscaTermianlTEF)
                    {
                        string[] VcodigosPermitidos2 = pdCodigoPIXTEF.Split(',');
                        bool contemPIXTEF = VcodigosPermitidos2.Select(t => t.Trim()).Contains(baixa.CodPix);
                        if (contemPIXTEF)
                        {
                            // codigovendaTEF ends up as column 3 of the last checked row whose
                            // value is not "0". A row with "0" only writes a console line.
                            foreach (DataGridViewRow linha0 in dgvCliente.Rows)
                            {
                                if (Convert.ToBoolean(linha0.Cells[0].Value) == true)
                                {
                                    switch (linha0.Cells[3].Value?.ToString())
                                    {
                                        case "0":
                                            Console.WriteLine("Opção 1 selecionada");
                                            break;
                                        default:
                                            codigovendaTEF = linha0.Cells[3].Value?.ToString();
                                            break;
                                    }
                                }
                            }

                            Principal.Classes.TEF tef = new Principal.Classes.TEF();
                            // The paid amount is rounded to two decimals by formatting and parsing
                            // back before it is sent to the TEF charge.
                            bool sucesso = tef.geraTEF(pdEmpresaTEF, pdNumeroTermilanTEF, pdIPTEF, "122", codigovendaTEF, double.Parse(baixa.ValorPagoDIN.ToString("N2")), "PIX", nomeconta, 1);
                            // On a failed charge where tef.manual is false, the method returns
                            // before any write, so the titles stay open. When manual is true, it
                            // continues with empty receipts and NSU values.
                            if (!sucesso)
                            {
                                if (tef.manual == false)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                comprovanteCliente = tef.comprovanteCliente;
                                comprovanteEstabelecimento = tef.comprovanteEstabelecimento;
                                nsuHost = tef.nsuHost;
                                nsuTEF = tef.nsuTEF;
                                bandeira = tef.bandeira;
                            }
                        }
                    }
                }

                // qtdtitulos counts settled titles for the printout; vi drives the progress bar.
                int qtdtitulos = 0;
                int vi = 0;

                foreach (DataGridViewRow dr in dgvCliente.Rows)
                {
                    progressBar1.Value = vi;
                    DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dr.Cells[0];
                    // This inverts each row's checkbox, so a row the user had checked now reads
                    // false. The test below therefore selects exactly the rows that were checked
                    // before the loop, and those rows end up unchecked.
                    chk.Value = !(chk.Value != null && (bool)chk.Value);
                    var val = chk.Value;

                    if (val != null)
                    {
                        if (val is bool && !((bool)val == true))
                        {
                            qtdtitulos = qtdtitulos + 1;
                            // Column 2 holds the title code, column 5 the due date and column 6
                            // the value.
                            int codigo = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());

                            String total = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                            total = total.Replace(".", "");
                            total = total.Replace(',', '.');

                            String vencimento = dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString();
                            vencimento = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");

                            //baixa total
                            if ((vlrcredito > 0) || (baixa.Desconto > 0 && Math.Round(vlrcredito + double.Parse(baixa.Desconto.ToString("N2")), 2) >= double.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString())))
                            {
                                // Every admitted row's code is appended, including one that ends
                                // up only partly paid.
                                codigoselecionado = codigoselecionado + (dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString()) + ",";

                                double totalcomdesconto = Math.Round(vlrcredito + double.Parse(baixa.Desconto.ToString("N2")), 2);
                                double valorconta = double.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString());

                                //baixa parcial
                                if (valorconta > totalcomdesconto)
                                {
                                    int codcredito = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());
                                    string dataemissao = dgvCliente.Rows[chk.RowIndex].Cells[4].Value.ToString();
                                    dataemissao = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[4].Value.ToString()).ToString("yyyy-MM-dd");
                                    string vencimentonovo = dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString();
                                    vencimentonovo = DateTime.Parse(dgvCliente.Rows[chk.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");

                                    string vlrstring = vlrcredito.ToString();
                                    vlrstring = vlrstring.Replace(".", "");
                                    vlrstring = vlrstring.Replace(',', '.');

                                    // The remainder subtracts both the money left and the whole
                                    // discount from the title value.
                                    float restante = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) - vlrcredito - baixa.Desconto;

                                    string restante2 = restante.ToString();
                                    restante2 = restante2.Replace(".", "");
                                    restante2 = restante2.Replace(',', '.');

                                    float restante3 = float.Parse(restante2);

                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    // The original due date is saved into DataVencimentoAnterior
                                    // while the title takes the reduced value as paid on the
                                    // form's date.
                                    comando.CommandText = "update ContaReceber set Valor = @Valor, DataPagamento = @DataPagamento, ValorPago = @Valor, TipoPagamento = 'CRD', DataVencimentoAnterior = @DataVencimentoAnterior, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where codigo = @Codigo";
                                    comando.Parameters.AddWithValue("@Valor", vlrstring);
                                    comando.Parameters.AddWithValue("@DataPagamento", dataAtual);
                                    comando.Parameters.AddWithValue("@DataVencimentoAnterior", vencimentonovo);
                                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                    comando.Parameters.AddWithValue("@Codigo", codigo.ToString());
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();

                                    //caso falta algum valor para ser baixado o formulário BaixaReceber titulos restante para baixar
                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    // The type code and name come from the database row; the other
                                    // fields of the new title come from grid columns 4, 5, 8, 9
                                    // and 3.
                                    comando.CommandText = "select CodTipoConta, NomeTipoConta from ContaReceber where Codigo = @Codigo";
                                    comando.Parameters.AddWithValue("@Codigo", codcredito.ToString());
                                    SqlDataReader rd7 = comando.ExecuteReader();
                                    rd7.Read();
                                    int codtipoconta = int.Parse(rd7["CodTipoConta"].ToString());
                                    string nometipoconta = rd7["NomeTipoConta"].ToString();
                                    conn.desconectar();

                                    conn.desconectar();
                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES (@CodTipoConta, @NomeTipoConta, @DataMovimento, @DataVencimento, @CodCliente, @NomeCliente, @Valor, @Parcela, @TotalParcela, @Observacao, 'CRD', @CodEmp, getdate(), @Usuario, @CodVendaC)";
                                    comando.Parameters.AddWithValue("@CodTipoConta", codtipoconta.ToString());
                                    comando.Parameters.AddWithValue("@NomeTipoConta", nometipoconta);
                                    comando.Parameters.AddWithValue("@DataMovimento", dataemissao);
                                    comando.Parameters.AddWithValue("@DataVencimento", vencimentonovo);
                                    comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                    comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                    comando.Parameters.AddWithValue("@Valor", restante2);
                                    comando.Parameters.AddWithValue("@Parcela", dgvCliente.Rows[chk.RowIndex].Cells[8].Value.ToString());
                                    comando.Parameters.AddWithValue("@TotalParcela", dgvCliente.Rows[chk.RowIndex].Cells[9].Value.ToString());
                                    // Observacao links the remainder title back to the partly paid
                                    // title's code.
                                    comando.Parameters.AddWithValue("@Observacao", "RESTANTE DO TÍTULO " + codcredito.ToString());
                                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                    comando.Parameters.AddWithValue("@CodVendaC", dgvCliente.Rows[chk.RowIndex].Cells[3].Value.ToString());
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();

                                    // This leaves the foreach loop. After a partial payment no
                                    // later row is processed, so those rows keep their checkbox
                                    // and the progress bar stops there.
                                    break;
                                }

                                // A full payment subtracts the whole title value from the
                                // remaining money. The money can reach zero or below, after which
                                // only the discount clause admits further rows.
                                vlrcredito -= float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString());

                                string valorpagamento = "";

                                // The discount is spread in proportion to the original total.
                                // Example: title 100, discount 10, original 200 gives a share of
                                // 5, so ValorPago is 95. When both are present, the discount
                                // branch wins over the surcharge.
                                if (baixa.Desconto > 0)
                                {
                                    float descontovalor = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) * desconto / valororiginal;

                                    valorpagamento = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) - descontovalor).ToString("N2");
                                    valorpagamento = valorpagamento.Replace(".", "");
                                    valorpagamento = valorpagamento.Replace(',', '.');
                                }
                                else if (baixa.Acrescimo > 0)
                                {
                                    // The surcharge is spread the same way. Example: title 100,
                                    // surcharge 20, original 200 gives a share of 10, so ValorPago
                                    // is 110.
                                    float acrecimovalor = float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) * acrescimo / valororiginal;

                                    valorpagamento = (float.Parse(dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString()) + acrecimovalor).ToString("N2");
                                    valorpagamento = valorpagamento.Replace(".", "");
                                    valorpagamento = valorpagamento.Replace(',', '.');
                                }
                                else
                                {
                                    // With no adjustment, ValorPago is the grid value, converted
                                    // for SQL.
                                    valorpagamento = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                                    valorpagamento = valorpagamento.Replace(".", "");
                                    valorpagamento = valorpagamento.Replace(',', '.');
                                }


                                //atualiza títulos
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                // The title is marked paid on the form's date with 'CRD', and its
                                // due date is kept in DataVencimentoAnterior.
                                comando.CommandText = "update ContaReceber set DataPagamento = @DataPagamento, ValorPago = @ValorPago, TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, DataVencimentoAnterior = @DataVencimentoAnterior where codigo = @Codigo";
                                comando.Parameters.AddWithValue("@DataPagamento", dataAtual);
                                comando.Parameters.AddWithValue("@ValorPago", valorpagamento);
                                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                comando.Parameters.AddWithValue("@DataVencimentoAnterior", vencimento);
                                comando.Parameters.AddWithValue("@Codigo", codigo.ToString());
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                    }

                    vi = vi + 1;
                }

                // Only when the setting is "S", the dialog returned change marked "Restante", and
                // a surcharge exists, a new open title is created for the client.
                if (pdPermiteBaixaParcialAcrescimo == "S")
                {
                    if (baixa.Troco > 0)
                    {
                        if (baixa.TrocoRestante == "Restante")
                        {
                            //gera um titulo no contas a receber
                            if (baixa.Acrescimo > 0)
                            {
                                float vlrtroco = baixa.Troco;
                                float vlrjurostrocrestante = baixa.Acrescimo;

                                // The new title's value is the smaller of change and surcharge.
                                // Example: change 30 with surcharge 20 gives 20; change 15 with
                                // surcharge 20 gives 15.
                                if (vlrtroco > vlrjurostrocrestante) vlrjurostrocrestante = baixa.Acrescimo; else vlrjurostrocrestante = baixa.Troco;

                                string vlrtrocorestante = vlrjurostrocrestante.ToString("N2");
                                vlrtrocorestante = vlrtrocorestante.Replace(".", "");
                                vlrtrocorestante = vlrtrocorestante.Replace(',', '.');

                                // Both the movement date and the due date are today.
                                string datamovimento = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");
                                string datavencimento = DateTime.Parse(DateTime.Now.ToString()).ToString("yyyy-MM-dd");

                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                // The title uses fixed type 1 'VENDA', parcel 1 of 1, and a fixed
                                // observation.
                                comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (1,'VENDA', @DataMovimento, @DataVencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', 'VALOR REFERÊNTE A BAIXA COM ACRÉSCIMO','CRD' , @CodEmp, getdate(), @Usuario)";
                                comando.Parameters.AddWithValue("@DataMovimento", datamovimento);
                                comando.Parameters.AddWithValue("@DataVencimento", datavencimento);
                                comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                                comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                                comando.Parameters.AddWithValue("@Valor", vlrtrocorestante);
                                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                    }
                }

                // This drops the trailing comma and relies on at least one title code having been
                // appended in the loop.
                codigoselecionado = codigoselecionado.Remove(codigoselecionado.Length - 1);

                //busca caixa para insert caixad e baixareceber
                conn.desconectar();
                // The open cashier (Status 'A') is looked up for this terminal and company. If
                // several match, the last one read wins. With none, CodigoCaixa keeps the value it
                // already held.
                String sql3 = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                SqlCommand cmd3 = new SqlCommand(sql3, conn.conectar());
                cmd3.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                cmd3.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                conn.conectar();
                SqlDataReader rd3 = cmd3.ExecuteReader();
                if (rd3.HasRows)
                {
                    while (rd3.Read())
                    {
                        CodigoCaixa = Convert.ToString(rd3["Codigo"]);
                    }
                }

                conn.desconectar();

                // valordigitado becomes the smaller of the paid amount and the dialog total.
                // Example: total 100 and paid 90 give 90; paid 110 keeps 100.
                if (vlrbaixa <= baixa.TotalBaixaDIN)
                {
                    string vlrstring2 = vlrbaixa.ToString();
                    vlrstring2 = vlrstring2.Replace(".", "");
                    vlrstring2 = vlrstring2.Replace(',', '.');

                    valordigitado = vlrstring2;
                }

                // Surcharge and discount are converted for SQL in the same way as the amounts.
                vlracrescimo = acrescimo.ToString();
                vlracrescimo = vlracrescimo.Replace(".", "");
                vlracrescimo = vlracrescimo.Replace(',', '.');


                string vlrdesconto = desconto.ToString();
                vlrdesconto = vlrdesconto.Replace(".", "");
                vlrdesconto = vlrdesconto.Replace(",", ".");

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // This creates an already paid title for the PIX receiving account: CodCliente is
                // CodPix, due and payment dates are the credit date, and both values are
                // valordigitado. It also stores the TEF NSUs and brand. scope_identity returns the
                // new title's code. The company comes from parametros.CodEmpresa here, while the
                // other inserts use codigoempresa.
                comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DataPagamento, ValorPago, NSUHost, NSUPos, Bandeira) VALUES ('1','VENDA', getdate(), @DataCredito, @CodCliente, @NomeCliente, @Valor, '1', '1', 'BAIXA RECEBER COM PIX', 'PIX', @CodEmp, @CodVendaC, getdate(), @Usuario, @DataCredito, @Valor, @NSUHost, @NSUPos, @Bandeira); select cast(scope_identity() as int)";
                comando.Parameters.AddWithValue("@DataCredito", DataCredito);
                comando.Parameters.AddWithValue("@CodCliente", baixa.CodPix ?? "");
                comando.Parameters.AddWithValue("@NomeCliente", nomeconta);
                comando.Parameters.AddWithValue("@Valor", valordigitado);
                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                comando.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                comando.Parameters.AddWithValue("@NSUHost", nsuHost ?? "");
                comando.Parameters.AddWithValue("@NSUPos", nsuTEF ?? "");
                comando.Parameters.AddWithValue("@Bandeira", bandeira ?? "");
                int codigotitulopixgerado = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();

                // When the setting is "S", a bank movement is recorded on the receiving account.
                // Its description holds the account name and the new title code, it is dated
                // dataAtual and DataCredito, and it carries the amount valordigitado.
                if (inserepixmovimentacaobancaria == "S")
                {
                    Principal.Classes.MovimentacaoBancaria mvb = new Principal.Classes.MovimentacaoBancaria();
                    int codigomovimentacaobancaria = mvb.insereMovimentacaoBancaria
                    (
                        codigoconta.ToString(),
                        nomeconta + " RECEBER: " + codigotitulopixgerado,
                        "-1",
                        "1",
                        "C",
                        dataAtual,
                        DataCredito,
                        "S",
                        "N",
                        DataCredito,
                        valordigitado,
                        "",
                        "",
                        "S",
                        "",
                        "1",
                        codigotitulopixgerado.ToString()
                    );
                }

                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                // The cash register line stores the amount in the PIX column. It names the
                // receiving account as client, lists the settled codes in CodReceber, and its
                // history names the client whose titles were settled.
                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodCli, NomeCli, CodReceber, DataHora, Historico) VALUES (@CodCaixaC, 'RECEBIMENTO', @PIX, @Terminal, @CodCli, @NomeCli, @CodReceber, getdate(), @Historico)";
                comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                comando.Parameters.AddWithValue("@PIX", valordigitado);
                comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                comando.Parameters.AddWithValue("@CodCli", baixa.CodPix ?? "");
                comando.Parameters.AddWithValue("@NomeCli", nomeconta);
                comando.Parameters.AddWithValue("@CodReceber", codigoselecionado);
                comando.Parameters.AddWithValue("@Historico", "RECEB. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // This settlement record links the settled codes, the generated PIX title and the
                // TEF sale code. Its identity is kept in codigobaixareceber for the printout.
                comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa, TituloPIXGerado, CodigoVendaTEF) values (getdate(), @CodCaixaC, @ValorBaixa, 'PIX', @Acrescimo, @Desconto, @CodCliente, @NomeCliente, 'N', @Titulos, @UsuarioBaixa, @CodEmp, getdate(), @TituloPIXGerado, @CodigoVendaTEF); select cast(scope_identity() as int)";
                comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                comando.Parameters.AddWithValue("@ValorBaixa", valordigitado);
                comando.Parameters.AddWithValue("@Acrescimo", vlracrescimo);
                comando.Parameters.AddWithValue("@Desconto", vlrdesconto);
                comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                comando.Parameters.AddWithValue("@Titulos", codigoselecionado);
                comando.Parameters.AddWithValue("@UsuarioBaixa", (object)baixa.usuarioBaixa ?? "");
                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                comando.Parameters.AddWithValue("@TituloPIXGerado", codigotitulopixgerado.ToString());
                comando.Parameters.AddWithValue("@CodigoVendaTEF", codigovendaTEF ?? "");
                codigobaixareceber = Convert.ToInt32(comando.ExecuteScalar());
                conn.desconectar();

                // The shared parameters are left with PIX as the payment form.
                parametros.formapagamentopdv2 = "PIX";

                // Receipts are printed only when TEF returned a customer receipt. Both the
                // customer and the establishment copies go to posPrinter.
                if (comprovanteCliente != null)
                {
                    if (comprovanteCliente != "")
                    {
                        Principal.Classes.ImpressaoACBR imp = new Principal.Classes.ImpressaoACBR();
                        imp.impressaoTEF(comprovanteCliente, posPrinter);
                        imp.impressaoTEF(comprovanteEstabelecimento, posPrinter);
                    }
                }

                //impressao da baixa
                impressaobaixa(qtdtitulos, codigobaixareceber);

                // After the settlement is printed with the title count and record code, the grid
                // is reloaded from the database.
                buscaReceber();

                // With chkTitulo checked, the grid rows are removed and the totals recalculated.
                if (chkTitulo.Checked == true)
                {
                    dgvCliente.Rows.Clear();

                    atualizaTotais();
                }

                // The sale total is reset, the screen cleared and the closing message shown.
                valortotalvenda = 0;
                limpatela();
                mensagemfinal();
            }
        }
    }
}
