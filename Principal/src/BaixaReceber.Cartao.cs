/*
 * Settles a customer's selected receivable titles with a card payment from a Windows Forms grid,
 * along with the grid-selection, lookup, formatting and printing helpers that this flow relies on.
 * Clicking rows keeps running selection totals in form fields. The card menu handler checks those
 * totals, opens the payment dialog, optionally runs a TEF transaction, and then walks the grid,
 * updating or splitting ContaReceber rows. It then records a new card title, a CaixaD cash entry
 * and a BaixaReceber settlement row, prints receipts and resets the form. Amounts are written into
 * SQL as text, after comma-decimal strings are turned into dot-decimal ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using ACBrLib.Core.DFe;
using ACBrLib.Core.MDFe;
using ACBrLib.MDFe;
using ACBrLib.NFe;
using FoxLearn.License;
using Principal.Classes;

using System.Drawing.Imaging;
using System.Drawing.Text;
using Unimake.Business.DFe.Servicos.MDFe;
using Unimake.Business.DFe.Servicos;
using ACBrLib.PosPrinter;
using Principal.Aplicacoes;



using System.Xml.Linq;

namespace Principal
{
    public partial class BaixaReceber : Form
    {
        #region  menu opções
        /// <summary>
        /// Card settlement handler. It runs only when the grid shows open titles and something is
        /// selected, and it refuses selections that include credits. Every early return happens
        /// before any row is written.
        /// </summary>
        private void cartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The paid and all filters list titles that are already settled, so settlement is
            // allowed only from the open-titles view.
            if (radioPagos.Checked || radioTodos.Checked)
            {
                MessageBox.Show($"Verifique se os títulos estão baixados!");
                return;
                
            }

            // valorselecionado is the running sum kept by dgvCliente_CellContentClick; zero or
            // less means the ticked titles add up to nothing payable.
            if (valorselecionado <= 0)
            {
                MessageBox.Show($"Selecione um título para efetuar a baixa!");
                return;
            }
            // The typed date is checked here because it is later reformatted as yyyy-MM-dd for
            // DataPagamento, and an unparsable date would throw there.
            if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataValida))
            {
                MessageBox.Show("Data inválida!");
                return;
            }
            // VERIFICANDO SE NÃO ESTÁ MARCADO NEGATIVO
            bool existeCreditoSelecionado = false;
            // Column 0 is the selection checkbox and column 6 the title value. A negative value
            // marks a credit, and one ticked credit is enough to block the whole settlement; rows
            // whose value does not parse are ignored here.
            foreach (DataGridViewRow row in dgvCliente.Rows)
            {

                bool selecionado = Convert.ToBoolean(row.Cells[0].Value);
                if (selecionado)
                {
                    // Ajuste o índice para a coluna onde 'Valor' está e certifique-se de que o valor é tratado corretamente
                    if (decimal.TryParse(row.Cells[6].Value?.ToString(), out decimal valor))
                    {
                        if (valor < 0)
                        {
                            existeCreditoSelecionado = true;
                            break;
                        }
                    }
                }

            }

            if (existeCreditoSelecionado == true)
            {
                MessageBox.Show("Não é possível baixar título de crédito, somente abater.");
                return;
            }

            else
            {
                // The dialog receives the selection totals, the "CRC" form code and the terminal,
                // and the filled baixa object it exposes drives everything below. A TotalBaixaDIN
                // of zero or less ends the handler without changes.
                FormaPagamentoBaixaReceber fpbr = new FormaPagamentoBaixaReceber(codigoempresa, valorselecionado, valorselecionadocomjuros, "CRC", txbCodCliente.Text, valorjuros, txbTerminal.Text);
                fpbr.ShowDialog();
                baixa = fpbr.baixa;
                if (baixa.TotalBaixaDIN > 0)
                {

                    // busca a operadora/cliente do cartão
                    string nomeoperador = "";
                    // Looks up the card operator, which is stored as a Cliente row. With several
                    // rows the last Nome read wins; with none, nomeoperador stays empty and is
                    // still stored on the card title and cash entry.
                    conn.desconectar();
                    string sql = "SELECT Nome, TipoCartao from Cliente where Codigo = @codigo";
                    SqlCommand cmdCrc = new SqlCommand(sql, conn.conectar());
                    cmdCrc.Parameters.AddWithValue("@codigo", parametroTexto(baixa.CodOperadoCRC));
                    conn.conectar();
                    SqlDataReader drCrc = cmdCrc.ExecuteReader();
                    if (drCrc.HasRows)
                    {
                        while (drCrc.Read())
                        {
                            nomeoperador = drCrc["Nome"].ToString();
                        }
                    }
                    conn.desconectar();



                    // venda parcelada com acréscimo ou desconto não pode ser baixado parcial
                    // ----------------------------------------
                    // baixa dos títulos selecionados e colocando records de títulos dinheiro e cartão
                    // ----------------------------------------
                    string data = txbDataAtual.Text;
                    // Both dates are reformatted to yyyy-MM-dd so the text concatenated into SQL
                    // does not depend on the machine's date format.
                    data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");
                    string vencimentoCRC = baixa.VencimentoCRC;
                    vencimentoCRC = DateTime.Parse(baixa.VencimentoCRC).ToString("yyyy-MM-dd");
                    // N2 formatting followed by the two replacements turns a comma-decimal
                    // culture's "1.234,50" into "1234.50", which SQL Server reads as a number;
                    // valortotalbaixa is later used as the cap for the stored card amount.
                    string valortotalbaixa = baixa.TotalBaixaDIN.ToString("N2");
                    valortotalbaixa = valortotalbaixa.Replace(".", "");
                    valortotalbaixa = valortotalbaixa.Replace(',', '.');
                    valorliquido = baixa.ValorLiquido;
                    float valordinheiro = baixa.ValorPagoDIN;
                    // valordinheiroold is the copy that the row loop consumes title by title,
                    // while valordinheiro keeps the full paid amount for the card title.
                    float valordinheiroold = baixa.ValorPagoDIN;

                    // Checked after the dialog so an empty payment cannot create a card title or a
                    // cash entry.
                    if (valordinheiro <= 0)
                    {
                        MessageBox.Show("Valor pago não pode ser zero!!!");
                        return;
                    }

                    progressBar1.Minimum = 0;
                    // The bar is set from the row index before it increments, so a grid of n rows
                    // ends at n-1.
                    progressBar1.Maximum = dgvCliente.Rows.Count - 1;

                    // valorvenda is the divisor for the proportional discount and surcharge split
                    // in the row loop.
                    float valorvenda = baixa.ValorOriginal;
                    float valordesconto = baixa.Desconto;
                    float valoracrescimo = baixa.Acrescimo;

                    // buscando o último nsu de titulo de cartão gerado  com TEF quando existir
                    string terminaltef = "";
                    string comprovanteCliente = "";
                    string comprovanteEstabelecimento = "";
                    string nsuHost = "";
                    string nsuTEF = "";
                    string bandeiraTEF = "";


                    // TEF runs only when a TEF company is configured and this terminal appears in
                    // the comma-separated terminal list; list entries are trimmed before matching.
                    if (pdEmpresaTEF != "")
                    {
                        bool terminalUtilizaTEF = pdTerminaisUtilizaTEF.Split(',')
                                                           .Select(t => t.Trim())
                                                           .Contains(txbTerminal.Text);
                        if (terminalUtilizaTEF)
                        {

                      
                            // uma venda por vez, antes de qualquer baixa 
                            foreach (DataGridViewRow row in dgvCliente.Rows)
                            {

                                if (Convert.ToBoolean(row.Cells[0].Value) == true)
                                {
                                    switch (row.Cells[3].Value?.ToString())
                                    {
                                        case "0":
                                            Console.WriteLine("Opção 1 selecionada");
                                            continue;
                                        default:
                                            terminaltef = row.Cells[3].Value?.ToString();
                                            break;
                                    }
                                }
                            }

                            Principal.Classes.TEF tef = new Principal.Classes.TEF();
                            // The amount is rounded to two decimals through N2 before the request.
                            // On failure the handler stops unless the TEF object reports manual
                            // mode, in which case settlement goes on with empty NSU, brand and
                            // receipt fields.
                            bool estefEfetuado = tef.geraTEF(pdEmpresaTEF, pdNumeroTermilanTEF, pdIPTEF, "1", terminaltef, double.Parse(baixa.ValorPagoDIN.ToString("N2")), baixa.TipoCartao, nomeoperador, 1);
                            if (!estefEfetuado)
                            {
                             
                                if (!tef.manual)
                                {
                                   
                                    return;
                                }

                            }
                            else
                            {
                                // Approved TEF data is kept for the card title insert and for
                                // receipt printing after all records are written.
                                comprovanteCliente = tef.comprovanteCliente;
                                comprovanteEstabelecimento = tef.comprovanteEstabelecimento;
                                nsuHost = tef.nsuHost;
                                nsuTEF = tef.nsuTEF;
                                bandeiraTEF = tef.bandeira;

                            }   
                        }
                    }


                    int nmtitulo = 0;
                    int nmtitulobaixado = 0;
                    // Main pass over every grid row. The progress bar tracks the index, and only
                    // rows the user had ticked are settled.
                    foreach (DataGridViewRow row in dgvCliente.Rows)
                    {
                        progressBar1.Value = nmtitulo;
                        DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];
                        // Flips the checkbox: a ticked row becomes false, and an unticked or empty
                        // one becomes true. The false test below therefore selects exactly the
                        // rows that were ticked, which then show unticked on screen. The coupon
                        // printing step counts unticked rows after this flip.
                        cell.Value = !(cell.Value != null && (bool)cell.Value);
                        var editedCellValue = cell.Value;
                        // Processa o registro apenas se a célula estiver desmarcada
                        if (editedCellValue is bool && (bool)editedCellValue == false)
                        {
                            nmtitulobaixado++;
                            int codigotituloreceber = int.Parse(dgvCliente.Rows[cell.RowIndex].Cells[2].Value.ToString());
                            string valor = dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString();
                            valor = valor.Replace(".", "");
                            valor = valor.Replace(',', '.');
                            string vencimentoPagamentoAntesDataEditada = dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString();
                            vencimentoPagamentoAntesDataEditada = DateTime.Parse(dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");

                            // baixa receber dinheiro
                            if (valordinheiroold > 0 || (baixa.Desconto > 0 && Math.Round(valordinheiroold + double.Parse(baixa.Desconto.ToString("N2")), 2) >= double.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString())))
                            {
                                // Builds the comma-terminated list of settled title codes that is
                                // stored in CaixaD and BaixaReceber; the trailing comma is removed
                                // after the loop.
                                codigoselecionado = codigoselecionado + dgvCliente.Rows[cell.RowIndex].Cells[2].Value.ToString() + ",";
                                double ValorVendaComDesconto = Math.Round(valordinheiroold + double.Parse(baixa.Desconto.ToString("N2").ToString()), 2);
                                double valortituloreceber = double.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString());


                                // Partial-payment case: the title is larger than what remains of
                                // the payment plus discount. The title is closed at the remaining
                                // paid amount, and a new title is created for the difference.
                                if (valortituloreceber > ValorVendaComDesconto)
                                {
                                    int codreceberparaparcela = int.Parse(dgvCliente.Rows[cell.RowIndex].Cells[2].Value.ToString());
                                    string movimento = dgvCliente.Rows[cell.RowIndex].Cells[4].Value.ToString();
                                    movimento = DateTime.Parse(dgvCliente.Rows[cell.RowIndex].Cells[4].Value.ToString()).ToString("yyyy-MM-dd");
                                    string vencimento = dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString();
                                    vencimento = DateTime.Parse(dgvCliente.Rows[cell.RowIndex].Cells[5].Value.ToString()).ToString("yyyy-MM-dd");
                                    string valorpagomaior = valordinheiroold.ToString();
                                    valorpagomaior = valorpagomaior.Replace(".", "");
                                    valorpagomaior = valorpagomaior.Replace(',', '.');


                                    // This is what is left of the title after the remaining money
                                    // and the discount. With a title of 70, remaining 40 and
                                    // discount 0, valornovo is 30, and novovalor carries it as
                                    // dot-decimal text for the insert.
                                    float valornovo = float.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) - valordinheiroold - valordesconto;
                                    string novovalor = valornovo.ToString();
                                    novovalor = novovalor.Replace(".", "");
                                    novovalor = novovalor.Replace(',', '.');
                                    float n = float.Parse(novovalor);


                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    // The original title keeps only the amount actually paid:
                                    // Valor and ValorPago are both set to the remaining money, so
                                    // the title reads as fully paid.
                                    comando.CommandText = "update ContaReceber set Valor = '" + valorpagomaior + "', DataPagamento = '" + data + "', ValorPago = '" + valorpagomaior + "', TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), DataVencimentoAnterior = '" + vencimentoPagamentoAntesDataEditada + "', UsuarioUltimaGravacao = @usuario where codigo =   " + codigotituloreceber.ToString();
                                    comando.Parameters.AddWithValue("@usuario", parametroTexto(parametros.usuario));
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();

                                    //pegar dados desse receber para gerar o restante com os mesmo dados
                                    conn.conectar();

                                    comando.Parameters.Clear();
                                    // CodTipoConta and NomeTipoConta are read so the remainder
                                    // title stays in the same account type as the original.
                                    comando.CommandText = "select CodTipoConta, NomeTipoConta from ContaReceber where Codigo = '" + codreceberparaparcela.ToString() + "'";
                                    SqlDataReader SqlReceber;
                                    SqlReceber = comando.ExecuteReader();
                                    SqlReceber.Read();
                                    int codtipoconta = int.Parse(SqlReceber["CodTipoConta"].ToString());
                                    string nometipoconta = SqlReceber["NomeTipoConta"].ToString();
                                    conn.desconectar();

                                    conn.desconectar();
                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    // The new open title keeps the original movement and due
                                    // dates, instalment numbers and sale code. Its Observacao
                                    // names the original title code so the split can be traced.
                                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES ('" + codtipoconta.ToString() + "', @nometipoconta,'" + movimento + "', '" + vencimento + "', @codcliente, @nomecliente, '" + novovalor + "', @parcela, @totalparcela, 'RESTANTE DO TÍTULO " + codreceberparaparcela.ToString() + "','CRD' , '" + codigoempresa.ToString() + "', getdate(), @usuario, @codvendac)";
                                    comando.Parameters.AddWithValue("@parcela", dgvCliente.Rows[cell.RowIndex].Cells[8].Value.ToString());
                                    comando.Parameters.AddWithValue("@totalparcela", dgvCliente.Rows[cell.RowIndex].Cells[9].Value.ToString());
                                    comando.Parameters.AddWithValue("@codvendac", dgvCliente.Rows[cell.RowIndex].Cells[3].Value.ToString());
                                    comando.Parameters.AddWithValue("@nometipoconta", nometipoconta);
                                    comando.Parameters.AddWithValue("@codcliente", txbCodCliente.Text);
                                    comando.Parameters.AddWithValue("@nomecliente", txbNomeCliente.Text);
                                    comando.Parameters.AddWithValue("@usuario", parametroTexto(parametros.usuario));
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();
                                    // Leaves the row loop once the money is used up on a partial
                                    // title. Later ticked rows are neither flipped nor written.
                                    break;


                                }
                                else
                                { 
                                    // Consumes the title's face value from the remaining money
                                    // before the stored ValorPago is chosen.
                                    valordinheiroold -= float.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString());
                                    string valorbaixaatualiza = "";

                                    if (baixa.Desconto > 0)
                                    {
                                        // A discount is spread in proportion to each title's share
                                        // of the sale. Example: sale 200, discount 20, title 50
                                        // gives a share of 5, so ValorPago is stored as 45.00.
                                        // Only one adjustment is applied, and discount is checked
                                        // before surcharge.
                                        float percentual = float.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) * valordesconto / valorvenda;
                                        valorbaixaatualiza = (float.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) - percentual).ToString("N2");
                                        valorbaixaatualiza = valorbaixaatualiza.Replace(".", "");
                                        valorbaixaatualiza = valorbaixaatualiza.Replace(',', '.');
                                    }
                                    else if (baixa.Acrescimo > 0)
                                    {
                                        // A surcharge uses the same proportion but is added.
                                        // Example: sale 200, surcharge 10, title 50 gives 2.5,
                                        // stored as 52.50.
                                        float percentual = float.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) * valoracrescimo / valorvenda;
                                        valorbaixaatualiza = (float.Parse(dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString()) + percentual).ToString("N2");
                                        valorbaixaatualiza = valorbaixaatualiza.Replace(".", "");
                                        valorbaixaatualiza = valorbaixaatualiza.Replace(',', '.');
                                    }
                                    else
                                    {
                                        // With neither discount nor surcharge, the grid text is
                                        // stored as ValorPago after the decimal conversion.
                                        valorbaixaatualiza = dgvCliente.Rows[cell.RowIndex].Cells[6].Value.ToString();
                                        valorbaixaatualiza = valorbaixaatualiza.Replace(".", "");
                                        valorbaixaatualiza = valorbaixaatualiza.Replace(',', '.');
                                    }



                                    conn.desconectar();
                                    conn.conectar();
                                    comando.Parameters.Clear();
                                    comando.CommandText = "update ContaReceber set DataPagamento = '" + data + "', ValorPago = '" + valorbaixaatualiza + "', TipoPagamento = 'CRD', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario, DataVencimentoAnterior = '" + vencimentoPagamentoAntesDataEditada + "' where codigo =   " + codigotituloreceber.ToString();
                                    comando.Parameters.AddWithValue("@usuario", parametroTexto(parametros.usuario));
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();
                                }
                            }
                        }
                        nmtitulo++;
                    }

                    // When partial settlement is allowed, the change is marked "Restante" and
                    // there is a surcharge, an extra open VENDA title is created for the smaller
                    // of change and surcharge. Example: change 15 with surcharge 10 gives 10.00;
                    // change 8 gives 8.00. Both of its dates are today.
                    if (pdPermiteBaixaParcialAcrescimo == "S")
                    {
                        if (baixa.Troco > 0)
                        {
                            if (baixa.TrocoRestante == "Restante")
                            {
                                if (baixa.Acrescimo > 0)
                                {
                                    float troco = baixa.Troco;
                                    float acrescimobaixa = baixa.Acrescimo;

                                    if (troco > acrescimobaixa) acrescimobaixa = baixa.Acrescimo; else acrescimobaixa = baixa.Troco;

                                    string valorbaixaacres = acrescimobaixa.ToString("N2");
                                    valorbaixaacres = valorbaixaacres.Replace(".", "");
                                    valorbaixaacres = valorbaixaacres.Replace(',', '.');

                                    DateTime currentDateTime = DateTime.Parse(DateTime.Now.ToString());
                                    string dataFormatada = currentDateTime.ToString("yyyy-MM-dd");

                                    DateTime dataAcrescimo = DateTime.Parse(DateTime.Now.ToString());
                                    string dataFormatadaAcres = dataAcrescimo.ToString("yyyy-MM-dd");

                                    conn.desconectar();
                                    conn.conectar();

                                    comando.Parameters.Clear();
                                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES (1,'VENDA','" + dataFormatada + "', '" + dataFormatadaAcres + "', @codcliente, @nomecliente, '" + valorbaixaacres + "', '1', '1', 'VALOR REFERÊNTE A BAIXA COM ACRÉSCIMO','CRD' , '" + codigoempresa.ToString() + "', getdate(), @usuario)";
                                    comando.Parameters.AddWithValue("@codcliente", txbCodCliente.Text);
                                    comando.Parameters.AddWithValue("@nomecliente", txbNomeCliente.Text);
                                    comando.Parameters.AddWithValue("@usuario", parametroTexto(parametros.usuario));
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();
                                }
                            }
                        }
                    }
                    //---------------------------------------------------

                    codigoselecionado = codigoselecionado.Remove(codigoselecionado.Length - 1);

                    // buscando codigo do caixa que está aberto 
                    conn.desconectar();
                    // Finds this terminal's open cash register (Status 'A') for the company. With
                    // several rows the last code read is kept; with none, CodigoCaixa keeps
                    // whatever value the field already held.
                    string Sql = "SELECT Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";
                    SqlCommand cmdCaixa = new SqlCommand(Sql, conn.conectar());
                    cmdCaixa.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                    conn.conectar();
                    SqlDataReader drCaixa = cmdCaixa.ExecuteReader();

                    if (drCaixa.HasRows)
                    {
                        while (drCaixa.Read())
                        {

                            CodigoCaixa = Convert.ToString((drCaixa)["Codigo"]);

                        }
                        conn.desconectar();
                    }

                    // ajuste para gerar baixa 

                    string strdinheiro;
                    // The card amount recorded is the paid amount capped at the settlement total.
                    // Example: paid 120 against a total of 100 stores "100.00"; paid 80 stores
                    // "80".
                    if (valordinheiro <= baixa.TotalBaixaDIN)
                    {
                        string valordin = valordinheiro.ToString();
                        valordin = valordin.Replace(".", "");
                        valordin = valordin.Replace(',', '.');
                        strdinheiro = valordin;
                    }
                    else
                    {
                        strdinheiro = valortotalbaixa;
                    }


                    // Surcharge and discount get the same dot-decimal conversion for the
                    // BaixaReceber record.
                    string acrescimo = valoracrescimo.ToString();
                    acrescimo = acrescimo.Replace(".", "");
                    acrescimo = acrescimo.Replace(',', '.');
                    string desconto = valordesconto.ToString();
                    desconto = desconto.Replace(".", "");
                    desconto = desconto.Replace(',', '.');
                    // fim do ajuste baixa 


                    // ------------------------------------
                    // criando records na CaixaC e CaixaD
                    // ------------------------------------

                    // Either insert returns the card title's own code, linked to the settlement
                    // record below.
                    int codtituloreceberGerado;
                    // In automatic mode the card title is inserted already paid today; otherwise
                    // it stays open with vencimentoCRC as its due date. In both cases the operator
                    // is the debtor, and CodVendaC takes codigovenda, which is set by the last
                    // cell click.
                    if (baixacartaoautomatico == "S")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, NSUHost, NSUPos, Bandeira) VALUES ('1','VENDA', getdate(), '" + vencimentoCRC + "', @codoperador, @nomeoperador, '" + strdinheiro + "', '1', '1', 'BAIXA RECEBER COM CARTÃO',  getdate(), '" + strdinheiro + "' ,'CRC','" + parametros.CodEmpresa.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @usuario, @autorizacao, @nsuhost, @nsupos, @bandeira); select cast(scope_identity() as int)";
                        comando.Parameters.AddWithValue("@codoperador", parametroTexto(baixa.CodOperadoCRC));
                        comando.Parameters.AddWithValue("@nomeoperador", nomeoperador);
                        comando.Parameters.AddWithValue("@usuario", parametroTexto(parametros.usuario));
                        comando.Parameters.AddWithValue("@autorizacao", parametroTexto(baixa.AutorizacaoCRC));
                        comando.Parameters.AddWithValue("@nsuhost", parametroTexto(nsuHost));
                        comando.Parameters.AddWithValue("@nsupos", parametroTexto(nsuTEF));
                        comando.Parameters.AddWithValue("@bandeira", parametroTexto(bandeiraTEF));
                        codtituloreceberGerado = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }
                    else
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, NSUHost, NSUPos, Bandeira) VALUES ('1','VENDA', getdate(), '" + vencimentoCRC + "', @codoperador, @nomeoperador, '" + strdinheiro + "', '1', '1', 'BAIXA RECEBER COM CARTÃO', 'CRC', '" + parametros.CodEmpresa.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @usuario, @autorizacao, @nsuhost, @nsupos, @bandeira); select cast(scope_identity() as int)";
                        comando.Parameters.AddWithValue("@codoperador", parametroTexto(baixa.CodOperadoCRC));
                        comando.Parameters.AddWithValue("@nomeoperador", nomeoperador);
                        comando.Parameters.AddWithValue("@usuario", parametroTexto(parametros.usuario));
                        comando.Parameters.AddWithValue("@autorizacao", parametroTexto(baixa.AutorizacaoCRC));
                        comando.Parameters.AddWithValue("@nsuhost", parametroTexto(nsuHost));
                        comando.Parameters.AddWithValue("@nsupos", parametroTexto(nsuTEF));
                        comando.Parameters.AddWithValue("@bandeira", parametroTexto(bandeiraTEF));
                        codtituloreceberGerado = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }

                    // caixa
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // Cash entry for the card amount in the CRC column. It is tied to the open
                    // register and lists the settled title codes in CodReceber.
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodCli, NomeCli, CodReceber, DataHora, Historico) VALUES (@codcaixa, 'RECEBIMENTO','" + strdinheiro + "', @terminal, @codoperador, @nomeoperador, @codreceber, getdate(), @historico)";
                    comando.Parameters.AddWithValue("@codcaixa", parametroTexto(CodigoCaixa));
                    comando.Parameters.AddWithValue("@terminal", txbTerminal.Text);
                    comando.Parameters.AddWithValue("@codoperador", parametroTexto(baixa.CodOperadoCRC));
                    comando.Parameters.AddWithValue("@nomeoperador", nomeoperador);
                    comando.Parameters.AddWithValue("@codreceber", parametroTexto(codigoselecionado));
                    comando.Parameters.AddWithValue("@historico", "RECEB. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();


                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // Settlement header linking the register, amounts, settled title list,
                    // generated card title and TEF sale code. Its new id goes into
                    // codigobaixareceber, which the receipt printing and buscaDadosImpessaoRecibo
                    // read back.
                    comando.CommandText = "insert into BaixaReceber(DataHoraBaixa, CodCaixaC, ValorBaixa, FormaPagamento, Acrescimo, Desconto, CodCliente, NomeCliente, Estornado, Titulos, UsuarioBaixa, CodEmp, DataBaixa, TituloCartaoGerado, CodigoVendaTEF) values (getdate(), @codcaixa, '" + strdinheiro + "', 'CRC', '" + acrescimo + "', '" + desconto + "', @codcliente, @nomecliente, 'N', @titulos, @usuariobaixa, '" + codigoempresa.ToString() + "', getdate(), '" + codtituloreceberGerado.ToString() + "', @codigovendatef); select cast(scope_identity() as int)";
                    comando.Parameters.AddWithValue("@codcaixa", parametroTexto(CodigoCaixa));
                    comando.Parameters.AddWithValue("@codcliente", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@nomecliente", txbNomeCliente.Text);
                    comando.Parameters.AddWithValue("@titulos", parametroTexto(codigoselecionado));
                    comando.Parameters.AddWithValue("@usuariobaixa", parametroTexto(baixa.usuarioBaixa));
                    comando.Parameters.AddWithValue("@codigovendatef", parametroTexto(terminaltef));
                    codigobaixareceber = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();

                    parametros.formapagamentopdv2 = "CRC";
                   

                    // TEF receipts are printed only when a customer receipt came back: the
                    // customer copy first, then the merchant copy.
                    if (comprovanteCliente != null)
                    {
                        if (comprovanteCliente != "")
                        {
                            Principal.Classes.ImpressaoACBR imp = new Principal.Classes.ImpressaoACBR();
                            imp.impressaoTEF(comprovanteCliente, posPrinter);
                            imp.impressaoTEF(comprovanteEstabelecimento, posPrinter);
                        }
                    }

                    // nmtitulobaixado, the count of settled rows, sizes the coupon paper.
                    impressaobaixa(nmtitulobaixado, codigobaixareceber);

                    // The list is reloaded only after printing, because printing still reads the
                    // flipped checkboxes. With chkTitulo ticked, the grid is then emptied and the
                    // totals are recomputed.
                    buscaReceber();
                    if (chkTitulo.Checked == true)
                    {
                        dgvCliente.Rows.Clear();
                        atualizaTotais();
                    }


                    valortotalvenda = 0;

                    // limpatela clears codigoselecionado and baixa, and mensagemfinal zeroes the
                    // selection totals, so the next settlement starts from nothing.
                    limpatela();
                    mensagemfinal();

                }
            }

        }
      
        #endregion

        /// <summary>
        /// Turns null into an empty string and anything else into its text, so every parameter
        /// given to AddWithValue through it has a non-null value.
        /// </summary>
        private static string parametroTexto(object valor)
        {
            return valor?.ToString() ?? "";
        }

        // selecionado titulos para baixa
        private void dgvCliente_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the checkbox column "x" are left to dgvCliente_CellContentClick.
            if (e.ColumnIndex == dgvCliente.Columns["x"].Index)
            {
                return;
                
            }
           else
            {
                if (dgvCliente.Rows.Count > 0 && e.RowIndex >= 0)
                {
                    // Remembers the clicked title and its column-3 code; header clicks (row index
                    // -1) are skipped. codigovenda ends up in CodVendaC of the card title.
                    codigoreceber = int.Parse(dgvCliente.Rows[e.RowIndex].Cells[2].Value.ToString());
                    codigovenda = int.Parse(dgvCliente.Rows[e.RowIndex].Cells[3].Value.ToString());
                    dgvCliente.EndEdit();
                    selecionou = 1;
                }
            }
            
        }
        /// <summary>
        /// Keeps the selection totals in step with the checkbox. EndEdit commits the click so
        /// column 0 already shows the new state; ticking adds columns 6, 7 and 12 to the totals,
        /// and unticking subtracts them. Example: ticking titles of 50 and 30 gives 80, and
        /// unticking the 30 returns 50.
        /// </summary>
        public void dgvCliente_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvCliente.Columns["x"].Index && e.RowIndex >= 0)
            {
                
                    dgvCliente.EndEdit();
                
                if (dgvCliente.Rows[e.RowIndex].Cells[0].Value.ToString() == "True")
                {
                    valorselecionado = valorselecionado + float.Parse(dgvCliente.Rows[e.RowIndex].Cells[6].Value.ToString());
                    valorselecionadocomjuros = valorselecionadocomjuros + float.Parse(dgvCliente.Rows[e.RowIndex].Cells[7].Value.ToString());
                    valorjuros = valorjuros + float.Parse(dgvCliente.Rows[e.RowIndex].Cells[12].Value.ToString());
                    lblValorSelecinado.Text = valorselecionado.ToString("N2");
                    lblValorSelecionadoJuros.Text = valorselecionadocomjuros.ToString("N2");
                }
                else
                {
                    valorselecionado = valorselecionado - float.Parse(dgvCliente.Rows[e.RowIndex].Cells[6].Value.ToString());
                    valorselecionadocomjuros = valorselecionadocomjuros - float.Parse(dgvCliente.Rows[e.RowIndex].Cells[7].Value.ToString());
                    valorjuros = valorjuros - float.Parse(dgvCliente.Rows[e.RowIndex].Cells[12].Value.ToString());
                    lblValorSelecinado.Text = valorselecionado.ToString("N2");
                    lblValorSelecionadoJuros.Text = valorselecionadocomjuros.ToString("N2");
                }
            }
        }



        /*  metodo para verificar se existe caixa em aberto
        */


        private bool verificarcaixaaberto()
        {
            
            // Reads the terminal from Parametros.ini in the current directory rather than from the
            // form's terminal box.
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            conn.desconectar();
            
            conn.conectar();
            comando.Parameters.Clear();
            // Counts open registers for the terminal and company; a count of zero returns false at
            // once.
            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";
            comando.Parameters.AddWithValue("@terminal", parametroTexto(terminal));
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();
            var codigo = int.Parse(reader["codigo"].ToString());
            conn.desconectar();

            if (codigo >= 1)
            {
                conn.conectar();
                comando.Parameters.Clear();
                // Reads the open register's date as dd/MM/yyyy (convert style 103); with several
                // open registers, the first row read is used.
                comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";
                comando.Parameters.AddWithValue("@terminal", parametroTexto(terminal));
                SqlDataReader reader2 = comando.ExecuteReader();
                reader2.Read();
                string datacaixa = reader2["data"].ToString();
                conn.desconectar();

                bool datadiferente = true;

                DateTime datajuntar = DateTime.Now;
                // Both dates become ddMMyyyy digits parsed as int, so only an exact day match
                // counts; the register is reported open only when it was opened today.
                int dataatual = Convert.ToInt32(datajuntar.ToString("ddMMyyyy"));

                int datagerada = Convert.ToInt32(datacaixa.Replace("/", ""));

                datadiferente = (datagerada == dataatual) ? false : true;

                if (datadiferente)
                {

                    return false;
                }
                else
                {
                    return true;
                }
            }
            else 
            {
                return false;
            }
            
            
            
        }

        private void dgvCliente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // Column 6 (value) and column 7 (value with interest) get fixed colours whenever they
            // hold a value.
            if (e.Value != null && e.ColumnIndex == 6)
            {
                e.CellStyle.BackColor = Color.LightCyan;
                e.CellStyle.ForeColor = Color.Black;
            }
            if (e.Value != null && e.ColumnIndex == 7)
            {
                e.CellStyle.BackColor = Color.DarkCyan;
                e.CellStyle.ForeColor = Color.White;
            }

            // Column 3 holding "PAGO" is shown blue; column 1 is coloured by "ATZ" or "DIA".
            if (e.Value != null && e.ColumnIndex == 3 && e.Value.Equals("PAGO"))
            {
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }

            if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("ATZ"))
            {
                e.CellStyle.BackColor = Color.DarkCyan;
                e.CellStyle.ForeColor = Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("DIA"))
            {
                e.CellStyle.BackColor = Color.LightCyan;
                e.CellStyle.ForeColor = Color.Black;
            }

            // A "C" in column 13 paints the whole row red, not just the cell.
            if (e.Value != null && e.ColumnIndex == 13 && e.Value.Equals("C"))
            {
                DataGridViewRow row = dgvCliente.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Red;
                row.DefaultCellStyle.ForeColor = Color.White;
            }
        }


        /// <summary>
        /// With no code typed, opens the client search dialog and copies back parametros.codigo.
        /// That field is reset to 0 first, so a search that sets nothing leaves the box empty.
        /// Otherwise the name is loaded from column index 5 of the Cliente row.
        /// </summary>
        private void BuscaCliente()
        {
            if (txbCodCliente.Text == "")
            {
                txbNomeCliente.Text = "";
                parametros.codigo = 0;
                Principal.buscaCliente frmBuscaCliente = new buscaCliente();
                frmBuscaCliente.ShowDialog();
                if (parametros.codigo != 0) txbCodCliente.Text = parametros.codigo.ToString();
            }
            else
            {

                try
                {
                    conn.desconectar();
                    string sql = "SELECT * FROM Cliente WHERE codigo = @codigo";
                    SqlCommand comm = new SqlCommand(sql, conn.conectar());
                    comm.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
                    conn.conectar();
                    using (IDataReader reader = comm.ExecuteReader())
                    {
                        // If no row matches, reading a column throws, and the catch reports the
                        // record as not found; any other error shows the same message.
                        reader.Read();
                        txbNomeCliente.Text = reader[5].ToString();
                    }
                }
                catch (Exception)
                {
                    txbCodCliente.Focus();
                    txbNomeCliente.Text = "";
                    MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Runs the lookup each time the code box loses focus, so typing a code and tabbing out
        /// fills in the name.
        /// </summary>
        private void txbCodCliente_Leave(object sender, EventArgs e)
        {
            BuscaCliente();
        }

        private void dgvCliente_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

       

        private void limpatela()
        {
            // A fresh baixaReceber keeps values from the last dialog from carrying over.
            // codigoselecionado must be empty because the next settlement appends to it.
            baixa = new baixaReceber();
            txbCodCliente.Focus();
            chkSelecionarTodos.Checked = false;

            lblValorSelecinado.Text = "0,00";
            lblValorSelecionadoJuros.Text = "0,00";
            codigoselecionado = "";

        }
        private void mensagemfinal()
        {


            valorselecionado = 0;
            valorselecionadocomjuros = 0;
            valorjuros = 0;

            // zerando a pregressbar do carregamento
            progressBar1.Value = 0;

        }

        private void impressaobaixa(int tamanhoparaimpressao, int codigoBaixa)
        {

            // The dialog stores the chosen print type in parametros.impressaovenda and exposes the
            // copy count.
            ImpressaoVendas imp = new ImpressaoVendas(false);
            imp.ShowDialog();
            impressao = parametros.impressaovenda.ToString();
            int copias = 1;
            copias = imp.copias;
            



            // "GRÁFICA" prints the settlement by its id through the graphic layout.
            if (impressao == "GRÁFICA")
            {
                Principal.Classes.ImpressaoACBR impgrafico = new Principal.Classes.ImpressaoACBR();
                impgrafico.impressaoBaixaGrafico(codigoBaixa.ToString());

            }




            if (impressao == "CUPOM")
            {
                PrintDocument doc1 = new PrintDocument();
                string caminho = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                string visi = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                doc1.PrinterSettings.PrinterName = caminho;
                doc1.DocumentName = "Cupom";
                /// verificar se existem títulos selecionados
                ///
                int nmtitulos = 0;
                // Counts unticked rows, which after the settlement loop's flip include the settled
                // ones.
                foreach (DataGridViewRow row in dgvCliente.Rows)
                {

                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[0];

                    if (!Convert.ToBoolean(cell.Value) == true)
                    {
                        nmtitulos++;
                    }

                }

                if ((nmtitulos > 0) && (nmtitulos <= 1000))
                {
                    // PaperSize takes hundredths of an inch: 285 wide, and 390 plus 20 per settled
                    // title tall, so three titles give 450. When the counted rows fall outside 1
                    // to 1000, the printer's default size stays.
                    doc1.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 390 + (tamanhoparaimpressao * 20));
                }



                // With a central printer, the receipt is printed by settlement id once per copy.
                // Otherwise the page is drawn by ImpressaoCrediario_PrintPage, shown in a
                // maximized preview when VISUALIZA is "Sim", and sent straight to the printer
                // otherwise.
                if (impressaocentralizador == "S")
                {
                    string caminhoVendas = ini.IniReadValue("IMPRESSORAVENDAS", "CAMINHO");
                    if (caminhoVendas == null || caminhoVendas == "")
                    {
                        caminhoVendas = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    }

                    Principal.Classes.ImpressaoACBR imp4 = new Principal.Classes.ImpressaoACBR();
                    for (int i = 0; i < copias; i++)
                    {
                        imp4.impressaoRecibo(codigobaixareceber.ToString(), posPrinter);
                    }
                }
                else
                {
                    
                    
                    
                    doc1.PrintPage += new PrintPageEventHandler(ImpressaoCrediario_PrintPage);

                    if (visi == "Sim")
                    {
                        previaImpressao.Document = doc1;
                        previaImpressao.WindowState = FormWindowState.Maximized;
                        previaImpressao.ShowDialog();
                    }
                    else
                        doc1.Print();

                   
                }

               

               

            }
               

            }


        /// <summary>
        /// Builds the receipt table for the current settlement. It reads the settlement's comma
        /// list of title codes, queries those titles with one numbered parameter per code, and
        /// returns each code, its movement and due dates, and the amount paid.
        /// </summary>
        private System.Data.DataTable buscaDadosImpessaoRecibo()
        {
            System.Data.DataTable dtGeracao = new System.Data.DataTable();
            dtGeracao.Columns.Add("Codigo");
            dtGeracao.Columns.Add("DataMovimento");
            dtGeracao.Columns.Add("DataVencimento");
            dtGeracao.Columns.Add("Valor");
          

            // pegando os títulos da baixa
            conn.conectar();
            comando.Parameters.Clear();
            comando.CommandText = "select Titulos from BaixaReceber where Codigo = '" + codigobaixareceber.ToString() + "'";
            SqlDataReader drCli2;
            drCli2 = comando.ExecuteReader();
            drCli2.Read();
            string titulos = drCli2["Titulos"].ToString();
            conn.desconectar();

            conn.desconectar();
            // RemoveEmptyEntries drops empty pieces such as one after a trailing comma. Example:
            // "12,15" yields @titulo0 = 12 and @titulo1 = 15, and a code that is not an integer
            // makes int.Parse throw.
            string[] codigosTitulos = titulos.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> parametrosTitulos = new List<string>();
            for (int i = 0; i < codigosTitulos.Length; i++)
            {
                parametrosTitulos.Add("@titulo" + i);
            }
            string sql = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + string.Join(", ", parametrosTitulos) + ")";
            SqlCommand comm = new SqlCommand(sql, conn.conectar());
            for (int i = 0; i < codigosTitulos.Length; i++)
            {
                comm.Parameters.AddWithValue("@titulo" + i, int.Parse(codigosTitulos[i].Trim()));
            }
            conn.conectar();
            SqlDataReader rea = comm.ExecuteReader();
            if (rea.HasRows)
            {
                while (rea.Read())
                {
                    // The table's Valor column is filled with ValorPago formatted as N2, so the
                    // receipt shows what was paid rather than the face value.
                    float valortitulo = float.Parse(rea["Valor"].ToString());
                    float valortituloPago = float.Parse(rea["ValorPago"].ToString());
                    dtGeracao.Rows.Add((rea["Codigo"]).ToString(), (rea["DataMovimento"]).ToString(),(rea["DataVencimento"]).ToString(), valortituloPago.ToString("N2"));
                    

                }
                
                
            }

            conn.desconectar();
            return dtGeracao;
        }



    }
}
