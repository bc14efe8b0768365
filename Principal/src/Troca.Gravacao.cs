/*
 * Records an exchange in which a customer hands back the items listed in dgvProduto and takes the
 * new items listed in dgvProdutoVenda. gravaTroca checks the screen, compares the two totals and
 * picks one of three paths. If the new items cost more, the difference is charged through a
 * payment form and a linked VendaC sale. If the returned items are worth more, the difference is
 * either paid out of the cash register or stored as a customer credit. If the totals are equal,
 * the exchange is saved with no money movement. Every saving path first calls insereTroca, which
 * writes the TrocaC header and its item rows and leaves the new code in codigotroca; the stock
 * movements, receivables and cash rows written afterward are linked to that code, and LimpaTela
 * resets the screen at the end. All database work goes through the shared conn object and, in
 * several methods, the shared comando, with the connection closed and reopened around each
 * statement.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Clientes;
using Principal.Crediario;
using Principal.Extensions;
using Principal.Lancamentos;
using Principal.Produtos;
using Principal.Variaveis;
using ACBrLib.NFe;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe;
using Unimake.Business.DFe.Security;
using Principal.Planos;

namespace Principal
{
    public partial class Troca : Form
    {
        /// <summary>
        /// Loads the receivables of one sale into dgvPagamentos, one grid row per ContaReceber row,
        /// joined to Cliente for the card type. gravaTroca calls it with the code of the new sale
        /// after insereReceber, so the grid shows the installments that were just written.
        /// </summary>
        private void buscaReceber(string codigovenda)
        {
            // The DataSource is released before Rows.Clear because a WinForms grid bound to a data
            // source rejects direct row removal; the rows are then added by hand below.
            dgvPagamentos.DataSource = null;
            dgvPagamentos.Rows.Clear();
            dgvPagamentos.Refresh();

            // The shared connection is closed first so that the conectar call below starts from a
            // known state.
            conn.desconectar(); 
            // Style 103 in CONVERT renders the dates as dd/mm/yyyy text. Situacao is PAGO only
            // when DataPagamento holds a value. TipoCartao turns the client's C and D codes into
            // CRÉDITO and DÉBITO, and any other code into an empty string.
            string SQL = "select a.Codigo, TipoPagamento, Valor, convert(varchar, DataMovimento, 103) as DataMovimento, " +
                "convert(varchar, DataVencimento, 103) as DataVencimento, case when DataPagamento IS null then 'ABERTO'" +
                " else 'PAGO' end as Situacao, case when c.TipoCartao = 'C' then 'CRÉDITO' " +
                "when c.TipoCartao = 'D' then 'DÉBITO' else '' end as TipoCartao from ContaReceber a inner join Cliente c" +
                " on a.CodCliente = c.codigo where CodVendaC = @CodVendaC";
            SqlCommand comand = new SqlCommand(SQL, conn.conectar());
            // A null sale code is sent as an empty string instead of null.
            comand.Parameters.AddWithValue("@CodVendaC", codigovenda ?? "");
            conn.conectar();

            SqlDataReader sqlReader = comand.ExecuteReader();

            // With no rows, the grid simply stays empty after the clearing above.
            if (sqlReader.HasRows)
            {
                while (sqlReader.Read())
                {
                    decimal valor = decimal.Parse(sqlReader["Valor"].ToString());
                    // The visibility of the TipoCart column is set again for every row, so with
                    // several receivables the last row read decides: the column shows only if that
                    // row's TipoPagamento is CRC.
                    if (sqlReader["TipoPagamento"].ToString() != "CRC")
                    {
                        TipoCart.Visible = false;
                    }
                    else
                    {
                        TipoCart.Visible = true;
                    }
                    // The array follows the grid's column order: code, payment type, value with
                    // two decimals and group separators, movement date, due date, situation and
                    // card type.
                    dgvPagamentos.Rows.Add(new object[] { Convert.ToInt32(sqlReader["Codigo"]),
                        sqlReader["TipoPagamento"].ToString(), valor.ToString("N2"),
                        sqlReader["DataMovimento"].ToString(),
                        sqlReader["DataVencimento"].ToString(),
                        sqlReader["Situacao"].ToString(),
                        sqlReader["TipoCartao"].ToString(),
                    });
                    // Clearing the selection after each add leaves no row highlighted when loading
                    // ends.
                    dgvPagamentos.ClearSelection();


                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Resets the form for a new exchange. Both item grids, the payment grid and the chosen
        /// payment forms are emptied, and totals go back to zero text. The item counter iten
        /// restarts at 1, and focus returns to an empty, enabled txbCodigo, which gravaTroca
        /// requires to be blank before it saves.
        /// </summary>
        public void LimpaTela()
        {
            // With codigotroca at 0, no exchange is current until insereTroca stores a new code.
            codigotroca = 0;
            formasPagamento.Clear();
            dgvProduto.Rows.Clear();
            dgvPagamentos.Rows.Clear();
            dgvProdutoVenda.Rows.Clear();
            txbCodProdutoVenda.Text = "";
            lblDecricaoResultado.Text = "Resultado: ";
            txbNomeProdutoVenda.Text = "";
            txbVendaTroca.Text = "";
            txbVendaTroca.Enabled = true;
            // Totals are restored as "0,00" text because gravaTroca later parses these labels with
            // decimal.Parse.
            lblValorTotalVenda.Text = "0,00";
            lblResultado.Text = "0,00";
            lblQuantidadeVenda.Text = "0";
            txbNomeProduto.Text = "";
            txbDataVenda.Text = "";
            lblValorTotalDevolucao.Text = "0,00";
            txbTroca.Text = "";
            txbCodFornecedor.Text = "";
            txbFornecedor.Text = "";
            lblQntEntrada.Text = "0";
            iten = 1;
            txbCodigo.Text = "";
            txbCodigo.Enabled = true;
            txbCodigo.Focus();
            txbNomeVendedor.Text = "";
            txbCodVendedor.Text = "";
            toolUsuariodata.Text = "";
        }
        /// <summary>
        /// Writes a stock entry for each returned item in dgvProduto, tagged with the sale code
        /// passed in (0 when the exchange created no sale) and with codigotroca. Products for which
        /// componentes reports components are handed to
        /// componentes.entradaEstoqueProdutosComponentesTroca instead of getting a direct Estoque
        /// row here.
        /// </summary>
        public void InsereEstoqueEntra(int codigo_venda)
        {
            conn.desconectar();
            // The same statement is used for entry and exit movements; DataHora comes from the
            // server clock through getdate(), while Data comes from the screen date.
            string sql = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, " +
                "CodEmp, Data, Observacao, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodTrocaC, getdate(), @Usuario)";

            try
            {
                conn.conectar();

                // In each row, column 1 holds the product code and column 5 the quantity, as text
                // with a comma decimal.
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    // A new command is created for each row so that each row's parameters stay
                    // separate; adding the same parameter names again to one command would
                    // duplicate them.
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    string quant = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    // Converts the shown quantity to dot-decimal text. For example, "1.250,5"
                    // loses the thousands dot to become "1250,5" and then becomes "1250.5".
                    quant = quant.Replace(".", "");
                    quant = quant.Replace(',', '.');
                    string dataatual = txbDataAtual.Text;
                    // The screen date is parsed with the current culture and written out again as
                    // yyyy-MM-dd. A date that does not parse throws, and the loop stops at this
                    // row with the message from the catch below.
                    dataatual = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                    // Only the reply "S" sends the row to the component routine, which receives
                    // the raw cell text of the quantity rather than the converted value.
                    if (componentes.verificaSeComponentes(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        componentes.entradaEstoqueProdutosComponentesTroca(int.Parse(dgvProduto.Rows[i].Cells[1].Value.ToString()), dgvProduto.Rows[i].Cells[5].Value.ToString(), codigo_venda.ToString(), dataatual, codigoempresa, "DEVOLUÇÃO DA TROCA: " + codigotroca.ToString() + "", codigotroca);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                        // E marks stock coming in, the opposite of the S written by
                        // InsereEstoqueSai for the new items.
                        comando.Parameters.AddWithValue("@TipoMovimento", "E");
                        comando.Parameters.AddWithValue("@Quantidade", quant);
                        // Entrada is stored empty; the movement is identified by Venda, CodTrocaC
                        // and the note instead.
                        comando.Parameters.AddWithValue("@Entrada", "");
                        comando.Parameters.AddWithValue("@Venda", codigo_venda);
                        comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                        comando.Parameters.AddWithValue("@Data", dataatual);
                        comando.Parameters.AddWithValue("@Observacao", "DEVOLUÇÃO DA TROCA: " + codigotroca.ToString() + "");
                        comando.Parameters.AddWithValue("@CodTrocaC", codigotroca);
                        comando.Parameters.AddWithValue("@Usuario", usuario);
                        comando.CommandText = sql;
                        comando.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure shows its message and stops the remaining rows; rows already
                // inserted stay in Estoque.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
        /// <summary>
        /// Mirrors InsereEstoqueEntra for the new items in dgvProdutoVenda. Each row becomes an
        /// exit movement S with the note VENDA DA TROCA and the exchange code. Products with
        /// components go to componentes.insereEstoqueProdutosComponentes instead.
        /// </summary>
        public void InsereEstoqueSai(int codigo_venda)
        {
            conn.desconectar();
            string sql = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, " +
                "CodEmp, Data, Observacao, CodTrocaC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodTrocaC, getdate(), @Usuario)";

            try
            {
                conn.conectar();

                for (int i = 0; i < dgvProdutoVenda.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());
                    string quant = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[5].Value);
                    quant = quant.Replace(".", "");
                    quant = quant.Replace(',', '.');
                    string dataatual = txbDataAtual.Text;
                    // Same culture-dependent date conversion as in InsereEstoqueEntra; a date that
                    // does not parse stops the loop at the first row.
                    dataatual = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                    if (componentes.verificaSeComponentes(int.Parse(dgvProdutoVenda.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        componentes.insereEstoqueProdutosComponentes(int.Parse(dgvProdutoVenda.Rows[i].Cells[1].Value.ToString()), dgvProdutoVenda.Rows[i].Cells[5].Value.ToString(), codigo_venda.ToString(), dataatual, codigoempresa, "VENDA DA TROCA: " + codigotroca.ToString() + "", codigotroca);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@CodProduto", dgvProdutoVenda.Rows[i].Cells[1].Value);
                        // S marks stock leaving for the new sale, balancing the E entries written
                        // for the returned goods.
                        comando.Parameters.AddWithValue("@TipoMovimento", "S");
                        comando.Parameters.AddWithValue("@Quantidade", quant);
                        comando.Parameters.AddWithValue("@Entrada", "");
                        comando.Parameters.AddWithValue("@Venda", codigo_venda);
                        comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                        comando.Parameters.AddWithValue("@Data", dataatual);
                        comando.Parameters.AddWithValue("@Observacao", "VENDA DA TROCA: " + codigotroca.ToString() + "");
                        comando.Parameters.AddWithValue("@CodTrocaC", codigotroca);
                        comando.Parameters.AddWithValue("@Usuario", usuario);
                        comando.CommandText = sql;
                        comando.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                // As in the entry method, an error ends the loop after showing its message, and
                // the rows written before it remain.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
        /// <summary>
        /// Saves the returned items in TrocaD under the current codigotroca. This must run after
        /// insereTroca has set that code, or every row is stored under 0.
        /// </summary>
        public void InsereTrocaD()
        {
            // Each row below gets its own command on the shared connection, opened once before the
            // loop.
            conn.desconectar();
            string sql = "insert into TrocaD(CodTrocaC, CodProduto, NomeProduto, Quantidade, " +
                "PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto) values (@CodTrocaC, @CodProduto, @NomeProduto, @Quantidade," +
                " @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto)";

            try
            {
                conn.conectar();

                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());

                    // Cells are read by position: 0 item number, 1 product code, 2 name, 3 unit, 4
                    // unit price, 5 quantity, and 6 and 7 the two totals. Each number is converted
                    // from "1.234,56" style text to "1234.56".
                    string SubTotal = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                    SubTotal = SubTotal.Replace(".", "");
                    SubTotal = SubTotal.Replace(',', '.');

                    string desc = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                    desc = desc.Replace(".", "");
                    desc = desc.Replace(',', '.');

                    string total = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                    total = total.Replace(".", "");
                    total = total.Replace(',', '.');

                    string quant = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    quant = quant.Replace(".", "");
                    quant = quant.Replace(',', '.');

                    comando.Parameters.AddWithValue("@CodTrocaC", codigotroca);
                    comando.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@Quantidade", quant);
                    comando.Parameters.AddWithValue("@PrecoVenda", desc);
                    comando.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                    comando.Parameters.AddWithValue("@Iten", dgvProduto.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                    // Column 6 is stored as PrecoTotal and column 7 as PrecoCusto.
                    comando.Parameters.AddWithValue("@PrecoTotal", SubTotal);
                    comando.Parameters.AddWithValue("@PrecoCusto", total);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // The error is shown under the title Erro; rows written before the failure remain,
                // and insereTroca still goes on to InsereTrocaV.
                MessageBox.Show(ex.Message, "Erro");
            }
        }
        /// <summary>
        /// Does what InsereTrocaD does, but for the new items of dgvProdutoVenda, written to TrocaV
        /// with the same column positions and the same codigotroca. It therefore also depends on
        /// insereTroca having set that code first.
        /// </summary>
        public void InsereTrocaV()
        {
            conn.desconectar();
            string sql = "insert into TrocaV(CodTrocaC, CodProduto, NomeProduto, Quantidade, " +
                "PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto) values (@CodTrocaC, @CodProduto, @NomeProduto, @Quantidade," +
                " @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto)";

            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProdutoVenda.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(sql, conn.conectar());

                    string SubTotal = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[6].Value);
                    SubTotal = SubTotal.Replace(".", "");
                    SubTotal = SubTotal.Replace(',', '.');

                    string desc = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[4].Value);
                    desc = desc.Replace(".", "");
                    desc = desc.Replace(',', '.');

                    string total = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[7].Value);
                    total = total.Replace(".", "");
                    total = total.Replace(',', '.');

                    string quant = Convert.ToString(dgvProdutoVenda.Rows[i].Cells[5].Value);
                    quant = quant.Replace(".", "");
                    quant = quant.Replace(',', '.');

                    comando.Parameters.AddWithValue("@CodTrocaC", codigotroca);
                    comando.Parameters.AddWithValue("@CodProduto", dgvProdutoVenda.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", dgvProdutoVenda.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@Quantidade", quant);
                    comando.Parameters.AddWithValue("@PrecoVenda", desc);
                    comando.Parameters.AddWithValue("@Unidade", dgvProdutoVenda.Rows[i].Cells[3].Value);
                    comando.Parameters.AddWithValue("@Iten", dgvProdutoVenda.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                    comando.Parameters.AddWithValue("@PrecoTotal", SubTotal);
                    comando.Parameters.AddWithValue("@PrecoCusto", total);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                // An error here is shown but does not reach gravaTroca, which goes on with its
                // later steps because codigotroca is already set.
                MessageBox.Show(ex.Message, "Erro");
            }
        }
        /// <summary>
        /// Looks up the CaixaC row with Status 'A' for the terminal in txbTerminal and the current
        /// company, and stores its code in CodigoCaixa. If several rows match, the last one read
        /// wins; if none matches, CodigoCaixa keeps its previous value. gravaTroca calls it before
        /// insereCaixa and before writing a cash refund.
        /// </summary>
        public void VerificaCaixa()
        {
            string SQL = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            SqlCommand comand = new SqlCommand(SQL, conn.conectar());
            comand.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            // The company code is sent as text.
            comand.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
            conn.conectar();

            SqlDataReader sqlReader = comand.ExecuteReader();

            if (sqlReader.HasRows)
            {
                while (sqlReader.Read())
                {
                    CodigoCaixa = Convert.ToString(sqlReader["Codigo"]);

                }
                conn.desconectar();
            }
        }
        /// <summary>
        /// Removes one returned item chosen by number. The CancelaIten dialog leaves the number in
        /// parametros.itencancelar, and the row whose column 0 matches is removed. Its quantity and
        /// subtotal are subtracted from qtdentrada and valortotalvenda before atualizaTotais is
        /// called.
        /// </summary>
        private void CancelaIten()
        {
            if (dgvProduto.Rows.Count > 0)
            {
                CancelaIten vend = new CancelaIten();
                vend.ShowDialog();
                // The dialog's value is converted to int and compared below as text against column
                // 0.
                int iten = Convert.ToInt32(parametros.itencancelar);

                int linha = -1;
                try
                {
                    // Every row is checked and the last match is kept. Item numbers are not
                    // renumbered after a removal, so item 3 stays 3 even after item 2 is gone.
                    for (int i = 0; i < dgvProduto.RowCount; i++)
                    {
                        if (dgvProduto.Rows[i].Cells[0].Value.ToString() == Convert.ToString(iten))
                        {
                            linha = Convert.ToInt32(dgvProduto.Rows[i].Index);
                        }
                    }
                    // A value of -1 after the loop means no row carries that number, and nothing
                    // is changed.
                    if (linha == -1)
                    {
                        MessageBox.Show("Intem não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeProduto.Focus();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Column 6 holds the row subtotal and column 5 the quantity. For example, a row of
                // 2 units with a subtotal of 30,00 lowers qtdentrada by 2 and valortotalvenda by
                // 30.
                decimal valorsub = decimal.Parse(dgvProduto.Rows[linha].Cells[6].Value.ToString());
                decimal qnt = decimal.Parse(dgvProduto.Rows[linha].Cells[5].Value.ToString());

                qtdentrada = qtdentrada - qnt;

                valortotalvenda = valortotalvenda - (valorsub);

                dgvProduto.Rows.RemoveAt(linha);

                // itenrodape drops by one for each removed row.
                itenrodape -= 1;

                txbNomeProduto.Focus();

                atualizaTotais();

            }
            else
            {
                MessageBox.Show("Deve ter pelo menos um item para ser excluido", "Aviso",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeProduto.Focus();
            }

        }

        private void CancelaItenVenda()
        {
        }
        private void bloqueiacampos()
        {

        }
        private void liberacampos()
        {
        }

        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txbNomeVendedor_KeyDown(object sender, KeyEventArgs e)
        {

        }


        private void txbNomeProduto_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Computes the line total of the product being typed. A blank quantity becomes 1, then
        /// quantity times txbPrecoVenda is written to txbPrecoVendaTotal with two decimals; for
        /// example, 3 times 12,50 shows 37,50.
        /// </summary>
        private void Quantidade()
        {
            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeProduto.Focus();
            }
            else
            {
                if (txbQuantidade.Text == "") txbQuantidade.Text = "1";
                try
                {
                    // Both fields are parsed with the current culture. If either parse fails, the
                    // catch shows its message and the total field keeps its old value.
                    decimal quanti = decimal.Parse(txbQuantidade.Text);
                    decimal preco = decimal.Parse(txbPrecoVenda.Text);
                    decimal calc = quanti * preco;
                    txbPrecoVendaTotal.Text = calc.ToString("N2");
                }
                catch
                {
                    MessageBox.Show("Sem produto", "Aviso",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Deletes the sale whose code is in txbCodigo, but only after a user name and password
        /// holding the CANCELAR_VENDA permission are entered and the deletion is confirmed.
        /// </summary>
        private void excluirVenda()
        {
            // Both values are blanked before the dialog so that two empty answers after it mean
            // the dialog was closed without input.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha frm = new UsuarioSenha("Excluir Venda");
            frm.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senh = parametros.permissaosenha;

            if (usuario == "" && senh == "")
            {
                return;
            }

            Principal.Classes.buscaPermissaoUsuario buscaPermissao = new Classes.buscaPermissaoUsuario();

            // The helper receives the permission key, group and description along with the typed
            // credentials; a reply of "N" stops the deletion.
            if (buscaPermissao.permissaoUsuario("PermCancelarVenda", "PERMISSAO", "CANCELAR_VENDA", usuario, senh, "VENDAS", "PERMITE CANCELAR (EXCLUIR) DEFINITIVAMENTE UMA VENDA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para cancelar venda!", "Usuário",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (MessageBox.Show("Confirma Exclusão da Venda Selecionada?", "Venda", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {


                // comando is shared across the form, so earlier parameters are cleared before
                // @CodigoVenda is added; that one parameter then serves all four deletes.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodigoVenda", txbCodigo.Text);

                conn.conectar();
                // Sale lines are removed first, then the header, then the receivables and the cash
                // entries of the same code.
                comando.CommandText = "delete from VendaD where CodigoVendaC = @CodigoVenda";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from VendaC where Codigo = @CodigoVenda";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from ContaReceber where CodVendaC = @CodigoVenda";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from CaixaD where CodVenda = @CodigoVenda";
                comando.ExecuteNonQuery();
                conn.desconectar();

                comando.Parameters.Clear();

                InsereLog log = new InsereLog();
                // The log text joins the sale code, the total and the client name with no
                // separators between the labels and the values.
                log.insereLog("VENDAS", "VENDAS", "DELETE", "DELETOU VENDA: " + txbCodigo.Text + "VALOR: " + lblValorTotalDevolucao.Text + "DO CLIENTE: " + txbFornecedor.Text);

                // LimpaTela runs before the success message, so the screen is already blank when
                // the user sees it.
                LimpaTela();
                liberacampos();
                MessageBox.Show("Venda Excluida com Sucesso!", "Venda",
                                         MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            else
            {
                // Reached when the user answers No to the confirmation; nothing is deleted.
                MessageBox.Show("Cuidado, você pode perder a venda", "Aviso",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Saves the current exchange. The checks run in order and stop at the first one that
        /// fails: an exchange already saved (txbCodigo filled), an item still being edited, no
        /// returned item, no new item, no client, no salesperson when utiliza_vendedor is S, or a
        /// date that cannot be read. Comparing lblValorTotalDevolucao with lblValorTotalVenda then
        /// picks the path, and each completed path ends by writing stock movements, printing and
        /// calling LimpaTela.
        /// </summary>
        private void gravaTroca()
        {
            if (txbCodigo.Text != "")
            {
                MessageBox.Show("Troca já gravada, não pode gravar novamente!");
            }
            else if (panelAlterandoItem.Visible || panelAletandoItemVenda.Visible)
            {
                MessageBox.Show("Existe produto em alteração, finalize para gravar!");
            }
            else if (dgvProduto.RowCount < 1)
            {
                MessageBox.Show("Deve inserir produto para devolver!");
                txbNomeProduto.Focus();
            }
            else if (dgvProdutoVenda.RowCount < 1)
            {
                MessageBox.Show("Deve inserir produto para nova venda!");
                txbNomeProdutoVenda.Focus();
            }
            else if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar vazio!");
                txbFornecedor.Focus();


            }
            else if (utiliza_vendedor == "S" && txbCodVendedor.Text == "")
            {
                MessageBox.Show("Vendedor não pode ficar vazio!");
                txbNomeVendedor.Focus();
            }
            else if (!DateTime.TryParse(txbDataAtual.Text, out DateTime dataTroca))
            {
                MessageBox.Show("Data inválida!");
            }
            else
            {
                // In the PDVOFF application, lblResultado must parse to exactly zero, so an
                // exchange with any amount to charge or refund is refused.
                if (aplicacao == "PDVOFF")
                {
                    if (decimal.Parse(lblResultado.Text) != 0.00m)
                    {
                        MessageBox.Show("Valor devolvido deve ser igual ao valor da nova venda para essa troca!");
                        return;
                    }
                }
                if (!(dgvProduto.RowCount < 1))
                {
                    // Reset here so that a failed insereTroca leaves 0, which every path checks
                    // right after calling it.
                    codigotroca = 0;
                    string datamovimento = txbDataAtual.Text;
                    // The date is stored as yyyy-MM-dd text built from the screen date, which
                    // TryParse has already accepted above.
                    datamovimento = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                    // Converts the shown totals to dot-decimal text for the SQL parameters; for
                    // example, "1.050,00" becomes "1050.00".
                    string devolucao = lblValorTotalDevolucao.Text;
                    devolucao = devolucao.Replace(".", "");
                    devolucao = devolucao.Replace(',', '.');

                    string venda = lblValorTotalVenda.Text;
                    venda = venda.Replace(".", "");
                    venda = venda.Replace(',', '.');

                    string trocas = Convert.ToString(valortotalvenda);
                    trocas = trocas.Replace(".", "");
                    trocas = trocas.Replace(',', '.');

                    string resultado = lblResultado.Text;
                    resultado = resultado.Replace(".", "");
                    resultado = resultado.Replace(',', '.');


                    // tipo records which side is larger: D when the new items cost more than the
                    // returned ones, C when the returned ones are worth more, and empty when the
                    // two are equal. For example, returns of 80,00 against new items of 100,00
                    // give D.
                    decimal valorDev = decimal.Parse(lblValorTotalDevolucao.Text);
                    decimal valorVend = decimal.Parse(lblValorTotalVenda.Text);
                    string tipo = "";

                    if (valorDev < valorVend)
                    {
                        tipo = "D";
                    }
                    else if (valorDev > valorVend)
                    {
                        tipo = "C";
                    }

                    // This branch handles returned goods worth less than the new ones; the amount
                    // in lblResultado is charged as a new sale.
                    if (decimal.Parse(lblValorTotalDevolucao.Text) < decimal.Parse(lblValorTotalVenda.Text))
                    {
                        if (txbCodigo.Text != "")
                        {
                            MessageBox.Show("Não pode gravar uma venda já gravada!");
                            txbCodigo.Focus();
                        }
                        else if (dgvProdutoVenda.RowCount < 1)
                        {
                            MessageBox.Show("Deve ser inserido um produto para gravar a venda!");
                            txbNomeProduto.Focus();
                        }
                        else if (txbCodFornecedor.Text == "")
                        {
                            MessageBox.Show("Deve ser inserido o cliente!");
                            txbFornecedor.Focus();
                        }
                        else if (utiliza_vendedor == "S" && txbCodVendedor.Text == "")
                        {
                            MessageBox.Show("Deve ser inserido o vendedor!");
                            txbNomeVendedor.Focus();
                        }
                        else
                        {
                            //deixar as variaveis para passar para forma de pagamento 
                            parametros.valorvendavendas = lblResultado.Text;
                            // These parametros values feed the payment form.
                            // indicadorformapagamento is set to 0 so that the save continues only
                            // if the form sets it to 1.
                            parametros.codigoclientevendas = int.Parse(txbCodFornecedor.Text);
                            parametros.nomeclientevendas = txbFornecedor.Text;
                            parametros.indicadorformapagamento = 0;

                            // ShowDialog returns only when the form closes; the payment forms
                            // chosen in it are then copied into formasPagamento.
                            FormaPagamentoVendas frm = new FormaPagamentoVendas(
                                "0,00", txbCodFornecedor.Text, txbFornecedor.Text,
                                parametros.CodEmpresa.ToString(), parametros.empresa, DateTime.Now.ToShortDateString(),
                                false, false, null, false, "0,00");
                            frm.ShowDialog();

                            formasPagamento = frm.FormasPagamentos;

                            int codigoVendaUltimo = 0;

                            // Any value other than 1, including the 0 set above, ends the branch
                            // with nothing saved.
                            if (parametros.indicadorformapagamento == 1)
                            {
                                if (!(dgvProdutoVenda.RowCount < 1))
                                {
                                    // res is lblResultado in dot-decimal form and becomes both
                                    // TotalVenda and SubTotal of the sale, with Desconto 0.
                                    string res = lblResultado.Text;
                                    res = res.Replace(".", "");
                                    res = res.Replace(',', '.');
                                    insereTroca(devolucao, venda, datamovimento, resultado, tipo);
                                    // A failed header insert has already shown its error, and
                                    // returning here keeps the sale from being created without an
                                    // exchange.
                                    if (codigotroca == 0) return;

                                    conn.desconectar();
                                    conn.conectar();
                                    // Cleared so that only this INSERT's parameters are sent on
                                    // the shared command.
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                                    comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                                    comando.Parameters.AddWithValue("@TotalVenda", res);
                                    comando.Parameters.AddWithValue("@DataMovimento", datamovimento);
                                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                                    comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                                    comando.Parameters.AddWithValue("@NomeVendedor", txbNomeVendedor.Text);
                                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                                    comando.Parameters.AddWithValue("@CodTrocaC", codigotroca.ToString());
                                    comando.Parameters.AddWithValue("@Observacao", "Venda da Troca: " + codigotroca.ToString());
                                    // DataVencimento takes the same value as DataMovimento, and
                                    // the appended SELECT SCOPE_IDENTITY() returns the identity
                                    // created by this INSERT to ExecuteScalar.
                                    comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, " +
                                        "TotalVenda, DataMovimento, DataVencimento, CodEmp, CodVendedor, NomeVendedor, DataHora," +
                                        " Usuario, SubTotal, Desconto, CodTrocaC, Observacao) VALUES (@CodCliente" +
                                        ", @NomeCliente, @TotalVenda, @DataMovimento, @DataMovimento, @CodEmp," +
                                        " @CodVendedor, @NomeVendedor, getdate(), @Usuario, @TotalVenda, 0, " +
                                        "@CodTrocaC, @Observacao); select SCOPE_IDENTITY()";
                                    // SCOPE_IDENTITY yields a numeric value, which is converted
                                    // here to the int sale code.
                                    codigoVendaUltimo = Convert.ToInt32(comando.ExecuteScalar());
                                    comando.Parameters.Clear();
                                    conn.desconectar();


                                    // The code of the new sale is read back from the insert and
                                    // then linked in TrocaC, receivables, cash, items and stock.

                                    conn.desconectar();
                                    conn.conectar();
                                    comando.CommandText = "update TrocaC set CodVendaC = '" + codigoVendaUltimo.ToString() + "' where Codigo = '" + codigotroca.ToString() + "'";
                                    comando.ExecuteNonQuery();
                                    conn.desconectar();


                                    // insereReceber receives both the sale code and the exchange
                                    // code. VerificaCaixa refreshes CodigoCaixa just before
                                    // insereCaixa is called with the sale code.
                                    insereReceber(codigoVendaUltimo, codigotroca);
                                    VerificaCaixa();
                                    insereCaixa(codigoVendaUltimo);
                                    // When a sale line fails the error has been shown, and the
                                    // receipt, stock and clearing of the screen do not follow.
                                    if (!InsereVendaD(codigoVendaUltimo)) return;
                                    // The new receivables are reloaded into dgvPagamentos before
                                    // printing. Stock is then moved under the new sale code:
                                    // entries for the returned items and exits for the new ones.
                                    buscaReceber(codigoVendaUltimo.ToString());
                                    impressaocrediario("0", codigotroca.ToString(), 0);
                                    InsereEstoqueEntra(codigoVendaUltimo);
                                    InsereEstoqueSai(codigoVendaUltimo);
                                    LimpaTela();
                                    // LimpaTela does not touch valortotalvenda, so it is zeroed
                                    // here.
                                    valortotalvenda = 0m;

                                }
                                else
                                {
                                    MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                    else if (decimal.Parse(lblValorTotalDevolucao.Text) > decimal.Parse(lblValorTotalVenda.Text))
                    {
                        // This branch handles returned goods worth more than the new ones.
                        // OpcaoTrocaDevolucao returns 1 for a cash refund, 2 for a customer
                        // credit, or 0 to stop.
                        string vlrdev = lblResultado.Text;
                        vlrdev = vlrdev.Replace(".", "");
                        vlrdev = vlrdev.Replace(',', '.');
                        OpcaoTrocaDevolucao frmOpTD = new OpcaoTrocaDevolucao();
                        frmOpTD.ShowDialog();
                        if (frmOpTD.opcaoretornado == 1)//caixa
                        {
                            // A cash refund needs an open register, checked by
                            // verificarcaixaaberto, and a saldocaixa filled by buscaSaldoCaixa
                            // that is at least lblResultado; both checks run before anything is
                            // written.
                            if (!verificarcaixaaberto())
                            {
                                MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                                return;
                            }
                            buscaSaldoCaixa();
                            // VerificaCaixa fills CodigoCaixa, which the CAIXAD row and the TrocaC
                            // update below both use.
                            VerificaCaixa();
                            if (saldocaixa < decimal.Parse(lblResultado.Text))
                            {
                                MessageBox.Show("Não existe saldo suficiente para gerar a devolução");
                                return;
                            }
                            insereTroca(devolucao, venda, datamovimento, resultado, tipo);
                            if (codigotroca == 0) return;
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa ?? "");
                            comando.Parameters.AddWithValue("@DIN", vlrdev);
                            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                            comando.Parameters.AddWithValue("@CodCli", txbCodFornecedor.Text);
                            comando.Parameters.AddWithValue("@NomeCli", txbFornecedor.Text);
                            comando.Parameters.AddWithValue("@CodTrocaC", codigotroca.ToString());
                            // The refund is written to CAIXAD as type DEVOLUCAO with the amount in
                            // DIN, tied to the exchange by CodTrocaC and to the register by
                            // CodCaixaC.
                            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodCli, NomeCli, DataHora, CodTrocaC) VALUES (@CodCaixaC" +
                                ", 'DEVOLUCAO', @DIN, @Terminal, @CodCli, @NomeCli, getdate(), @CodTrocaC)";
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();

                            //atualiza   a tabela troca com o caixad
                            conn.desconectar();
                            conn.conectar();
                            // Links the exchange header to the register that paid out the refund.
                            comando.CommandText = "update TrocaC set CodCaixaC = '" + CodigoCaixa + "' where Codigo = '" + codigotroca.ToString() + "'";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        else if (frmOpTD.opcaoretornado == 2)//gera conta a paagar
                        {
                            insereTroca(devolucao, venda, datamovimento, resultado, tipo);
                            if (codigotroca == 0) return;
                            // The credit is stored as a negative receivable: a difference of
                            // "25.00" is written as "-25.00", with DebitoCredito C, TipoPagamento
                            // CRE, parcel 1 of 1 and no payment date.
                            string valorEntoDeb = "-" + vlrdev;
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@DataMovimento", datamovimento);
                            comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                            comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                            comando.Parameters.AddWithValue("@Valor", valorEntoDeb);
                            comando.Parameters.AddWithValue("@Observacao", "CRÉDITO DA TROCA: " + codigotroca.ToString());
                            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                            comando.Parameters.AddWithValue("@CodTrocaC", codigotroca.ToString());
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, " +
                                "CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento," +
                                " CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DebitoCredito, CodTrocaC) " +
                                "VALUES ('1','VENDA', @DataMovimento, @DataMovimento, " +
                                "@CodCliente, @NomeCliente, @Valor" +
                                ", '1', '1', @Observacao, null, null, 'CRE', @CodEmp,  getdate(), @Usuario, 'C', @CodTrocaC)";
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();

                        }
                        else if (frmOpTD.opcaoretornado == 0)
                        {
                            // Choosing 0 leaves the method before insereTroca, so nothing at all
                            // is written.
                            return;
                        }
                        // No sale exists on the refund paths, so the stock movements carry sale
                        // code 0 along with codigotroca.
                        InsereEstoqueEntra(0);
                        InsereEstoqueSai(0);
                        impressaocrediario("0", codigotroca.ToString(), 0);
                        LimpaTela();
                        valortotalvenda = 0m;
                    }
                    else
                    {

                        // With equal totals, only the exchange, its item rows and its stock moves
                        // are recorded, with no payment, cash row or receivable.
                        insereTroca(devolucao, venda, datamovimento, resultado, tipo);
                        if (codigotroca == 0) return;

                        InsereEstoqueEntra(0);
                        InsereEstoqueSai(0);
                        impressaocrediario("0", codigotroca.ToString(), 0);
                        LimpaTela();
                        valortotalvenda = 0m;
                    }

                }
                else
                {
                    MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }


        /// <summary>
        /// Inserts the TrocaC header, reads its code back from the insert and writes the
        /// returned and sold item rows under it. If the header insert fails, the method returns
        /// before the item rows with codigotroca still 0, and the caller stops.
        /// </summary>
        private void insereTroca(string totaldevolucao, string totalvenda, string datamovimento, string totaltroca, string tipo)
        {
            try
            {
                conn.desconectar();
                conn.conectar();
                // Parameters left on the shared command by earlier statements are dropped before
                // this insert's own are added.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodCliente", txbCodFornecedor.Text);
                comando.Parameters.AddWithValue("@NomeCliente", txbFornecedor.Text);
                // Null arguments are passed as empty strings.
                comando.Parameters.AddWithValue("@TotalDevolucao", totaldevolucao ?? "");
                comando.Parameters.AddWithValue("@TotalVenda", totalvenda ?? "");
                comando.Parameters.AddWithValue("@DataMovimento", datamovimento ?? "");
                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                comando.Parameters.AddWithValue("@NomeVendedor", txbNomeVendedor.Text);
                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                comando.Parameters.AddWithValue("@TotalTroca", totaltroca ?? "");
                comando.Parameters.AddWithValue("@TipoTroca", tipo ?? "");
                comando.CommandText = "INSERT INTO TrocaC(CodCliente, NomeCliente, " +
                    "TotalDevolucao, TotalVenda, DataMovimento,  CodEmp, CodVendedor, NomeVendedor, DataHoraUltimaGravacao, UsuarioUltimaGravacao" +
                    ", TotalTroca, TipoTroca) VALUES (@CodCliente" +
                    ", @NomeCliente, @TotalDevolucao, @TotalVenda, @DataMovimento, @CodEmp, " +
                    "@CodVendedor, @NomeVendedor, getdate(), @Usuario, @TotalTroca, @TipoTroca); select SCOPE_IDENTITY()";
                // The numeric identity returned by SCOPE_IDENTITY becomes the int kept in
                // codigotroca and shown in txbTroca.
                codigotroca = Convert.ToInt32(comando.ExecuteScalar());
                txbTroca.Text = codigotroca.ToString();
                comando.Parameters.Clear();
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // codigotroca is set by the insert above, before InsereTrocaD and InsereTrocaV, because
            // they use it as the foreign key.

            InsereTrocaD();
            InsereTrocaV();
        }
    }
}
