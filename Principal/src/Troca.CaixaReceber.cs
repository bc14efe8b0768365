/*
 * Saves and prints an exchange made on this form. Sale lines in dgvProdutoVenda are written with
 * their prices cut by their share of the returned total. Each entry in formasPagamento becomes a
 * till movement and a receivable, and a PIX entry also becomes a bank credit. verificarcaixaaberto
 * checks in the database whether the terminal named in Parametros.ini has a till open today.
 * verificarcaixaaberto, insereCaixa and insereReceber share the form's comando field, so each
 * query clears the parameters and replaces CommandText before it runs. The receipt comes out as a
 * report form, as centralizer jobs, or as a cupom drawn from the three grids.
 */
using RestSharp;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using Newtonsoft.Json;
using Principal.Classes;
using Principal.Interface.Relatorios;
using Principal.Interface.VendaC;
using Principal.Model;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using QRCoder;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json.Linq;
using System.Data.SqlTypes;
using CriptografiaZalnono;
using System.Data.SqlClient;
using System.Globalization;
 
namespace Principal
{
    public partial class Troca : Form
    {
        /// <summary>
        /// Returns true only when at least one open till ('A') exists for this terminal and company
        /// and that till was opened today. No open till, or one opened on another day, gives false.
        /// It runs two queries and connects and disconnects around each.
        /// </summary>
        private bool verificarcaixaaberto()
        {
            //verifica se o caixa esta aberto
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            // IniReadValue may give null here; the parameters below then send an empty string in
            // its place.
            String terminal = ini.IniReadValue("CAIXA", "Terminal");

            conn.conectar();
            // COUNT always yields one row, so the single Read below is enough; the alias codigo is
            // the column read back.
            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            SqlDataReader ler;
            ler = comando.ExecuteReader();
            ler.Read();
            int verifica = int.Parse(ler["codigo"].ToString());
            conn.desconectar();
            // Zero open tills skips the date check and returns false.
            if (verifica > 0)
            {
                // Se encontrou um caixa aberto, verifica se foi aberto no mesmo dia
                conn.conectar();
                // Style 103 turns the date into dd/MM/yyyy text and drops the time of day, giving
                // the same day-month-year order used for today's value below.
                comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                SqlDataReader ler1;
                ler1 = comando.ExecuteReader();
                // Only the first row returned is read, so if several open tills match, the
                // server's first row decides the result.
                ler1.Read();
                String data = ler1["data"].ToString();
                conn.desconectar();
                bool variavel = true;
                DateTime ts = DateTime.Now;
                // Both dates become ddMMyyyy digit strings turned into integers. Leading zeros are
                // lost on both sides alike, so equal days give equal numbers and any difference in
                // day, month or year gives unequal ones.
                int Data_de_Hoje = Convert.ToInt32(ts.ToString("ddMMyyyy"));
                int VenDataCaixaAbertura = Convert.ToInt32(data.Replace("/", ""));
                // variavel is true when the days differ, so a till still open from an earlier day
                // counts as not open.
                variavel = VenDataCaixaAbertura == Data_de_Hoje ? false : true;
                if (variavel)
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
        /// <summary>
        /// Writes the sale lines in one transaction: all of them or, on any failure, none, and
        /// then it shows the error and returns false.
        /// </summary>
        public bool InsereVendaD(int codigovenda)
        {
            // Both totals are parsed from the labels under the current culture. This happens
            // before the try, so text that is not a number throws out of the method and nothing is
            // written.
            decimal valorTotalVenda = decimal.Parse(lblValorTotalVenda.Text);
            decimal valorTotalDevolucao = decimal.Parse(lblValorTotalDevolucao.Text);

            conn.desconectar();
            string inserir = "insert into VendaD(CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal) values (@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto, @DescontoTotal)";
            SqlTransaction transacao = null;
            try
            {
                // BeginTransaction needs an open connection. Every command in the loop is handed
                // this transaction, and ADO.NET throws if a command on a connection with a pending
                // transaction carries none or a different one.
                transacao = conn.conectar().BeginTransaction();
                // Each row is inserted with its own command on one connection, inside the
                // transaction; a failure partway rolls the earlier rows back.
                for (int i = 0; i < dgvProdutoVenda.RowCount; i++)
                {
                    // A new SqlCommand per row keeps each row's parameters apart, with no Clear
                    // needed between rows.
                    SqlCommand comm = new SqlCommand(inserir, conn.conectar(), transacao);
                    // Cell text is converted from comma-decimal form to invariant form: the dots
                    // used as thousands separators are removed, then the comma becomes a dot, so
                    // 1.234,56 becomes 1234.56.
                    String valorTotal = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[6].Value);
                    valorTotal = valorTotal.Replace(".", "");
                    valorTotal = valorTotal.Replace(',', '.');
                    String preco = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[4].Value);
                    preco = preco.Replace(".", "");
                    preco = preco.Replace(',', '.');
                    String prCusto = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[7].Value);
                    prCusto = prCusto.Replace(".", "");
                    prCusto = prCusto.Replace(',', '.');
                    String qtd = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');


                    // Cell 5 holds the quantity; Convert.ToDecimal uses the current culture when
                    // the cell holds text.
                    decimal quant = Convert.ToDecimal(dgvProdutoVenda.Rows[i].Cells[5].Value);
                    String result1 = quant.ToString("F" + 4, CultureInfo.CurrentCulture);
                    String result2 = quant.ToString("F" + 4, CultureInfo.InvariantCulture);

                    // The converted line total is parsed with invariant rules, which match the dot
                    // decimal produced above.
                    decimal valorVenda = decimal.Parse(valorTotal, NumberFormatInfo.InvariantInfo);
                    // Share of the returned value charged to this line, in proportion to its
                    // weight in the sale total. Example: line 50.00, sale total 200.00, returned
                    // 80.00 gives 50 * 80 / 200 = 20.00. A zero sale total throws
                    // DivideByZeroException, which the catch below rolls back and reports.
                    decimal proporcao1 = (valorVenda * valorTotalDevolucao / valorTotalVenda);
                    // The rounded share is kept separately. The subtractions below use the
                    // unrounded proporcao1 and round only the final prices, so rounding is applied
                    // once.
                    decimal proporcao = decimal.Round(proporcao1, 2);
                    // Line total minus its share. With the example above, 50.00 - 20.00 = 30.00,
                    // which is sent as PrecoTotal.
                    decimal precoVendaP = decimal.Parse(Convert.ToString(dgvProdutoVenda.Rows[i].Cells[6].Value)) - proporcao1;
                    // Unit price minus the share spread over the quantity. Unit 25.00, quantity 2
                    // and share 20.00 give 25 - 20 / 2 = 15.00 for PrecoVenda. A zero quantity
                    // throws DivideByZeroException, and the whole set is rolled back.
                    decimal precoVendaT = decimal.Parse(Convert.ToString(dgvProdutoVenda.Rows[i].Cells[4].Value)) - (proporcao1 / decimal.Parse(dgvProdutoVenda.Rows[i].Cells[5].Value.ToString()));
                    decimal valortotalFinal = decimal.Round(precoVendaP, 2);
                    decimal valorUnitarioFinal = decimal.Round(precoVendaT, 2);


                    comm.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                    comm.Parameters.AddWithValue("@CodProduto", dgvProdutoVenda.Rows[i].Cells[1].Value);
                    comm.Parameters.AddWithValue("@NomeProduto", dgvProdutoVenda.Rows[i].Cells[2].Value);
                    // Quantity is sent as text with four decimals and a dot whatever the machine's
                    // culture; for example, 2 becomes 2.0000.
                    comm.Parameters.AddWithValue("@Quantidade", quant.ToString("F" + 4, CultureInfo.InvariantCulture));
                    comm.Parameters.AddWithValue("@PrecoVenda", valorUnitarioFinal);
                    comm.Parameters.AddWithValue("@Unidade", dgvProdutoVenda.Rows[i].Cells[3].Value);
                    comm.Parameters.AddWithValue("@Iten", dgvProdutoVenda.Rows[i].Cells[0].Value);
                    comm.Parameters.AddWithValue("@CodEmp", codigoempresa);
                    comm.Parameters.AddWithValue("@PrecoTotal", valortotalFinal);
                    // Cost goes as the converted text rather than as a decimal, and SQL Server
                    // converts it to the column type on insert.
                    comm.Parameters.AddWithValue("@PrecoCusto", prCusto);
                    // Discount is written as zero because the returned-value share is already
                    // taken out of PrecoVenda and PrecoTotal.
                    comm.Parameters.AddWithValue("@DescontoTotal", 0);
                    comm.CommandText = inserir;
                    comm.ExecuteNonQuery();
                }
                // Commit runs only after the last row is inserted; an empty grid commits no rows
                // and still returns true.
                transacao.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rollback has its own try, so an error during rollback cannot replace the
                // original exception, whose message is shown. transacao is still null when
                // BeginTransaction itself failed.
                try { transacao?.Rollback(); } catch (Exception) { }
                MessageBox.Show(ex.Message, "Erro");
                return false;
            }
        }
        /// <summary>
        /// Writes one CAIXAD till movement per entry in formasPagamento and puts the value in the
        /// column named after the entry's payment code: DIN, CRC, CRD or PIX. Entries with any
        /// other code write nothing. Each insert opens and closes the connection on its own,
        /// outside any transaction.
        /// </summary>
        private void insereCaixa(int codigovenda)
        {
            for (int i = 0; i < formasPagamento.Count; i++)
            {
                String movimento = txbDataAtual.Text;
                // DateTime.Parse reads the entry's dates under the current culture and throws on
                // text it cannot read, which ends the loop at that entry.
                movimento = (DateTime.Parse(formasPagamento[i].movimento).ToString("yyyy-MM-dd"));

                String vencimento = txbDataAtual.Text;
                vencimento = (DateTime.Parse(formasPagamento[i].vencimento).ToString("yyyy-MM-dd"));

                String valor = formasPagamento[i].valor;
                // The value is converted the same way as the sale cells, so 1.234,56 becomes
                // 1234.56, and it is sent as a string for the server to convert.
                valor = valor.Replace(".", "");
                valor = valor.Replace(',', '.');

                // DIN and CRD rows take the customer from the form's txbCodFornecedor and
                // txbFornecedor fields. CRC and PIX rows take the code and name stored on the
                // payment entry.
                if (formasPagamento[i].pagto == "DIN")
                {
                    conn.conectar();
                    // DataHora comes from getdate() on the server, not from the entry's movement
                    // date.
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                                        "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                    comando.Parameters.Clear();
                    // CodigoCaixa is the till code held by the form; a null one is sent as an
                    // empty string.
                    comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                    comando.Parameters.AddWithValue("@CodVenda", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@CodCli", txbCodFornecedor.Text);
                    comando.Parameters.AddWithValue("@NomeCli", txbFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "CRC")
                {
                    conn.conectar();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                                        "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                    comando.Parameters.AddWithValue("@CodVenda", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@CodCli", formasPagamento[i].codCliente.ToString());
                    comando.Parameters.AddWithValue("@NomeCli", formasPagamento[i].nomeCliente ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "CRD")
                {
                    conn.conectar();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                                        "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                    comando.Parameters.AddWithValue("@CodVenda", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@CodCli", txbCodFornecedor.Text);
                    comando.Parameters.AddWithValue("@NomeCli", txbFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "PIX")
                {
                    conn.conectar();
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora) " +
                                                        "VALUES (@CodCaixaC, 'VENDA', @Valor, @Terminal, @CodVenda, @CodCli, @NomeCli, getdate())";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                    comando.Parameters.AddWithValue("@CodVenda", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@CodCli", formasPagamento[i].codCliente.ToString());
                    comando.Parameters.AddWithValue("@NomeCli", formasPagamento[i].nomeCliente ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }
        }
        /// <summary>
        /// Writes one ContaReceber row per entry in formasPagamento, tagged with the sale code, the
        /// exchange code in CodTrocaC and the note 'TROCA: ' plus that code. The payment code
        /// decides whether the row is written as already paid. DIN and PIX rows carry DataPagamento
        /// and ValorPago, and CRD rows never do. CRC rows carry them only when
        /// baixacartaoautomatico is S. A PIX entry also adds a bank credit, and any other code
        /// writes nothing.
        /// </summary>
        private void insereReceber(int codigovenda, int codigoTroca)
        {
            for (int i = 0; i < formasPagamento.Count; i++)
            {
                String movimento = txbDataAtual.Text;
                movimento = (DateTime.Parse(formasPagamento[i].movimento).ToString("yyyy-MM-dd"));

                String vencimento = txbDataAtual.Text;
                vencimento = (DateTime.Parse(formasPagamento[i].vencimento).ToString("yyyy-MM-dd"));

                String valor = formasPagamento[i].valor;
                valor = valor.Replace(".", "");
                valor = valor.Replace(',', '.');
                conn.desconectar();
                // Cash is settled at once: the movement date fills the due and payment dates,
                // ValorPago equals Valor, and the row is installment one of one.
                if (formasPagamento[i].pagto == "DIN")
                {
                    conn.conectar();
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC)" +
                                                                       "VALUES ('1','VENDA', @Movimento, @Movimento, @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, @Movimento, @Valor, 'DIN', @CodEmp, @CodVendaC, getdate(), @Usuario, @CodTrocaC )";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Movimento", movimento);
                    comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                    comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Observacao", "TROCA: " + codigoTroca.ToString());
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                    comando.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                    comando.Parameters.AddWithValue("@CodTrocaC", codigoTroca.ToString());

                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "CRC")
                {
                    //Com baixa automatica de cartão o título já é gravado como pago
                    if (baixacartaoautomatico == "S")
                    {
                        conn.conectar();
                        // Paid card title: DataPagamento is the movement date and ValorPago the
                        // full value, while DataVencimento keeps the entry's own due date; the
                        // card authorization is stored as well.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, CodTrocaC) VALUES ('1','VENDA', @Movimento, @Vencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, @Movimento, @Valor, 'CRC', @CodEmp, @CodVendaC, getdate(), @Usuario, @Autorizacao, @CodTrocaC)";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Movimento", movimento);
                        comando.Parameters.AddWithValue("@Vencimento", vencimento);
                        comando.Parameters.AddWithValue("@CodCliente", formasPagamento[i].codCliente.ToString());
                        comando.Parameters.AddWithValue("@NomeCliente", formasPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valor);
                        comando.Parameters.AddWithValue("@Observacao", "TROCA: " + codigoTroca.ToString());
                        comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                        comando.Parameters.AddWithValue("@Autorizacao", formasPagamento[i].autorizacao ?? "");
                        comando.Parameters.AddWithValue("@CodTrocaC", codigoTroca.ToString());

                        comando.ExecuteNonQuery();
                        conn.desconectar();

                    }
                    else
                    {
                        conn.conectar();
                        // Open card title: the same row without DataPagamento and ValorPago, so it
                        // remains to be settled.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao, CodTrocaC) VALUES ('1','VENDA', @Movimento, @Vencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, 'CRC', @CodEmp, @CodVendaC, getdate(), @Usuario, @Autorizacao, @CodTrocaC)";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Movimento", movimento);
                        comando.Parameters.AddWithValue("@Vencimento", vencimento);
                        comando.Parameters.AddWithValue("@CodCliente", formasPagamento[i].codCliente.ToString());
                        comando.Parameters.AddWithValue("@NomeCliente", formasPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", valor);
                        comando.Parameters.AddWithValue("@Observacao", "TROCA: " + codigoTroca.ToString());
                        comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                        comando.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                        comando.Parameters.AddWithValue("@Autorizacao", formasPagamento[i].autorizacao ?? "");
                        comando.Parameters.AddWithValue("@CodTrocaC", codigoTroca.ToString());
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                }
                if (formasPagamento[i].pagto == "CRD")
                {
                    conn.conectar();
                    // Each CRD entry is written as one installment, with Parcela and TotalParcela
                    // taken from the entry and without payment fields. The customer comes from the
                    // form fields.
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTrocaC) " +
                                           "VALUES ('1','VENDA', @Movimento, @Vencimento, @CodCliente, @NomeCliente, @Valor, @Parcela, @TotalParcela, @Observacao, 'CRD', @CodEmp, @CodVendaC, getdate(), @Usuario, @CodTrocaC )";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Movimento", movimento);
                    comando.Parameters.AddWithValue("@Vencimento", vencimento);
                    comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                    comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Parcela", formasPagamento[i].parcela.ToString());
                    comando.Parameters.AddWithValue("@TotalParcela", formasPagamento[i].totParcela.ToString());
                    comando.Parameters.AddWithValue("@Observacao", "TROCA: " + codigoTroca.ToString());
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                    comando.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                    comando.Parameters.AddWithValue("@CodTrocaC", codigoTroca.ToString());

                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                if (formasPagamento[i].pagto == "PIX")
                {
                    conn.conectar();
                    // PIX is written as paid on its due date: DataPagamento is @Vencimento, not
                    // @Movimento as for cash and card. The appended SELECT returns the new row's
                    // identity through SCOPE_IDENTITY, which ExecuteScalar reads below.
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento, CodTrocaC) " +
                                       "VALUES ('1','VENDA', @Movimento, @Vencimento, @CodCliente, @NomeCliente, @Valor, '1', '1', @Observacao, 'PIX', @CodEmp, @CodVendaC, getdate(), @Usuario, @Valor, @Vencimento, @CodTrocaC); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Movimento", movimento);
                    comando.Parameters.AddWithValue("@Vencimento", vencimento);
                    comando.Parameters.AddWithValue("@CodCliente", formasPagamento[i].codCliente.ToString());
                    comando.Parameters.AddWithValue("@NomeCliente", formasPagamento[i].nomeCliente ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@Observacao", "TROCA: " + codigoTroca.ToString());
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                    comando.Parameters.AddWithValue("@CodVendaC", codigovenda.ToString());
                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                    comando.Parameters.AddWithValue("@CodTrocaC", codigoTroca.ToString());

                    // The insert returns the code of the receivable it wrote.
                    int codigocr = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();

                    // codconta names the bank account for this entry, and int.Parse throws if it
                    // is not an integer. The balance is fetched before the credit is inserted, and
                    // the value buscaSaldoAnterior returns is stored as SaldoAntComp.
                    String saldoAnterior = buscaSaldoAnterior(int.Parse(formasPagamento[i].codconta));

                    conn.desconectar();

                    conn.conectar();
                    // The bank movement is a credit (C), already compensated on the due date and
                    // marked as coming from a settlement. CodContaPagar is -1, and TitulosBaixa
                    // links the movement to the receivable just written.
                    comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)" +
                                          "values(@CodConta, @Historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', @Movimento, @Vencimento, 'S', 'N', @Vencimento, @SaldoAnterior, @Valor, 1, 'S', @TitulosBaixa )";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodConta", formasPagamento[i].codconta);
                    // The history text uses the sale code, not the exchange code.
                    comando.Parameters.AddWithValue("@Historico", formasPagamento[i].nomeCliente + " VENDA: " + codigovenda.ToString());
                    comando.Parameters.AddWithValue("@Movimento", movimento);
                    comando.Parameters.AddWithValue("@Vencimento", vencimento);
                    comando.Parameters.AddWithValue("@SaldoAnterior", saldoAnterior ?? "");
                    comando.Parameters.AddWithValue("@Valor", valor);
                    comando.Parameters.AddWithValue("@TitulosBaixa", codigocr.ToString());
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }
        }
        /// <summary>
        /// Loads one customer's address, city, neighbourhood and mobile into the form fields that
        /// the graphic receipt receives.
        /// </summary>
        private void buscaDadosCliente(int codigoCliente)
        {
            // All four fields are cleared first, so a code with no customer leaves them empty
            // instead of holding the previous customer's data.
            endereco_cliente = "";
            cidade_cliente = "";
            bairro_cliente = "";
            celular_cliente = "";

            conn.desconectar();
            // The code is an int, so the quoted text holds only digits and possibly a minus sign.
            string querySelect = "select Endereco, NumeroEndereco, NomeCidade, Bairro, Celular from cliente where Codigo = '" + codigoCliente.ToString() + "'";
            SqlCommand command = new SqlCommand(querySelect, conn.conectar());
            conn.conectar();
            SqlDataReader reader = command.ExecuteReader();
            if (!reader.HasRows)
            {

            }
            else
            {
                while (reader.Read())
                {
                    // If several rows match, the last one read wins. The address joins street and
                    // number as street, N° and number.
                    endereco_cliente = reader["Endereco"].ToString() + " N° " + reader["NumeroEndereco"].ToString();
                    cidade_cliente = reader["NomeCidade"].ToString();
                    bairro_cliente = reader["Bairro"].ToString();
                    celular_cliente = reader["Celular"].ToString();
                }
                conn.desconectar();
            }
        }
        /// <summary>
        /// Asks for the number of copies, then prints the exchange in the mode named by
        /// parametros.impressaovenda. GRÁFICA opens the report form with the three grids as tables.
        /// CUPOM prints either through the centralizer or as a drawn page. Any other value prints
        /// nothing. Errors not caught inside end in a message box with their text.
        /// </summary>
        private void impressaocrediario(string desconto, String codigotroca, int qtdparcelas)
        {
            try
            {
                ImpressaoVendas impresVendas = new ImpressaoVendas(false);
                impresVendas.ShowDialog();

                // copias is read after the dialog closes. Only the centralizer path repeats by it;
                // the drawn cupom is sent once.
                int copias = impresVendas.copias;
                impressao = parametros.impressaovenda.ToString();
                if (impressao == "GRÁFICA")
                {
                    DataTable dt = GerarDadosRelatorio();
                    DataTable pdt = GerarDadosRelatorioProdutosVendas();
                    DataTable pgt = GerarRelatorioPagamento();
                    String dt_venda = "";
                    // An empty sale date field falls back to today's short date in the current
                    // culture.
                    if (txbDataVenda.Text == "")
                        dt_venda = DateTime.Now.ToShortDateString();
                    else
                        dt_venda = txbDataVenda.Text;
 
                    using (frmComprovanteTroca relat = new frmComprovanteTroca(codigotroca, txbFornecedor.Text, formapagamento, txbNomeVendedor.Text, txbTerminal.Text, txbDataAtual.Text, dt, lblResultado.Text, fantasiaemitente, desconto,pdt, lblValorTotalVenda.Text, lblValorTotalDevolucao.Text, enderecoemitente, telefoneemitente, cidadeemitente, bairroemitente, "SP", "FECHADA", pgt, endereco_cliente, bairro_cliente, cidade_cliente, celular_cliente, dt_venda, codigoempresa.ToString()))
                    {
                        relat.ShowDialog();
                    }

                 
                }
                if (impressao == "CUPOM")
                {

                    // Centralizer printing sends one job per copy, identified by the exchange
                    // code. A failure on any copy skips the remaining copies and shows the printer
                    // message.
                    if (impressaocentralizador == "S")
                    {
                        try
                        {

                            for (int x = 0; x < copias; x++)
                            {

                                Classes.ImpressaoACBR impcentralizador = new Classes.ImpressaoACBR();
                                String retornoacbr = impcentralizador.impressaoTrocaACBR(codigotroca.ToString(), posPrinter);
                            }


                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Não foi possível imprimir, verifique a impressora: " + ex.Message);
                        }

                    }
                    else
                    {
                        PrintDocument p = new PrintDocument();
                        // Printer name and the preview switch are read from the IMPRESSORA section
                        // of the ini file held by the form.
                        string impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                        string verificaVisualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                        p.PrinterSettings.PrinterName = impressora;
                        p.DocumentName = "Cupom";
                        // Page height grows by 25 per row across the three grids on a page 285
                        // wide. For example, 2 returned items, 3 sold items and 1 payment give 390
                        // + 6 * 25 = 540, in hundredths of an inch. A total of 0, or more than
                        // 1000, rows keeps the printer's default size.
                        int aux = dgvProduto.Rows.Count + dgvProdutoVenda.Rows.Count + dgvPagamentos.Rows.Count;
                        if (aux > 0 && aux <= 1000)
                        {
                            p.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 390 + (aux * 25));
                        }
                        p.PrintPage += new PrintPageEventHandler(this.ImpressaoTroca);
                        // Only the exact text Sim opens the maximized preview; any other value
                        // prints straight away.
                        if (verificaVisualiza == "Sim")
                        {

                            previaImpressao.Document = p;
                            previaImpressao.WindowState = FormWindowState.Maximized;
                            previaImpressao.ShowDialog();
                        }
                        else
                        {
                            p.Print();
                        }
                    }

                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        /// <summary>
        /// Copies every row of dgvProduto, cells 0 to 6, into text columns prefixed troca_ for the
        /// graphic receipt. A null cell makes ToString throw, and the catch in impressaocrediario
        /// turns that into a message.
        /// </summary>
        private DataTable GerarDadosRelatorio()
        {
            DataTable table = new DataTable();
            table.Columns.Add("troca_item");
            table.Columns.Add("troca_codigo");
            table.Columns.Add("troca_produto");
            table.Columns.Add("troca_unidade");
            table.Columns.Add("troca_precounitario");
            table.Columns.Add("troca_quantidade");
            table.Columns.Add("troca_valortotal");
            foreach (DataGridViewRow linha in dgvProduto.Rows)
            {
                table.Rows.Add(new object[]
                {
                   linha.Cells[0].Value.ToString(),
                   linha.Cells[1].Value.ToString(),
                   linha.Cells[2].Value.ToString(),
                   linha.Cells[3].Value.ToString(),
                   linha.Cells[4].Value.ToString(),
                   linha.Cells[5].Value.ToString(),
                   linha.Cells[6].Value.ToString(),
                });
            }
            return table;
        }
        /// <summary>
        /// Copies dgvPagamentos cells 1 to 4, in order, as payment, value, movement date and due
        /// date; cell 0 is not copied.
        /// </summary>
        private DataTable GerarRelatorioPagamento()
        {
            DataTable table = new DataTable();
            table.Columns.Add("troca_pagamento");
            table.Columns.Add("troca_valor");
            table.Columns.Add("troca_movimento");
            table.Columns.Add("troca_vencimento");
            foreach (DataGridViewRow linha in dgvPagamentos.Rows)
            {
                table.Rows.Add(new object[]
                {
                   linha.Cells[1].Value.ToString(),
                   linha.Cells[2].Value.ToString(),
                   linha.Cells[3].Value.ToString(),
                   linha.Cells[4].Value.ToString(),
                });
            }
            return table;
        }

        /// <summary>
        /// Same layout as GerarDadosRelatorio, read from dgvProdutoVenda; the column names lack the
        /// troca_ prefix.
        /// </summary>
        private DataTable GerarDadosRelatorioProdutosVendas()
        {
            DataTable table = new DataTable();
            table.Columns.Add("item");
            table.Columns.Add("codigo");
            table.Columns.Add("produto");
            table.Columns.Add("unidade");
            table.Columns.Add("precounitario");
            table.Columns.Add("quantidade");
            table.Columns.Add("valortotal");
            foreach (DataGridViewRow linha in dgvProdutoVenda.Rows)
            {
                table.Rows.Add(new object[]
                {
                   linha.Cells[0].Value.ToString(),
                   linha.Cells[1].Value.ToString(),
                   linha.Cells[2].Value.ToString(),
                   linha.Cells[3].Value.ToString(),
                   linha.Cells[4].Value.ToString(),
                   linha.Cells[5].Value.ToString(),
                   linha.Cells[6].Value.ToString(),
                });
            }
            return table;
        }
        /// <summary>
        /// Draws the whole cupom on one page from the grids and labels, with fixed x positions for
        /// name, quantity, unit price and total. y grows down the page. The header ends above 175,
        /// returned items (D) come first and sold items (V) follow. Then come the totals and, when
        /// a difference is owed, the payment list and signature line. Nothing sets HasMorePages, so
        /// the output is a single page, whose height impressaocrediario sizes from the row counts.
        /// </summary>
        private void ImpressaoTroca(object sender, PrintPageEventArgs ev)
        {
            Font fonte1 = new Font("Segoe UI", 17, FontStyle.Bold);
            Font fonte2 = new Font("Segoe UI", 8, FontStyle.Bold);
            Font fonte3 = new Font("Segoe UI", 7, FontStyle.Regular);
            int aux3 = 0;

            ev.Graphics.DrawString("----------------------TROCA-----------------------", fonte2, Brushes.Black, new Point(5, 10));
            ev.Graphics.DrawString(parametros.empresa, fonte2, Brushes.Black, new Point(5, 25));
            ev.Graphics.DrawString("TERMINAL : " + txbTerminal.Text, fonte2, Brushes.Black, new Point(5, 40));
            ev.Graphics.DrawString("USUÁRIO : " + parametros.usuario, fonte2, Brushes.Black, new Point(5, 55));
            // When codigotroca is positive, that code is shown with the date in txbDataAtual;
            // otherwise the code and date come from txbCodigo and txbDataVenda.
            if (codigotroca > 0)
            {
                ev.Graphics.DrawString("TROCA : " + codigotroca.ToString(), fonte2, Brushes.Black, new Point(5, 70));
                ev.Graphics.DrawString("DATA DA TROCA: " + txbDataAtual.Text, fonte2, Brushes.Black, new Point(5, 85));
            }
            else
            {
                ev.Graphics.DrawString("TROCA : " + txbCodigo.Text, fonte2, Brushes.Black, new Point(5, 70));
                ev.Graphics.DrawString("DATA DA TROCA: " + txbDataVenda.Text, fonte2, Brushes.Black, new Point(5, 85));
            }

            ev.Graphics.DrawString("CLIENTE : " + txbFornecedor.Text, fonte2, Brushes.Black, new Point(5, 100));
            ev.Graphics.DrawString("-------------------PRODUTOS / SERVIÇOS---------------------------", fonte2, Brushes.Black, new Point(5, 130));
            ev.Graphics.DrawString("Nome", fonte2, Brushes.Black, new Point(5, 145));
            ev.Graphics.DrawString("Qtd.", fonte2, Brushes.Black, new Point(110, 145));
            ev.Graphics.DrawString("VrUnit", fonte2, Brushes.Black, new Point(160, 145));
            ev.Graphics.DrawString("VrTotal", fonte2, Brushes.Black, new Point(220, 145));
            ev.Graphics.DrawString("--------------------------------------------------------------------", fonte2, Brushes.Black, new Point(5, 160));

            int aux2 = 0;
            // Each returned item takes 30 units: the name at 175 + 30i and the numbers 15 below
            // it. Two items put names at 175 and 205 and numbers at 190 and 220, so aux2 ends at
            // 220, the last numbers line.
            for (int i = 0; i < dgvProduto.RowCount; i++)
            {
                // Cell 6 holds the line total here, so it is drawn in the VrTotal column.
                String valorTotal = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                String preco = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                ev.Graphics.DrawString("D - " + dgvProduto.Rows[i].Cells[2].Value?.ToString(), fonte3, Brushes.Black, new Point(5, 175 + (i * 30)));
                ev.Graphics.DrawString(dgvProduto.Rows[i].Cells[5].Value?.ToString(), fonte3, Brushes.Black, new Point(110, 190 + (i * 30)));
                ev.Graphics.DrawString(preco, fonte3, Brushes.Black, new Point(160, 190 + (i * 30)));
                ev.Graphics.DrawString(valorTotal, fonte3, Brushes.Black, new Point(220, 190 + (i * 30)));
                aux2 = 190 + (i * 30);
            }

            // aux3 starts at aux2, so the totals still follow the returned items when the sale
            // grid is empty.
            aux3 = aux2;
            for (int i = 0; i < dgvProdutoVenda.RowCount; i++)
            {
                // In this grid cell 4 holds the unit price, cell 5 the quantity and cell 6 the
                // line total, the same columns used for saving.
                String valorTotal = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[6].Value);
                String unitario = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[4].Value);
                // Sold items start 15 below the last returned-item line and keep the 30-unit step.
                // With aux2 at 220, the first name is at 235 and its numbers at 250, and aux3 ends
                // at the last numbers line.
                ev.Graphics.DrawString("V - " + dgvProdutoVenda.Rows[i].Cells[2].Value?.ToString(), fonte3, Brushes.Black, new Point(5, 15 + (aux2 + (i * 30))));
                ev.Graphics.DrawString(dgvProdutoVenda.Rows[i].Cells[5].Value?.ToString(), fonte3, Brushes.Black, new Point(110, 30 + (aux2 + (i * 30))));
                ev.Graphics.DrawString(unitario, fonte3, Brushes.Black, new Point(160, 30 + (aux2 + (i * 30))));
                ev.Graphics.DrawString(valorTotal, fonte3, Brushes.Black, new Point(220, 30 + (aux2 + (i * 30))));
                aux3 = 30 + aux2 + (i * 30);
            }

            // Totals sit 15 units apart below the items, each label on the left and its R$ value
            // at x 200.
            ev.Graphics.DrawString("---------------------------PAGAMENTO-------------------------", fonte2, Brushes.Black, new Point(5, (aux3 + 15)));

            ev.Graphics.DrawString("TOTAL DEVOLUÇÃO: ", fonte2, Brushes.Black, new Point(5, aux3 + 30));
            ev.Graphics.DrawString("R$ " + lblValorTotalDevolucao.Text, fonte2, Brushes.Black, new Point(200, aux3 + 30));
            ev.Graphics.DrawString("TOTAL VENDA: ", fonte2, Brushes.Black, new Point(5, aux3 + 45));
            ev.Graphics.DrawString("R$ " + lblValorTotalVenda.Text, fonte2, Brushes.Black, new Point(200, aux3 + 45));
            ev.Graphics.DrawString("TOTAL TROCA: ", fonte2, Brushes.Black, new Point(5, aux3 + 60));
            ev.Graphics.DrawString("R$ " + lblResultado.Text, fonte2, Brushes.Black, new Point(200, aux3 + 60));
            ev.Graphics.DrawString("----------------------------------------------------------------", fonte2, Brushes.Black, new Point(5, aux3 + 75));
            // The payment list is drawn only when lblResultado is nonzero and the returned total
            // does not exceed the sale total, so a difference is left to pay. All three labels are
            // parsed under the current culture.
            if (decimal.Parse(lblResultado.Text) != 0 && (decimal.Parse(lblValorTotalDevolucao.Text) <= decimal.Parse(lblValorTotalVenda.Text)))
            {
                ev.Graphics.DrawString("Vencimento", fonte2, Brushes.Black, new Point(5, aux3 + 90));
                ev.Graphics.DrawString("Valor", fonte2, Brushes.Black, new Point(110, aux3 + 90));
                ev.Graphics.DrawString("Forma Pgto", fonte2, Brushes.Black, new Point(180, aux3 + 90));
                int aux4 = 0;
                // Payments are drawn 15 units apart from aux3 + 105, showing due date (cell 4),
                // value (cell 2) and payment code (cell 1). aux4 ends at the last of them and
                // places the signature and footer.
                for (int i = 0; i < dgvPagamentos.RowCount; i++)
                {
                    ev.Graphics.DrawString(dgvPagamentos.Rows[i].Cells[4].Value?.ToString(), fonte2, Brushes.Black, new Point(5, 105 + (aux3 + (i * 15))));
                    ev.Graphics.DrawString(dgvPagamentos.Rows[i].Cells[2].Value?.ToString(), fonte2, Brushes.Black, new Point(110, 105 + (aux3 + (i * 15))));
                    ev.Graphics.DrawString(dgvPagamentos.Rows[i].Cells[1].Value.ToString(), fonte2, Brushes.Black, new Point(180, 105 + (aux3 + (i * 15))));
                    aux4 = 105 + aux3 + (i * 15);
                }

                ev.Graphics.DrawString("------------------------------------------------------------------", fonte2, Brushes.Black, new Point(5, aux4 + 15));
                ev.Graphics.DrawString("Assinatura:____________________________________________________", fonte2, Brushes.Black, new Point(5, aux4 + 30));
                ev.Graphics.DrawString(txbFornecedor.Text, fonte2, Brushes.Black, new Point(100, aux4 + 40));
                ev.Graphics.DrawString("**********Este não é documento fiscal**********", fonte2, Brushes.Black, new Point(20, aux4 + 85));
                ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", fonte2, Brushes.Black, new Point(5, aux4 + 100));
            }
            else
            {
                // Without a payment list, the footer goes right after the divider below the
                // totals.
                ev.Graphics.DrawString("**********Este não é documento fiscal**********", fonte2, Brushes.Black, new Point(20, aux3 + 90));
                ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", fonte2, Brushes.Black, new Point(5, aux3 + 105));
            }
        }
    }
}
