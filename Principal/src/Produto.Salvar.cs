/*
 * Saves the product form from its menu action: it validates required, fiscal, promotion and
 * scale-code fields, then inserts a new product when txbCodigo is empty or updates that product
 * otherwise. Both paths turn comma-decimal text into dot-decimal strings, write through the shared
 * conn and comando objects, cycling the connection and clearing comando's parameters around most
 * statements, and hand prices to atualizaPreco per company. Inserting adds per-company price and
 * stock rows, an opening stock movement and EANs; updating rewrites EANs and supplier links and
 * can push NCM, tax and PIS/COFINS changes into pending invoices. Both finish with optional label
 * scheduling and gravaAcrescimoDesconto.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO.Compression;
using System.Drawing.Imaging;
using System.Data;
using Principal.Aplicacoes;
using System.Net.Http;
using System.Text.Json;
using Newtonsoft.Json;
using CriptografiaZalnono;
using System.Linq;
using static Principal.Classes.DocumentosEletronicos;

namespace Principal
{
    public partial class Produto : Form
    {
        /// <summary>
        /// Validation runs before the first database write: a failed check shows a message, often
        /// selects the tab and control at fault, and ends the handler. Checks in the outer else-if
        /// chain need no return, because the chain itself skips the save branch in the final else.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Empty stock limits and an empty package quantity become "0,00", so the comma-to-dot
            // conversion further down yields "0.00" instead of an empty string for these columns.
            if (txbEstoqueMinimo.Text == "") txbEstoqueMinimo.Text = "0,00";
            if (txbEstoqueMaximo.Text == "") txbEstoqueMaximo.Text = "0,00";
            if (txbQuantidadeEmbalagem.Text == "") txbQuantidadeEmbalagem.Text = "0,00";

            // The NCM description is refreshed from campo.buscaDescricaoNCM before any check, so
            // the fiscal checks below judge the looked-up description rather than whatever the box
            // held when the form was loaded.
            if (txbNCM.Text != "")
            {
                txbDescricaoNCM.Text = campo.buscaDescricaoNCM(txbNCM.Text);

            }

            // A CEST is optional, but when typed it must be exactly 7 characters; only the length
            // is tested, so "1234567" passes while "123456" stops the save and puts focus back on
            // the field.
            if (txbCEST.Text != "")
            {
                if (txbCEST.Text.Length != 7)
                {
                    MessageBox.Show("CEST inválido ou faltando numeração, verifique!!!");
                    txbCEST.Focus();
                    return;
                }
            }

            // The required-field checks form one else-if chain: only the first failure is
            // reported, the General tab is selected and the offending control focused, and nothing
            // else in this handler runs.
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tabProduto.SelectedTab = tabGerais;
                txbDescricao.Focus();
            }
            else if (txbCodSecao.Text == "" || txbSecao.Text == "")
            {
                MessageBox.Show("Seção não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tabProduto.SelectedTab = tabGerais;
                txbSecao.Focus();
            }
            else if (txbPrecoCusto.Text == "")
            {
                MessageBox.Show("Preço não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tabProduto.SelectedTab = tabGerais;
                txbPrecoCusto.Focus();
            }
            else if (txbPrecoVenda.Text == "")
            {
                MessageBox.Show("Preço não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tabProduto.SelectedTab = tabGerais;
                txbPrecoVenda.Focus();

            }
            else
            {
                // Fiscal fields are enforced only when obrigaDadosFiscais is "S", and each test
                // inside also requires emiteFiscal to be "S"; with either flag off, NCM, tax code
                // and unit may stay blank.
                if (obrigaDadosFiscais == "S")
                {
                    // Because the description was refreshed above, an NCM whose looked-up
                    // description is empty is treated here the same as a blank NCM.
                    if ((emiteFiscal == "S" && txbNCM.Text == "") || (emiteFiscal == "S" && txbDescricaoNCM.Text == ""))
                    {
                        MessageBox.Show("Quando emite fiscal, o NCM não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabProduto.SelectedTab = tabGerais;
                        txbNCM.Focus();
                        return;
                    }
                    // The tax check also fails when the tax code is "0", so a zero code counts as
                    // not chosen; the NCM-description clause repeats the test above and cannot
                    // trigger here on its own, since that case already returned.
                    if ((emiteFiscal == "S" && txbCodTributacao.Text == "") || (emiteFiscal == "S" && txbDescricaoNCM.Text == "") || (emiteFiscal == "S" && txbCodTributacao.Text == "0"))
                    {
                        MessageBox.Show("Quando emite fiscal, a tributação não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabProduto.SelectedTab = tabGerais;
                        txbNomeTributacao.Focus();
                        return;
                    }

                    // A unit is required for fiscal products; focus returns to txbUnidade so the
                    // user can fill it in.
                    if (emiteFiscal == "S" && txbUnidade.Text == "")
                    {
                        MessageBox.Show("Quando emite fiscal, a unidade não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabProduto.SelectedTab = tabGerais;
                        txbUnidade.Focus();
                        return;
                    }
                }

                // Any NCM other than blank or "0" must exist in the NCM table: its stored
                // description replaces the box text, and a missing code stops the save with an
                // error; "0" skips the lookup entirely.
                if (txbNCM.Text != "")
                {
                    if (txbNCM.Text != "0")
                    {
                        // The lookup builds its own SqlCommand on the connection returned by
                        // conn.conectar instead of using the shared comando, so comando's
                        // parameters are not touched here.
                        conn.desconectar();
                        string ncmSQL = "SELECT Descricao from NCM where NCM = @NCM";
                        SqlCommand ncmComando = new SqlCommand(ncmSQL, conn.conectar());
                        ncmComando.Parameters.AddWithValue("@NCM", txbNCM.Text);
                        conn.conectar();
                        SqlDataReader ncmDR = ncmComando.ExecuteReader();
                        if (ncmDR.HasRows)
                        {
                            // Only the first matching row is read; its Descricao becomes the text
                            // that is later saved as DescricaoNCM.
                            ncmDR.Read();
                            txbDescricaoNCM.Text = ncmDR["Descricao"].ToString();
                        }
                        else
                        {
                            MessageBox.Show("NCM não encontrado, verifique se o cadastro existe!!!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        conn.desconectar();
                    }

                }

                float precocusto = float.Parse(txbPrecoCusto.Text);
                float precovenda = float.Parse(txbPrecoVenda.Text);

                // With the Consumer button enabled, a Consumer description is mandatory, and the
                // Consumer tab is brought forward so the empty field is visible.
                if (chkBotaoConsumer.Checked)
                {
                    if (txbDescricaoConsumer.Text == "")
                    {
                        MessageBox.Show("Descrição Consumer não pode ficar em branco quando escolhido botão Consumer!");
                        tabProduto.SelectedTab = tabConsumer;
                        txbDescricaoConsumer.Focus();
                        return;
                    }
                }

                DateTime dataPromocao;
                // Empty promotion dates are allowed; a date is rejected only when text is present
                // and DateTime.TryParse fails under the current culture. The parsed value is
                // discarded here, and the dates are parsed again further down in each branch.
                if ((txbDataInicialPromocao.Text != "" && !DateTime.TryParse(txbDataInicialPromocao.Text, out dataPromocao)) || (txbDataFinalPromocao.Text != "" && !DateTime.TryParse(txbDataFinalPromocao.Text, out dataPromocao)))
                {
                    MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // registro performs the duplicate-description lookups for both the insert path and
                // the update path.
                VericaRegistro registro = new VericaRegistro();
                // An empty code box means the form holds a new product, so this branch inserts;
                // otherwise the else branch updates the product whose code is in txbCodigo.
                if (txbCodigo.Text == "")
                {
                    // A non-zero result is shown as the code of the product already using this EAN
                    // and cancels the save; here the second argument is empty, while the update
                    // path passes the current product's code instead.
                    int codigoProdutoAtual = buscaProd.verificaEANExiste(txbEAN.Text, "");
                    if (codigoProdutoAtual != 0)
                    {
                        MessageBox.Show("EAN já existente para o produto " + codigoProdutoAtual);
                        return;
                    }

                    // Duplicate descriptions are refused only when pdPermiteDuplicarDescricao is
                    // "N"; with any other value the same description may be saved again.
                    if (pdPermiteDuplicarDescricao == "N")
                    {
                        if (registro.buscaRegistro("Descricao", "Produto", txbDescricao.Text, ""))
                        {
                            MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }


                    // This holds the promotion start date in yyyy-MM-dd form, or
                    // "" when none is set. This branch does not check that the end date comes
                    // after the start date.
                    string datainicialpromocao = txbDataInicialPromocao.Text;
                    if (txbDataInicialPromocao.Text != "")
                    {
                        // Formatting as yyyy-MM-dd hands the database a culture-independent date
                        // string regardless of how the user typed the date.
                        datainicialpromocao = DateTime.Parse(txbDataInicialPromocao.Text).ToString("yyyy-MM-dd");
                    }

                    string datafimpromocao = txbDataFinalPromocao.Text;
                    if (txbDataFinalPromocao.Text != "")
                    {
                        datafimpromocao = DateTime.Parse(txbDataFinalPromocao.Text).ToString("yyyy-MM-dd");
                    }



                    // Each numeric field goes from comma-decimal text to a dot-decimal string:
                    // thousand dots are removed, then the comma becomes the decimal point, so
                    // "1.234,56" becomes "1234.56". A dot typed as the decimal point is removed as
                    // well, so "12.50" becomes "1250"; an empty box stays empty.
                    string precopromocaoa = txbPrecoPromocao.Text;
                    precopromocaoa = precopromocaoa.Replace(".", "");
                    precopromocaoa = precopromocaoa.Replace(',', '.');

                    string precocustoa = txbPrecoCusto.Text;
                    precocustoa = precocustoa.Replace(".", "");
                    precocustoa = precocustoa.Replace(',', '.');

                    string precovendaa = txbPrecoVenda.Text;
                    precovendaa = precovendaa.Replace(".", "");
                    precovendaa = precovendaa.Replace(',', '.');

                    // The insert writes this margin to the Margem column; the update statement
                    // further down does not set Margem.
                    string margema = txbMargem.Text;
                    margema = margema.Replace(".", "");
                    margema = margema.Replace(',', '.');

                    string margempraz = txbMargemPrazo.Text;
                    margempraz = margempraz.Replace(".", "");
                    margempraz = margempraz.Replace(',', '.');


                    // This price is not part of the Produto insert; it reaches the database only
                    // through the atualizaPreco calls below.
                    string precoVendaPrazoa = txbPrecoPrazo.Text;
                    precoVendaPrazoa = precoVendaPrazoa.Replace(".", "");
                    precoVendaPrazoa = precoVendaPrazoa.Replace(',', '.');


                    // preco carries the converted txbPrecoDiferenciaGelado value and is handed to
                    // atualizaPreco as its seventh argument.
                    string preco = txbPrecoDiferenciaGelado.Text;
                    preco = preco.Replace(".", "");
                    preco = preco.Replace(',', '.');

                    // The same minimum and maximum stock are written to every per-company
                    // ProdutoEstoque row created below.
                    string estMin = txbEstoqueMinimo.Text;
                    estMin = estMin.Replace(".", "");
                    estMin = estMin.Replace(',', '.');

                    string estMax = txbEstoqueMaximo.Text;
                    estMax = estMax.Replace(".", "");
                    estMax = estMax.Replace(',', '.');

                    // The converted package quantity goes into the QuantidadeEmbalagem column;
                    // thanks to the default set at the top of the handler it is never empty.
                    string quantidadeEmbalagem = txbQuantidadeEmbalagem.Text;
                    quantidadeEmbalagem = quantidadeEmbalagem.Replace(".", "");
                    quantidadeEmbalagem = quantidadeEmbalagem.Replace(',', '.');

                    string estoque = txbEstoque.Text;
                    // These defaults are replaced below: prodbal and ativoo end up as "S" or "N",
                    // while pesoounidade stays empty when neither radio button is checked and
                    // codigoba stays 0 for non-scale products.
                    string prodbal = "";
                    string pesoounidade = "";
                    int codigoba = 0;
                    string ativoo = "";

                    // A scale product needs a scale description before anything else; its scale
                    // code is then chosen in one of the three ways that follow.
                    if (chkProdutoBalanca.Checked)
                    {
                        if (txbDescricaoBalanca.Text == "")
                        {
                            MessageBox.Show("Descricao da balança não pode ficar em branco!");
                            txbDescricaoBalanca.Focus();
                            return;
                        }

                        prodbal = "S";

                        // Without manual scale codes the next code is the highest CodigoBalanca in
                        // Produto plus one; isnull turns an empty table into 0, so the first code
                        // is 1, and a highest code of 57 gives 58.
                        if (pdAlteraCodigoBalancaManual == "N")
                        {
                            conn.desconectar();

                            string verificaBal = "select isnull(max(CodigoBalanca),0) as Codigo from Produto";
                            SqlCommand verificaBalSQL = new SqlCommand(verificaBal, conn.conectar());
                            conn.conectar();
                            SqlDataReader verificaBalDR = verificaBalSQL.ExecuteReader();
                            if (verificaBalDR.HasRows)
                            {
                                // The aggregate query yields a single row, so this loop body runs
                                // once.
                                while (verificaBalDR.Read())
                                {
                                    codigoba = Convert.ToInt32(verificaBalDR["Codigo"]) + 1;
                                }
                            }
                            conn.desconectar();
                        }
                        else
                        {
                            // When manual codes are allowed but the box is blank, the code is
                            // generated exactly as in the automatic case above.
                            if (txbCodigoBal.Text == "")
                            {
                                conn.desconectar();

                                string verificaBal = "select isnull(max(CodigoBalanca),0) as Codigo from Produto";
                                SqlCommand verificaBalSQL = new SqlCommand(verificaBal, conn.conectar());
                                conn.conectar();
                                SqlDataReader verificaBalDR = verificaBalSQL.ExecuteReader();
                                if (verificaBalDR.HasRows)
                                {
                                    while (verificaBalDR.Read())
                                    {
                                        codigoba = Convert.ToInt32(verificaBalDR["Codigo"]) + 1;
                                    }
                                }
                                conn.desconectar();
                            }
                            else
                            {
                                // A typed scale code must not belong to another product; the last
                                // matching product code is kept and, if there is one, shown to the
                                // user before the save stops. No exclusion of the current product
                                // is needed because it does not exist yet.
                                string codigoProd = "";
                                conn.desconectar();
                                string verificaBal = "select Codigo from Produto where CodigoBalanca = @CodigoBalanca";
                                SqlCommand verificaBalSQL = new SqlCommand(verificaBal, conn.conectar());
                                verificaBalSQL.Parameters.AddWithValue("@CodigoBalanca", txbCodigoBal.Text);
                                conn.conectar();
                                SqlDataReader verificaBalDR = verificaBalSQL.ExecuteReader();
                                if (verificaBalDR.HasRows)
                                {
                                    while (verificaBalDR.Read())
                                    {
                                        codigoProd = verificaBalDR["Codigo"].ToString();
                                    }
                                }
                                conn.desconectar();

                                if (codigoProd != "")
                                {
                                    MessageBox.Show("Código de balança já informado no produto: " + codigoProd);
                                    txbCodigoBal.Focus();
                                    return;
                                }

                                // The typed code is used as given only after the uniqueness check
                                // found no other product holding it.
                                codigoba = int.Parse(txbCodigoBal.Text);
                            }
                        }
                    }
                    else
                    {
                        // Non-scale products are saved with ProdutoBal "N" and CodigoBalanca 0.
                        prodbal = "N";
                    }

                    // TipoBalanca is "P" for radioPeso, "U" for radioUnidade and empty when
                    // neither is checked.
                    if (radioPeso.Checked)
                    {
                        pesoounidade = "P";
                    }
                    else if (radioUnidade.Checked)
                    {
                        pesoounidade = "U";
                    }

                    // The Ativo column stores the inverse of chkInativo: checked gives "N",
                    // unchecked gives "S".
                    if (chkInativo.Checked)
                    {
                        ativoo = "N";
                    }
                    else
                    {
                        ativoo = "S";
                    }

                    string usouso = "";

                    // UtilizaUsoContinuo mirrors chkUsoContinuo as "S" or "N".
                    if (chkUsoContinuo.Checked)
                        usouso = "S";
                    else
                        usouso = "N";

                    string textoNCM = txbDescricaoNCM.Text;

                    // DescricaoNCM is cut to its first 150 characters: a 180-character description
                    // is saved as 150 characters, while shorter ones pass unchanged.
                    if (textoNCM != "")
                        if (!(textoNCM.Length < 150))
                            textoNCM = textoNCM.Substring(0, 150);

                    // Only the first character of the type combo's text is kept, because Remove
                    // drops everything from index 1 onward; a text such as "ABC" is saved as "A".
                    // The combo text must hold at least one character for Remove to succeed.
                    string tipoproduto = cmbTipoProduto.Text.Remove(1, cmbTipoProduto.Text.Length - 1);

                    int multiploValidado;
                    // The multiple must parse as an integer; the check sits before the insert, so
                    // a bad value stops the save before any row exists.
                    if (!int.TryParse(cmbMultiplo.Text, out multiploValidado))
                    {
                        MessageBox.Show("Múltiplo inválido, verifique!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        cmbMultiplo.Focus();
                        return;
                    }

                    // A failure of the Produto insert shows the exception message and returns, so
                    // no price, stock, EAN or image rows are written for a product that was not
                    // created.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // DataHoraUltimaGravacao comes from the server's getdate(), not from the
                        // client clock; all other values are bound as parameters, with numeric
                        // fields passed as the dot-decimal strings prepared above.
                        comando.CommandText = "INSERT INTO Produto(Descricao, CodSecao, NomeSecao, Unidade, NCM, DescricaoNCM, ProdutoBal, TipoBalanca, CodigoBalanca, Ativo, Margem, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTributacao, NomeTributacao, DescricaoBalanca, PermiteDecimal, MargemPrazo, DescricaoResumida, BotaoConsumer, DescricaoConsumer, CodFabricante, UtilizaUsoContinuo, DiasUsoContinuo, CodFamilia, DescricaoCompleta, CSTPisCofins, CodPontoImpressao, CodVasilhame, QuantidadeEmbalagem, EnviaForcaVendas, CodProdutoANP, DescricaoProdutoANP, TipoProduto, ValidadeBalanca, Corredor, Prateleira, CodCSTIBSCBC, CodClassificacaoTributaria, ImprimirFicha, CEST) VALUES (@Descricao, @CodSecao, @NomeSecao, @Unidade, @NCM, @DescricaoNCM, @ProdutoBal, @TipoBalanca, @CodigoBalanca, @Ativo, @Margem, getdate(), @Usuario, @CodTributacao, @NomeTributacao, @DescricaoBalanca, @PermiteDecimal, @MargemPrazo, @DescricaoResumida, @BotaoConsumer, @DescricaoConsumer, @CodFabricante, @UtilizaUsoContinuo, @DiasUsoContinuo, @CodFamilia, @DescricaoCompleta, @CSTPisCofins, @CodPontoImpressao, @CodVasilhame, @QuantidadeEmbalagem, @EnviaForcaVendas, @CodProdutoANP, @DescricaoProdutoANP, @TipoProduto, @ValidadeBalanca, @Corredor, @Prateleira, @CodCSTIBSCBC, @CodClassificacaoTributaria, @ImprimirFicha, @CEST)";
                        comando.Parameters.AddWithValue("@Descricao", txbDescricao.Text);
                        comando.Parameters.AddWithValue("@CodSecao", txbCodSecao.Text);
                        comando.Parameters.AddWithValue("@NomeSecao", txbSecao.Text);
                        comando.Parameters.AddWithValue("@Unidade", txbUnidade.Text);
                        comando.Parameters.AddWithValue("@NCM", txbNCM.Text);
                        comando.Parameters.AddWithValue("@DescricaoNCM", textoNCM);
                        comando.Parameters.AddWithValue("@ProdutoBal", prodbal);
                        comando.Parameters.AddWithValue("@TipoBalanca", pesoounidade);
                        // CodigoBalanca is bound as text built from codigoba, which is 0 for
                        // non-scale products.
                        comando.Parameters.AddWithValue("@CodigoBalanca", codigoba.ToString());
                        comando.Parameters.AddWithValue("@Ativo", ativoo);
                        comando.Parameters.AddWithValue("@Margem", margema);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.Parameters.AddWithValue("@CodTributacao", txbCodTributacao.Text);
                        comando.Parameters.AddWithValue("@NomeTributacao", txbNomeTributacao.Text);
                        comando.Parameters.AddWithValue("@DescricaoBalanca", txbDescricaoBalanca.Text);
                        comando.Parameters.AddWithValue("@PermiteDecimal", chkPermiteDecimal.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@MargemPrazo", margempraz);
                        comando.Parameters.AddWithValue("@DescricaoResumida", txbDescricaoResumida.Text);
                        comando.Parameters.AddWithValue("@BotaoConsumer", chkBotaoConsumer.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@DescricaoConsumer", txbDescricaoConsumer.Text);
                        comando.Parameters.AddWithValue("@CodFabricante", txbCodFabricante.Text);
                        comando.Parameters.AddWithValue("@UtilizaUsoContinuo", usouso);
                        comando.Parameters.AddWithValue("@DiasUsoContinuo", txbDiasUsoContinuo.Text);
                        comando.Parameters.AddWithValue("@CodFamilia", txbCodFamilia.Text);
                        comando.Parameters.AddWithValue("@DescricaoCompleta", txbDescricaoCompleta.Text);
                        comando.Parameters.AddWithValue("@CSTPisCofins", cmbCSTPISCOFINS.Text);
                        comando.Parameters.AddWithValue("@CodPontoImpressao", txbCodPontoImpressao.Text);
                        comando.Parameters.AddWithValue("@CodVasilhame", txbCodVasilhame.Text);
                        comando.Parameters.AddWithValue("@QuantidadeEmbalagem", quantidadeEmbalagem);
                        comando.Parameters.AddWithValue("@EnviaForcaVendas", chkEnviaForcaVendas.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@CodProdutoANP", txbCodProdutoANP.Text);
                        comando.Parameters.AddWithValue("@DescricaoProdutoANP", txbDescricaoProdutoANP.Text);
                        comando.Parameters.AddWithValue("@TipoProduto", tipoproduto);
                        comando.Parameters.AddWithValue("@ValidadeBalanca", txbDiasValidade.Text);
                        comando.Parameters.AddWithValue("@Corredor", txbCorredor.Text);
                        comando.Parameters.AddWithValue("@Prateleira", txbPrateleira.Text);
                        comando.Parameters.AddWithValue("@CodCSTIBSCBC", txbCodCSTIBSCBS.Text);
                        comando.Parameters.AddWithValue("@CodClassificacaoTributaria", txbCodClassTrib.Text);
                        comando.Parameters.AddWithValue("@ImprimirFicha", chkImprimirFicha.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@CEST", txbCEST.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message);
                        return;
                    }
                    // parametros.cadastrouproduto is set only once the Produto row has been
                    // inserted without an exception.
                    parametros.cadastrouproduto = true;
                    // Every later write in this branch keys its rows by codigoproduto, so
                    // buscaCodProduto has to run here, after the insert and before those writes.
                    buscaCodProduto();
                    // qemp drives the per-company loops, which use 1 through qemp as CodEmp
                    // values: with qemp 3, companies 1, 2 and 3 each receive rows, and with 0 none
                    // do.
                    int qemp = buscaQuantidadeEmpresa();
                    string cpp = txbCodPromocao.Text;

                    // The form's promotion code is kept only when the promotion price and both
                    // dates still match the values held in precopromocao, datainiciopromocao and
                    // datafimpromocao; any change resets it to "0". The this. prefix is needed
                    // because a local named datafimpromocao hides the field.
                    if ((this.precopromocao != txbPrecoPromocao.Text) || (datainiciopromocao != txbDataInicialPromocao.Text) || this.datafimpromocao != txbDataFinalPromocao.Text)
                    {
                        cpp = "0";
                    }


                    // Each company first gets a placeholder price row with zero prices and fixed
                    // placeholder promotion dates; only Multiplo and the multiple discount carry
                    // real values here, and atualizaPreco writes the typed prices afterwards.
                    for (int inc = 1; inc <= qemp; inc++)
                    {
                        // The discount conversion is repeated on each pass and gives the same
                        // dot-decimal value for every company.
                        string vlrdescmult = txbDescontoMultiplo.Text;
                        vlrdescmult = vlrdescmult.Replace(".", "");
                        vlrdescmult = vlrdescmult.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ProdutoPreco(CodProduto, CodEmp, PrecoCusto, PrecoVenda, PrecoVendaPrazo, PrecoPromocao, DataInicioPromocao, DataFimPromocao, DiferencaGelado, CodPromocaoC, Multiplo, ValorDescontoMultiplo) VALUES ('" + codigoproduto.ToString() + "','" + inc.ToString() + "', 0, 0, 0, 0, '1900-01-01', '1900-01-01', 0 , 0, @Multiplo, @ValorDescontoMultiplo)";
                        comando.Parameters.AddWithValue("@Multiplo", cmbMultiplo.Text);
                        comando.Parameters.AddWithValue("@ValorDescontoMultiplo", vlrdescmult);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // With atualizaprecosoutrasempresas "S" the typed prices are sent through
                    // atualizaPreco for each company from 1 to qemp; otherwise atualizaPreco is
                    // called only for codigoempresa. atualizaPreco receives the multiple discount
                    // as typed, while the placeholder rows above received its dot-decimal form.
                    if (atualizaprecosoutrasempresas == "S")
                    {
                        for (int inc = 1; inc <= qemp; inc++)
                        {
                            // cmbMultiplo was checked to hold an integer before the product
                            // was inserted.
                            atualizaPreco(precocustoa, precovendaa, precoVendaPrazoa, precopromocaoa, datainicialpromocao, datafimpromocao, preco, cpp, codigoproduto, inc, int.Parse(cmbMultiplo.Text), txbDescontoMultiplo.Text);
                        }
                    }
                    else
                        atualizaPreco(precocustoa, precovendaa, precoVendaPrazoa, precopromocaoa, datainicialpromocao, datafimpromocao, preco, cpp, codigoproduto, codigoempresa, int.Parse(cmbMultiplo.Text), txbDescontoMultiplo.Text);

                    // Each company gets a stock row that starts with zero current stock, the same
                    // minimum and maximum, and EstoqueCongelado 'N'.
                    for (int inc = 1; inc <= qemp; inc++)
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ProdutoEstoque(CodProduto, CodEmp, EstoqueAtual, EstoqueMinimo, EstoqueMaximo, EstoqueCongelado) VALUES ('" + codigoproduto.ToString() + "','" + inc.ToString() + "', 0, @EstoqueMinimo, @EstoqueMaximo, 'N')";
                        comando.Parameters.AddWithValue("@EstoqueMinimo", estMin);
                        comando.Parameters.AddWithValue("@EstoqueMaximo", estMax);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // A typed opening stock is recorded as a single movement of type 'E' for the
                    // current company only, with the server time and a fixed observation text; the
                    // per-company stock rows above were inserted with 0 as EstoqueAtual.
                    if (txbEstoque.Text != "")
                    {
                        string estqu = txbEstoque.Text;
                        estqu = estqu.Replace(".", "");
                        estqu = estqu.Replace(',', '.');
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO Estoque(CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora) VALUES ('" + codigoproduto.ToString() + "','E', @Quantidade, 0, 0, '" + codigoempresa.ToString() + "', getdate(), 'ENTRADA ESTOQUE PELO CADASTRO', getdate())";
                        comando.Parameters.AddWithValue("@Quantidade", estqu);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // EANs are replaced wholesale: all rows for the product are deleted and the
                    // grid contents are inserted again, so the grid is the full list that ends up
                    // saved.
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "DELETE FROM EAN where CodProduto = '" + codigoproduto.ToString() + "'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    // The EAN typed in the main box joins the grid only when no grid row holds
                    // exactly the same text, so it is saved together with the grid's codes without
                    // being listed twice.
                    if (txbEAN.Text != "")
                    {
                        bool existe = false;
                        for (int p = 0; p < dgvEAN.RowCount; p++)
                        {
                            if (dgvEAN.Rows[p].Cells[0].Value.ToString() == txbEAN.Text)
                                existe = true;
                        }
                        if (!existe)
                            dgvEAN.Rows.Add(txbEAN.Text);
                    }

                    // One EAN row is inserted per grid row, each inside its own connection cycle.
                    for (int i = 0; i < dgvEAN.RowCount; i++)
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "insert into EAN (EAN, CodProduto) values (@EAN, '" + codigoproduto.ToString() + "')";
                        comando.Parameters.AddWithValue("@EAN", dgvEAN.Rows[i].Cells[0].Value.ToString());
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // The picture is converted with edit.ImagemParaByte and written by a separate
                    // SqlCommand; a failure here only shows the message and the save goes on,
                    // leaving the product without an image.
                    if (picImagemProduto.Image != null)
                    {
                        byte[] arte = edit.ImagemParaByte(picImagemProduto.Image);

                        conn.desconectar();
                        string arq = "update Produto set Imagem = @arte where Codigo = '" + codigoproduto.ToString() + "' ";
                        try
                        {
                            conn.conectar();
                            SqlCommand comandoG = new SqlCommand(arq, conn.conectar());
                            comandoG.Parameters.Add("@Arte", SqlDbType.Image, arte.Length).Value = arte;
                            comandoG.CommandText = arq;
                            comandoG.ExecuteNonQuery();
                        }
                        catch (Exception erro)
                        {
                            MessageBox.Show(erro.Message, "Erro");
                        }
                    }

                    // With pdAgendamentoEtiqueta "S" the label scheduling window opens modally
                    // with the new code and current form values, and the rest of the save waits
                    // until it is closed.
                    if(pdAgendamentoEtiqueta=="S")
                    {
                        AgendamentoEtiquetas novo = new AgendamentoEtiquetas(codigoproduto.ToString(), txbDescricao.Text, txbDescricaoResumida.Text, txbPrecoVenda.Text, parametros.usuario, txbUnidade.Text, txbCodFabricante.Text);
                        novo.ShowDialog();
                    }

                    // gravaAcrescimoDesconto receives the new product code and the current
                    // company.
                    gravaAcrescimoDesconto(codigoproduto.ToString(), codigoempresa);
                    // The new code is shown only when pdMostrarCodigoProdutoCadastro is "S".
                    if (pdMostrarCodigoProdutoCadastro == "S")
                    {
                        MessageBox.Show("Código do produto: " + codigoproduto.ToString());
                    }
                    // limpatela is called only after every write above has read the form controls
                    // it needs.
                    limpatela();
                }
                else
                {
                    // For an existing product the EAN check passes txbCodigo as the second
                    // argument, and a non-zero result again cancels the save.
                    int codigoProdutoAtual = buscaProd.verificaEANExiste(txbEAN.Text, txbCodigo.Text);
                    if (codigoProdutoAtual != 0)
                    {
                        MessageBox.Show("EAN já existente para o produto " + codigoProdutoAtual);
                        return;
                    }

                    // The duplicate-description lookup also receives the product's own code on
                    // this path.
                    if (pdPermiteDuplicarDescricao == "N")
                    {
                        if (registro.buscaRegistro("Descricao", "Produto", txbDescricao.Text, txbCodigo.Text))
                        {
                            MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // The update path also checks the promotion range: a missing end date counts
                    // as DateTime.MaxValue, so a start date alone always passes, and equal dates
                    // pass because only a Compare result above zero is rejected. When only an end
                    // date is typed it is neither reformatted nor compared.
                    string datainicialpromocao = txbDataInicialPromocao.Text;
                    string datafimpromocao = txbDataFinalPromocao.Text;

                    if (txbDataInicialPromocao.Text != "")
                    {
                        datainicialpromocao = DateTime.Parse(txbDataInicialPromocao.Text).ToString("yyyy-MM-dd");
                        if (txbDataFinalPromocao.Text != "")
                        {
                            datafimpromocao = DateTime.Parse(txbDataFinalPromocao.Text).ToString("yyyy-MM-dd");
                        }
                        DateTime dataA = System.Convert.ToDateTime(txbDataInicialPromocao.Text);
                        DateTime dataP = txbDataFinalPromocao.Text != "" ? System.Convert.ToDateTime(txbDataFinalPromocao.Text) : DateTime.MaxValue;

                        if (DateTime.Compare(dataA, dataP) > 0)
                        {
                            MessageBox.Show("Data fim da promoção menor que a data inicio da promoção", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbDataFinalPromocao.Focus();
                            return;
                        }
                    }

                    string precopromocaoa = txbPrecoPromocao.Text;
                    precopromocaoa = precopromocaoa.Replace(".", "");
                    precopromocaoa = precopromocaoa.Replace(',', '.');

                    string precocustoa = txbPrecoCusto.Text;
                    precocustoa = precocustoa.Replace(".", "");
                    precocustoa = precocustoa.Replace(',', '.');

                    string precovendaa = txbPrecoVenda.Text;
                    precovendaa = precovendaa.Replace(".", "");
                    precovendaa = precovendaa.Replace(',', '.');

                    string margempraz = txbMargemPrazo.Text;
                    margempraz = margempraz.Replace(".", "");
                    margempraz = margempraz.Replace(',', '.');


                    string precoVendaPrazoa = txbPrecoPrazo.Text;
                    precoVendaPrazoa = precoVendaPrazoa.Replace(".", "");
                    precoVendaPrazoa = precoVendaPrazoa.Replace(',', '.');

                    string preco = txbPrecoDiferenciaGelado.Text;
                    preco = preco.Replace(".", "");
                    preco = preco.Replace(',', '.');

                    string estMin = txbEstoqueMinimo.Text;
                    estMin = estMin.Replace(".", "");
                    estMin = estMin.Replace(',', '.');

                    string estMax = txbEstoqueMaximo.Text;
                    estMax = estMax.Replace(".", "");
                    estMax = estMax.Replace(',', '.');

                    string quantidadeEmbalagem = txbQuantidadeEmbalagem.Text;
                    quantidadeEmbalagem = quantidadeEmbalagem.Replace(".", "");
                    quantidadeEmbalagem = quantidadeEmbalagem.Replace(',', '.');

                    string prodbal = "";
                    string pesoounidade = "";
                    int codigoba = 0;
                    string ativoo = "";
                    // strCodigoBalanca is a SQL fragment placed at the start of the UPDATE's SET
                    // list; it stays empty unless a new or typed scale code is chosen, which
                    // leaves the stored CodigoBalanca untouched. Its trailing comma joins it to
                    // the Descricao assignment that follows.
                    string strCodigoBalanca = "";

                    if (chkProdutoBalanca.Checked)
                    {
                        if (txbDescricaoBalanca.Text == "")
                        {
                            MessageBox.Show("Descricao da balança não pode ficar em branco!");
                            txbDescricaoBalanca.Focus();
                            return;
                        }

                        prodbal = "S";

                        if (pdAlteraCodigoBalancaManual == "N")
                        {
                            // Without manual codes an existing non-zero scale code is kept as it
                            // is; only a blank or "0" box receives the next highest code.
                            if (txbCodigoBal.Text == "" || txbCodigoBal.Text == "0")
                            {
                                conn.desconectar();

                                string verificaBal = "select isnull(max(CodigoBalanca),0) as Codigo from Produto";
                                SqlCommand verificaBalSQL = new SqlCommand(verificaBal, conn.conectar());
                                conn.conectar();
                                SqlDataReader verificaBalDR = verificaBalSQL.ExecuteReader();
                                if (verificaBalDR.HasRows)
                                {
                                    while (verificaBalDR.Read())
                                    {
                                        codigoba = Convert.ToInt32(verificaBalDR["Codigo"]) + 1;
                                        // The fragment is built from the integer just computed, so
                                        // codigoba 58 gives "CodigoBalanca = '58',".
                                        strCodigoBalanca = "CodigoBalanca = '" + codigoba.ToString() + "',";
                                    }
                                }
                                conn.desconectar();
                            }
                        }
                        else
                        {
                            // With manual codes allowed, a blank box gets a generated code, and a
                            // typed code is checked against other products only.
                            if (txbCodigoBal.Text == "")
                            {
                                conn.desconectar();

                                string verificaBal = "select isnull(max(CodigoBalanca),0) as Codigo from Produto";
                                SqlCommand verificaBalSQL = new SqlCommand(verificaBal, conn.conectar());
                                conn.conectar();
                                SqlDataReader verificaBalDR = verificaBalSQL.ExecuteReader();
                                if (verificaBalDR.HasRows)
                                {
                                    while (verificaBalDR.Read())
                                    {
                                        codigoba = Convert.ToInt32(verificaBalDR["Codigo"]) + 1;
                                        strCodigoBalanca = "CodigoBalanca = '" + codigoba.ToString() + "',";

                                    }
                                }
                                conn.desconectar();
                            }
                            else
                            {
                                string codigoProd = "";
                                conn.desconectar();
                                // Excluding the product's own Codigo lets it keep its current
                                // scale code; the save stops only if a different product holds
                                // that code.
                                string verificaBal = "select Codigo from Produto where CodigoBalanca = @CodigoBalanca and Codigo != @Codigo";
                                SqlCommand verificaBalSQL = new SqlCommand(verificaBal, conn.conectar());
                                verificaBalSQL.Parameters.AddWithValue("@CodigoBalanca", txbCodigoBal.Text);
                                verificaBalSQL.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                                conn.conectar();
                                SqlDataReader verificaBalDR = verificaBalSQL.ExecuteReader();
                                if (verificaBalDR.HasRows)
                                {
                                    while (verificaBalDR.Read())
                                    {
                                        codigoProd = verificaBalDR["Codigo"].ToString();
                                    }
                                }
                                conn.desconectar();

                                if (codigoProd != "")
                                {
                                    MessageBox.Show("Código de balança já informado no produto: " + codigoProd);
                                    txbCodigoBal.Focus();
                                    return;
                                }

                                codigoba = int.Parse(txbCodigoBal.Text);
                                strCodigoBalanca = "CodigoBalanca = '" + codigoba.ToString() + "',";
                            }
                        }




                    }
                    else
                    {
                        // Turning the scale flag off leaves the fragment empty, so ProdutoBal
                        // becomes "N" while the stored CodigoBalanca stays as it was.
                        prodbal = "N";
                        strCodigoBalanca = "";
                    }

                    if (chkProdutoBalanca.Checked)
                        prodbal = "S";
                    else prodbal = "N";

                    if (radioPeso.Checked)
                    {
                        pesoounidade = "P";
                    }
                    else if (radioUnidade.Checked)
                    {
                        pesoounidade = "U";
                    }

                    if (chkInativo.Checked)
                    {
                        ativoo = "N";
                    }
                    else
                    {
                        ativoo = "S";
                    }

                    string usouso = "";

                    if (chkUsoContinuo.Checked)
                        usouso = "S";
                    else
                        usouso = "N";

                    string textoNCM = txbDescricaoNCM.Text;

                    if (textoNCM != "")
                        if (!(textoNCM.Length < 150))
                            textoNCM = textoNCM.Substring(0, 150);

                    // As on the insert path, only the first character of the type combo's text is
                    // saved.
                    string tipoproduto = cmbTipoProduto.Text.Remove(1, cmbTipoProduto.Text.Length - 1);

                    // Everything from the Produto update through the image write runs in this try;
                    // the statements are separate, so those that succeeded stay in the database
                    // when a later one throws, and the catch shows the message and returns before
                    // supplier links, label scheduling and gravaAcrescimoDesconto run.
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // The statement keys on @Codigo taken from txbCodigo and uses the server's
                        // getdate() for DataHoraUltimaGravacao; price and stock columns live in
                        // other tables and are handled by the steps that follow.
                        comando.CommandText = "update Produto set " + strCodigoBalanca + " Descricao = @Descricao, CodSecao = @CodSecao, NomeSecao = @NomeSecao, Unidade = @Unidade, NCM = @NCM, DescricaoNCM = @DescricaoNCM, ProdutoBal = @ProdutoBal, TipoBalanca = @TipoBalanca, Ativo = @Ativo, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, CodTributacao = @CodTributacao, NomeTributacao = @NomeTributacao, DescricaoBalanca = @DescricaoBalanca, PermiteDecimal = @PermiteDecimal, DescricaoResumida = @DescricaoResumida, BotaoConsumer = @BotaoConsumer, DescricaoConsumer = @DescricaoConsumer, CodFabricante = @CodFabricante, UtilizaUsoContinuo = @UtilizaUsoContinuo, DiasUsoContinuo = @DiasUsoContinuo, CodFamilia = @CodFamilia, DescricaoCompleta = @DescricaoCompleta, CSTPisCofins = @CSTPisCofins, CodPontoImpressao = @CodPontoImpressao, CodVasilhame = @CodVasilhame, QuantidadeEmbalagem = @QuantidadeEmbalagem, EnviaForcaVendas = @EnviaForcaVendas, CodProdutoANP = @CodProdutoANP, DescricaoProdutoANP = @DescricaoProdutoANP, TipoProduto = @TipoProduto, ValidadeBalanca = @ValidadeBalanca, Corredor = @Corredor, Prateleira = @Prateleira, CodCSTIBSCBC = @CodCSTIBSCBC, CodClassificacaoTributaria = @CodClassificacaoTributaria, ImprimirFicha = @ImprimirFicha, CEST = @CEST where codigo = @Codigo";
                        comando.Parameters.AddWithValue("@Descricao", txbDescricao.Text);
                        comando.Parameters.AddWithValue("@CodSecao", txbCodSecao.Text);
                        comando.Parameters.AddWithValue("@NomeSecao", txbSecao.Text);
                        comando.Parameters.AddWithValue("@Unidade", txbUnidade.Text);
                        comando.Parameters.AddWithValue("@NCM", txbNCM.Text);
                        comando.Parameters.AddWithValue("@DescricaoNCM", textoNCM);
                        comando.Parameters.AddWithValue("@ProdutoBal", prodbal);
                        comando.Parameters.AddWithValue("@TipoBalanca", pesoounidade);
                        comando.Parameters.AddWithValue("@Ativo", ativoo);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.Parameters.AddWithValue("@CodTributacao", txbCodTributacao.Text);
                        comando.Parameters.AddWithValue("@NomeTributacao", txbNomeTributacao.Text);
                        comando.Parameters.AddWithValue("@DescricaoBalanca", txbDescricaoBalanca.Text);
                        comando.Parameters.AddWithValue("@PermiteDecimal", chkPermiteDecimal.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@DescricaoResumida", txbDescricaoResumida.Text);
                        comando.Parameters.AddWithValue("@BotaoConsumer", chkBotaoConsumer.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@DescricaoConsumer", txbDescricaoConsumer.Text);
                        comando.Parameters.AddWithValue("@CodFabricante", txbCodFabricante.Text);
                        comando.Parameters.AddWithValue("@UtilizaUsoContinuo", usouso);
                        comando.Parameters.AddWithValue("@DiasUsoContinuo", txbDiasUsoContinuo.Text);
                        comando.Parameters.AddWithValue("@CodFamilia", txbCodFamilia.Text);
                        comando.Parameters.AddWithValue("@DescricaoCompleta", txbDescricaoCompleta.Text);
                        comando.Parameters.AddWithValue("@CSTPisCofins", cmbCSTPISCOFINS.Text);
                        comando.Parameters.AddWithValue("@CodPontoImpressao", txbCodPontoImpressao.Text);
                        comando.Parameters.AddWithValue("@CodVasilhame", txbCodVasilhame.Text);
                        comando.Parameters.AddWithValue("@QuantidadeEmbalagem", quantidadeEmbalagem);
                        comando.Parameters.AddWithValue("@EnviaForcaVendas", chkEnviaForcaVendas.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@CodProdutoANP", txbCodProdutoANP.Text);
                        comando.Parameters.AddWithValue("@DescricaoProdutoANP", txbDescricaoProdutoANP.Text);
                        comando.Parameters.AddWithValue("@TipoProduto", tipoproduto);
                        comando.Parameters.AddWithValue("@ValidadeBalanca", txbDiasValidade.Text);
                        comando.Parameters.AddWithValue("@Corredor", txbCorredor.Text);
                        comando.Parameters.AddWithValue("@Prateleira", txbPrateleira.Text);
                        comando.Parameters.AddWithValue("@CodCSTIBSCBC", txbCodCSTIBSCBS.Text);
                        comando.Parameters.AddWithValue("@CodClassificacaoTributaria", txbCodClassTrib.Text);
                        comando.Parameters.AddWithValue("@ImprimirFicha", chkImprimirFicha.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@CEST", txbCEST.Text);
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // The promotion code follows the same keep-or-reset rule as on the insert
                        // path.
                        string cpp = txbCodPromocao.Text;

                        if ((this.precopromocao != txbPrecoPromocao.Text) || (datainiciopromocao != txbDataInicialPromocao.Text) || this.datafimpromocao != txbDataFinalPromocao.Text)
                        {
                            cpp = "0";
                        }

                        // qemp is read here because this path has not called
                        // buscaQuantidadeEmpresa before.
                        int qemp = buscaQuantidadeEmpresa();

                        if (atualizaprecosoutrasempresas == "S")
                        {
                            for (int inc = 1; inc <= qemp; inc++)
                            {
                                // These int.Parse calls run inside the try, so a non-integer
                                // product code or multiple ends in the catch below after the
                                // Produto row has already been updated.
                                atualizaPreco(precocustoa, precovendaa, precoVendaPrazoa, precopromocaoa, datainicialpromocao, datafimpromocao, preco, cpp, int.Parse(txbCodigo.Text), inc, int.Parse(cmbMultiplo.Text), txbDescontoMultiplo.Text);
                            }
                        }
                        else
                            atualizaPreco(precocustoa, precovendaa, precoVendaPrazoa, precopromocaoa, datainicialpromocao, datafimpromocao, preco, cpp, int.Parse(txbCodigo.Text), codigoempresa, int.Parse(cmbMultiplo.Text), txbDescontoMultiplo.Text);



                        // Supplier links are deleted here and recreated by insereProdutoFornecedor
                        // after the try, which is reached only when no statement in the try threw.
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "delete from ProdutoFornecedor where CodProduto = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // Only the current company's stock limits change; the other companies'
                        // ProdutoEstoque rows keep their own minimum and maximum.
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "update ProdutoEstoque set EstoqueMinimo = @EstoqueMinimo, EstoqueMaximo = @EstoqueMaximo where  CodProduto = @Codigo and CodEmp = '" + codigoempresa.ToString() + "'";
                        comando.Parameters.AddWithValue("@EstoqueMinimo", estMin);
                        comando.Parameters.AddWithValue("@EstoqueMaximo", estMax);
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // As on insert, the EAN list is rebuilt from the grid after the stored
                        // rows for this product are deleted.
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "DELETE FROM EAN where CodProduto = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        if (txbEAN.Text != "")
                        {
                            bool existe = false;
                            for (int p = 0; p < dgvEAN.RowCount; p++)
                            {
                                if (dgvEAN.Rows[p].Cells[0].Value.ToString() == txbEAN.Text)
                                    existe = true;
                            }
                            if (!existe)
                                dgvEAN.Rows.Add(txbEAN.Text);
                        }

                        for (int i = 0; i < dgvEAN.RowCount; i++)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "insert into EAN (EAN, CodProduto) values (@EAN, @Codigo)";
                            comando.Parameters.AddWithValue("@EAN", dgvEAN.Rows[i].Cells[0].Value.ToString());
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }

                        List<listagemNota> notasPendentesVerificar = new List<listagemNota>();
                        // ncmAtual, codTributacaoAtual and cstPisCofinsAtual hold the values as
                        // loaded, and pending invoices are searched only if one of them changed.
                        // Each changed item is updated separately, and a false return from any
                        // update is reported instead of the success message.
                        if (ncmAtual != txbNCM.Text || codTributacaoAtual != txbCodTributacao.Text || cstPisCofinsAtual != cmbCSTPISCOFINS.Text)
                        {
                            // documento.verificaProdutoPendenteNFE returns the invoices to check
                            // for this product and company, and the question to the user is asked
                            // only when that list is not empty.
                            notasPendentesVerificar = documento.verificaProdutoPendenteNFE(txbCodigo.Text, codigoempresa);
                            if (notasPendentesVerificar.Count > 0)
                            {
                                // The answer is compared through the DialogResult text, so only
                                // the Yes button leads to the fiscal updates; No leaves the
                                // invoices unchanged.
                                if (MessageBox.Show("Existem notas fiscais pendentes com este produto, deseja atualizar os dados fiscais das notas?", "Nota Fiscal Eletrônica", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                                {
                                    string notasAfetadas = "";
                                    bool falhaAtualizacao = false;
                                    if (ncmAtual != txbNCM.Text)
                                    {
                                        if (!documento.atualizaNCMProdutosNotas(notasPendentesVerificar, txbCodigo.Text, codigoempresa))
                                        {
                                            falhaAtualizacao = true;
                                        }

                                    }

                                    if (cstPisCofinsAtual != cmbCSTPISCOFINS.Text)
                                    {
                                        if (!documento.atualizaCSTPisCofinsProdutosNotas(notasPendentesVerificar, txbCodigo.Text, codigoempresa))
                                        {
                                            falhaAtualizacao = true;
                                        }
                                    }

                                    if (codTributacaoAtual != txbCodTributacao.Text)
                                    {
                                        if (!documento.atualizaDadosFiscaisProdutoNota(notasPendentesVerificar, txbCodigo.Text, codigoempresa))
                                        {
                                            falhaAtualizacao = true;
                                        }
                                    }
                                    // notasAfetadas lists every invoice returned by the search,
                                    // each prefixed by a separator: invoices 10 and 12 give " / 10
                                    // / 12".
                                    for (int n = 0; n < notasPendentesVerificar.Count; n++)
                                    {
                                        notasAfetadas = notasAfetadas + " / " + notasPendentesVerificar[n].numeroNota;
                                    }
                                    if (falhaAtualizacao)
                                        MessageBox.Show("Erro ao atualizar os dados fiscais das notas pendentes! \nLista de Notas: \n\n" + notasAfetadas, "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    else
                                        MessageBox.Show("Atualização dos produtos realizadas com sucesso! \nLista de Notas Afetadas: \n\n" + notasAfetadas + "\n\nBUSQUE A NOTA NOVAMENTE NO EMISSOR PARA ATUALIZAR AS INFORMAÇÕES", "Atualização");
                                }
                            }
                        }

                        // With a picture the image column is rewritten; without one it is set to
                        // null, so clearing the picture on the form removes the stored image.
                        if (picImagemProduto.Image != null)
                        {
                            byte[] arte = edit.ImagemParaByte(picImagemProduto.Image);

                            conn.desconectar();
                            string arq = "update Produto set Imagem = @arte where Codigo = @Codigo ";
                            try
                            {
                                conn.conectar();
                                SqlCommand comandoG = new SqlCommand(arq, conn.conectar());
                                comandoG.Parameters.Add("@Arte", SqlDbType.Image, arte.Length).Value = arte;
                                comandoG.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                                comandoG.CommandText = arq;
                                comandoG.ExecuteNonQuery();
                            }
                            catch (Exception erro)
                            {
                                MessageBox.Show(erro.Message, "Erro");
                            }
                        }
                        else
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update Produto set Imagem = null where Codigo = @Codigo";
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }

                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message);
                        return;
                    }

                    // insereProdutoFornecedor runs only when the try above completed, after the
                    // old supplier links were deleted inside it.
                    insereProdutoFornecedor();

                    // Label scheduling receives the existing product code and the saved form
                    // values, as on the insert path.
                    if (pdAgendamentoEtiqueta == "S")
                    {
                        AgendamentoEtiquetas novo = new AgendamentoEtiquetas(txbCodigo.Text, txbDescricao.Text, txbDescricaoResumida.Text, txbPrecoVenda.Text, parametros.usuario, txbUnidade.Text, txbCodFabricante.Text);
                        novo.ShowDialog();
                    }
                    // gravaAcrescimoDesconto gets the edited product's code and the current
                    // company before the form is cleared.
                    gravaAcrescimoDesconto(txbCodigo.Text, codigoempresa);
                    limpatela();
                }
                // When entradaMercadoria is true the form closes after either path finishes; any
                // early return above skips this line and leaves the form open for correction.
                if (entradaMercadoria)
                    this.Close();
            }
        }
    }
}
