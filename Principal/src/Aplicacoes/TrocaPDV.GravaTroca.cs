/*
 * Saves an exchange at the point of sale and settles its effects. geraCredito drives the flow: it
 * checks that this terminal's cash register is open for today and has enough balance, then has
 * insereTroca write the TrocaC header and its returned (TrocaD) and sold (TrocaV) lines. After
 * that it books a DEVOLUCAO cash movement, links the header to the register, posts stock leaving
 * for sold rows and entering for returned rows, shows the receipt screen, optionally prints, and
 * closes the form. Every method reads dgvVenda and dgvDevolucao by fixed cell positions and shares
 * the form's connection, command and codigotroca, so insereTroca must set codigotroca before the
 * detail and stock methods run. atualizaVendaD separately writes sale lines to VendaD, spreads the
 * returned total over them as discounts, and puts the rounding remainder on one line.
 */
using System;
using System.Windows.Forms;
using FoxLearn.License;
using System.Data.SqlClient;
using System.Linq;
using System.Drawing.Printing;
using Principal.Classes;
using Principal.Funcoes;
using System.Drawing.Imaging;
using Unimake.Unidanfe;
using Principal.Aplicacoes;


namespace Principal.Aplicacoes
{
    public partial class TrocaPDV : Form
    {
        /// <summary>
        /// Writes one VendaD line per sale-grid row under codigovenda. Each row gets a share of the
        /// returned total as DescontoTotal, in proportion to its row total. The rounding remainder
        /// is then corrected on a single line so the line discounts add up to the target. Any
        /// exception is shown in a message box and ends the method, including the one thrown when
        /// the sale total is zero.
        /// </summary>
        public void atualizaVendaD()
        {
            // Both totals are parsed straight from the text boxes with the current culture. A zero
            // sale total makes the proportion below divide by zero, and the catch reports it.
            decimal totalVenda = decimal.Parse(txbTotalVenda.Text);
            decimal totalDevolucao = decimal.Parse(txbTotalDevolucao.Text);
            conn.desconectar();
            string query = "insert into VendaD(CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal, CodigoBarras) values " +
                "(@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto, @DescontoTotal, @CodigoBarras)";
            try
            {
                conn.conectar();

                // Cell layout used throughout: 0 item number, 1 product code, 2 product name, 3
                // unit, 4 unit price, 5 quantity, 6 row total, and 7 the value stored as
                // PrecoCusto. The sale grid also holds the barcode in cell 10.
                int total = this.dgvVenda.RowCount;
                for (int i = 0; i < total; i++)
                {
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    // Grid text is made invariant by dropping the '.' grouping and turning the ','
                    // decimal into '.', so "1.234,56" becomes "1234.56". This relies on the cells
                    // being formatted with comma decimals.
                    string preco = Convert.ToString(this.dgvVenda.Rows[i].Cells[6].Value);
                    preco = preco.Replace(".", "");
                    preco = preco.Replace(',', '.');
                    string precoLiquido = Convert.ToString(this.dgvVenda.Rows[i].Cells[4].Value);
                    precoLiquido = precoLiquido.Replace(".", "");
                    precoLiquido = precoLiquido.Replace(',', '.');

                    string precoTot = Convert.ToString(this.dgvVenda.Rows[i].Cells[7].Value);
                    precoTot = precoTot.Replace(".", "");
                    precoTot = precoTot.Replace(',', '.');


                    string qtd = Convert.ToString(this.dgvVenda.Rows[i].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');

                    decimal valor = Convert.ToDecimal(this.dgvVenda.Rows[i].Cells[5].Value);
                    valor.ToString("F4", System.Globalization.CultureInfo.CurrentCulture);
                    valor.ToString("F4", System.Globalization.CultureInfo.InvariantCulture);

                    decimal valorTotal = decimal.Parse(preco, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                    // The row's share is row total × returned total ÷ sale total. Take three rows
                    // of 10,00, a sale total of 30,00 and a returned total of 10,00: each share is
                    // 3,3333…, stored rounded as 3,33. The three shares add to 9,99, and the check
                    // after the loop adds the missing 0,01 to one line.
                    decimal calculoProporcao = (valorTotal * totalDevolucao) / totalVenda;
                    decimal arredondamento = decimal.Round(calculoProporcao, 2);

                    decimal precoTotal = decimal.Parse(Convert.ToString(this.dgvVenda.Rows[i].Cells[6].Value)) - calculoProporcao;
                    decimal precoVenda = decimal.Parse(Convert.ToString(this.dgvVenda.Rows[i].Cells[4].Value)) - (calculoProporcao / decimal.Parse(this.dgvVenda.Rows[i].Cells[5].Value.ToString()));

                    decimal novoPreco = decimal.Round(precoTotal, 2);
                    decimal novoPrecoUnt = decimal.Round(precoVenda, 2);


                    // codigovenda must already identify the VendaC header these lines belong to.
                    comando.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                    comando.Parameters.AddWithValue("@CodProduto", this.dgvVenda.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", this.dgvVenda.Rows[i].Cells[2].Value);
                    // Quantity is sent as a four-decimal invariant string, so 2,5 becomes
                    // "2.5000".
                    comando.Parameters.AddWithValue("@Quantidade", valor.ToString("F4", System.Globalization.CultureInfo.InvariantCulture));
                    comando.Parameters.AddWithValue("@PrecoVenda", precoLiquido);
                    comando.Parameters.AddWithValue("@Unidade", this.dgvVenda.Rows[i].Cells[3].Value);
                    comando.Parameters.AddWithValue("@Iten", this.dgvVenda.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    comando.Parameters.AddWithValue("@PrecoTotal", preco);
                    comando.Parameters.AddWithValue("@PrecoCusto", precoTot);
                    // Only the share rounded to two places is stored. decimal.Round defaults to
                    // rounding midpoints to even.
                    comando.Parameters.AddWithValue("@DescontoTotal", arredondamento);
                    comando.Parameters.AddWithValue("@CodigoBarras", this.dgvVenda.Rows[i].Cells[10].Value);

                    comando.CommandText = query;
                    comando.ExecuteNonQuery();
                }

                // Reconciliation runs only when something was returned. It compares the sum of
                // this sale's line discounts with the returned total and moves the whole
                // difference onto one line. That line is chosen by select top 1 without an ORDER
                // BY, so it is whichever row the server returns first.
                if (totalDevolucao > 0)
                {
                    decimal descontoVendaD;
                    descontoVendaD = 0;
                    decimal descontoVendaC;
                    descontoVendaC = 0;

                    conn.desconectar();
                    // isnull inside the sum counts lines without a discount as zero.
                    string query1 = "select sum(isnull(DescontoTotal,0)) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                    conn.conectar();
                    SqlCommand cmd1 = new SqlCommand(query1, conn.conectar());
                    cmd1.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                    SqlDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        while (dr1.Read())
                        {
                            descontoVendaD = decimal.Parse(dr1["DescontoTotal"].ToString());
                        }
                    }
                    conn.desconectar();


                    // The lines fall short of the returned total, so the missing amount is added
                    // to one line, for example 10,00 − 9,99 = 0,01.
                    if (descontoVendaD < totalDevolucao)
                    {
                        decimal descontoD;
                        descontoD = 0;
                        string codigoVendaD = "";

                        decimal descontototal = totalDevolucao - descontoVendaD;

                        conn.desconectar();
                        string queryDesconto = "select top 1 Codigo, isnull(DescontoTotal,0) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                        conn.conectar();
                        SqlCommand cmd = new SqlCommand(queryDesconto, conn.conectar());
                        cmd.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                descontoD = decimal.Parse(dr["DescontoTotal"].ToString());
                                codigoVendaD = dr["Codigo"].ToString();
                            }
                        }
                        conn.desconectar();

                        // The selected line keeps its own share and absorbs the whole remainder,
                        // for example 3,33 + 0,01 = 3,34.
                        descontoD = descontoD + descontototal;

                        // N2 in a comma-decimal culture gives "1.234,56", and the two replaces
                        // turn it into "1234.56" for the parameter.
                        string novoValor = descontoD.ToString("N2");
                        novoValor = novoValor.Replace(".", "");
                        novoValor = novoValor.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        // The form-level command is reused here. Its parameters are cleared first
                        // so values left by earlier statements do not clash with these names.
                        comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal where Codigo = @Codigo";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@DescontoTotal", novoValor);
                        comando.Parameters.AddWithValue("@Codigo", codigoVendaD);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    else if (totalDevolucao < descontoVendaD)
                    {
                        decimal descontototal = descontoVendaD - totalDevolucao;
                        decimal descontoD;
                        descontoD = 0;
                        conn.desconectar();
                        string querySoma = "select SUM(isnull(DescontoTotal,0)) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                        conn.conectar();
                        SqlCommand cmdSoma = new SqlCommand(querySoma, conn.conectar());
                        cmdSoma.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                        SqlDataReader drSoma = cmdSoma.ExecuteReader();
                        if (drSoma.HasRows)
                        {
                            while (drSoma.Read())
                            {
                                descontoD = decimal.Parse(drSoma["DescontoTotal"].ToString());
                            }
                        }
                        conn.desconectar();
                        conn.desconectar();
                        // isnull makes a header without a discount read as zero.
                        string queryVendaC = "select sum(isnull(Desconto,0)) Desconto from VendaC where Codigo = @Codigo";
                        conn.conectar();
                        SqlCommand cmd = new SqlCommand(queryVendaC, conn.conectar());
                        cmd.Parameters.AddWithValue("@Codigo", codigovenda);
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                descontoVendaC = decimal.Parse(dr["Desconto"].ToString());
                            }
                        }
                        conn.desconectar();
                        // Nothing changes when the line sum already equals the header discount.
                        if (descontoD != descontoVendaC)
                        {
                            // The excess over the header discount is taken off one line. For
                            // example, lines summing 10,01 against a header of 10,00 lower that
                            // line by 0,01.
                            descontototal = descontoD - descontoVendaC;
                            decimal descontoT;
                            descontoT = 0;
                            string codigoVendaD;
                            codigoVendaD = "";
                            string query3 = "select Top 1 Codigo, isnull(DescontoTotal,0) DescontoTotal from VendaD where CodigoVendaC = @CodigoVendaC";
                            conn.conectar();
                            SqlCommand cmd3 = new SqlCommand(query3, conn.conectar());
                            cmd3.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                            SqlDataReader dr3 = cmd3.ExecuteReader();
                            if (dr3.HasRows)
                            {
                                while (dr3.Read())
                                {
                                    descontoT = decimal.Parse(dr3["DescontoTotal"].ToString());
                                    codigoVendaD = dr3["Codigo"].ToString();
                                }
                            }
                            conn.desconectar();
                            // A negative gap raises the line instead: lines at 9,99 against a
                            // header of 10,00 give −0,01, and subtracting it adds 0,01.
                            descontoD = descontoT - descontototal;

                            string novoValor = descontoD.ToString("N2");
                            novoValor = novoValor.Replace(".", "");
                            novoValor = novoValor.Replace(',', '.');

                            conn.desconectar();
                            conn.conectar();
                            comando.CommandText = "update VendaD set DescontoTotal = @DescontoTotal where Codigo = @Codigo";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@DescontoTotal", novoValor);
                            comando.Parameters.AddWithValue("@Codigo", codigoVendaD);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro");
                return;
            }
        }


        /// <summary>
        /// Books stock leaving for each sale-grid row under codigovenda, with a note naming the
        /// exchange code. Products with components delegate to the components helper with "VENDA"
        /// instead of writing a row here. The first failure is shown in a message box and ends the
        /// loop.
        /// </summary>
        public void InsereEstoque()
        {
            string query = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values" +
                 "(@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
            try
            {
                conn.conectar();
                int total = this.dgvVenda.RowCount;
                for (int i = 0; i < total; i++)
                {
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    string qtd = Convert.ToString(this.dgvVenda.Rows[i].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');
                    // Only the date part, as yyyy-MM-dd, is passed on. The time of the movement
                    // comes from getdate() in the insert.
                    string data;
                    DateTime hoje = DateTime.Now;
                    data = hoje.ToString();
                    hoje = DateTime.Now;
                    DateTime dataNova = DateTime.Parse(hoje.ToString());
                    data = dataNova.ToString("yyyy-MM-dd");
                    // The product code in cell 1 must parse as an int, otherwise the exception
                    // ends the loop. An answer of "S" sends the row to the components helper; any
                    // other answer books the product itself.
                    if (componentes.verificaSeComponentes(int.Parse(this.dgvVenda.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        componentes.insereEstoqueProdutosComponentes(int.Parse(this.dgvVenda.Rows[i].Cells[1].Value.ToString()), this.dgvVenda.Rows[i].Cells[5].Value.ToString(), codigovenda.ToString(), data, parametros.CodEmpresa, "VENDA", 0);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@CodProduto", this.dgvVenda.Rows[i].Cells[1].Value);
                        // "S" marks stock going out. The returned rows are booked with "E" by
                        // InsereEstoqueRetirada.
                        comando.Parameters.AddWithValue("@TipoMovimento", "S");
                        comando.Parameters.AddWithValue("@Quantidade", qtd);
                        comando.Parameters.AddWithValue("@Entrada", 0);
                        comando.Parameters.AddWithValue("@Venda", codigovenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        comando.Parameters.AddWithValue("@Data", data);
                        // codigotroca must already hold the exchange code, so this runs after
                        // insereTroca.
                        comando.Parameters.AddWithValue("@Observacao", "VENDA TROCA: " + codigotroca.ToString());
                        comando.Parameters.AddWithValue("@Usuario", usuario);

                        comando.CommandText = query;
                        comando.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Books a stock entry ("E") for every returned row; a product with components books the
        /// entries of its components instead.
        /// </summary>
        public void InsereEstoqueRetirada()
        {
            string query = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values" +
                 "(@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
            try
            {
                conn.conectar();
                int total = this.dgvDevolucao.RowCount;
                for (int i = 0; i < total; i++)
                {
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    // The quantity gets the same comma-to-point normalization as the other grid
                    // values.
                    string qtd = Convert.ToString(this.dgvDevolucao.Rows[i].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');
                    string data;
                    DateTime hoje = DateTime.Now;
                    data = hoje.ToString();
                    hoje = DateTime.Now;
                    DateTime dataNova = DateTime.Parse(hoje.ToString());
                    data = dataNova.ToString("yyyy-MM-dd");
                    if (componentes.verificaSeComponentes(int.Parse(this.dgvDevolucao.Rows[i].Cells[1].Value.ToString())) == "S")
                    {
                        // Returned items with components book their components back in as
                        // entries, with the same note as the rows below.
                        componentes.entradaEstoqueProdutosComponentesTroca(int.Parse(this.dgvDevolucao.Rows[i].Cells[1].Value.ToString()), this.dgvDevolucao.Rows[i].Cells[5].Value.ToString(), codigovenda.ToString(), data, parametros.CodEmpresa, "DEVOLUÇÃO TROCA: " + codigotroca.ToString(), 0);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@CodProduto", this.dgvDevolucao.Rows[i].Cells[1].Value);
                        // "E" marks stock coming back in, the opposite of the "S" rows written for
                        // sold items.
                        comando.Parameters.AddWithValue("@TipoMovimento", "E");
                        comando.Parameters.AddWithValue("@Quantidade", qtd);
                        comando.Parameters.AddWithValue("@Entrada", 0);
                        // The movement is filed under codigovenda, like the outgoing rows, while
                        // the note carries the exchange code.
                        comando.Parameters.AddWithValue("@Venda", codigovenda);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        comando.Parameters.AddWithValue("@Data", data);
                        comando.Parameters.AddWithValue("@Observacao", "DEVOLUÇÃO TROCA: " + codigotroca.ToString());
                        comando.Parameters.AddWithValue("@Usuario", usuario);

                        comando.CommandText = query;
                        comando.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Writes the exchange header, then its returned lines. Sold lines are written only when
        /// the sale grid has rows. If the header insert fails, the method returns before any detail
        /// is written and codigotroca stays 0, which the callers check.
        /// </summary>
        private void insereTroca(string totaldevolucao, string totalvenda, string datamovimento, string totaltroca, string tipo, string codigoCliente, string NomeCliente)
        {
            codigotroca = 0;
            try
            {
                conn.desconectar();
                conn.conectar();
                // SCOPE_IDENTITY returns the identity generated by this insert in the same batch,
                // so ExecuteScalar yields the new TrocaC code. The vendor code and name are fixed
                // at 0 and empty.
                comando.CommandText = "INSERT INTO TrocaC(CodCliente, NomeCliente, TotalDevolucao, TotalVenda, DataMovimento,  CodEmp, CodVendedor, NomeVendedor, DataHoraUltimaGravacao, UsuarioUltimaGravacao, TotalTroca, TipoTroca)" +
                   "VALUES (@CodCliente, @NomeCliente, @TotalDevolucao, @TotalVenda, @DataMovimento, @CodEmp, 0, '', getdate(), @UsuarioUltimaGravacao, @TotalTroca, @TipoTroca); select SCOPE_IDENTITY()";
                comando.Parameters.Clear();
                // Appending an empty string makes a null argument arrive as empty text.
                comando.Parameters.AddWithValue("@CodCliente", codigoCliente + "");
                comando.Parameters.AddWithValue("@NomeCliente", NomeCliente + "");
                comando.Parameters.AddWithValue("@TotalDevolucao", totaldevolucao + "");
                comando.Parameters.AddWithValue("@TotalVenda", totalvenda + "");
                comando.Parameters.AddWithValue("@DataMovimento", datamovimento + "");
                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                comando.Parameters.AddWithValue("@UsuarioUltimaGravacao", parametros.usuario + "");
                comando.Parameters.AddWithValue("@TotalTroca", totaltroca + "");
                comando.Parameters.AddWithValue("@TipoTroca", tipo + "");
                // Convert.ToInt32 turns the numeric identity returned by SCOPE_IDENTITY into the
                // int codigotroca.
                codigotroca = Convert.ToInt32(comando.ExecuteScalar());
                // The new exchange code is shown on the form as soon as it exists.
                txbTroca.Text = codigotroca.ToString();
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return;
            }

            // The new exchange code is read back from the insert above, before the detail rows,
            // which reference codigotroca.
            InsereTrocaD();
            if (dgvVenda.Rows.Count > 0)
                InsereTrocaV();
        }

        /// <summary>
        /// Stores each returned row under the exchange code held in codigotroca. insereTroca
        /// must have set it first.
        /// </summary>
        public void InsereTrocaD()
        {
            conn.desconectar();
            string query = "insert into TrocaD(CodTrocaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto) values " +
                "(@CodTrocaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto)";
            try
            {
                conn.conectar();

                int total = this.dgvDevolucao.RowCount;
                for (int i = 0; i < total; i++)
                {
                    // A new command is built for each row, so parameters never carry over between
                    // rows.
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    string preco = Convert.ToString(this.dgvDevolucao.Rows[i].Cells[6].Value);
                    preco = preco.Replace(".", "");
                    preco = preco.Replace(',', '.');
                    string precoLiquido = Convert.ToString(this.dgvDevolucao.Rows[i].Cells[4].Value);
                    precoLiquido = precoLiquido.Replace(".", "");
                    precoLiquido = precoLiquido.Replace(',', '.');

                    string precoTot = Convert.ToString(this.dgvDevolucao.Rows[i].Cells[7].Value);
                    precoTot = precoTot.Replace(".", "");
                    precoTot = precoTot.Replace(',', '.');

                    string qtd = Convert.ToString(this.dgvDevolucao.Rows[i].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');

                    comando.Parameters.AddWithValue("@CodTrocaC", codigotroca); 
                    comando.Parameters.AddWithValue("@CodProduto", this.dgvDevolucao.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", this.dgvDevolucao.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@Quantidade", qtd);
                    comando.Parameters.AddWithValue("@PrecoVenda", precoLiquido);
                    comando.Parameters.AddWithValue("@Unidade", this.dgvDevolucao.Rows[i].Cells[3].Value);
                    comando.Parameters.AddWithValue("@Iten", this.dgvDevolucao.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    // PrecoTotal takes the row total from cell 6, and PrecoCusto takes cell 7, in
                    // invariant text.
                    comando.Parameters.AddWithValue("@PrecoTotal", preco);
                    comando.Parameters.AddWithValue("@PrecoCusto", precoTot);

                    comando.CommandText = query;
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception erro)
            {
                // A failure stops the loop at that row and shows the message.
                MessageBox.Show(erro.Message, "Erro");
                return;
            }
        }

        /// <summary>
        /// Does for the sale grid what InsereTrocaD does for returns. Each sold row goes to TrocaV
        /// under codigotroca, with the same cell-to-column mapping and number normalization. The
        /// first failure is shown and ends the loop.
        /// </summary>
        public void InsereTrocaV()
        {
            conn.desconectar();
            string query = "insert into TrocaV(CodTrocaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto) values " +
                "(@CodTrocaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto)";
            try
            {
                conn.conectar();

                int total = this.dgvVenda.RowCount;
                for (int i = 0; i < total; i++)
                {
                    SqlCommand comando = new SqlCommand(query, conn.conectar());

                    string preco = Convert.ToString(this.dgvVenda.Rows[i].Cells[6].Value);
                    preco = preco.Replace(".", "");
                    preco = preco.Replace(',', '.');
                    string precoLiquido = Convert.ToString(this.dgvVenda.Rows[i].Cells[4].Value);
                    precoLiquido = precoLiquido.Replace(".", "");
                    precoLiquido = precoLiquido.Replace(',', '.');

                    string precoTot = Convert.ToString(this.dgvVenda.Rows[i].Cells[7].Value);
                    precoTot = precoTot.Replace(".", "");
                    precoTot = precoTot.Replace(',', '.');

                    string qtd = Convert.ToString(this.dgvVenda.Rows[i].Cells[5].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(',', '.');

                    // codigotroca comes from the TrocaC insert in insereTroca.
                    comando.Parameters.AddWithValue("@CodTrocaC", codigotroca);
                    comando.Parameters.AddWithValue("@CodProduto", this.dgvVenda.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", this.dgvVenda.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@Quantidade", qtd);
                    comando.Parameters.AddWithValue("@PrecoVenda", precoLiquido);
                    comando.Parameters.AddWithValue("@Unidade", this.dgvVenda.Rows[i].Cells[3].Value);
                    comando.Parameters.AddWithValue("@Iten", this.dgvVenda.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    comando.Parameters.AddWithValue("@PrecoTotal", preco);
                    comando.Parameters.AddWithValue("@PrecoCusto", precoTot);

                    comando.CommandText = query;
                    comando.ExecuteNonQuery();
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro");
                return;
            }
        }


        /// <summary>
        /// Completes the exchange from the form's totals and grids. Each early return happens
        /// before this method writes any cash or stock row. The early returns are a register that
        /// is closed or not dated today, a balance too low, or a header insert that failed.
        /// </summary>
        private void geraCredito()
        {
            // The exchange total is normalized to "1234.56" style, because it is sent as the DIN
            // amount of the cash movement.
            string totalTroca = txbTotal.Text;
            totalTroca = totalTroca.Replace(".", "");
            totalTroca = totalTroca.Replace(',', '.');

            string datanova;
            DateTime hoje = DateTime.Now;
            datanova = hoje.ToString();
            hoje = DateTime.Now;
            DateTime dataNova = DateTime.Parse(hoje.ToString());
            // Today's date as yyyy-MM-dd becomes the exchange's movement date.
            datanova = dataNova.ToString("yyyy-MM-dd");

            string totdevolucao = txbTotalDevolucao.Text;
            totdevolucao = totdevolucao.Replace(".", "");
            totdevolucao = totdevolucao.Replace(',', '.');
            string totvenda = txbTotalVenda.Text;
            totvenda = totvenda.Replace(".", "");
            totvenda = totvenda.Replace(',', '.');
            string tottroca = Convert.ToString(txbTotal.Text);
            tottroca = tottroca.Replace(".", "");
            tottroca = tottroca.Replace(',', '.');

            // These comparisons parse the raw text with the current culture, unlike the normalized
            // strings sent to the database.
            decimal totaldevolucao = decimal.Parse(txbTotalDevolucao.Text);
            decimal totaldavenda = decimal.Parse(txbTotalVenda.Text);

            string tipo = "";
            // tipo is "D" when the sale exceeds what was returned and "C" when the returned total
            // is larger, so returned 50,00 against a sale of 80,00 gives "D". It stays empty when
            // the two are equal.
            if (totaldevolucao < totaldavenda)
            {
                tipo = "D"; 
            }
            else if (totaldevolucao > totaldavenda)
            {
                tipo = "C";
            }

            // A register is accepted only when it is open and dated today; see
            // verificarcaixaaberto.
            if (!verificarcaixaaberto())
            {
                MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                return;
            }

            // saldocaixa is compared right after these calls. With an exchange total of 30,00 and
            // a balance of 20,00, the exchange stops here.
            buscaSaldoCaixa();
            VerificaCaixa();
            if (saldocaixa < decimal.Parse(txbTotal.Text))
            {
                MessageBox.Show("Não existe saldo suficiente para gerar a devolução");
                return;
            }

            // The header is stored under the fixed customer code "1" and name "VENDA A VISTA", the
            // same values the cash movement below uses.
            insereTroca(totdevolucao, totvenda, datanova, tottroca, tipo, "1", "VENDA A VISTA");
            // 0 means the header insert failed and its error was already shown.
            if (codigotroca == 0) return;

            conn.desconectar();
            conn.conectar();
            // The cash movement has type DEVOLUCAO, carries the exchange total in DIN, and points
            // back to the exchange through CodTrocaC.
            comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodCli, NomeCli, DataHora, CodTrocaC)" +
                "VALUES (@CodCaixaC, 'DEVOLUCAO', @DIN, @Terminal, '1', 'VENDA A VISTA', getdate(), @CodTrocaC)";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa + "");
            comando.Parameters.AddWithValue("@DIN", totalTroca);
            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text + "");
            comando.Parameters.AddWithValue("@CodTrocaC", codigotroca.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();


            conn.desconectar();
            conn.conectar();
            // The header is then linked to the register, so TrocaC and CAIXAD reference each
            // other.
            comando.CommandText = "update TrocaC set CodCaixaC = @CodCaixaC where Codigo = @Codigo";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa + "");
            comando.Parameters.AddWithValue("@Codigo", codigotroca.ToString());
            comando.ExecuteNonQuery();
            conn.desconectar();




            // Stock moves only after the header exists, because both stock methods write
            // codigotroca into their notes. Sold rows are booked out first, then returned rows are
            // booked back in.
            InsereEstoque();
            InsereEstoqueRetirada();



            // The receipt screen is modal, so printing starts only after it closes.
            ImpressaoPDV impressaoPDV = new ImpressaoPDV("0");
            impressaoPDV.ShowDialog();

            if (parametros.imprimepdv == "S")
            {
                PrintDocument p = new PrintDocument();
                // Printer name and preview choice are read from the IMPRESSORA section of the INI.
                string impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                string visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                p.PrinterSettings.PrinterName = impressora;
                p.DocumentName = "Cupom";
                // Paper height grows by 45 hundredths of an inch per line across returned rows,
                // payments and sold rows. With 2 returned, 1 payment and 3 sold lines, the height
                // is 330 + 6 × 45 = 600. With no lines or more than 1000, the printer's default
                // size is kept.
                int total = dgvDevolucao.Rows.Count + listaPagamento.Count + dgvVenda.Rows.Count;
                if (total > 0)
                {
                    if (total <= 1000)
                    {
                        p.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 330 + (total * 45));
                    }
                }
                p.PrintPage += new PrintPageEventHandler(impressaoVendaPagamentos);
                // The three print fields are cleared before the print job starts.
                pagamentoImpressao = "";
                clienteImpressao = "";
                vencimentoImpressao = "";
                // Only the exact value "Sim" opens the maximized preview. Any other value prints
                // straight to the configured printer.
                if (visualiza == "Sim")
                {
                    this.previaImpressao.Document = p;
                    this.previaImpressao.WindowState = FormWindowState.Maximized;
                    this.previaImpressao.ShowDialog();
                }
                else
                {
                    p.Print();
                }
            }


            // The sale total is reset before the form closes.
            valortotalvenda = 0;
            Close();
        }

        /// <summary>
        /// Returns true only when the terminal named in Parametros.ini, read from the current
        /// directory, has an open register (Status 'A') for this company and that register is dated
        /// today.
        /// </summary>
        private bool verificarcaixaaberto()
        {
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            string Terminal = ini.IniReadValue("CAIXA", "Terminal");
            conn.conectar();
            // count() always returns one row, so the single Read is enough; zero means no open
            // register.
            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Terminal", Terminal + "");
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            int codigo = int.Parse(dr["codigo"].ToString());
            conn.desconectar();
            if (!(codigo < 1))
            {
                conn.conectar();
                // This second query reuses the @Terminal and @CodEmp parameters still on the
                // command. Style 103 returns the date as dd/mm/yyyy. If several open registers
                // match, only the first row read is used.
                comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
                SqlDataReader dr1 = comando.ExecuteReader();
                dr1.Read();
                string dataCaixa = dr1["data"].ToString();
                conn.desconectar();

                bool result = true;

                DateTime now = DateTime.Now;
                // Both dates become ddMMyyyy integers, so the comparison is exact day equality.
                // Leading zeros drop on both sides alike, so the match is unaffected.
                int dataAtual = Convert.ToInt32(now.ToString("ddMMyyyy"));
                int dataCaixaInt = Convert.ToInt32(dataCaixa.Replace("/", ""));
                // A register opened on an earlier day counts as not open, so the exchange is
                // refused until a register for today exists.
                result = (dataCaixaInt != dataAtual) ? true : false;

                if (result)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
