/*
 * Looks up a product from the search box when Enter is pressed, fills the code, name and quantity
 * fields, and bulk-adds products to the label list from three menu items. The lookup picks one of
 * three queries by the first character typed: a digit searches by code or barcode, a leading "/"
 * searches by manufacturer code, and anything else searches by description. One match fills the
 * fields directly, and two or more open the PesquisaProduto dialog, which reports its choice back
 * through the shared parametros.codigo and parametros.pesquisa fields. The menu handlers each read
 * a list of product codes first, then pass each one to insereProduto. Closing the form disposes
 * the label component, and ConfigurarEtiqueta90x30 sets up a 90x30 mm page with no margins.
 */
using ACBrLib.ETQ;
using ACBrLib.ETQ.EnumsNS;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Management;
using System.Windows.Forms;
using ZXing;
using ZXing.QrCode;

namespace Principal
{
    public partial class EmissaoEtiqueta : Form
    {
        #region eventos

        /// <summary>
        /// Acts only on Enter. The early returns for empty input and for "not found" leave the
        /// method before the search box is cleared at the end, so the typed text stays in place on
        /// those paths.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string EmitePromocao = "";
                try
                {
                    // An empty search clears the code and resets the quantity to 1, and it also
                    // guarantees that the first-character tests below have a character to read.
                    if (txbBuscaProduto.Text == "")
                    {
                        txbCodProduto.Text = "";
                        txbQuantidade.Text = "1";

                        return;
                    }

                    string codigo = "";
                    string nome = "";
                    decimal vlvenda = 0;
                    decimal vlcusto = 0;

                    // The digit branch has its own try, so any failure inside it, from parsing to
                    // reading the row, is reported as "not found" and not as a general error.
                    if (Char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            codigo = txbBuscaProduto.Text;
                            // When buscaProdutoEAN returns a non-empty, non-zero number, that
                            // number replaces the typed text as the product code. A value that is
                            // not a whole number in int range makes int.Parse throw, and the inner
                            // catch handles it.
                            String EAN = buscaProd.buscaProdutoEAN(txbBuscaProduto.Text).ToString();

                            if (EAN != "")
                                if (int.Parse(EAN) != 0)
                                    codigo = EAN;

                            conn.desconectar();
                            // REPLACE turns the decimal point of the price columns into a comma,
                            // so a price stored as 12.50 comes back as "12,50" for decimal.Parse
                            // below. Only active products whose price row belongs to the current
                            // company (parametros.CodEmpresa) match.
                            string sql_1 = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM, REPLACE(PrecoVendaPrazo, '.', ',')as PrecoVendaPrazo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codEmp";
                            SqlCommand cmd_1 = new SqlCommand(sql_1, conn.conectar());
                            cmd_1.Parameters.AddWithValue("@codigo", codigo);
                            cmd_1.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            using (var dr_1 = cmd_1.ExecuteReader())
                            {
                                // The result of Read is not checked. When no row matches, reading
                                // the columns throws and control goes to the catch above. Column 2
                                // is the cost and column 3 is the sale price, which is why they
                                // are read in swapped order.
                                dr_1.Read();
                                codigo = dr_1[0].ToString();
                                nome = dr_1[1].ToString();
                                vlvenda = decimal.Parse(dr_1[3].ToString());
                                vlcusto = decimal.Parse(dr_1[2].ToString());
                            }
                        }
                        catch (Exception)
                        {
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbQuantidade.Text = "1";

                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbBuscaProduto.Focus();
                            return;
                        }

                        // Reached only when the row was read without error. The code shown is the
                        // one from the database, which may be the barcode lookup's result and not
                        // the typed text.
                        txbNomeProduto.Text = nome;
                        txbCodProduto.Text = codigo.ToString();
                        txbQuantidade.Text = "1";

                    }
                    else if (txbBuscaProduto.Text.ToCharArray()[0].ToString() == "/")
                    {
                        // Drops the leading slash, so "/123" searches for manufacturer code "123".
                        string Fabricante = txbBuscaProduto.Text;
                        Fabricante = Fabricante.Remove(0, 1);

                        conn.desconectar();
                        // TOP 3 fetches just enough rows to tell no match, exactly one, or several
                        // apart.
                        string sql_2 = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE CodFabricante = @fabricante and Ativo = 'S' and pre.CodEmp = @codEmp ";
                        SqlCommand cmd_2 = new SqlCommand(sql_2, conn.conectar());
                        cmd_2.Parameters.AddWithValue("@fabricante", Fabricante);
                        cmd_2.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader dr_2 = cmd_2.ExecuteReader();
                        // When nothing matches, the fields are cleared, the connection is closed
                        // and focus moves to the name box before leaving.
                        if (!dr_2.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbQuantidade.Text = "1";

                            conn.desconectar();
                            txbNomeProduto.Focus();
                            return;
                        }

                        int maisDeUm = 0;
                        int codprod = 0;
                        string nomeProd = "";
                        string PrecoC = "";
                        string PrecoV = "";

                        // Counts the rows and keeps the last row's values. Those values are used
                        // only when the count turns out to be exactly 1.
                        while (dr_2.Read())
                        {
                            codprod = Convert.ToInt32(dr_2[0].ToString());
                            nomeProd = dr_2[1].ToString();
                            PrecoC = dr_2[2].ToString();
                            PrecoV = dr_2[3].ToString();

                            maisDeUm++;
                        }

                        // At this point a count other than 1 means two or three rows.
                        // parametros.codigo is reset to 0 before the dialog opens, so a value
                        // still 0 afterwards means nothing was chosen. The search text goes to the
                        // dialog through parametros.pesquisa.
                        if (maisDeUm != 1)
                        {
                            conn.desconectar();

                            parametros.codigo = 0;
                            parametros.pesquisa = Fabricante;
                            PesquisaProduto frm = new PesquisaProduto(parametros.CodEmpresa, true);
                            frm.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbQuantidade.Text = "1";

                                // Sends Tab, or Shift+Tab when Shift was held with Enter, to move
                                // focus on from the search box after a selection.
                                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                                txbBuscaProduto.Focus();
                        }
                        else
                        {
                            txbNomeProduto.Text = nomeProd;
                            txbCodProduto.Text = codprod.ToString();
                            txbQuantidade.Text = "1";
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        // Matches the typed text anywhere in the description, with the same active
                        // and company filters as the code query.
                        string sql_3 = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM,  REPLACE(PrecoVendaPrazo, '.', ',')as PrecoVendaPrazo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like  '%' + @descricao + '%' and Ativo = 'S' and pre.CodEmp = @codEmp";
                        SqlCommand cmd_3 = new SqlCommand(sql_3, conn.conectar());
                        cmd_3.Parameters.AddWithValue("@descricao", txbBuscaProduto.Text);
                        cmd_3.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader dr_3 = cmd_3.ExecuteReader();
                        if (!dr_3.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbQuantidade.Text = "1";

                            conn.desconectar();
                            txbNomeProduto.Focus();
                            return;
                        }

                        int maisDeUm = 0;
                        int codprod = 0;
                        string nomeProd = "";
                        string PrecoC = "";
                        string PrecoV = "";

                        while (dr_3.Read())
                        {
                            codprod = Convert.ToInt32(dr_3[0].ToString());
                            nomeProd = dr_3[1].ToString();
                            PrecoC = dr_3[2].ToString();
                            PrecoV = dr_3[3].ToString();

                            maisDeUm++;
                        }

                        // Same single-versus-several handling as the manufacturer branch. The
                        // difference is the false flag passed to PesquisaProduto and the promotion
                        // check after a selection.
                        if (maisDeUm != 1)
                        {
                            conn.desconectar();

                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaProduto.Text;
                            PesquisaProduto frm = new PesquisaProduto(parametros.CodEmpresa, false);
                            frm.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                // When buscaPrecoPromocao returns a non-zero price for the chosen
                                // product and company, that price is stored as text in both
                                // parametros.precovendanota and parametros.precocusto. This check
                                // happens only on the dialog path, not when exactly one
                                // description matched.
                                Classes.VerificaPrecoPromocaoProduto preco = new Classes.VerificaPrecoPromocaoProduto();
                                if (preco.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0)
                                {
                                    parametros.precovendanota = preco.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                    parametros.precocusto = preco.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                    EmitePromocao = "S";
                                }
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbQuantidade.Text = "1";

                                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                                txbBuscaProduto.Focus();
                        }
                        else
                        {
                            txbNomeProduto.Text = nomeProd;
                            txbCodProduto.Text = codprod.ToString();
                            txbQuantidade.Text = "1";
                        }
                    }

                    // Closes the connection after any branch that did not return early.
                    conn.desconectar();
                }
                catch (Exception error)
                {
                    // Any exception outside the digit branch's own catch is shown with its
                    // message. The search box is still cleared afterwards.
                    MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                txbBuscaProduto.Text = "";
            }
        }

        /// <summary>
        /// Adds every active product, with no company filter, unlike the other two bulk options.
        /// All codes are read and the connection is closed before insereProduto runs for each one.
        /// </summary>
        private void todosOsProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Entrada> listaProdutos = new List<Entrada>();
            conn.desconectar();
            string sql1 = "SELECT Codigo from Produto where Ativo = 'S'";
            SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
            conn.conectar();
            SqlDataReader rd = cmd1.ExecuteReader();
            while (rd.Read())
            {
                Entrada entrada = new Entrada();
                entrada.codigproduto = rd["Codigo"].ToString();
                listaProdutos.Add(entrada);
            }
            conn.desconectar();

            // An empty result adds nothing.
            if (listaProdutos.Count < 1)
            {
                return;
            }
            else
            {
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    insereProduto(listaProdutos[i].codigproduto);
                }
            }
        }

        /// <summary>
        /// Releases the acbrEtq label component when the form closes.
        /// </summary>
        private void EmissaoEtiqueta_FormClosing(object sender, FormClosingEventArgs e)
        {
            acbrEtq.Dispose();
        }

        private void produtosEmPromoçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Entrada> listaProdutos = new List<Entrada>();
            // Today's date is passed as yyyy-MM-dd text and compared with the promotion date
            // columns on the server.
            String dataDia = DateTime.Now.ToString("yyyy-MM-dd");

            conn.desconectar();
            // Selects products whose promotion period includes today at both ends (start on or
            // before today, end on or after today), for the current company. Rows with either date
            // equal to '1900-01-01' are excluded.
            string sql1 = "select CodProduto from produtopreco where DataInicioPromocao <= @dataDia and DataFimPromocao >= @dataDia and DataInicioPromocao <> '1900-01-01' and DataFimPromocao <> '1900-01-01' and CodEmp = @codEmp";
            SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
            cmd1.Parameters.AddWithValue("@dataDia", dataDia);
            cmd1.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader rd = cmd1.ExecuteReader();
            while (rd.Read())
            {
                Entrada entrada = new Entrada();
                entrada.codigproduto = rd["CodProduto"].ToString();
                listaProdutos.Add(entrada);
            }
            conn.desconectar();

            if (listaProdutos.Count < 1)
            {
                return;
            }
            else
            {
                // Each product on promotion today is added through insereProduto, one call per
                // code returned.
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    insereProduto(listaProdutos[i].codigproduto);
                }
            }
        }

        /// <summary>
        /// Adds active products whose stock for the current company is above zero. A product with
        /// no ProdutoEstoque row for that company does not appear, because of the inner join.
        /// </summary>
        private void todosOsProdutosComEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<Entrada> listaProdutos = new List<Entrada>();
            conn.desconectar();
            string sql1 = "SELECT prd.Codigo from Produto prd join ProdutoEstoque est on est.CodProduto = prd.Codigo where Ativo = 'S' and est.CodEmp = @codEmp and est.EstoqueAtual > 0";
            SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
            cmd1.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader rd = cmd1.ExecuteReader();
            while (rd.Read())
            {
                Entrada entrada = new Entrada();
                entrada.codigproduto = rd["Codigo"].ToString();
                listaProdutos.Add(entrada);
            }
            conn.desconectar();

            if (listaProdutos.Count < 1)
            {
                return;
            }
            else
            {
                for (int i = 0; i < listaProdutos.Count; i++)
                {
                    insereProduto(listaProdutos[i].codigproduto);
                }
            }
        }

        private void ConfigurarEtiqueta90x30(PrintDocument doc)
        {
            // PaperSize takes its width and height in hundredths of an inch, so the millimetre
            // sizes are converted with MmToHundredthsInch before use.
            doc.DefaultPageSettings.PaperSize = new PaperSize("Etiqueta 90x30mm", MmToHundredthsInch(90), MmToHundredthsInch(30));
            // Zero margins together with OriginAtMargins set to false put the drawing origin at
            // the corner of the printable area, not inside a margin.
            doc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            doc.OriginAtMargins = false;
        }

        #endregion

        /// <summary>
        /// Standard form dispose: the designer's components container is released only when
        /// disposing is true, and then the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
