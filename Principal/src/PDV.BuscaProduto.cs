/*
 * Handles the product box of the sale screen. On Enter it turns the typed text into a product
 * code, by scale barcode, EAN, numeric code, description search or a "$" tab code. It then prices
 * the product, checks stock, empty bottles and scale weight, and records the item both in the
 * VendaD table and in the dgvProdutoaa grid. The first item of a sale also creates the VendaC
 * header, whose number stays in txbVenda and ties every later item to it. After each item, stored
 * per-item discounts are zeroed, totals are recomputed and, when enabled, automatic discounts are
 * applied again. The remaining handlers switch price tables, open the cash drawer, pick pending
 * tabs, and close or resize the window.
 */
using ACBrLib.BAL;
using ACBrLib.Core.NFe;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using Centralizador;
using MercadoPago;
using MetroFramework;
using Principal.Aplicacoes;
using Principal.Aplic_Busca;
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Principal
{
    public partial class PDV : Form
    {
        /// <summary>
        /// Drives the whole item-entry flow from the product box. ESC either clears a waiting sale
        /// or asks to leave. F12 or the numpad multiply key calls calculaQuantidade. Enter resolves
        /// a product code, picks its price, asks for any extra input (price, chilled option,
        /// weight), writes the item and refreshes totals. A recorded item clears the box and resets
        /// the quantity to 1,000, and any exception ends in a message box showing its text.
        /// </summary>
        private void txbProduto_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                //27 - ESC
                if (e.KeyValue.Equals(27))
                {
                    // With a sale number present and pdVendaEspera set to "S", ESC only clears the
                    // screen through LimpaTela and skips the exit question.
                    if (txbVenda.Text != "")
                    {
                        if (pdVendaEspera == "S")
                        {
                            LimpaTela();
                            return;
                        }
                    }

                    // Only the Yes button closes the form; the dialog result is compared by its
                    // name in upper case.
                    if (MessageBox.Show("Confirma Saída do PDV?", "PDV", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES") { Close(); }
                }

                // txbProduto_KeyPress also suppresses the Enter and * characters. Stripping them
                // here covers any that still reach the text, and writing the cleaned value back
                // makes every later read of txbProduto.Text see the same string.
                string cod = txbProduto.Text;

                cod = cod.Replace("\n", "");
                cod = cod.Replace("\r", "");
                cod = cod.Replace("*", "");

                txbProduto.Text = cod;

                // An empty box ends the handler here, which also guarantees that the character at
                // index 0 read further down exists.
                if (cod == "") { return; }



                //aplica multiplicação para aumentar a quantidade, 123 == F12, e * do numpad na caixa de produto
                if (e.KeyValue.Equals(123) || e.KeyCode == Keys.Multiply)
                    calculaQuantidade();


                // Besides the quantity keys above, Enter is the only key that looks up and records
                // a product; other keys stop after the cleanup.
                if (e.KeyCode == Keys.Return)
                {


                    // Hides the image and change panels left from the previous item or sale before
                    // the new lookup.
                    panelImagemProduto.Visible = false;
                    lblTrocoFinal.Visible = false;
                    panelTroco.Visible = false;


                    // Asks for the buyer's document only on the first item of a sale (empty grid),
                    // when pedirclientepdv is "N" and controlavendacpf is "S". The shared
                    // codigoclientepdv and nomeclientepdv are reset first, so a value left from an
                    // earlier sale cannot be taken as the answer. A code of 0 after the dialog
                    // means no client was chosen, and the client boxes keep their text.
                    if (pedirclientepdv == "N" && controlavendacpf == "S" && dgvProdutoaa.RowCount == 0)
                    {
                        parametros.codigoclientepdv = 0;
                        parametros.nomeclientepdv = "";

                        CPFFinalVendaPDV form = new CPFFinalVendaPDV();
                        form.ShowDialog();

                        txbNomeClienteInivioVendas.Enabled = true;
                        if (parametros.codigoclientepdv != 0)
                        {
                            txbCodClienteInicioVendas.Text = parametros.codigoclientepdv.ToString();
                            txbNomeClienteInivioVendas.Text = parametros.nomeclientepdv;

                        }
                    }




                    // codProduto stays 0 until one of the lookups below finds an active product
                    // priced for the current company. novocodigocomanda is reset so a normal item
                    // is recorded with tab code 0.
                    int codProduto = 0;
                    novocodigocomanda = 0;

                    // A leading "$" marks a tab code, and a lone "$" is rejected. Otherwise, when
                    // fechavendaconsumer is "N", geraprodutoscomanda loads the tab's items, but
                    // only while the grid is empty so tab items are not mixed into a sale in
                    // progress.
                    bool primeiroCaracterDolar = txbProduto.Text.ToCharArray()[0].ToString() == "$";
                    if (primeiroCaracterDolar)
                    {
                        string codComanda = txbProduto.Text;

                        if (codComanda.Length == 1)
                        {
                            MessageBox.Show("Produto não encontrado");
                            return;
                        }
                        if (fechavendaconsumer == "N")
                        {
                            if (dgvProdutoaa.Rows.Count > 0)
                            {
                                MessageBox.Show("Só pode finalizar comanda sem vendas em andamento");
                                return;
                            }

                            geraprodutoscomanda();
                            return;
                        }
                        else
                        {
                            // For any other fechavendaconsumer value only this message is shown.
                            // The handler then goes on with the "$" text, which fails the digit
                            // test below and is searched as a description.
                            MessageBox.Show("PDV não configurado para fechamento de consumer!");
                        }
                    }


                    // promocao turns "S" when a promotion price applies. The variables below
                    // receive the price, quantity, description, unit and cost that
                    // buscaprodutobalanca reads from a scale barcode.
                    promocao = "N";
                    bool buscoupelobalanca = false;

                    decimal valorvendabalanca = 0;
                    decimal buscaprecobalanca = 0;
                    decimal buscaquantidade = 0;

                    string buscadescricaobalanca = "";
                    string buscaunidadebalanca = "";
                    decimal buscacustopbalanca = 0;


                    // Text starting with a digit is treated as a code (internal, EAN or scale
                    // barcode), and anything else is searched by description. A comma or dot in a
                    // code makes it invalid.
                    if (Char.IsDigit(txbProduto.Text[0]))
                    {
                        //verifica se tem pontuação 
                        if (txbProduto.Text.Contains(",") || txbProduto.Text.Contains("."))
                        {
                            MessageBox.Show("CÓDIGO INVÁLIDO", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Question);
                            return;
                        }

                        string codigotecladoshift = txbProduto.Text;


                        //se começar com 2 e tiver 13 dígitos é balança
                        if (codigotecladoshift.Substring(0, 1) == "2" && codigotecladoshift.Length == 13)
                        {
                            codProduto = buscaprodutobalanca(codigotecladoshift, out valorvendabalanca, out buscaprecobalanca, out buscaquantidade, out buscadescricaobalanca, out buscaunidadebalanca, out buscacustopbalanca);
                            if (codProduto > 0)
                                buscoupelobalanca = true;


                            //é para mostrar se o peso foi validado na primeira tela.
                            if (pdUtilizaConferenciaPesoPDV == "S")
                            {
                                if (pdUtilizaBalancaPDV == "S")
                                {
                                    if (!validouPeso)
                                    {
                                        txbProduto.Focus();
                                        return;
                                    }
                                }
                            }



                        }

                        // Even after a scale barcode match, the full text is still looked up as an
                        // EAN and then as an internal code. If buscaProdutoEAN maps it to an
                        // internal code, that code is searched instead. A match here replaces
                        // codProduto, while no match keeps the code from the scale barcode.
                        string codBusca = txbProduto.Text;

                        int codigoProdutoEanInterno = buscaProd.buscaProdutoEAN(txbProduto.Text);
                        if (codigoProdutoEanInterno != 0)
                        {
                            codBusca = codigoProdutoEanInterno.ToString();
                        }

                        // codBusca is placed directly into the SQL text, so any value with a
                        // character that char.IsDigit rejects becomes "0", which finds no product.
                        // For example, "12345" is searched as is when buscaProdutoEAN returns 0.
                        if (!codBusca.All(char.IsDigit))
                            codBusca = "0";


                        conn.desconectar();
                        string selectProdutoCodigo = "SELECT prd.Codigo " +
                            "from Produto as prd " +
                            "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                            "where prd.Codigo = " + codBusca + " and Ativo = 'S' and pre.CodEmp = @codEmp";


                        SqlCommand cmdProdutoCodigo = new SqlCommand(selectProdutoCodigo, conn.conectar());
                        cmdProdutoCodigo.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                        conn.conectar();
                        SqlDataReader dtrProdutoCodigo = cmdProdutoCodigo.ExecuteReader();
                        if (dtrProdutoCodigo.HasRows)
                        {
                            // If several rows match, the code of the last row read is kept.
                            while (dtrProdutoCodigo.Read())
                            {
                                codProduto = int.Parse(dtrProdutoCodigo["Codigo"].ToString());
                            }
                        }
                        conn.desconectar();
                    }
                    else
                    {

                        // pdModeloBuscaProduto "I" searches by prefix and any other value by
                        // substring. Typing ARROZ gives the pattern "ARROZ%" in the first case and
                        // "%ARROZ%" in the second. The pattern is passed as a parameter, not
                        // placed in the SQL text.
                        string comparaPesquisa = " like @descricao ";
                        string valorPesquisa = "";
                        if (pdModeloBuscaProduto == "I")
                            valorPesquisa = txbProduto.Text + "%";
                        else
                            valorPesquisa = "%" + txbProduto.Text + "%";

                        conn.desconectar();
                        string select = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, " +
                            "REPLACE(PrecoCusto, '.', ',') as PrecoCusto, PermiteDecimal " +
                            "FROM Produto as prd " +
                            "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                             "WHERE descricao " + comparaPesquisa + " and Ativo = 'S' and pre.CodEmp = @codEmp";

                        SqlCommand cmd1 = new SqlCommand(select, conn.conectar());
                        cmd1.Parameters.AddWithValue("@descricao", valorPesquisa);
                        cmd1.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                        conn.conectar();

                        SqlDataReader dtr = cmd1.ExecuteReader();

                        // No match shows the not-found dialog, clears the box and ends the
                        // handler.
                        if (!dtr.HasRows)
                        {
                            MensagemProdutoNaoEncontradoPDV naoEncontrado = new MensagemProdutoNaoEncontradoPDV();
                            naoEncontrado.ShowDialog();
                            txbProduto.Text = "";
                            conn.desconectar();
                            return;
                        }
                        // FieldCount counts result columns, and this query selects six, so any
                        // match opens the BuscaProdutoPDV list seeded with the typed text through
                        // parametros.produtopdv. The dialog returns the chosen code in
                        // parametros.codigo. That value is reset to 0 beforehand, so if it comes
                        // back as 0 the handler ends.
                        if (dtr.FieldCount != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.produtopdv = txbProduto.Text;
                            BuscaProdutoPDV focusprodutos = new BuscaProdutoPDV(parametros.CodEmpresa);
                            focusprodutos.ShowDialog();
                            if (parametros.codigo != 0)
                                codProduto = parametros.codigo;
                            else
                                return;
                        }
                        else
                        {
                            if (dtr.Read())
                            {
                                codProduto = int.Parse(dtr["Codigo"].ToString());
                            }
                        }
                    }
                    // Reads the product's list price for the active table into the field
                    // verificaprecovenda. That value is used twice later: a zero asks the operator
                    // for a price, and a value above the final selling price adds a discount line
                    // to the grid description.
                    bool verificaproduto = false;
                    conn.desconectar();
                    string selecao = "SELECT PrecoVenda, PrecoVendaPrazo, prd.ProdutoBal from Produto as prd " +
                        "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                        "where prd.Codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codEmp";

                    SqlCommand cmd11 = new SqlCommand(selecao, conn.conectar());
                    cmd11.Parameters.AddWithValue("@codigo", codProduto.ToString());
                    cmd11.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                    conn.conectar();

                    SqlDataReader dtrProd = cmd11.ExecuteReader();

                    if (dtrProd.HasRows)
                    {
                        while (dtrProd.Read())
                        {
                            // The table is chosen by comparing txbPrecoPraticado with the
                            // configured descriptions. The DescricaoPrecoPrazo text selects
                            // PrecoVendaPrazo, and anything else, including utilizaprecovistaprazo
                            // being off, selects PrecoVenda. The same rule is repeated when the
                            // selling price is taken below.
                            if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoVista") == txbPrecoPraticado.Text)
                                verificaprecovenda = decimal.Parse(dtrProd["PrecoVenda"].ToString());
                            else if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoPrazo") == txbPrecoPraticado.Text)
                                verificaprecovenda = decimal.Parse(dtrProd["PrecoVendaPrazo"].ToString());
                            else
                                verificaprecovenda = decimal.Parse(dtrProd["PrecoVenda"].ToString());
                        }
                    }


                    conn.desconectar();

                    decimal numprecoprod = 0;
                    // A product with a zero list price needs a price typed in PrecoFrente, which
                    // returns it through parametros.precovenda, and a zero result ends the
                    // handler. A typed price later replaces the table price as the item's unit
                    // price.
                    if (verificaprecovenda == 0 && codProduto > 0)
                    {
                        parametros.precovenda = 0;
                        PrecoFrente frontloja = new PrecoFrente();
                        frontloja.ShowDialog();


                        numprecoprod = decimal.Parse(parametros.precovenda.ToString());
                        if (numprecoprod == 0)
                            return;
                    }

                    conn.desconectar();

                    // Loads everything needed to record the item; column 0 is Imagem, which the
                    // image step tests with IsDBNull(0). When codProduto is 0, or the product is
                    // inactive or has no price row for the company, no row comes back and the else
                    // branch shows the not-found dialog.
                    string select1 = "SELECT prd.Imagem, prd.Codigo, prd.ProdutoBal, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, " +
                        "PrecoVendaPrazo, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, prd.EAN, CodVasilhame, TipoBalanca FROM Produto as prd " +
                        "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                        "where prd.Codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codEmp";
                    SqlCommand cmd = new SqlCommand(select1, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", codProduto.ToString());
                    cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                    conn.conectar();

                    SqlDataReader dtr2 = cmd.ExecuteReader();

                    // Posiciona no primeiro registro e verifica se existe
                    if (dtr2.Read())
                    {
                        int codigo = int.Parse(dtr2["Codigo"].ToString());
                        string descricao = dtr2["Descricao"].ToString();
                        // verificaproduto is true only for a scale product (ProdutoBal "S") whose
                        // TipoBalanca is "P".
                        if (dtr2["ProdutoBal"].ToString() == "S")
                            if (dtr2["TipoBalanca"].ToString() == "P")
                                verificaproduto = true;

                        // A live weight is read only when that holds, the scale is enabled and
                        // started, and the code did not already carry the weight. bal.LePeso is
                        // tried up to five times, with a 300 ms pause after each non-positive
                        // reading. When every reading fails the loop has slept 1.5 s in total, all
                        // on the UI thread. The weight, formatted with three decimals, becomes the
                        // quantity.
                        if (verificaproduto && pdUtilizaBalancaPDV == "S" && balancaPDVIniciada && !buscoupelobalanca)
                        {
                            decimal Peso = 0;
                            int tentativas = 0;
                            const int MAX_TENTATIVAS = 5;

                            while (tentativas < MAX_TENTATIVAS)
                            {
                                Peso = bal.LePeso(1000);

                                if (Peso > 0)
                                    break;

                                tentativas++;
                                Thread.Sleep(300);
                            }

                            // No positive reading after five tries ends the handler without
                            // recording the item.
                            if (Peso <= 0)
                            {
                                MessageBox.Show(
                                    "Falha no retorno do peso!",
                                    "Falha",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                );
                                return;
                            }

                            txbQuantidade.Text = Peso.ToString("N3");
                        }


                        // The quantity is parsed from the box with the current culture. The box is
                        // reset to "1,000" after each recorded item and can be changed by
                        // calculaQuantidade or the weight above.
                        quantidade = decimal.Parse(txbQuantidade.Text);

                        decimal precovenda = 0;
                        // From here on, the field valorvenda and precovenda hold the same unit
                        // price: valorvenda feeds the line total, and precovenda is the price
                        // stored and shown. A price typed in PrecoFrente wins over the tables.
                        if (numprecoprod > 0)
                        {
                            valorvenda = numprecoprod;
                            precovenda = numprecoprod;
                        }
                        else
                        {
                            if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoVista") == txbPrecoPraticado.Text)
                            {
                                valorvenda = decimal.Parse(dtr2["PrecoVenda"].ToString());
                                precovenda = decimal.Parse(dtr2["PrecoVenda"].ToString());
                            }
                            else if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoPrazo") == txbPrecoPraticado.Text)
                            {
                                valorvenda = decimal.Parse(dtr2["PrecoVendaPrazo"].ToString());
                                precovenda = decimal.Parse(dtr2["PrecoVendaPrazo"].ToString());
                            }
                            else
                            {
                                valorvenda = decimal.Parse(dtr2["PrecoVenda"].ToString());
                                precovenda = decimal.Parse(dtr2["PrecoVenda"].ToString());
                            }
                        }


                        // A non-zero promotion price from buscaPrecoPromocao replaces whatever
                        // price was chosen above, including a typed one, and flags the item with
                        // promocao "S".
                        VerificaPrecoPromocaoProduto verificaprecopromocao = new VerificaPrecoPromocaoProduto();
                        if (verificaprecopromocao.buscaPrecoPromocao(codigo, parametros.CodEmpresa) != 0)
                        {
                            valorvenda = decimal.Parse(verificaprecopromocao.buscaPrecoPromocao(codigo, parametros.CodEmpresa).ToString());
                            precovenda = decimal.Parse(verificaprecopromocao.buscaPrecoPromocao(codigo, parametros.CodEmpresa).ToString());
                            promocao = "S";
                        }


                        // codnfce, the product code as text, is the code stored in VendaD and in
                        // the grid.
                        string unidadeMedida = dtr2["Unidade"].ToString();
                        decimal precoCusto = decimal.Parse(dtr2["PrecoCusto"].ToString());
                        string codnfce = dtr2["Codigo"].ToString();
                        string descnfce = dtr2["Descricao"].ToString();
                        // A vasilhame code of "0" is treated as none, so the empty-bottle check
                        // below is skipped for it.
                        string codVas = dtr2["CodVasilhame"].ToString();
                        if (codVas == "0")
                            codVas = "";


                        // A non-zero chilled surcharge triggers the chilled question: a form for
                        // "T", a Yes/No box for "S", or the produtoGeladoF1 flag for "F1". When
                        // parametros.produtogelado is true, the surcharge is added to both prices
                        // and the description gets a "[*] " prefix. For example, a 5.00 item with
                        // a 0.50 surcharge is sold at 5.50.
                        if (verificaprecopromocao.buscaPrecoGelado(codigo, parametros.CodEmpresa) != 0)
                        {
                            if (tipomensagemgelado == "T")
                            {
                                ProdutoGelado form = new ProdutoGelado();
                                form.ShowDialog();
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
                                valorvenda = valorvenda + verificaprecopromocao.buscaPrecoGelado(codigo, parametros.CodEmpresa);

                                precovenda = precovenda + verificaprecopromocao.buscaPrecoGelado(codigo, parametros.CodEmpresa);

                                descricao = "[*] " + descricao;
                            }
                            // The F1 flag is used up by this item, so the next chilled product
                            // starts unchecked.
                            produtoGeladoF1 = false;
                        }

                        // estoquenegativo "N" refuses an item whose stock from est.buscarEstoque
                        // is zero or less, "A" only warns and continues, and any other value skips
                        // the check. The check compares the current stock, not the quantity being
                        // sold, against zero.
                        if (estoquenegativo == "N")
                        {
                            if (decimal.Parse(est.buscarEstoque(codigo, "")) <= 0)
                            {
                                MessageBox.Show("Produto: " + dtr2["Descricao"].ToString() + " não possui estoque, sistema configurado para não permitir a venda desse produto, verifique!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txbProduto.Focus();
                                return;
                            }
                        }
                        else if (estoquenegativo == "A" && decimal.Parse(est.buscarEstoque(codigo, "")) <= 0)
                        {
                            MessageBox.Show("AVISO: Estoque do produto: " + dtr2["Descricao"].ToString() + " zerado!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // The line total uses valorvenda: 2,500 kg at 10.00 gives 25.00.
                        decimal valortotal = valorvenda * quantidade;


                        // For a scale barcode, the values decoded from the barcode replace price,
                        // quantity, cost, description and unit, and the total is recomputed from
                        // them. The table price, promotion, chilled surcharge and typed quantity
                        // worked out above therefore do not reach the recorded item.
                        if (buscoupelobalanca)
                        {
                            precovenda = buscaprecobalanca;
                            quantidade = buscaquantidade;
                            precoCusto = buscacustopbalanca;
                            descricao = buscadescricaobalanca;
                            unidadeMedida = buscaunidadebalanca;
                            valortotal = precovenda * quantidade;
                        }


                        // In price-query mode, toggled by toolConsultaPreco, the product is only
                        // shown in ConsultaPreco and nothing is recorded. The mode turns itself
                        // off after one query. It runs after the stock and chilled steps, so their
                        // messages still appear.
                        if (panelConsultaPreco.Visible)
                        {
                            ConsultaPreco consultaMiniProduto = new ConsultaPreco(descricao, precovenda.ToString("N2"), promocao, codProduto.ToString());
                            consultaMiniProduto.ShowDialog();
                            txbProduto.Text = "";
                            panelConsultaPreco.Visible = false;
                            txbProduto.Focus();
                            conn.desconectar();
                            return;
                        }



                        // Shows the product photo when the Imagem column holds bytes. Any
                        // exception while reading or decoding it is swallowed, and the item is
                        // still recorded.
                        try
                        {
                            if (dtr2.IsDBNull(0) != true)
                            {
                                //preenche a Picturebox com a imagem que está no campo Imagem, do banco de dados.
                                byte[] img = (byte[])dtr2["Imagem"];
                                using (MemoryStream memoryStream = new MemoryStream(img))
                                {
                                    panelImagemProduto.Visible = true;
                                    panelImagemProduto.BackgroundImage = Image.FromStream(memoryStream);
                                    panelImagemProduto.BackgroundImageLayout = ImageLayout.Zoom;
                                    panelImagemProduto.BackColor = Color.White;
                                    panelImagemProduto.BringToFront();
                                }
                            }

                            else
                            {
                                panelImagemProduto.Visible = false;
                            }
                        }
                        catch { }


                        // With vasilhame control on, an item linked to a bottle code must pass
                        // vasilhame.buscaVasilhame for this quantity. A false result ends the
                        // handler before the item is written.
                        if (utilizacontrolevasilhame == "S")
                        {
                            if (codVas != "")
                            {
                                if (!vasilhame.buscaVasilhame(codVas, quantidade.ToString("N3"), parametros.CodEmpresa.ToString()))
                                {
                                    MessageBox.Show("Divergência de quantidade de vasilhames!");
                                    return;
                                }

                            }

                            txbProduto.Focus();
                        }



                        // The first item of a sale creates the VendaC header, using client "1"
                        // when no client code was filled. Its number goes into txbVenda and is
                        // used by every later insert and update of the sale.
                        if (dgvProdutoaa.RowCount == 0 && txbVenda.Text == "") //se o dataGrid estiver vazio e não tiver numero de venda   
                        {
                            string clientevenda = "1";
                            if (txbCodClienteInicioVendas.Text != "")
                                clientevenda = txbCodClienteInicioVendas.Text;

                            string numvendalocal = vendas.insereVendaC(clientevenda, txbNomeClienteInivioVendas.Text, "DIN", "0", "0", "0", parametros.CodEmpresa.ToString(), parametros.usuario, "", "0", "", "A", txbTerminal.Text, "", "");
                            txbVenda.Text = numvendalocal; //coloca o numero da venda na barra
                            // "0" means the header insert failed. The sale number box, already set
                            // to it, is emptied again so the next item creates a new header.
                            if (numvendalocal == "0")
                            {
                                MessageBox.Show("Não foi possível inserir o pedido, verifique com o suporte!");
                                txbVenda.Text = "";
                                return;
                            }
                        }



                        // Fetches the product's EAN from the EAN table to store with the item.
                        // With several EANs the last one read is kept, and with none an empty
                        // string is stored.
                        string eanProduto = "";
                        conn.desconectar();
                        string buscaEan = "SELECT EAN from EAN where CodProduto = @codProduto";

                        SqlCommand cmdEan = new SqlCommand(buscaEan, conn.conectar());
                        cmdEan.Parameters.AddWithValue("@codProduto", codnfce);

                        conn.conectar();

                        SqlDataReader dtrEan = cmdEan.ExecuteReader();
                        if (dtrEan.HasRows)
                        {
                            while (dtrEan.Read())
                            {
                                eanProduto = dtrEan["EAN"].ToString();
                            }
                        }
                        conn.desconectar();

                        // The item number iten, the quantity with four decimals and money values
                        // with two decimals are sent as formatted text. A false return shows a
                        // message and stops before the grid row is added.
                        bool retornoVendaD = vendas.insereVendaD(txbVenda.Text, codnfce, descricao, quantidade.ToString("N4"), precovenda.ToString("N2"), unidadeMedida, iten.ToString(), parametros.CodEmpresa.ToString(),
                                                 valortotal.ToString("N2"), precoCusto.ToString("N2"), "0", novocodigocomanda.ToString(), eanProduto);

                        if (!retornoVendaD)
                        {
                            MessageBox.Show("Não foi possível inserir o item, verifique com o suporte!");
                            return;
                        }

                        // When the list price read earlier is higher than the final unit price,
                        // the difference is appended to the description on a new line. For
                        // example, a list price of 10.00 and a promotion of 8.50 add "Desconto:
                        // R$" followed by 1.50 in the current number format.
                        bool ofertaatv = false;
                        //verificação para saber se é uma promoção e inserir na linha de descrição do produto
                        if (verificaprecovenda > precovenda)
                        {
                            decimal descontoFrente = verificaprecovenda - precovenda;
                            descricao = descricao + "\nDesconto: R$" + descontoFrente.ToString("N2");
                            ofertaatv = true;

                        }






                        // The fourteen values fill the grid columns in order, and other methods
                        // read them by index. Column 0 is the item, 1 the product code, 2 the
                        // description, 4 the unit price, 5 the quantity, 6 the line total, and 13
                        // the per-item discount reset by retiraDescontoProdutos.
                        int i = dgvProdutoaa.Rows.Add(iten, codnfce, descricao, unidadeMedida, precovenda.ToString("N2"),
                                                 quantidade.ToString("N4"), valortotal.ToString("N2"), precoCusto.ToString("N2"), promocao, novocodigocomanda, eanProduto, codVas, "", "0");


                        if (ofertaatv)
                        {
                            // Rows with a discount line get wrapped text and automatic row
                            // heights, so the second line of the description is visible.
                            dgvProdutoaa.Rows[i].Cells[2].Style.WrapMode = DataGridViewTriState.True;
                            dgvProdutoaa.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                        }


                        dgvProdutoaa.ClearSelection();
                        // Every new item zeroes the stored per-item discounts of the whole sale
                        // before totals are recomputed, so the automatic discount pass below
                        // starts from zero each time.
                        retiraDescontoProdutos(txbVenda.Text);

                        atualizaTotais();

                        produtoGeladoF1 = false;
                        // itenrodape counts items for the footer label, and iten is the item
                        // number for the next insert; both only grow here. The grid then scrolls
                        // to the new last row.
                        itenrodape++;
                        lblQuantidade.Text = Convert.ToString(itenrodape);
                        iten++;
                        dgvProdutoaa.FirstDisplayedScrollingRowIndex = dgvProdutoaa.RowCount - 1;



                    }
                    else
                    {
                        // Reached when the final query finds no active priced row for codProduto,
                        // which includes a code of 0 left by an unmatched numeric search.
                        MensagemProdutoNaoEncontradoPDV naoEncontrado = new MensagemProdutoNaoEncontradoPDV();
                        naoEncontrado.ShowDialog();
                        txbProduto.Text = "";
                        txbProduto.Focus();
                    }


                    // With pdCalculaDescontoAutomatico "S" and an open sale, Scanntech and
                    // progressive discounts are recalculated for the whole sale and then described
                    // by insereDescricaoDesconto. This runs after the not-found branch as well.
                    if (pdCalculaDescontoAutomatico == "S")
                    {
                        if (txbVenda.Text != "")
                        {
                            verificaDescontoScanntech(txbVenda.Text);
                            verificaDescontoProgressivo(txbVenda.Text);
                            insereDescricaoDesconto();
                        }
                    }

                    // Resets the box and the quantity for the next item; under a culture with
                    // comma decimals, "1,000" parses as 1.
                    conn.desconectar();
                    txbProduto.Text = "";
                    txbQuantidade.Text = "1,000";
                    txbProduto.Clear();

                    txbProduto.Focus();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Sets DescontoTotal to '0' on every VendaD row of the given sale and mirrors it in grid
        /// column 13. It uses the shared comando object and clears its parameters before and after,
        /// so values from other statements are not carried into this one.
        /// </summary>
        private void retiraDescontoProdutos(string codigoVendaC)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "update VendaD set DescontoTotal = '0' where CodigoVendaC = @codigoVendaC";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codigoVendaC", codigoVendaC);
            comando.ExecuteNonQuery();
            comando.Parameters.Clear();
            conn.desconectar();
            // Only the grid and VendaD change here; the caller recomputes totals afterwards.
            for (int i = 0; i < dgvProdutoaa.Rows.Count; i++)
            {
                dgvProdutoaa.Rows[i].Cells[13].Value = "0";
            }
        }

        /// <summary>
        /// Toggles price-query mode: while the panel is visible, the next Enter in the product box
        /// shows a price and records nothing.
        /// </summary>
        private void toolConsultaPreco_Click(object sender, EventArgs e)
        {
            if (panelConsultaPreco.Visible)
                panelConsultaPreco.Visible = false;
            else
                panelConsultaPreco.Visible = true;
        }



        //menu
        void abrirGavetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opening the drawer needs impressaocentralizador other than "N". When
            // pedirsenhaabrirgaveta is "S", UsuarioSenha asks for a user and password and returns
            // them in parametros, and both empty counts as cancel. The user must then hold the
            // ABRIR_GAVETA permission and be the same user who opened the register
            // (parametros.usuario).
            if (impressaocentralizador == "N")
            {
                MessageBox.Show("Para utilizar esta opção, verifique o PD: UTILIZA_IMPRESSAO_CENTRALIZADOR");
                return;
            }
            if (pedirsenhaabrirgaveta == "S")
            {
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";
                UsuarioSenha usuarioSenha = new UsuarioSenha("Abrir Gaveta");
                usuarioSenha.ShowDialog();
                string usuario = parametros.permissaousuario;
                string senha = parametros.permissaosenha;
                if (usuario == "" && senha == "")
                    return;

                buscaPermissaoUsuario permitirusuario = new buscaPermissaoUsuario();

                if (permitirusuario.permissaoUsuario("AbrirGaveta", "PERMISSAO", "ABRIR_GAVETA", usuario, senha, "VENDAS", "PERMITE ABRIR GAVETA DE DINHEIRO") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para abrir a gaveta!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (parametros.usuario != usuario)
                {
                    MessageBox.Show("Usuário digitado está divergente do usuário de abertura do caixa! Verifique");
                    return;
                }
            }

            // The drawer is opened through the POS printer held in posPrinter.
            acbr.abrirGavetaPDV(this.posPrinter);
        }

        /// <summary>
        /// Toggles the sale between the two price tables shown in txbPrecoPraticado: navy for the
        /// DescricaoPrecoVista text, cyan for DescricaoPrecoPrazo. It then reprices every item
        /// already in the grid. Nothing happens when price tables are off or the grid is empty, so
        /// the table can only be switched after the first item.
        /// </summary>
        void alterarTabelaDePreçoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (utilizaprecovistaprazo)
            {
                if (dgvProdutoaa.Rows.Count > 0)
                {
                    if (txbPrecoPraticado.Text == parametro.buscaParamentrosString("DescricaoPrecoVista"))
                    {
                        txbPrecoPraticado.Text = parametro.buscaParamentrosString("DescricaoPrecoPrazo");
                        txbPrecoPraticado.BackColor = Color.Cyan;
                        txbPrecoPraticado.ForeColor = Color.Black;
                        mudaValorTabela();

                    }
                    else
                    {
                        txbPrecoPraticado.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
                        txbPrecoPraticado.BackColor = Color.Navy;
                        txbPrecoPraticado.ForeColor = Color.White;
                        mudaValorTabela();
                    }

                }
            }
        }


        /// <summary>
        /// Reprices each grid row from the table named in txbPrecoPraticado: PrecoVenda for the
        /// cash description, PrecoVendaPrazo for the term one, and no change for other text. Each
        /// row's unit price and line total are rewritten in the grid and in its VendaD row, matched
        /// by sale, product code and item number. Totals are then recomputed once. The plain table
        /// price is used, so promotion prices and chilled surcharges set at entry are replaced.
        /// </summary>
        private void mudaValorTabela()
        {
            if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoVista") == txbPrecoPraticado.Text)
            {
                if (dgvProdutoaa.RowCount > 0)
                {
                    for (int i = 0; i < dgvProdutoaa.RowCount; i++)
                    {
                        string codigo = dgvProdutoaa.Rows[i].Cells[1].Value.ToString();
                        decimal qtd = decimal.Parse(dgvProdutoaa.Rows[i].Cells[5].Value.ToString());
                        string item = dgvProdutoaa.Rows[i].Cells[0].Value.ToString();
                        decimal precovenda = 0;
                        decimal precototal = 0;

                        conn.desconectar();
                        string busca = "SELECT isnull(PrecoVenda,0) PrecoVenda from ProdutoPreco where CodProduto = @codProduto and CodEmp = @codEmp";

                        SqlCommand cmd = new SqlCommand(busca, conn.conectar());
                        cmd.Parameters.AddWithValue("@codProduto", codigo);
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                        conn.conectar();

                        SqlDataReader dtr = cmd.ExecuteReader();

                        // isnull turns a null price into 0. If the product has no price row for
                        // the company, the grid keeps its values while the VendaD row below is
                        // updated with 0 price and total.
                        if (dtr.HasRows)
                        {
                            while (dtr.Read())
                            {
                                precovenda = decimal.Parse(dtr["PrecoVenda"].ToString());
                                precototal = precovenda * qtd;
                                dgvProdutoaa.Rows[i].Cells[4].Value = precovenda.ToString("N2");
                                dgvProdutoaa.Rows[i].Cells[6].Value = precototal.ToString("N2");
                            }
                        }


                        conn.desconectar();
                        // The N2 text becomes a dot-decimal string without group separators for
                        // the update. Under a culture with "." groups and "," decimals, 1.234,50
                        // becomes "1234.50".
                        string precoFormatado = precovenda.ToString("N2");
                        precoFormatado = precoFormatado.Replace(".", "");
                        precoFormatado = precoFormatado.Replace(',', '.');

                        string totalFormatado = precototal.ToString("N2");
                        totalFormatado = totalFormatado.Replace(".", "");
                        totalFormatado = totalFormatado.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update VendaD set PrecoVenda = @precoVenda, PrecoTotal = @precoTotal where CodigoVendaC = @codigoVendaC and CodProduto = @codProduto and Iten = @iten";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@precoVenda", precoFormatado);
                        comando.Parameters.AddWithValue("@precoTotal", totalFormatado);
                        comando.Parameters.AddWithValue("@codigoVendaC", txbVenda.Text);
                        comando.Parameters.AddWithValue("@codProduto", codigo);
                        comando.Parameters.AddWithValue("@iten", item);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                    }
                    atualizaTotais();
                }
            }
            else if (utilizaprecovistaprazo && parametro.buscaParamentrosString("DescricaoPrecoPrazo") == txbPrecoPraticado.Text)
            {
                // Same steps as the cash branch, reading PrecoVendaPrazo instead.
                if (dgvProdutoaa.RowCount > 0)
                {
                    for (int i = 0; i < dgvProdutoaa.RowCount; i++)
                    {
                        string codigo = dgvProdutoaa.Rows[i].Cells[1].Value.ToString();
                        decimal qtd = decimal.Parse(dgvProdutoaa.Rows[i].Cells[5].Value.ToString());
                        string item = dgvProdutoaa.Rows[i].Cells[0].Value.ToString();
                        decimal precovendaprazo = 0;
                        decimal precototal = 0;

                        conn.desconectar();
                        string busca = "SELECT isnull(PrecoVendaPrazo,0) PrecoVendaPrazo from ProdutoPreco where CodProduto = @codProduto and CodEmp = @codEmp";

                        SqlCommand cmd = new SqlCommand(busca, conn.conectar());
                        cmd.Parameters.AddWithValue("@codProduto", codigo);
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                        conn.conectar();

                        SqlDataReader dtr = cmd.ExecuteReader();

                        if (dtr.HasRows)
                        {
                            while (dtr.Read())
                            {
                                precovendaprazo = decimal.Parse(dtr["PrecoVendaPrazo"].ToString());
                                precototal = precovendaprazo * qtd;
                                dgvProdutoaa.Rows[i].Cells[4].Value = precovendaprazo.ToString("N2");
                                dgvProdutoaa.Rows[i].Cells[6].Value = precototal.ToString("N2");
                            }
                        }


                        conn.desconectar();
                        string precoFormatado = precovendaprazo.ToString("N2");
                        precoFormatado = precoFormatado.Replace(".", "");
                        precoFormatado = precoFormatado.Replace(',', '.');

                        string totalFormatado = precototal.ToString("N2");
                        totalFormatado = totalFormatado.Replace(".", "");
                        totalFormatado = totalFormatado.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update VendaD set PrecoVenda = @precoVenda, PrecoTotal = @precoTotal where CodigoVendaC = @codigoVendaC and CodProduto = @codProduto and Iten = @iten";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@precoVenda", precoFormatado);
                        comando.Parameters.AddWithValue("@precoTotal", totalFormatado);
                        comando.Parameters.AddWithValue("@codigoVendaC", txbVenda.Text);
                        comando.Parameters.AddWithValue("@codProduto", codigo);
                        comando.Parameters.AddWithValue("@iten", item);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();
                    }
                    atualizaTotais();
                }
            }
        }

        /// <summary>
        /// On closing, the ACBrNFe component is disposed and cleared only when
        /// impressaocentralizador is "S". The clock timer is stopped and disposed when it exists.
        /// </summary>
        private void PDV_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (impressaocentralizador == "S")
            {
                this.ACBrNFe.Dispose();
                this.ACBrNFe = null;
            }


            if (timerRelogio != null)
            {
                timerRelogio.Stop();
                timerRelogio.Dispose();
            }


        }

        /// <summary>
        /// Lets the operator pick a pending tab. The chosen formatted code is only placed in the
        /// product box, and pressing Enter there processes it like typed text. The shared value is
        /// cleared first, so an old code is not reused when nothing is picked.
        /// </summary>
        private void consultaComandasPendentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.codigocomandaformatado = "";
            PesquisaComandaPendente codigocomandaform = new PesquisaComandaPendente();
            codigocomandaform.ShowDialog();

            if (parametros.codigocomandaformatado != "")
            {
                txbProduto.Text = parametros.codigocomandaformatado;

            }

        }




        /// <summary>
        /// Marks the Enter and * characters as handled so they are not inserted into the box.
        /// KeyDown, which fires first, still sees these keys and acts on them.
        /// </summary>
        private void txbProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '*')
            {
                e.Handled = true;
            }
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Focus returns to the product box after the window change so scanning can continue.
        /// </summary>
        private void btnMinimizar_Click(object sender, EventArgs e)
        {

            this.WindowState = FormWindowState.Minimized;
            txbProduto.Focus();
        }

        /// <summary>
        /// Switches between maximized and normal and updates the button caption. A minimized window
        /// matches neither branch and is left unchanged.
        /// </summary>
        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                btnMaximizar.Text = "Maximizar";
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                btnMaximizar.Text = "Restaurar";
            }
            txbProduto.Focus();
        }

        private void txbIncentivo_TextChanged(object sender, EventArgs e)
        {

        }


    }
}
