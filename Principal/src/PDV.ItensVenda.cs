/*
 * Posts a point-of-sale sale held in the dgvProdutoaa grid to the database. It writes a stock exit
 * for each line, spreads the sale discount over the VendaD lines, closes the comandas the lines
 * came from, finds the terminal's open cash register and cancels single items. Every method reads
 * grid cells by fixed index: 0 is the item number, 1 the product, 4 the value sent as PrecoVenda,
 * 5 the quantity, 6 the line total, 9 the comanda and 13 an accessory value. Before numbers are
 * sent as string parameters, pt-BR text is rewritten by dropping '.' and turning ',' into '.'.
 * Database work goes through the shared conn object, opened and closed around each step, and the
 * shared comando, whose parameters are cleared before and after each use.
 */
using pix_payload_generator.net;
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Numerics;
using System.Security.Cryptography;
using System.Windows.Forms;
using Principal.Classes;
using Principal.Conexoes;
using Principal.Variaveis;
using Unimake.Unidanfe.Danfe;

namespace Principal
{
    public partial class PDV : Form
    {
        /// <summary>
        /// Writes one stock movement per grid row, tied to the sale in codigovenda and dated from
        /// txbDataAtual. Nothing is rolled back: an exception on the third row leaves the first two
        /// inserted, and the loop stops after the message is shown.
        /// </summary>
        public void InsereEstoque()
        {
            string sql = @"insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";

            try
            {
                conn.conectar();
                int numRows = dgvProdutoaa.RowCount;
                for (int i = 0; i < numRows; i++)
                {
                    // A new command is built for each row on the connection returned by
                    // conn.conectar(), so parameters never carry over from one row to the next.
                    SqlCommand insert = new SqlCommand(sql, conn.conectar());

                    String quantidade = Convert.ToString(dgvProdutoaa.Rows[i].Cells[5].Value);
                    // Turns a pt-BR quantity into invariant form, so "1.234,5" becomes "1234.5".
                    // The dot removal must come first, or the decimal point made by the second
                    // replace would be stripped as well.
                    quantidade = quantidade.Replace(".", "");
                    quantidade = quantidade.Replace(',', '.');

                    string datatool = (txbDataAtual.Text);
                    // The date text is parsed with the current culture and sent as yyyy-MM-dd, so
                    // the Data parameter does not depend on how the server orders day and month.
                    datatool = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                    // When verificaSeComponentes answers "S", the movement is handed to
                    // insereEstoqueProdutosComponentes, which gets the raw cell 5 text rather than
                    // the converted quantity, and no Estoque row is inserted here.
                    if (componentes.verificaSeComponentes(int.Parse(dgvProdutoaa.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        componentes.insereEstoqueProdutosComponentes(int.Parse(dgvProdutoaa.Rows[i].Cells[1].Value.ToString()), (dgvProdutoaa.Rows[i].Cells[5].Value).ToString(), codigovenda.ToString(), datatool, parametros.CodEmpresa, "VENDA", 0);
                    }
                    else
                    {
                        insert.Parameters.AddWithValue("@CodProduto", dgvProdutoaa.Rows[i].Cells[1].Value);
                        // Movement type "S", Entrada 0 and the sale code in Venda link this row to
                        // the sale.
                        insert.Parameters.AddWithValue("@TipoMovimento", "S");
                        insert.Parameters.AddWithValue("@Quantidade", quantidade);
                        insert.Parameters.AddWithValue("@Entrada", 0);
                        insert.Parameters.AddWithValue("@Venda", codigovenda);
                        insert.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        insert.Parameters.AddWithValue("@Data", datatool);
                        insert.Parameters.AddWithValue("@Observacao", "VENDA");
                        insert.Parameters.AddWithValue("@Usuario", parametros.usuario);

                        insert.CommandText = sql;
                        insert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Spreads the discount in lblDesconto over the VendaD lines in proportion to each line
        /// total and stores the vendor on every line. It then corrects the rounding so the stored
        /// line discounts match the sale discount. Accessory values from cell 13 are added on top
        /// of each line's share and to the VendaC discount.
        /// </summary>
        public void atualizaVendaD(int codigoVendedor)
        {
            // Both labels are parsed with the current culture. lblSubTotal divides every share, so
            // a zero subtotal throws DivideByZeroException on the first row; the catch shows it
            // and no line is updated.
            decimal vlrtotalbruto = decimal.Parse(lblSubTotal.Text);
            decimal desconto = decimal.Parse(lblDesconto.Text);

            decimal vlrtotalacessorios = 0;


            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProdutoaa.RowCount; i++)
                {
                    string vlrtotal = Convert.ToString(dgvProdutoaa.Rows[i].Cells[6].Value);
                    vlrtotal = vlrtotal.Replace(".", "");
                    vlrtotal = vlrtotal.Replace(',', '.');

                    string vlrvenda = Convert.ToString(dgvProdutoaa.Rows[i].Cells[4].Value);
                    vlrvenda = vlrvenda.Replace(".", "");
                    vlrvenda = vlrvenda.Replace(',', '.');

                    // Converter para decimal
                    decimal decimalValue = decimal.Parse(vlrtotal, CultureInfo.InvariantCulture.NumberFormat);

                    // This is the line's share of the discount. A line total of 50.00, a discount
                    // of 10.00 and a subtotal of 200.00 give 50 × 10 / 200 = 2.50. Multiplying
                    // before dividing keeps the precision of the product.
                    decimal temp = (decimalValue * desconto) / vlrtotalbruto;
                    // decimal.Round uses banker's rounding to two places, so 3.335 becomes 3.34
                    // and 3.325 becomes 3.32.
                    decimal arredondado = decimal.Round(temp, 2);

                    decimal valorTotalCalculado = decimal.Parse(Convert.ToString(dgvProdutoaa.Rows[i].Cells[6].Value)) - temp;
                    decimal precoCalculado = decimal.Parse(Convert.ToString(dgvProdutoaa.Rows[i].Cells[4].Value)) - (temp / decimal.Parse(dgvProdutoaa.Rows[i].Cells[5].Value.ToString()));

                    decimal valorTotalArred = decimal.Round(valorTotalCalculado, 2);
                    decimal precoArred = decimal.Round(precoCalculado, 2);

                    decimal vlrtotalaces = 0;
                    // An empty cell 13 means no accessory. A null cell makes ToString throw, and
                    // the catch then ends the whole update.
                    if (dgvProdutoaa.Rows[i].Cells[13].Value.ToString() != "")
                    {
                        vlrtotalaces = decimal.Parse(dgvProdutoaa.Rows[i].Cells[13].Value.ToString());

                        vlrtotalacessorios += vlrtotalaces;

                    }
                    // The accessory value joins this line's discount, so a 2.50 share with 5.00 of
                    // accessories stores 7.50.
                    arredondado += vlrtotalaces;


                    // N3 formats with the current culture. The replaces below expect '.' for
                    // groups and ',' for decimals, turning "1.234,500" into "1234.500".
                    string DescontoTotal = arredondado.ToString("N3");

                    DescontoTotal = DescontoTotal.Replace(".", "");
                    DescontoTotal = DescontoTotal.Replace(',', '.');

                    conn.desconectar();

                    conn.conectar();
                    // Each line is matched by sale code, the item number from cell 0 and the
                    // company. Price and total are written back from the grid; discount and vendor
                    // come from this method.
                    comando.CommandText = "update VendaD set PrecoVenda = @PrecoVenda, PrecoTotal = @PrecoTotal, DescontoTotal = @DescontoTotal, CodVendedor = @CodVendedor where CodigoVendaC = @CodigoVendaC and Iten = @Iten and CodEmp = @CodEmp";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@PrecoVenda", vlrvenda);
                    comando.Parameters.AddWithValue("@PrecoTotal", vlrtotal);
                    comando.Parameters.AddWithValue("@DescontoTotal", DescontoTotal);
                    comando.Parameters.AddWithValue("@CodVendedor", codigoVendedor.ToString());
                    comando.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text);
                    comando.Parameters.AddWithValue("@Iten", Convert.ToString(dgvProdutoaa.Rows[i].Cells[0].Value));
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();

                }

                // When any line has accessories, VendaC.Desconto becomes the sale discount plus
                // all accessory values, for example 10.00 + 5.00 = 15.00.
                if (vlrtotalacessorios > 0)
                {

                    decimal novoDesconto = vlrtotalacessorios + desconto;

                    string _desconto = novoDesconto.ToString("N2");

                    _desconto = _desconto.Replace(".", "");
                    _desconto = _desconto.Replace(',', '.');

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "update VendaC set Desconto = @Desconto where Codigo = @Codigo";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Desconto", _desconto);
                    comando.Parameters.AddWithValue("@Codigo", txbVenda.Text);
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();


                }


                // This is the rounding pass. Line discounts were rounded one at a time, so their
                // sum can miss the target by a few cents. The pass runs only when the sale has a
                // discount.
                if (desconto > 0)
                {
                    decimal DescontoTotal = 0;
                    decimal VendaDesconto = 0;


                    conn.desconectar();
                    // isnull counts lines with no discount as zero; the single sum row is what the
                    // loop below reads.
                    string sql = "select sum(isnull(DescontoTotal,0)) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                    conn.conectar();
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text);
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            DescontoTotal = decimal.Parse(dr["DescontoTotal"].ToString());
                        }
                    }
                    conn.desconectar();


                    // This is the shortfall case. A discount of 10.00 over three equal lines gives
                    // 3.33 each and a sum of 9.99, so the missing 0.01 is added to one line, which
                    // then holds 3.34.
                    if (DescontoTotal < (desconto + vlrtotalacessorios))
                    {

                        decimal NovoDescontoTotal = default;
                        string Codigo = "";

                        decimal diferençaValorDesconto = (desconto + vlrtotalacessorios) - DescontoTotal;

                        conn.desconectar();
                        // top 1 has no order by, so the line that gets the correction is whichever
                        // row the server returns first.
                        string sql1 = "select top 1 Codigo, isnull(DescontoTotal,0) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                        conn.conectar();
                        SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
                        cmd1.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text);
                        SqlDataReader dr1 = cmd1.ExecuteReader();
                        if (dr1.HasRows)
                        {
                            while (dr1.Read())
                            {
                                NovoDescontoTotal = decimal.Parse(dr1["DescontoTotal"].ToString());
                                Codigo = dr1["Codigo"].ToString();
                            }
                        }
                        conn.desconectar();


                        NovoDescontoTotal += diferençaValorDesconto;

                        string NovoDesconto = NovoDescontoTotal.ToString("N2");

                        NovoDesconto = NovoDesconto.Replace(".", "");
                        NovoDesconto = NovoDesconto.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal where Codigo = @Codigo";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@DescontoTotal", NovoDesconto);
                        comando.Parameters.AddWithValue("@Codigo", Codigo);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();

                    }
                    else if ((desconto + vlrtotalacessorios) < DescontoTotal)
                    {


                        // This is the excess case, where stored line discounts add up to more than
                        // discount plus accessories. The correction below compares the VendaD sum
                        // with VendaC.Desconto rather than with the label value.
                        decimal DescontoCalculado = DescontoTotal - desconto;

                        decimal novodescontin = 0;


                        conn.desconectar();
                        string sql4 = "select SUM(isnull(DescontoTotal,0)) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                        conn.conectar();
                        SqlCommand cmd4 = new SqlCommand(sql4, conn.conectar());
                        cmd4.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text.ToString());
                        SqlDataReader dr4 = cmd4.ExecuteReader();
                        if (dr4.HasRows)

                        {
                            while (dr4.Read())
                            {
                                novodescontin = decimal.Parse(dr4["DescontoTotal"].ToString());
                            }
                        }
                        conn.desconectar();
                        conn.desconectar();

                        string sql15 = "select sum(isnull(Desconto,0)) Desconto from VendaC where Codigo = @Codigo";
                        conn.conectar();
                        SqlCommand cmd15 = new SqlCommand(sql15, conn.conectar());
                        cmd15.Parameters.AddWithValue("@Codigo", txbVenda.Text.ToString());
                        SqlDataReader dr15 = cmd15.ExecuteReader();
                        if (dr15.HasRows)
                        {
                            while (dr15.Read())
                            {
                                VendaDesconto = decimal.Parse(dr15["Desconto"].ToString());
                            }
                        }


                        conn.desconectar();

                        // Only a mismatch is corrected. If the lines add up to 10.01 and
                        // VendaC.Desconto holds 10.00, DescontoCalculado is 0.01 and the top-1
                        // line drops by that much, for example from 3.34 to 3.33.
                        if (novodescontin != VendaDesconto)
                        {
                            DescontoCalculado = novodescontin - VendaDesconto;

                            decimal Dt = 0;
                            string Cd = "";

                            string sql2 = "select Top 1 Codigo, isnull(DescontoTotal,0) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                            conn.conectar();
                            SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
                            cmd2.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text.ToString());
                            SqlDataReader dr2 = cmd2.ExecuteReader();
                            if (dr2.HasRows)
                            {
                                while (dr2.Read())
                                {
                                    Dt = decimal.Parse(dr2["DescontoTotal"].ToString());
                                    Cd = dr2["Codigo"].ToString();
                                }
                            }
                            conn.desconectar();

                            novodescontin = Dt - DescontoCalculado;

                            // This value uses N2, not the N3 used for the per-line values, before
                            // the same separator rewrite.
                            string NovoDesconto = novodescontin.ToString("N2");

                            NovoDesconto = NovoDesconto.Replace(".", "");
                            NovoDesconto = NovoDesconto.Replace(',', '.');

                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal where Codigo = @Codigo";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@DescontoTotal", NovoDesconto);
                            comando.Parameters.AddWithValue("@Codigo", Cd);
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();

                        }

                    }


                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Marks the comanda of each grid line as finished; only comandas still in situation 'O'
        /// change, becoming 'L' with Finalizado 'S'. Lines from the same comanda repeat the update,
        /// and the repeats match no row because the situation is already 'L'. A null cell 9 throws
        /// inside the loop, and the catch skips the remaining lines.
        /// </summary>
        public void fechaComanda()
        {
            try
            {
                for (int i = 0; i < dgvProdutoaa.RowCount; i++)
                {
                    string comanda = (dgvProdutoaa.Rows[i].Cells[9].Value).ToString();

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "Update ComandaC set Situacao = 'L', Finalizado = 'S' where NumeroComanda = @NumeroComanda and situacao = 'O'";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@NumeroComanda", comanda);
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Looks up the open ('A') cash register for this terminal and company and stores its code
        /// in CodigoCaixa. With several open rows the last one read wins; with none, CodigoCaixa
        /// keeps its earlier value. There is no catch, so query errors reach the caller, and
        /// desconectar is called only when a row was found.
        /// </summary>
        public void VerificaCaixa()
        {
            string verCx = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            SqlCommand cmd1 = new SqlCommand(verCx, conn.conectar());
            cmd1.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            cmd1.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader drVer = cmd1.ExecuteReader();
            if (drVer.HasRows)
            {
                while (drVer.Read())
                {
                    CodigoCaixa = Convert.ToString(drVer["Codigo"]);
                }
                conn.desconectar();
            }
        }

        /// <summary>
        /// The context-menu entry runs the same cancel flow as CancelaIten.
        /// </summary>
        private void cancelaItenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CancelaIten();
        }
        /// <summary>
        /// Cancels one sale item picked in the CancelaIten dialog. It checks permission, finds the
        /// grid row by item number and refuses a cancel that would empty the sale total. It then
        /// asks vendas.cancelaIten to remove the item from the database, and only after that
        /// updates the grid and totals.
        /// </summary>
        private void CancelaIten()
        {
            // More than one row is required; with a single row only the message below is shown.
            if (dgvProdutoaa.Rows.Count > 1)
            {
                buscaPermissaoUsuario permissao = new buscaPermissaoUsuario();
                string funcao = permissao.permissaoUsuario("PermCancelarIten", "PERMISSAO", "CANCELA_ITEM", parametros.usuario, parametros.senhausuario, "VENDAS", "PERMITE CANCELAR ITENS EM UMA VENDA");


                // When the logged-in user lacks the permission, another user's credentials are
                // requested. The two parametros fields are cleared first so values from an earlier
                // prompt cannot pass the check. If both are still empty after the dialog, the
                // cancel ends silently.
                if (funcao == "N")
                {
                    parametros.permissaousuario = "";
                    parametros.permissaosenha = "";
                    UsuarioSenha frmUsuario = new UsuarioSenha("Cancela Item");
                    frmUsuario.ShowDialog();

                    string usuario1 = "";
                    string senha1 = "";

                    usuario1 = parametros.permissaousuario;
                    senha1 = parametros.permissaosenha;

                    if (usuario1 == "" && senha1 == "")
                    {
                        return;
                    }

                    // The credentials from the dialog are checked against the same permission, and
                    // a refusal stops the cancel.
                    if ((permissao.permissaoUsuario("PermCancelarIten", "PERMISSAO", "CANCELA_ITEM", usuario1, senha1, "VENDAS", "PERMITE CANCELAR ITENS EM UMA VENDA")) == "N")
                    {
                        MessageBox.Show("Usuário não encontrado ou sem permissão para cancelar iten!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                CancelaIten cancela = new CancelaIten();
                cancela.ShowDialog();

                // The dialog returns the item number through parametros.itencancelar, and it is
                // compared with cell 0 as text.
                int codigo = Convert.ToInt32(parametros.itencancelar);

                int achou = -1;

                try
                {
                    for (int i = 0; i < dgvProdutoaa.RowCount; i++)
                    {
                        // If several rows carry the same item number, achou ends on the last one,
                        // while a log entry is written for each match.
                        if (dgvProdutoaa.Rows[i].Cells[0].Value.ToString() == Convert.ToString(codigo))
                        {
                            achou = dgvProdutoaa.Rows[i].Index;

                            if (pdGravaLogCancelamentoItem == "S")
                            {
                                InsereLog gravaLog = new InsereLog();
                                gravaLog.insereLog("CANCELA ITEM VENDA: " + txbVenda.Text, "VENDA", "DELETE", dgvProdutoaa.Rows[i].Cells[1].Value.ToString() + "-" + dgvProdutoaa.Rows[i].Cells[2].Value.ToString() + " - " + DateTime.Now.ToString("dd-MM.yyyy HH:mm"));
                            }
                        }
                    }

                    // When no row matches, the totals are recalculated and nothing is removed.
                    if (achou == -1)
                    {
                        MessageBox.Show("Intem não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbProduto.Focus();
                        atualizaTotais();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The sale total is parsed with the current culture, as is the line total from
                // cell 6, which is the amount the sale loses.
                decimal valorvenda = decimal.Parse(txbValorTotalVenda.Text);
                decimal valordesconto = decimal.Parse(dgvProdutoaa.Rows[achou].Cells[6].Value.ToString());

                // The cancel is refused, before vendas.cancelaIten is called, when removing the
                // line total would leave the sale at zero or below.
                if (valorvenda - valordesconto <= 0)
                {
                    MessageBox.Show("Desconto maior que o valor da venda!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbProduto.Focus();
                    return;
                }

                // The database removal comes before any grid change, so a false result leaves the
                // grid and totals as they were.
                bool canItem = vendas.cancelaIten(txbVenda.Text, codigo.ToString(), parametros.CodEmpresa.ToString());

                if (canItem == false)
                {
                    MessageBox.Show("Não é possível cancelar o iten, verifique com o suporte!");
                    return;
                }
                else
                {
                    valorvenda -= valordesconto;

                    decimal ValSubTotal = 0;

                    ValSubTotal -= valordesconto;

                    // The row is removed by the index found above, after cell 6 of that same row
                    // has been read.
                    dgvProdutoaa.Rows.RemoveAt(achou);
                    dgvProdutoaa.ClearSelection();

                    txbValorTotalVenda.Text = valorvenda.ToString("N2");
                    lblSubTotal.Text = ValSubTotal.ToString("N2");
                    // itenrodape is the footer item count and drops by one for each cancelled row.
                    itenrodape--;
                    lblQuantidade.Text = Convert.ToString(itenrodape);

                    // retiraDescontoProdutos runs with the sale code before atualizaTotais, so the
                    // totals are recomputed after it.
                    retiraDescontoProdutos(txbVenda.Text);

                    atualizaTotais();

                    txbProduto.Focus();
                }
            }
            else
            {
                MessageBox.Show("Não é possível excluir o iten", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbProduto.Focus();
            }
        }
        public string pagamentoImpressao { get; set; }
        public string clienteImpressao { get; set; }
        public string vencimentoImpressao { get; set; }
    }
}
