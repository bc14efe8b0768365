/*
 * Turns each product typed or scanned into txbProduto into a priced row of either the return grid
 * or the new-sale grid. It finds the product by scale label, EAN, product code or description
 * search, then applies the price table, a typed price, promotion, chilled surcharge, stock and
 * container rules. atualizaTotais sums both grids and writes Débito, Crédito or Resultado into
 * lblResultado, and the payment menu handlers branch on that label text to finish the exchange.
 * Form fields such as iten, promocao and valorvenda, and the shared parametros object, carry state
 * between the handlers and the dialogs they open.
 */
using ACBrLib.BAL;
using ACBrLib.PosPrinter;
using Microsoft.Reporting.WinForms;
using Microsoft.Toolkit.Uwp.Notifications;
using MetroFramework.Controls;
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class TrocaPDV : Form
    {
        /// <summary>
        /// Runs on every key press in the product box. It first strips line breaks and asterisks
        /// and writes the text back, then returns at once if nothing is left, so F11, F12, Escape
        /// and Enter only act when something is typed. Enter resolves the text to a product code,
        /// works out price and quantity, and adds one row to the grid chosen by the radio buttons.
        /// </summary>
        private void txbProduto_KeyDown(object sender, KeyEventArgs e)
        {
            string SX = txbProduto.Text;
            SX = SX.Replace("\n", "");
            SX = SX.Replace("\r", "");
            SX = SX.Replace("*", "");
            txbProduto.Text = SX;

            if (SX == "")
                return;

            if (e.KeyCode == Keys.F12)
            {
                calculaQuantidade();
            }
            if (e.KeyCode == Keys.F11)
            {
                calculaQuantidade();
            }
            if (e.KeyCode == Keys.Escape)
            {
                // The dialog result is compared by its enum name in upper case, so only Yes closes
                // the form; No just shows a warning and leaves the exchange open.
                if (MessageBox.Show("Confirma Saída do PDV?", "PDV", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    Close();
                }
                else
                {
                    MessageBox.Show("Cuidado, você pode perder a venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                lblTrocoFinal.Visible = false;
                int codigoproduto = 0;
                // promocao is a form field reset for each item; it becomes "S" in
                // buscaprodutobalanca or in the promotion check below, and its value fills the
                // row's promotion column.
                promocao = "N";

                bool produtobalanca = false;
                decimal pesobalanca = 0;

                decimal quantidadebalanca = 0;
                decimal custoproduto = 0;
                decimal precoproduto = 0;
                string unidade = "";
                string descricao = "";

                //VERIFICA A BALANCA /////
                if (char.IsDigit(txbProduto.Text[0]))   //verifica se o primeiro dígito é número para continuar.
                {
                    // A leading digit sends the text down the code path (scale label, EAN or
                    // internal code); any other first character falls to the description search in
                    // the else branch.
                    string codigodigitado = txbProduto.Text;
                    // A 13-character code starting with "2" is read as a scale label. When
                    // buscaprodutobalanca finds the product, produtobalanca records that price,
                    // quantity, cost, description and unit must later come from the label instead
                    // of the product record.
                    if (codigodigitado.ToString().Substring(0, 1) == "2" && codigodigitado.Length == 13)
                    {
                        codigoproduto = buscaprodutobalanca(codigodigitado, out pesobalanca, out precoproduto, out quantidadebalanca, out descricao, out unidade, out custoproduto);
                        if (codigoproduto > 0)
                        {
                            produtobalanca = true;
                        }
                    }
                    // The code lookup runs even after a scale label matched. A nonzero result from
                    // buscaProdutoEAN replaces the search text with that code; otherwise the raw
                    // text is parsed. codigoproduto only changes when the query returns a row, so
                    // a label that matches no Codigo keeps the code found by buscaprodutobalanca.
                    string busca = txbProduto.Text;
                    int prodEan = buscaProd.buscaProdutoEAN(txbProduto.Text);
                    if (prodEan != 0)
                        busca = prodEan.ToString();
                    decimal codigobusca;
                    // If the text does not parse as an integer, TryParse leaves codigobusca at 0
                    // and the query runs with that value.
                    decimal.TryParse(busca, NumberStyles.Integer, CultureInfo.InvariantCulture, out codigobusca);
                    conn.desconectar();
                    string SC = "SELECT prd.Codigo from Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where prd.Codigo = @Codigo and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                    SqlCommand comandosql = new SqlCommand(SC, conn.conectar());
                    comandosql.Parameters.AddWithValue("@Codigo", codigobusca);
                    conn.conectar();
                    SqlDataReader resultado = comandosql.ExecuteReader();
                    if (resultado.HasRows)
                    {
                        while (resultado.Read())
                        {
                            // With several rows the loop keeps the code from the last one.
                            codigoproduto = int.Parse(resultado["Codigo"].ToString());
                        }
                    }
                    conn.desconectar();
                }
                else
                {
                    conn.desconectar();
                    // The typed text is wrapped in % so any active product of the company whose
                    // description contains it matches; prices come back with dots replaced by
                    // commas.
                    string SH = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, PermiteDecimal FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE descricao like @Descricao and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                    SqlCommand comandosql = new SqlCommand(SH, conn.conectar());
                    comandosql.Parameters.AddWithValue("@Descricao", "%" + txbProduto.Text + "%");
                    conn.conectar();
                    SqlDataReader resultado = comandosql.ExecuteReader();
                    if (!resultado.HasRows)
                    {
                        // No match clears the box and stops; nothing is added to either grid.
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbProduto.Text = "";
                        conn.desconectar();
                        return;
                    }
                    if (resultado.FieldCount != 1)
                    {
                        conn.desconectar();
                        // The search dialog is driven through parametros: produtopdv carries the
                        // typed text in and codigo carries the chosen product out. codigo is
                        // zeroed first, so closing the dialog without a choice leaves 0 and the
                        // handler returns.
                        parametros.codigo = 0;
                        parametros.produtopdv = txbProduto.Text;
                        BuscaProdutoPDV buscaProduto = new BuscaProdutoPDV(parametros.CodEmpresa);
                        buscaProduto.ShowDialog();
                        if (parametros.codigo != 0)
                            codigoproduto = parametros.codigo;
                        else
                            return;
                    }
                    else
                    {
                        if (resultado.Read())
                        {
                            codigoproduto = int.Parse(resultado["Codigo"].ToString());
                        }
                    }
                }

                bool cadastroprod = false;
                conn.desconectar();
                // This query only decides whether the product has a price. The column is picked by
                // the same rule used later for the row: with utilizaprecovistaprazo on,
                // txbPrecoPraticado is compared with the configured descriptions to choose
                // PrecoVenda or PrecoVendaPrazo; in every other case PrecoVenda.
                string SB = "SELECT PrecoVenda, PrecoVendaPrazo, prd.ProdutoBal from Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where prd.Codigo = '" + codigoproduto.ToString() + "' and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand c = new SqlCommand(SB, conn.conectar());
                conn.conectar();
                SqlDataReader Lr = c.ExecuteReader();
                if (Lr.HasRows)
                {
                    while (Lr.Read())
                    {
                        if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoVista") == txbPrecoPraticado.Text)
                            verificaprecovenda = decimal.Parse(Lr["PrecoVenda"].ToString());
                        else if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoPrazo") == txbPrecoPraticado.Text)
                            verificaprecovenda = decimal.Parse(Lr["PrecoVendaPrazo"].ToString());
                        else
                            verificaprecovenda = decimal.Parse(Lr["PrecoVenda"].ToString());
                    }
                }

                conn.desconectar();
                decimal precofrente = 0;
                // A zero price for a found product asks for one in PrecoFrente.
                // parametros.precovenda is zeroed before the dialog, so leaving it without a value
                // gives 0 and the item is dropped.
                if (verificaprecovenda == 0 && codigoproduto > 0)
                {
                    parametros.precovenda = 0;
                    PrecoFrente preco = new PrecoFrente();
                    preco.ShowDialog();
                    precofrente = decimal.Parse(parametros.precovenda.ToString());

                    if (precofrente == 0)
                        return;
                }

                conn.desconectar();
                // Main product read whose columns fill the grid row; if no row comes back, the
                // else branch near the end reports the product as not found.
                string S1 = "SELECT prd.Codigo, prd.ProdutoBal, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, PrecoVendaPrazo, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, prd.EAN, CodVasilhame FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where prd.Codigo = '" + codigoproduto.ToString() + "' and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand sm = new SqlCommand(S1, conn.conectar());
                conn.conectar();
                SqlDataReader LR = sm.ExecuteReader();
                if (LR.Read())
                {
                    int codigo = int.Parse(LR["Codigo"].ToString());
                    string descricaoprod = LR["Descricao"].ToString();
                    if (LR["ProdutoBal"].ToString() == "S")
                        cadastroprod = true;

                    decimal precoconsidera;
                    // The live scale is read only when the product is flagged ProdutoBal "S", the
                    // PDV is set to use a scale, the scale was started, and the item did not come
                    // from a printed scale label, whose quantity is already known. A weight of
                    // zero or less cancels the item.
                    if (cadastroprod && pdUtilizaBalancaPDV == "S" && balancaPDVIniciada && !produtobalanca)
                    {
                        lblLendoPeso.Visible = true;

                        decimal resultadopeso = bal.LePeso(1000);
                        if (resultadopeso <= 0)
                        {
                            MessageBox.Show("Falha no retorno do peso!", "Falha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lblLendoPeso.Visible = false;
                            return;
                        }
                        // The weight goes through txbQuantidade with three decimals and is parsed
                        // back on the next line, so quantity always comes from that box, which is
                        // reset to "1,000" after each item.
                        txbQuantidade.Text = resultadopeso.ToString("N3");
                        lblLendoPeso.Visible = false;
                    }
                    quantidade = decimal.Parse(txbQuantidade.Text);
                    precoconsidera = 0;
                    // A price typed in PrecoFrente wins over the price table. valorvenda drives
                    // the row total, while precoconsidera is the unit price shown in the row.
                    if (precofrente > 0)
                    {
                        valorvenda = precofrente;
                        precoconsidera = precofrente;
                    }
                    else
                    {
                        if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoVista") == txbPrecoPraticado.Text)
                        {
                            valorvenda = decimal.Parse(LR["PrecoVenda"].ToString());
                            precoconsidera = decimal.Parse(LR["PrecoVenda"].ToString());
                        }
                        else if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoPrazo") == txbPrecoPraticado.Text)
                        {
                            valorvenda = decimal.Parse(LR["PrecoVendaPrazo"].ToString());
                            precoconsidera = decimal.Parse(LR["PrecoVendaPrazo"].ToString());
                        }
                        else
                        {
                            valorvenda = decimal.Parse(LR["PrecoVenda"].ToString());
                            precoconsidera = decimal.Parse(LR["PrecoVenda"].ToString());
                        }
                    }
                    //PROMOCÕES E GELADO
                    VerificaPrecoPromocaoProduto verificaPromocao = new VerificaPrecoPromocaoProduto();
                    // A nonzero promotion price replaces both prices and flags the row with "S";
                    // buscaPrecoPromocao is called again for each assignment.
                    if (verificaPromocao.buscaPrecoPromocao(codigo, parametros.CodEmpresa) != 0)
                    {
                        valorvenda = verificaPromocao.buscaPrecoPromocao(codigo, parametros.CodEmpresa);
                        precoconsidera = verificaPromocao.buscaPrecoPromocao(codigo, parametros.CodEmpresa);
                        promocao = "S";
                    }
                    // A nonzero chilled surcharge asks whether the item is chilled, in the way set
                    // by tipomensagemgelado: "T" opens ProdutoGelado and reads the flag after it
                    // closes, "S" asks Yes/No, "F1" copies produtoGeladoF1. With any other value
                    // parametros.produtogelado keeps what it held before.
                    if (verificaPromocao.buscaPrecoGelado(codigo, parametros.CodEmpresa) != 0)
                    {
                        if (tipomensagemgelado == "T")
                        {
                            ProdutoGelado pGelado = new ProdutoGelado();
                            pGelado.ShowDialog();
                        }
                        else if (tipomensagemgelado == "S")
                        {
                            if (MessageBox.Show("Produto Gelado?", "Gelado", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                            {
                                parametros.produtogelado = true;
                            }
                            else
                                parametros.produtogelado = false;
                        }
                        else if (tipomensagemgelado == "F1")
                        {
                            if (produtoGeladoF1)
                                parametros.produtogelado = true;
                            else
                                parametros.produtogelado = false;
                        }

                        if (parametros.produtogelado)
                        {
                            // The surcharge is added to the price already chosen, promotion
                            // included: a promotion of 4,00 with a surcharge of 0,50 gives 4,50,
                            // and the description gets the "[*] " prefix.
                            valorvenda = valorvenda + verificaPromocao.buscaPrecoGelado(codigo, parametros.CodEmpresa);
                            precoconsidera = precoconsidera + verificaPromocao.buscaPrecoGelado(codigo, parametros.CodEmpresa);
                            descricaoprod = "[*] " + descricaoprod;
                        }
                        // produtoGeladoF1 is cleared after use so it applies to a single item; it
                        // is cleared again at the end of the handler.
                        produtoGeladoF1 = false;
                    }
                    if (estoquenegativo == "N")
                    {
                        // With "N", zero or negative stock blocks the item. With "A", the operator
                        // is only warned of it.
                        if (decimal.Parse(est.buscarEstoque(codigo, "")) <= 0)
                        {
                            MessageBox.Show("Produto: " + LR["Descricao"].ToString() + " não possui estoque, sistema configurado para não permitir a venda desse produto, verifique!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            txbProduto.Focus();
                            return;
                        }
                    }
                    else  if (estoquenegativo == "A" && decimal.Parse(est.buscarEstoque(codigo, "")) <= 0)
                        {
                            MessageBox.Show("AVISO: Estoque do produto: " + LR["Descricao"].ToString() + " zerado!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    string unidadeprod = LR["Unidade"].ToString();

                    // These values are parsed with the current culture, matching the comma
                    // decimals produced by the SQL REPLACE and by the "1,000" default quantity.
                    decimal cust = decimal.Parse(LR["PrecoCusto"].ToString());
                    string codigoProd = LR["Codigo"].ToString();
                    string eanProd = LR["EAN"].ToString();
                    // For a scale label, the unit price, quantity, cost, description and unit from
                    // buscaprodutobalanca replace those just read; a 12,50 label for a product at
                    // 25,00 per unit gives quantity 0,5.
                    if (produtobalanca)
                    {
                        precoconsidera = precoproduto;
                        quantidade = quantidadebalanca;
                        cust = custoproduto;
                        descricaoprod = descricao;
                        unidadeprod = unidade;
                        valortotal = (precoconsidera * quantidade);
                    }

                    string codigovasilhame = LR["CodVasilhame"].ToString();
                    // A container code of "0" is treated as none, so the row's container column
                    // stays empty and the container check below is skipped.
                    if (codigovasilhame == "0")
                        codigovasilhame = "";

                    // With container control on, a linked container must pass buscaVasilhame for
                    // this quantity; a false result stops before the row is added.
                    if (utilizacontrolevasilhame == "S")
                    {
                        if (codigovasilhame != "")
                        {
                            if (!vasilhame.buscaVasilhame(codigovasilhame, quantidade.ToString("N3"), parametros.CodEmpresa.ToString()))
                            {
                                MessageBox.Show("Divergência de quantidade de vasilhames!");
                                return;
                            }
                        }
                        txbProduto.Focus();
                    }

                    // The row total is valorvenda times quantidade, e.g. 4,50 × 2,000 = 9,00.
                    // valortotalvenda accumulates every row total, whichever grid receives the
                    // row.
                    valortotal = (valorvenda * quantidade);
                    valortotalvenda = valortotal + valortotalvenda;

                    // The radio buttons choose the grid: dgvDevolucao for returned items, dgvVenda
                    // for new ones. Both take the same column order, with the total in column 6,
                    // which atualizaTotais sums. iten numbers rows across both grids; with neither
                    // radio checked no row is added.
                    if (radioDevolucao.Checked)
                    {
                        dgvDevolucao.Rows.Add(iten, codigoProd, descricaoprod, unidadeprod, precoconsidera.ToString("N2"), quantidade.ToString("N3"), valortotal.ToString("N2"), cust.ToString("N2"), promocao.ToString(), novocodigocomanda, eanProd, codigovasilhame);
                        dgvDevolucao.ClearSelection();
                        txbValorUnitario.Text = precoconsidera.ToString("N2");
                        txbValorTotal.Text = valortotal.ToString("N2");
                        itenrodape = itenrodape + 1;
                        iten = iten + 1;
                        // Scrolls the grid so the newly added last row is visible.
                        dgvDevolucao.FirstDisplayedScrollingRowIndex = dgvDevolucao.RowCount - 1;
                    }
                    else if (radioNovaVenda.Checked)
                    {
                        dgvVenda.Rows.Add(iten, codigoProd, descricaoprod, unidadeprod, precoconsidera.ToString("N2"), quantidade.ToString("N3"), valortotal.ToString("N2"), cust.ToString("N2"), promocao.ToString(), novocodigocomanda, eanProd, codigovasilhame);
                        dgvVenda.ClearSelection();
                        txbValorUnitario.Text = precoconsidera.ToString("N2");
                        txbValorTotal.Text = valortotal.ToString("N2");
                        itenrodape = itenrodape + 1;
                        iten = iten + 1;
                        dgvVenda.FirstDisplayedScrollingRowIndex = dgvVenda.RowCount - 1;
                    }
                }
                else
                {
                    MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbProduto.Text = "";
                    txbProduto.Focus();
                }
                // Runs whether or not a row was added: totals are recomputed and the input is
                // reset for the next item with quantity 1,000.
                atualizaTotais();
                conn.desconectar();
                produtoGeladoF1 = false;
                txbProduto.Text = "";
                txbQuantidade.Text = "1,000";
                txbProduto.Clear();
                txbProduto.Focus();
            }
        }

        //BALANÇA
        private int buscaprodutobalanca(string codigoprodutodigitado, out decimal precoencontrado, out decimal precoprodutobalanca, out decimal quantidade, out string descricaoproduto, out string unidade, out decimal custo)
        {
            // Splits a scale label: the product part starts after the leading "2" and is
            // pdQuantidadeDigitoCodigoProdutoBalanca characters long, and the price is the five
            // characters from index 7. Example: label "2123400012508" gives price text "01250",
            // then 1250, then "12,50" once a comma is inserted before the last two digits.
            string codigoproduto = codigoprodutodigitado.ToString().Substring(1, pdQuantidadeDigitoCodigoProdutoBalanca);
            string preco = codigoprodutodigitado.ToString().Substring(7, 5);
            int precoint = int.Parse(preco);
            // PadLeft(2, '0') keeps at least two digits so the comma can always be inserted: 5
            // becomes "05" and then ",05".
            string precoajustado = precoint.ToString().PadLeft(2, '0').Insert(precoint.ToString().PadLeft(2, '0').Length - 2, ",");

            conn.desconectar();
            // The product part is parsed as an integer, dropping leading zeros, and matched
            // against codigobalanca among active scale products of the current company.
            string SB = "SELECT prd.Codigo, prd.Descricao, prd.Unidade, pre.PrecoVenda, pre.PrecoCusto FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where codigobalanca = '" + int.Parse(codigoproduto).ToString() + "' and Ativo = 'S' and ProdutoBal = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand c = new SqlCommand(SB, conn.conectar());
            conn.conectar();
            SqlDataReader Lr = c.ExecuteReader();
            if (Lr.Read())
            {
                descricaoproduto = Lr["Descricao"].ToString();
                unidade = Lr["Unidade"].ToString();
                // pv is the unit price used to derive quantity, and precoprodutobalanca returns
                // the same value to the caller as the unit price. A promotion replaces both and
                // sets the form's promocao field to "S".
                decimal pv = decimal.Parse(Lr["PrecoVenda"].ToString());

                precoprodutobalanca = decimal.Parse(Lr["PrecoVenda"].ToString());

                VerificaPrecoPromocaoProduto verificaPromocao = new VerificaPrecoPromocaoProduto();
                if (verificaPromocao.buscaPrecoPromocao(int.Parse(Lr["Codigo"].ToString()), parametros.CodEmpresa) != 0)
                {
                    pv = verificaPromocao.buscaPrecoPromocao(int.Parse(Lr["Codigo"].ToString()), parametros.CodEmpresa);
                    precoprodutobalanca = verificaPromocao.buscaPrecoPromocao(int.Parse(Lr["Codigo"].ToString()), parametros.CodEmpresa);
                    promocao = "S";
                }

                custo = decimal.Parse(Lr["PrecoCusto"].ToString());
                // Quantity is the label price divided by the unit price: 12,50 ÷ 25,00 gives 0,5.
                // precoencontrado returns the label price itself, and the product code returned is
                // treated by the caller as a match when above zero.
                quantidade = decimal.Parse(precoajustado) / pv;
                precoencontrado = decimal.Parse(precoajustado);
                return int.Parse(Lr["Codigo"].ToString());
            }
            else
            {
                // No match: every out value except the label price is zeroed and 0 is returned, so
                // the caller does not treat the item as a scale item.
                conn.desconectar();
                quantidade = 0;
                precoprodutobalanca = 0;
                custo = 0;
                descricaoproduto = "";
                unidade = "";
                precoencontrado = decimal.Parse(precoajustado);
                return 0;
            }
        }

        private void TrocaPDV_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter presses as handled so the carriage return character is not passed on for
            // default handling.
            if (e.KeyChar.Equals((char)13))
            {
                e.Handled = true;
            }
        }

        private void TrocaPDV_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Totals come from the grids: column 6 of each is summed, null cells counting as 0.
        /// Returns 30,00 and new items 45,50 give Débito 15,50 on blue; returns 50,00 and items
        /// 20,00 give Crédito 30,00 on red; equal totals give "Resultado" with 0,00 on yellow. The
        /// label text is what the payment handlers read.
        /// </summary>
        private void atualizaTotais()
        {
            txbTotalDevolucao.Text = dgvDevolucao.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            txbTotalVenda.Text = dgvVenda.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            // The totals are parsed back from the N2 text just written, in the current culture.
            decimal devolucao = decimal.Parse(txbTotalDevolucao.Text);
            decimal venda = decimal.Parse(txbTotalVenda.Text);

            if (devolucao < venda)
            {
                decimal total = venda - devolucao;
                txbTotal.Text = total.ToString("N2");
                lblResultado.Text = "Débito";
                panelTotal.BackColor = System.Drawing.Color.Blue;
                lblResultado.ForeColor = System.Drawing.Color.White;
            }
            else if (devolucao > venda)
            {
                decimal total = devolucao - venda;
                txbTotal.Text = total.ToString("N2");
                lblResultado.Text = "Crédito";
                panelTotal.BackColor = System.Drawing.Color.Red;
                lblResultado.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                txbTotal.Text = "0,00";
                lblResultado.Text = "Resultado";
                panelTotal.BackColor = System.Drawing.Color.Yellow;
                lblResultado.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Settles the exchange from the menu using the lblResultado state set by atualizaTotais.
        /// Nothing happens without returned items, and returns with no new items go to
        /// geraDevolucao. Otherwise Crédito calls geraCredito, Resultado calls geraTrocaMesmoValor,
        /// and Débito opens FormaPagamentoPDV with payment code "DIN" and the difference from
        /// txbTotal.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;

            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("DIN", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    // listaPagamento is emptied after the dialog closes and refilled from the form
                    // only when finalizouPagamento is true; only then is gravaVendaPagamentos
                    // called.
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Same flow as toolStripMenuItem2_Click, opening FormaPagamentoPDV with payment code "CHV"
        /// when the result is Débito.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("CHV", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Same flow as toolStripMenuItem2_Click, opening FormaPagamentoPDV with payment code "CHP"
        /// when the result is Débito.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("CHP", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Same flow as toolStripMenuItem2_Click, opening FormaPagamentoPDV with payment code "CRC"
        /// when the result is Débito.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("CRC", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Same flow as toolStripMenuItem2_Click, opening FormaPagamentoPDV with payment code "CRD"
        /// when the result is Débito.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("CRD", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Same flow as toolStripMenuItem2_Click, opening FormaPagamentoPDV with payment code "PIX"
        /// when the result is Débito.
        /// </summary>
        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("PIX", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Same flow as toolStripMenuItem2_Click, opening FormaPagamentoPDV with payment code "TKT"
        /// when the result is Débito.
        /// </summary>
        private void ticketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(dgvDevolucao.Rows.Count > 0))
                return;
            if (dgvDevolucao.Rows.Count > 0)
            {
                if (dgvVenda.Rows.Count == 0)
                {
                    geraDevolucao();
                    return;
                }
            }

            if (lblResultado.Text == "Crédito")
            {
                geraCredito();
            }
            else if (lblResultado.Text == "Resultado")
            {
                geraTrocaMesmoValor();
            }
            else if (lblResultado.Text == "Débito")
            {
                if (dgvDevolucao.RowCount >= 1)
                {
                    FormaPagamentoPDV fp = new FormaPagamentoPDV("TKT", txbTotal.Text, txbTerminal.Text, parametros.CodEmpresa, parametros.usuario, txbVenda.Text);
                    fp.ShowDialog();
                    listaPagamento.Clear();
                    if (fp.finalizouPagamento == true)
                    {
                        listaPagamento = fp.listaPagamento;
                        gravaVendaPagamentos();
                    }
                }
                else
                {
                    MessageBox.Show("Insira um produto para finalizar a venda!");
                }
            }
        }

        /// <summary>
        /// Opens the cash drawer by sending the drawer tag to posPrinter. It is refused when
        /// impressaocentralizador is "N", and when pedirsenhaabrirgaveta is "S" a permitted user
        /// must be entered first.
        /// </summary>
        private void abrirGavetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (impressaocentralizador == "N")
            {
                MessageBox.Show("Para utilizar esta opção, verifique o PD: UTILIZA_IMPRESSAO_CENTRALIZADOR");
                return;
            }
            if (pedirsenhaabrirgaveta == "S")
            {
                // Credentials are cleared before UsuarioSenha, so a cancelled dialog leaves both
                // empty and the method returns instead of reusing earlier values.
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";
                UsuarioSenha buscaUsuario = new UsuarioSenha("Abrir Gaveta");
                buscaUsuario.ShowDialog();

                string usuario = parametros.permissaousuario;
                string senha = parametros.permissaosenha;
                if (usuario == "" && senha == "")
                    return;

                buscaPermissaoUsuario verificaUsuario = new buscaPermissaoUsuario();

                // A "N" from permissaoUsuario refuses the drawer; even with permission, the user
                // entered must equal parametros.usuario.
                if (verificaUsuario.permissaoUsuario("AbrirGaveta", "PERMISSAO", "ABRIR_GAVETA", usuario, senha, "VENDAS", "PERMITE ABRIR GAVETA DE DINHEIRO") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para abrir a gaveta!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (parametros.usuario != usuario)
                {
                    MessageBox.Show("Usuário digitado está divergente do usuário de abertura do caixa! Verifique");
                    return;
                }
            }
            posPrinter.Imprimir("<abre_gaveta>1</abre_gaveta>", false, true, true, 1);
        }

        /// <summary>
        /// Swaps txbPrecoPraticado between the DescricaoPrecoVista text on navy and the
        /// DescricaoPrecoPrazo text on cyan; txbProduto_KeyDown compares this text to choose
        /// PrecoVenda or PrecoVendaPrazo. It only acts with utilizaprecovistaprazo on and
        /// dgvDevolucao empty, and any text other than the vista description switches to vista.
        /// </summary>
        private void alterarTabelaDePreçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (utilizaprecovistaprazo)
            {
                if (dgvDevolucao.Rows.Count == 0)
                {
                    if (txbPrecoPraticado.Text == parametro.buscaParamentrosString("DescricaoPrecoVista"))
                    {
                        txbPrecoPraticado.Text = parametro.buscaParamentrosString("DescricaoPrecoPrazo");
                        txbPrecoPraticado.BackColor = Color.Cyan;
                        txbPrecoPraticado.ForeColor = Color.Black;
                    }
                    else
                    {
                        txbPrecoPraticado.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
                        txbPrecoPraticado.BackColor = Color.Navy;
                        txbPrecoPraticado.ForeColor = Color.White;
                    }
                }
            }
        }
    }
}
