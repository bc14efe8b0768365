/*
 * Handles the pricing and descriptive parts of the product form. Handlers on the cost, sale,
 * term-price and promotion boxes recompute markups and real margins and warn about negative
 * values. Leaving the cost box also asks sug for a suggested sale price built from six company
 * parameters. Description edits derive the summary, scale and consumer texts, can block duplicate
 * descriptions, and can request an AI fiscal suggestion; if the user accepts it, its text fills
 * the tax code, NCM and CEST. The EAN and NCM boxes query the database through conn, calling
 * desconectar before each command, while limpatela resets the fields and the per-product state
 * strings to their defaults.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Principal
{
    public partial class Produto : Form
    {
        /// <summary>
        /// Returns the form to its blank state. Numeric boxes end as "0,00", using the comma
        /// decimal separator that the float.Parse calls elsewhere read. The price and margin boxes
        /// are emptied first and set to "0,00" further down, so the later values win. The strings
        /// cstPisCofinsAtual, codTributacaoAtual and ncmAtual are emptied as well. The code box is
        /// re-enabled and focused last, so the next keystroke goes to it.
        /// </summary>
        private void limpatela()
        {
            txbCodClassTrib.Text = "";
            txbDescricaoClassTrib.Text = "";
            txbCodCSTIBSCBS.Text = "";
            txbDescricaoCSTIBSCBS.Text = "";

            lblNCMValido.Visible = false;
            chkImprimirFicha.Checked = false;
            // The product type gets a fixed default text instead of being emptied; the unit box
            // likewise returns to UN further down.
            cmbTipoProduto.Text = "1-FINAL";
            rtbLog.Clear();
            dgvDescontoAcrescimo.Rows.Clear();
            chkEnviaForcaVendas.Checked = false;
            lblEstoqueCongelado.Visible = false;
            cmbMultiplo.Text = "2";
            txbDescontoMultiplo.Text = "0,00";
            txbDiasValidade.Text = "0";
            txbCEST.Text = "";
            txbCodProdutoANP.Text = "";
            txbDescricaoProdutoANP.Text = "";
            txbDataUltimaEntrada.Text = "";
            cstPisCofinsAtual = "";
            txbFornecedorUltimaEntrada.Text = "";
            txbCustoUltimaEntrada.Text = "";
            txbUsuarioUltimaEntrada.Text = "";
            codTributacaoAtual = "";
            ncmAtual = "";
            lblInformacoesSefaz.Visible = false;
            txbCodVasilhame.Text = "";
            txbMediaVendas.Text = "";
            txbQuantidadeEmbalagem.Text = "0,00";
            txbNomeVasilhame.Text = "";
            txbLinkImagem.Text = "";
            txbCodPontoImpressao.Text = "";
            txbNomePontoImpressao.Text = "";
            picImagemProduto.Image = null;
            txbEstoqueMinimo.Text = "0,00";
            txbEstoqueMaximo.Text = "0,00";
            txbCodFabricante.Text = "";
            txbDescricaoCompleta.Text = "";
            txbCodFamilia.Text = "";
            txbNomeFamilia.Text = "";
            txbProd.Text = "";
            toolUsuariodata.Text = "";
            // cmbCSTPISCOFINS goes back to the value held in cstpiscofinspadrao instead of being
            // emptied.
            cmbCSTPISCOFINS.Text = cstpiscofinspadrao;
            chkUsoContinuo.Checked = false;
            txbDiasUsoContinuo.Text = "";
            txbCodPromocao.Text = "";
            dgvEAN.Rows.Clear();
            chkBotaoConsumer.Checked = false;
            // Disabled together with unchecking chkDiferenciaGelado, the same state
            // chkDiferenciaGelado_Click_1 sets on uncheck.
            txbPrecoDiferenciaGelado.Enabled = false;
            txbPrecoDiferenciaGelado.Text = "0,00";
            chkDiferenciaGelado.Checked = false;
            tabProduto.SelectedTab = tabGerais;
            txbDescricaoBalanca.Text = "";
            txbCodigo.Text = "";
            txbEAN.Text = "";
            txbDescricao.Text = "";
            txbCodSecao.Text = "";
            txbSecao.Text = "";
            txbUnidade.Text = "UN";
            txbEstoque.Text = "";
            txbPrecoCusto.Text = "";
            txbPrecoVenda.Text = "";
            txbNCM.Text = "";
            txbDescricaoNCM.Text = "";
            txbCodTributacao.Text = "";
            txbNomeTributacao.Text = "";
            chkProdutoBalanca.Checked = false;
            txbCodigoBal.Text = "";
            txbMargem.Text = "";
            radioPeso.Checked = true;
            chkInativo.Checked = false;
            chkPermiteDecimal.Checked = false;
            txbDataInicialPromocao.Text = "";
            txbDataFinalPromocao.Text = "";
            txbPrecoPromocao.Text = "";
            // Stock stays disabled here; atualizaInformacoesDescricao enables it only while the
            // code box is empty.
            txbEstoque.Enabled = false;
            txbPrecoPrazo.Text = "";
            txbMargemPrazo.Text = "";
            txbDescricaoResumida.Text = "";
            txbMargemRealVenda.Text = "0,00";
            txbMargemRealVendaPrazo.Text = "0,00";
            txbPrecoCusto.Text = "0,00";
            txbPrecoVenda.Text = "0,00";
            txbMargem.Text = "0,00";
            txbPrecoPrazo.Text = "0,00";
            txbMargemPrazo.Text = "0,00";
            txbPrecoPromocao.Text = "0,00";
            txbDescricaoConsumer.Text = "";
            txbCorredor.Text = "";
            txbPrateleira.Text = "";
            txbCodigo.Enabled = true;

            txbCodigo.Focus();
        }

        /// <summary>
        /// Recomputes four percentages from cost, txbPrecoVenda and txbPrecoPrazo. Two are markups
        /// over cost, written to txbMargem and txbMargemPrazo. The other two are margins over the
        /// selling price, suffixed with " %", written to the two real-margin boxes. Example: cost
        /// 10,00 and sale 15,00 give a markup of (15-10)/10*100 = 50,00 and a real margin of
        /// (15-10)/15*100 = 33,33 %. Any parse failure is swallowed, so boxes after the failing
        /// step keep their old text.
        /// </summary>
        private void margemLucro()
        {
            try
            {
                // Blank price boxes become "0,00" so the float.Parse calls below always have a
                // number to read.
                if (txbPrecoCusto.Text == "")
                    txbPrecoCusto.Text = "0,00";
                if (txbPrecoVenda.Text == "")
                    txbPrecoVenda.Text = "0,00";
                if (txbPrecoPrazo.Text == "")
                    txbPrecoPrazo.Text = "0,00";

                // validapreco only warns and moves focus on a negative value; the calculation
                // below carries on regardless.
                validapreco(txbPrecoVenda.Text, txbPrecoVenda);
                validapreco(txbPrecoCusto.Text, txbPrecoCusto);
                validapreco(txbPrecoPrazo.Text, txbPrecoPrazo);

                // A cost of exactly "0,00" would make the markup divide by zero, so the markup is
                // fixed at 100,00 and nothing else is recalculated; the real-margin boxes keep
                // their previous text.
                if (txbPrecoCusto.Text == "0,00")
                {
                    txbMargem.Text = "100,00";
                    return;
                }

                if (txbPrecoPrazo.Text == "")
                {
                    txbPrecoPrazo.Text = txbPrecoVenda.Text;
                }

                if (txbPrecoCusto.Text != "")
                {
                    var pcusto = float.Parse(txbPrecoCusto.Text);
                    var pvenda = float.Parse(txbPrecoVenda.Text);
                    var resultado = pvenda - pcusto;
                    var resultado2 = resultado / pcusto;
                    var resultado3 = resultado2 * 100;
                    // The markup is written only when the sale price is non-zero, so a zero sale
                    // price keeps the previous txbMargem text.
                    if (pvenda != 0)
                        txbMargem.Text = resultado3.ToString("N2");
                }

                if (txbPrecoCusto.Text != "" && txbPrecoPrazo.Text != "")
                {
                    var pcusto = float.Parse(txbPrecoCusto.Text);
                    var pprazo = float.Parse(txbPrecoPrazo.Text);
                    var resultado = (pprazo - pcusto);
                    var resultado2 = resultado / pcusto;
                    var resultado3 = resultado2 * 100;
                    txbMargemPrazo.Text = resultado3.ToString("N2");
                }

                if (txbPrecoCusto.Text != "" && txbPrecoVenda.Text != "")
                {
                    var pcusto = float.Parse(txbPrecoCusto.Text);
                    var pvenda = float.Parse(txbPrecoVenda.Text);
                    var resultado = (pvenda - pcusto);
                    // Unlike the markup above, this divides by the sale price, giving the share of
                    // the price that is profit.
                    var resultado2 = resultado / pvenda;
                    var resultado3 = resultado2 * 100;
                    txbMargemRealVenda.Text = resultado3.ToString("N2") + " %";
                }

                if (txbPrecoCusto.Text != "" && txbPrecoPrazo.Text != "")
                {
                    var pcusto = float.Parse(txbPrecoCusto.Text);
                    var pprazo = float.Parse(txbPrecoPrazo.Text);
                    var resultado = pprazo - pcusto;
                    var resultado2 = resultado / pprazo;
                    var resultado3 = resultado2 * 100;
                    txbMargemRealVendaPrazo.Text = resultado3.ToString("N2") + " %";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inverse of the markup: sale = cost + cost * margin / 100, written to txbPrecoVenda.
        /// Example: cost 10,00 and margin 50 give 10 + 10 * 0,5 = 15,00. A margin that fails to
        /// parse leaves the sale price unchanged, because the exception is swallowed.
        /// </summary>
        private void calculaVendaMargem()
        {
            try
            {
                if (txbPrecoCusto.Text == "")
                    txbPrecoCusto.Text = "0,00";
                if (txbPrecoVenda.Text == "")
                    txbPrecoVenda.Text = "0,00";
                if (txbPrecoPrazo.Text == "")
                    txbPrecoPrazo.Text = "0,00";
                if (txbMargem.Text == "")
                    txbMargem.Text = "0,00";

                validapreco(txbPrecoVenda.Text, txbPrecoVenda);
                validapreco(txbPrecoCusto.Text, txbPrecoCusto);
                validapreco(txbPrecoPrazo.Text, txbPrecoPrazo);

                var pcusto = float.Parse(txbPrecoCusto.Text);
                var pmargem = float.Parse(txbMargem.Text);

                var resultado = pcusto + (pcusto * (pmargem / 100));
                txbPrecoVenda.Text = resultado.ToString("N2");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same formula as calculaVendaMargem, but reading txbMargemPrazo and writing
        /// txbPrecoPrazo; for example, cost 8,00 with 25 gives 8 + 2 = 10,00.
        /// </summary>
        private void calculaVendaPrazoMargem()
        {
            try
            {
                if (txbPrecoCusto.Text == "")
                    txbPrecoCusto.Text = "0,00";
                if (txbPrecoVenda.Text == "")
                    txbPrecoVenda.Text = "0,00";
                if (txbPrecoPrazo.Text == "")
                    txbPrecoPrazo.Text = "0,00";
                if (txbMargemPrazo.Text == "")
                    txbMargemPrazo.Text = "0,00";

                validapreco(txbPrecoVenda.Text, txbPrecoVenda);
                validapreco(txbPrecoCusto.Text, txbPrecoCusto);
                validapreco(txbPrecoPrazo.Text, txbPrecoPrazo);

                var pcusto = float.Parse(txbPrecoCusto.Text);
                var pmargemprazo = float.Parse(txbMargemPrazo.Text);

                var resultado = pcusto + (pcusto * (pmargemprazo / 100));
                txbPrecoPrazo.Text = resultado.ToString("N2");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recomputes only the term markup over cost. A term price of "0,00" or "0" short-circuits
        /// to a 0,00 markup instead of the -100 that (0-10)/10*100 would give for a cost of 10.
        /// With cost 10 and term price 12 the result is 20,00.
        /// </summary>
        private void margemlucroprazo()
        {
            try
            {
                if (txbPrecoPrazo.Text == "0,00")
                {
                    txbMargemPrazo.Text = "0,00";
                    return;
                }

                if (txbPrecoPrazo.Text == "0")
                {
                    txbMargemPrazo.Text = "0,00";
                    return;
                }

                if (txbPrecoCusto.Text != "" && txbPrecoPrazo.Text != "")
                {
                    var pcusto = float.Parse(txbPrecoCusto.Text);
                    var pprazo = float.Parse(txbPrecoPrazo.Text);
                    var resultado = pprazo - pcusto;
                    var resultado2 = resultado / pcusto;
                    var resultado3 = resultado2 * 100;
                    txbMargemPrazo.Text = resultado3.ToString("N2");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Derives the shorter descriptions from txbDescricao. The summary and scale descriptions
        /// are filled only while still empty, so user edits survive; each is built with Abreviatte
        /// and then cut to 21 characters. The consumer description is always overwritten with the
        /// first 30 characters of the full text. Errors are swallowed.
        /// </summary>
        private void atualizaInformacoesDescricao()
        {
            try
            {
                // Stock becomes editable only while the code box is empty; limpatela disables it
                // again.
                if (txbCodigo.Text == "")
                    txbEstoque.Enabled = true;

                //CRIAÇÃO DE REGRA PARA DESCRIÇÃO RESUMIDA
                if (txbDescricaoResumida.Text == "")
                {
                    if (txbDescricao.Text != "")
                    {
                        //Abreviatura:
                        var abreviatura = Abreviatte(txbDescricao.Text);

                        var quantidadedescresumida = abreviatura.Length;
                        if (quantidadedescresumida > 21)
                        {
                            var quantidade = quantidadedescresumida - 21;
                            // Remove(21, n) keeps the first 21 characters; for example, a
                            // 25-character abbreviation loses its last 4.
                            abreviatura = abreviatura.Remove(21, quantidade);
                        }

                        txbDescricaoResumida.Text = abreviatura;
                    }
                }

                if (txbDescricaoBalanca.Text == "")
                {
                    if (txbDescricao.Text != "")
                    {
                        // Same abbreviation and 21-character cap as the summary description,
                        // applied to the scale description.
                        var abreviatura = Abreviatte(txbDescricao.Text);
                        var quantidadedescresumida = abreviatura.Length;
                        if (quantidadedescresumida > 21)
                        {
                            var quantidade = quantidadedescresumida - 21;
                            abreviatura = abreviatura.Remove(21, quantidade);
                        }

                        txbDescricaoBalanca.Text = abreviatura;
                    }
                }

                // No Abreviatte here: a 45-character description is simply cut to its first 30
                // characters.
                var stringConsumer = txbDescricao.Text;
                int quantidadeConsumer = stringConsumer.Length;
                if (quantidadeConsumer > 30)
                {
                    var quantidade = quantidadeConsumer - 30;
                    stringConsumer = stringConsumer.Remove(30, quantidade);
                }

                txbDescricaoConsumer.Text = stringConsumer;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shortens names longer than 21 characters. The first and last words are kept whole, and
        /// each middle word becomes its initial plus a period, except the connectors de, da, do,
        /// das and dos, which are dropped regardless of case. Example: "Refrigerante de Laranja
        /// Sabor Natural 2L" becomes "Refrigerante L. S. N. 2L". Names of 21 characters or fewer
        /// come back unchanged. The result can still exceed 21 characters, which is why callers
        /// truncate it.
        /// </summary>
        public string Abreviatte(string nome)
        {
            if (nome.Length > 21)
            {
                // Starts with a space to separate the first word from the initials; each initial
                // adds its own trailing space before the last word.
                string iniciais = " ";
                string[] words = nome.Split(' ');
                for (int i = 1; i < words.Length - 1; i++)
                {
                    if (!(words[i].Equals("de", StringComparison.OrdinalIgnoreCase))
                        && !(words[i].Equals("da", StringComparison.OrdinalIgnoreCase))
                            && !(words[i].Equals("do", StringComparison.OrdinalIgnoreCase))
                                && !(words[i].Equals("das", StringComparison.OrdinalIgnoreCase))
                                    && !(words[i].Equals("dos", StringComparison.OrdinalIgnoreCase)))
                        iniciais += words[i][0].ToString() + ". ";
                }

                return words[0] + iniciais + words[words.Length - 1];
            }
            else
                return nome;
        }
        /// <summary>
        /// Stores the highest Produto.codigo in the codigoproduto field; isnull makes it 0 when the
        /// table has no rows. Callers read the field afterwards.
        /// </summary>
        private void buscaCodProduto()
        {
            conn.desconectar();
            string sql = "select isnull(max(codigo),0) as Codigo from Produto";

            System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            conn.conectar();
            System.Data.SqlClient.SqlDataReader registrosEncontrados = comando.ExecuteReader();

            if (registrosEncontrados.HasRows)
            {
                while (registrosEncontrados.Read())
                {
                    codigoproduto = Convert.ToInt32(registrosEncontrados["Codigo"]);
                }
            }

            conn.desconectar();
        }

        /// <summary>
        /// Looks up the EAN typed in txbEAN. If a row maps it to a non-zero product, that product
        /// is loaded through BuscaProduto. If no row exists, buscaGTIN runs when buscaNCMEAN is
        /// "S", and the fiscal suggestion is offered either way. With an empty EAN the query still
        /// runs but its result is ignored.
        /// </summary>
        private void verificaexisteean()
        {
            conn.desconectar();
            string sql = "select CodProduto from EAN where EAN = @EAN";
            System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@EAN", txbEAN.Text);
            conn.conectar();
            System.Data.SqlClient.SqlDataReader registrosEncontrados = comando.ExecuteReader();
            if (txbEAN.Text != "")
            {
                if (registrosEncontrados.HasRows)
                {
                    int CodigoProd1 = 0;
                    // If several rows share the EAN, the last one read decides which product is
                    // loaded.
                    while (registrosEncontrados.Read())
                    {
                        CodigoProd1 = int.Parse(registrosEncontrados["CodProduto"].ToString());
                    }

                    if (CodigoProd1 != 0)
                    {
                        BuscaProduto(CodigoProd1.ToString());
                        conn.desconectar();
                        return;
                    }
                }
                else
                {
                    if (buscaNCMEAN == "S")
                        buscaGTIN(txbEAN.Text);

                    buscaSugestaoFiscalProduto();
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Parses text made of "Label: value" lines into a ProdutoIA. Five labels are recognised:
        /// Descrição, Unidade de Medida, NCM, CEST and Substituição Tributária. Each line is
        /// trimmed first, other lines are skipped, and a label that appears twice keeps its last
        /// value.
        /// </summary>
        public ProdutoIA ExtrairCampos(string texto)
        {
            ProdutoIA produto = new ProdutoIA();

            var linhas = texto.Split('\n');

            foreach (var linha in linhas)
            {
                var l = linha.Trim();

                if (l.StartsWith("Descrição:", StringComparison.OrdinalIgnoreCase))
                    produto.Descricao = l.Replace("Descrição:", "").Trim();
                else if (l.StartsWith("Unidade de Medida:", StringComparison.OrdinalIgnoreCase))
                    produto.UnidadeMedida = l.Replace("Unidade de Medida:", "").Trim();
                else if (l.StartsWith("NCM:", StringComparison.OrdinalIgnoreCase))
                    produto.NCM = l.Replace("NCM:", "").Trim();
                else if (l.StartsWith("CEST:", StringComparison.OrdinalIgnoreCase))
                    produto.CEST = l.Replace("CEST:", "").Trim();
                else if (l.StartsWith("Substituição Tributária:", StringComparison.OrdinalIgnoreCase))
                    produto.SubstituicaoTributaria = l.Replace("Substituição Tributária:", "").Trim();
            }

            return produto;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Opens BuscaProdutosPromocao modally; nothing is read back from it here.
            BuscaProdutosPromocao alteraprod = new BuscaProdutosPromocao();
            alteraprod.ShowDialog();
        }

        private void btnPrecosEmpresas_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                // The product code is put in the shared parametros.codigo before PrecosEmpresas is
                // created and shown modally; int.Parse throws if the code box is not numeric.
                parametros.codigo = int.Parse(txbCodigo.Text);
                PrecosEmpresas precosemp = new PrecosEmpresas();
                precosemp.ShowDialog();
            }
            else
            {
                MessageBox.Show("Escolha um produto para verificar os preços!");
                txbCodigo.Focus();
            }
        }

        /// <summary>
        /// Checks the EAN-13 check digit. The first 12 digits are weighted 1, 3, 1, 3 and so on and
        /// summed; the expected digit is the distance to the next multiple of ten, with 10 mapped
        /// to 0. Example "4006381333931": the weighted sum is 89, the next ten is 90, the digit is
        /// 1 and matches, so the result is true. Any length other than 13 returns false. A
        /// non-digit character makes Convert.ToByte throw, and this method does not catch it.
        /// </summary>
        private bool validarEan13(string ean13)
        {
            if (ean13.Length == 13)
            {
                //PEGA OS 12 PRIMEIROS DIGITOS PARA CRIAÇÃO DO DIGITO VERIFICADOR
                string eanSemDV = ean13.Substring(0, 12);

                //PEGA O 13 DIGITO O DIGITO VERIFICADOR INFORMADO
                byte digitoInformado = Convert.ToByte(ean13.Substring(ean13.Length - 1));

                //VARIAVEIS QUE SERÃO USADAS
                byte numero = new byte();
                short somarTotal = 0;
                byte resto = new byte();
                string eanComDV;

                //PEGA CADA DIGITO E CALCULA CONFORME SUA POSIÇÃO
                for (byte c = 0; c < 12; c++)
                {
                    // c is zero-based, so odd 1-based positions (c = 0, 2, ...) keep weight 1 and
                    // even ones are tripled.
                    if ((c + 1) % 2 != 0)
                        numero = Convert.ToByte(eanSemDV.Substring(c, 1));
                    else
                        numero = (byte)(Convert.ToByte(eanSemDV.Substring(c, 1)) * 3);

                    somarTotal += numero;
                }

                //PROXIMA DEZENA ACIMA DA SOMA
                numero = (byte)((Convert.ToInt16(somarTotal / 10) + 1) * 10);

                //CALCULO PARA ACHAR O RESTO PARA CRIAÇÃO DO DIGITO VERIFICADOR
                resto = (byte)(numero - somarTotal == 10 ? 0 : numero - somarTotal);

                //TRANSFORMA O DIG VERIFICADOR EM STRING
                eanComDV = "" + resto;


                //VERIFICA SE O DIGITO FOI CALCULADO CORRETAMENTE OU NÃO
                if (digitoInformado == resto) return true;
                else
                    return false;

            }
            else return false;
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpatela();

        }



        /// <summary>
        /// Shows a warning and focuses the given box when the text parses to a negative number. It
        /// neither changes the text nor signals the caller, and text that fails to parse is ignored
        /// silently.
        /// </summary>
        private void validapreco(string preco, TextBox texto)
        {
            try
            {
                if (float.Parse(preco) < 0)
                {
                    MessageBox.Show("Valor não pode ser negativo");
                    texto.Focus();
                    return;
                }
            }
            catch
            {
            }
        }

        private void txbCodigo_KeyDown_1(object sender, KeyEventArgs e)
        {
            // KeyValue 27 is Keys.Escape. With an empty code it closes the form; otherwise it
            // clears the form, so two presses of Escape close a filled form.
            if (e.KeyValue.Equals(27))
            {
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    limpatela();
                }
            }

            if (e.KeyCode == Keys.Return)
            {
            }
        }

        private void txbDescricao_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter only re-derives the short descriptions; the Leave handler also runs the
                // duplicate check and the fiscal suggestion.
                atualizaInformacoesDescricao();

            }
        }

        private void txbSecao_KeyDown_1(object sender, KeyEventArgs e)
        {
        }

        private void txbPrecoCusto_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                margemLucro();
            }
        }

        /// <summary>
        /// On leaving the cost box, margins are recomputed and a suggested sale price is logged.
        /// Then a positive sale price with a zero cost sends focus back to the cost box. Any
        /// exception, including one from sugestaoPrecoVenda, is swallowed and skips that check.
        /// </summary>
        private void txbPrecoCusto_Leave_1(object sender, EventArgs e)
        {
            try
            {
                margemLucro();
                sugestaoPrecoVenda();
                if (float.Parse(txbPrecoVenda.Text) > 0)
                {
                    if (float.Parse(txbPrecoCusto.Text) == 0)
                    {
                        MessageBox.Show("Deve ser inserido um custo!");
                        txbPrecoCusto.Focus();
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads six company percentages from pd (taxes, financing, fixed expenses, commission,
        /// profit margin and discount, per their descriptions). It passes them with the current
        /// cost to sug.sugestaoPrecoVenda and writes the suggested price and the percentages into
        /// rtbLog. r is set to null first, so a failing call leaves no earlier result in it. Parse
        /// errors reach the caller.
        /// </summary>
        private void sugestaoPrecoVenda()
        {
            r = null;
            string margem = "0,00";
            if (margemPadraoSecao > 0)
                margem = margemPadraoSecao.ToString("N2");

            string p1 = pd.buscaParametroDinamico("PADRAO_IMPOSTOS_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA IMPOSTOS NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            string p2 = pd.buscaParametroDinamico("PADRAO_FINANCEIRA_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA FINANCEIRA NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            string p3 = pd.buscaParametroDinamico("PADRAO_DESPESAS_FIXAS_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA DESPESAS FIXAS NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            string p4 = pd.buscaParametroDinamico("PADRAO_COMISSAO_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA COMISSAO NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            string p5 = pd.buscaParametroDinamico("PADRAO_MARGEM_LUCRO_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA MARGEM DE LUCRO NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");
            string p6 = pd.buscaParametroDinamico("PADRAO_DESCONTO_SIMULA_PRECO_VENDA", parametros.CodEmpresa, "PRODUTO", "PERCENTUAL PADRÃO PARA DESCONTO NA SUGESTÃO DE PREÇO DE VENDA: PADRÃO 0,00", "0,00");

            // The arguments go in the order cost, taxes, financing, fixed expenses, commission,
            // margin, discount; the log text below lists them in a different order.
            r = sug.sugestaoPrecoVenda(decimal.Parse(txbPrecoCusto.Text),
                                           decimal.Parse(p1),
                                           decimal.Parse(p2),
                                           decimal.Parse(p3),
                                           decimal.Parse(p4),
                                           decimal.Parse(p5),
                                           decimal.Parse(p6));

            rtbLog.Clear();
            rtbLog.AppendText("Preço de Venda Sugerido: " +
                                r.
                                PrecoSugerido.
                                ToString("N2"));
            rtbLog.AppendText("\nMargem %: " +
                                p5 +
                                " Financeira %: " +
                                p2 +
                                " Imposto %: " +
                                p1 +
                                " Comissão %: " +
                                p4 +
                                " Despesas %: " +
                                p3 +
                                " Desconto %: " +
                                p6);
            rtbLog.ScrollToCaret();
        }

        private void txbPrecoVenda_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                margemLucro();

            }
        }

        /// <summary>
        /// Mirror of the cost check: with a positive cost, a zero sale price returns focus to
        /// txbPrecoVenda.
        /// </summary>
        private void txbPrecoVenda_Leave_1(object sender, EventArgs e)
        {
            try
            {
                margemLucro();
                if (float.Parse(txbPrecoCusto.Text) > 0)
                {
                    if (float.Parse(txbPrecoVenda.Text) == 0)
                    {
                        MessageBox.Show("Deve ser inserido o preço de venda!");
                        txbPrecoVenda.Focus();
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        private void txbPrecoPrazo_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                margemlucroprazo();
            }
        }

        /// <summary>
        /// Recomputes the term markup and turns a blank term price into "0,00". A positive term
        /// price with a zero cost then sends focus to the cost box.
        /// </summary>
        private void txbPrecoPrazo_Leave(object sender, EventArgs e)
        {
            try
            {
                margemlucroprazo();
                if (txbPrecoPrazo.Text == "")
                    txbPrecoPrazo.Text = "0,00";
                if (float.Parse(txbPrecoPrazo.Text) > 0)
                {
                    if (float.Parse(txbPrecoCusto.Text) == 0)
                    {
                        MessageBox.Show("Deve ser inserido um custo!");
                        txbPrecoCusto.Focus();
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter resolves the NCM box in one of two ways. Text that starts with a digit is looked
        /// up as an exact code; when no row matches, the reader's indexer throws, and the inner
        /// catch clears the boxes and shows a not-found message. Other text is searched as part of
        /// the NCM description: with no hits the boxes are cleared, otherwise the PesquisaNCM
        /// dialog is offered.
        /// </summary>
        private void txbNCM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (txbNCM.Text == "")
                    {
                        txbDescricaoNCM.Text = "";
                        return;
                    }

                    if (char.IsDigit(txbNCM.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            string sql =
                                "SELECT NCM, Descricao FROM NCM WHERE NCM = @NCM";
                            System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
                            comando.Parameters.AddWithValue("@NCM", txbNCM.Text);
                            conn.conectar();
                            using (IDataReader registrosEncontrados = comando.ExecuteReader())
                            {
                                registrosEncontrados.Read();
                                txbNCM.Text = registrosEncontrados[0].ToString();
                                txbDescricaoNCM.Text = registrosEncontrados[1].ToString();
                            }
                        }
                        catch (Exception erro)
                        {
                            txbNCM.Focus();
                            txbNCM.Text = "";
                            txbDescricaoNCM.Text = "";
                            MessageBox.Show(erro.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        }

                        return;
                    }

                    conn.desconectar();
                    string sql2 = "SELECT NCM, Descricao FROM NCM WHERE descricao like @Descricao";

                    System.Data.SqlClient.SqlCommand comando2 = new System.Data.SqlClient.SqlCommand(sql2, conn.conectar());
                    // The % signs make LIKE match the typed text anywhere in the description.
                    comando2.Parameters.AddWithValue("@Descricao", "%" + txbNCM.Text + "%");
                    conn.conectar();
                    System.Data.SqlClient.SqlDataReader registrosEncontrados2 = comando2.ExecuteReader();
                    if (!registrosEncontrados2.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        txbDescricaoNCM.Text = "";
                        txbNCM.Text = "";
                        conn.desconectar();
                        return;
                    }

                    if (registrosEncontrados2.FieldCount != 1)
                    {
                        conn.desconectar();
                        // The typed text reaches PesquisaNCM through the shared
                        // parametros.pesquisa. When the dialog returns a code, the code and its
                        // description are copied, and a TAB (Shift+TAB if Shift was held) moves
                        // focus on.
                        parametros.pesquisa = txbNCM.Text;
                        PesquisaNCM pesquisancmp = new PesquisaNCM();
                        pesquisancmp.ShowDialog();
                        if (pesquisancmp.codigoncmretornado != "")
                        {
                            txbDescricaoNCM.Text = pesquisancmp.descricaoncmretornado;
                            txbNCM.Text = pesquisancmp.codigoncmretornado;
                            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");


                        }

                        return;
                    }

                    txbDescricaoNCM.Text = registrosEncontrados2[1].ToString();
                    txbNCM.Text = System.Convert.ToString(registrosEncontrados2[0]);
                }
                catch (Exception erroSQL)
                {
                    MessageBox.Show(erroSQL.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void txbPrecoPromocao_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                validapreco(txbPrecoPromocao.Text, txbPrecoPromocao);
            }
        }

        private void txbPrecoPromocao_Leave_1(object sender, EventArgs e)
        {
            validapreco(txbPrecoPromocao.Text, txbPrecoPromocao);
        }

        private void txbPrecoDiferenciaGelado_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                validapreco(txbPrecoDiferenciaGelado.Text, txbPrecoDiferenciaGelado);
            }
        }

        private void txbPrecoDiferenciaGelado_Leave_1(object sender, EventArgs e)
        {
            validapreco(txbPrecoDiferenciaGelado.Text, txbPrecoDiferenciaGelado);
        }

        /// <summary>
        /// Checking enables txbPrecoDiferenciaGelado; unchecking also resets it to 0,00 so no
        /// leftover value remains.
        /// </summary>
        private void chkDiferenciaGelado_Click_1(object sender, EventArgs e)
        {
            if (chkDiferenciaGelado.Checked)
            {
                txbPrecoDiferenciaGelado.Enabled = true;
            }
            else
            {
                txbPrecoDiferenciaGelado.Text = "0,00";
                txbPrecoDiferenciaGelado.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the NCM form without blocking, passing the current NCM code or an empty string.
        /// </summary>
        private void btnCadNCM_Click(object sender, EventArgs e)
        {
            if (txbNCM.Text != "")
            {
                NCM ncmp = new NCM(txbNCM.Text);
                ncmp.Show();
            }
            else
            {
                NCM ncmp = new NCM("");
                ncmp.Show();
            }
        }

        /// <summary>
        /// Leaving the EAN box runs the lookup, which may load an existing product or start the
        /// fiscal suggestion.
        /// </summary>
        private void txbEAN_Leave_1(object sender, EventArgs e)
        {
            verificaexisteean();
        }

        /// <summary>
        /// When pdPermiteDuplicarDescricao is "N", a description that verificaRegistroExiste
        /// reports as taken keeps focus here and skips the derived descriptions and the fiscal
        /// suggestion. Its result reads inverted: false means a match was found.
        /// </summary>
        private void txbDescricao_Leave(object sender, EventArgs e)
        {
            if (pdPermiteDuplicarDescricao == "N")
            {
                var retorno = verificaRegistroExiste();
                if (retorno == false)
                {
                    MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Hand);
                    txbDescricao.Focus();
                    return;
                }
            }
            atualizaInformacoesDescricao();
            buscaSugestaoFiscalProduto();
        }

        /// <summary>
        /// Offers an AI fiscal suggestion only when all of these hold: NIVEL_UTILIZACAO_SISTEMA is
        /// 1 or 3, the description is filled, pdBuscaSugestaoFiscalIA is "S", and no tax code is
        /// set yet. The state, description and EAN go to GerarSugestaoProduto. A non-null answer is
        /// shown in SugestaoProduto and is parsed into the form by PreencherTextBox only when
        /// sug.aplicou is true.
        /// </summary>
        private void buscaSugestaoFiscalProduto()
        {
            string nivelutilizacao = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");
            if (nivelutilizacao == "1" || nivelutilizacao == "3")
            {
                if (txbDescricao.Text != "")
                {
                    if (pdBuscaSugestaoFiscalIA == "S")
                    {
                        if (txbCodTributacao.Text == "")
                        {
                            var IA = new Classes.IAssistenteDeVendas();


                            string sugestao = IA.GerarSugestaoProduto(estadoEmpresa, txbDescricao.Text, txbEAN.Text);
                            if (sugestao != null)
                            {
                                // This local sug is the dialog; within this block it hides the sug
                                // field used by sugestaoPrecoVenda.
                                Principal.Aplicacoes.SugestaoProduto sug = new Principal.Aplicacoes.SugestaoProduto(sugestao, estadoEmpresa);
                                sug.ShowDialog();
                                if (sug.aplicou)
                                {
                                    PreencherTextBox(sugestao);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a suggestion text made of "KEY: value" lines, matching keys in upper case. CFOP
        /// searches TributacaoC descriptions for the code and takes the first row; NCM looks the
        /// code up or inserts it; CEST is copied as is; other keys are ignored. Blank or
        /// whitespace-only text does nothing.
        /// </summary>
        private void PreencherTextBox(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return;

            var linhas = texto.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var linha in linhas)
            {
                // Only the text between the first colon and any second one is used, so "CFOP:
                // 5.102: x" reads "5.102".
                var partes = linha.Split(':');
                if (partes.Length < 2)
                {
                    continue;
                }

                var chave = partes[0].Trim().ToUpper();
                var valor = partes[1].Trim();

                if (chave == "CFOP")
                {
                    // Dots are removed before searching, so "5.102" becomes "5102", which is then
                    // matched anywhere in TributacaoC.Descricao.
                    var codigo = valor.Replace(".", "");
                    conn.desconectar();
                    string sql = "select Codigo, Descricao from TributacaoC where Descricao like @Descricao";
                    System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
                    comando.Parameters.AddWithValue("@Descricao", "%" + codigo + "%");
                    conn.conectar();
                    System.Data.SqlClient.SqlDataReader registrosEncontrados = comando.ExecuteReader();
                    if (registrosEncontrados.HasRows)
                    {
                        registrosEncontrados.Read();
                        txbCodTributacao.Text = registrosEncontrados["Codigo"].ToString();
                        txbNomeTributacao.Text = registrosEncontrados["Descricao"].ToString();
                    }
                    conn.desconectar();
                }
                else if (chave == "NCM")
                {
                    // Dots are removed, so "2202.10.00" becomes "22021000". The description comes
                    // from a separate "Descrição NCM" line found anywhere in the text, or stays
                    // empty.
                    var codigo = valor.Replace(".", "");
                    // Buscar a descrição da NCM
                    string descricaoNCM = "";
                    foreach (var l in linhas)
                    {
                        var parts = l.Split(':');
                        if (parts.Length >= 2 && parts[0].Trim().ToUpper() == "DESCRIÇÃO NCM")
                        {
                            descricaoNCM = parts[1].Trim();
                            break;
                        }
                    }

                    // A blank code or "0" leaves the NCM boxes unchanged.
                    if (!string.IsNullOrWhiteSpace(codigo) && codigo != "0")
                    {
                        conn.desconectar();
                        string sql = "SELECT Descricao FROM NCM WHERE NCM = @NCM";
                        System.Data.SqlClient.SqlCommand comandoNCM = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
                        comandoNCM.Parameters.AddWithValue("@NCM", codigo);
                        conn.conectar();
                        System.Data.SqlClient.SqlDataReader reader = comandoNCM.ExecuteReader();
                        if (reader.HasRows)
                        {
                            reader.Read();
                            txbNCM.Text = codigo;
                            txbDescricaoNCM.Text = reader["Descricao"].ToString();
                            reader.Close();
                        }
                        else
                        {
                            // An unknown code is inserted into NCM with an empty CEST and the
                            // suggested description, sent as a VarChar parameter of size 900. This
                            // lets later exact lookups in txbNCM_KeyDown find it; the boxes are
                            // then filled directly from the suggestion.
                            reader.Close();

                            // NÃO EXISTE: Faz o INSERT para não ficar vazio e no final preenche os campos da tela
                            string sqlInsert = @"INSERT INTO NCM (NCM, CEST, Descricao) VALUES (@NCM, '', @Descricao)";
                            System.Data.SqlClient.SqlCommand commandInsert = new System.Data.SqlClient.SqlCommand(sqlInsert, conn.conectar());
                            commandInsert.Parameters.AddWithValue("@NCM", codigo);
                            commandInsert.Parameters.Add("@Descricao", System.Data.SqlDbType.VarChar, 900).Value = descricaoNCM;
                            commandInsert.ExecuteNonQuery();

                            // Preenche diretamente na tela pois a Sugestao ja traz os dados
                            txbNCM.Text = codigo;
                            txbDescricaoNCM.Text = descricaoNCM;
                        }
                        conn.desconectar();
                    }
                }
                else if (chave == "CEST")
                {
                    txbCEST.Text = valor;
                }
                
            }
        }
        /// <summary>
        /// Returns false when vr.buscaRegistro reports the description in Produto, and true
        /// otherwise, so true means the description may be used. The code on screen is passed as
        /// the fourth argument, or an empty string when there is none.
        /// </summary>
        private bool verificaRegistroExiste()
        {
            VericaRegistro vr = new VericaRegistro();
            if (txbCodigo.Text == "")
            {
                var c = vr.buscaRegistro("Descricao", "Produto", txbDescricao.Text, "");
                if (c == true)
                {
                    return false;
                }
                return true;
            }
            else
            {
                var c = vr.buscaRegistro("Descricao", "Produto", txbDescricao.Text, txbCodigo.Text);
                if (c == true)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts slashes while a date is typed. KeyPress fires before the digit is added, and the
        /// "/" sent by SendKeys arrives after it, so typing 1, 5, 0, 3 gives "15/03/". Only digit
        /// keys trigger a slash; other keys pass through unchanged.
        /// </summary>
        private void txbDataFinalPromocao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')
            {
                if (e.KeyChar != '.' && e.KeyChar != (char)8)
                {
                    if (txbDataFinalPromocao.Text.Length == 1)
                    {
                        SendKeys.Send("/");
                    }
                    if (txbDataFinalPromocao.Text.Length == 4)
                    {
                        SendKeys.Send("/");
                    }
                }
            }
        }

        /// <summary>
        /// Same slash insertion as txbDataFinalPromocao_KeyPress, applied to the start date.
        /// </summary>
        private void txbDataInicialPromocao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')
            {
                if (e.KeyChar != '.' && e.KeyChar != (char)8)
                {
                    if (txbDataInicialPromocao.Text.Length == 1)
                    {
                        SendKeys.Send("/");
                    }
                    if (txbDataInicialPromocao.Text.Length == 4)
                    {
                        SendKeys.Send("/");
                    }
                }
            }
        }
    }
}
