/*
 * Handles the Enter key in the product and service search boxes: it looks an item up in SQL Server
 * and fills the form's item fields with it. Text that starts with a digit is treated as a code and
 * matched exactly. Any other text is a description search that returns at most three rows; if
 * exactly one row comes back it is used, otherwise a modal search dialog opens. The dialog and
 * this code pass the chosen item back and forth through the static fields on parametros (codigo,
 * pesquisa, precovendanota, precocusto). Each successful lookup sets quantity to 1 and stores the
 * unit price and cost in the form fields precovendadigitado and precocusto.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal;
using Principal.Classes;

namespace CRM
{
    public partial class Card : Form
    {
        /// <summary>
        /// Enter in the product search box. A product that is found fills the name, code, unit
        /// price and total price, and sets the quantity to 1. The search box is cleared at the end,
        /// except where an early return skips that step.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string produtoAlterado = "";
                // Reset to the cash price column on every search so an earlier choice does not
                // carry over. The term column PrecoVendaPrazo is used only when utilizaprecoprazo
                // is "S" and the cash radio button is not checked.
                precovistaprazo = "PrecoVenda";
                if (utilizaprecoprazo == "S")
                {
                    if (radioPrecoVista.Checked)
                        precovistaprazo = "PrecoVenda";
                    else
                        precovistaprazo = "PrecoVendaPrazo";
                }
                try
                {
                    // Zeroed before any lookup, so a failed search leaves cost at zero rather than
                    // the previous item's cost.
                    precocusto = decimal.Zero;
                    // Empty input resets the code and shows prices as "0,00", then returns; the
                    // name field is left as it was.
                    if (txbBuscaProduto.Text == "")
                    {
                        txbCodProduto.Text = "";
                        txbPrecoVenda.Text = "0,00";
                        txbPrecoVendaTotal.Text = "0,00";
                        return;

                    }
                    int codprodutobanco = 0;
                    string nomeprodutobanco = "";
                    decimal precovendabanco = 0;
                    decimal precocustobanco = 0;
                    // Only the first character decides the branch: "12" goes to the exact code
                    // lookup and "caneta" goes to the description search.
                    if (char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            // The price column name is joined into the SQL text because a column
                            // name cannot be a parameter; precovistaprazo only ever holds one of
                            // the two names set above. REPLACE turns a stored 12.50 into "12,50"
                            // so that decimal.Parse can read it under a comma-decimal culture,
                            // matching the "0,00" defaults. Only active products priced for
                            // company CodEmpresaCRM match.
                            string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(" + precovistaprazo + ", '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo" +
                                            " and Ativo = 'S' and pre.CodEmp = @codEmp";

                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", txbBuscaProduto.Text);
                            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaCRM.ToString());
                            conn.conectar();


                            using (var rd = cmd.ExecuteReader())
                            {
                                // The result of Read is not checked. When no row matches, rd[0]
                                // throws, and the catch below treats that, like any parse failure,
                                // as "not found".
                                rd.Read();
                                codprodutobanco = int.Parse(rd[0].ToString());
                                nomeprodutobanco = rd[1].ToString();
                                precovendabanco = decimal.Parse(rd[3].ToString());
                                precovendadigitado = decimal.Parse(rd[3].ToString());
                                precocustobanco = decimal.Parse(rd[2].ToString());

                                txbQuantidade.Text = "1";
                            }
                        }
                        catch (Exception)//CASO NÃO ACHE O REGISTRO LIMPAR OS CAMPOS
                        {
                            // Clears the code and name, warns the user and puts focus back on the
                            // search box. Returning here skips the final clearing, so the typed
                            // code stays in the box for correction.
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbBuscaProduto.Focus();
                            return;
                        }

                        // A nonzero result from buscaPrecoPromocao is taken as a promotion price.
                        // It replaces both the sale price and the cost; a zero result leaves the
                        // table prices as they are.
                        VerificaPrecoPromocaoProduto verificapromocao = new VerificaPrecoPromocaoProduto();
                        if (verificapromocao.buscaPrecoPromocao(int.Parse(txbBuscaProduto.Text), parametros.CodEmpresaCRM) != decimal.Zero)
                        {
                            precovendabanco = verificapromocao.buscaPrecoPromocao(int.Parse(txbBuscaProduto.Text), parametros.CodEmpresaCRM);
                            precocustobanco = verificapromocao.buscaPrecoPromocao(int.Parse(txbBuscaProduto.Text), parametros.CodEmpresaCRM);
                            produtoAlterado = "S";

                        }



                        txbNomeProduto.Text = nomeprodutobanco;
                        txbCodProduto.Text = codprodutobanco.ToString();
                        // "N2" uses the current culture, so 1234.5 shows as "1.234,50" under a
                        // comma-decimal culture.
                        txbPrecoVenda.Text = precovendabanco.ToString("N2");
                        precovendadigitado = precovendabanco;
                        txbPrecoVendaTotal.Text = precovendabanco.ToString("N2");
                        precocusto = precocustobanco;

                        txbQuantidade.Text = "1";
                    }
                    else
                    {
                        conn.desconectar();
                        // LIKE '%' + @pesquisa + '%' matches the text anywhere in the description.
                        // Fetching the top 3 rows is enough to tell one match from several.
                        string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(" + precovistaprazo + ", '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like  '%' + @pesquisa + '%'" +
                                           " and Ativo = 'S' and pre.CodEmp = @codEmp ";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@pesquisa", txbBuscaProduto.Text);
                        cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaCRM.ToString());
                        conn.conectar();
                        SqlDataReader rd = cmd.ExecuteReader();

                        // No rows: warn, clear the code and name, close the connection and return
                        // without clearing the search text.
                        if (!rd.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            conn.desconectar();
                            txbBuscaProduto.Focus();
                            return;
                        }
                        int cont = 0;
                        int codprodutobanco2 = 0;
                        string nomeprodutobanco2 = "";
                        string precocustodobanco2 = "";
                        string precovendabanco2 = "";
                        // Each row overwrites the variables, so after the loop they hold the last
                        // row read. They are used only when exactly one row came back.
                        while (rd.Read())
                        {
                            codprodutobanco2 = Convert.ToInt32(rd[0].ToString());
                            nomeprodutobanco2 = rd[1].ToString();
                            precocustodobanco2 = rd[2].ToString();
                            precovendabanco2 = rd[3].ToString();
                            precovendadigitado = decimal.Parse(rd[3].ToString());

                            cont++;
                        }
                        // HasRows already ruled out zero, and TOP 3 caps the count, so here cont
                        // is 2 or 3 and the dialog opens instead of picking one.
                        if (cont != 1)
                        {
                            conn.desconectar();

                            // codigo is zeroed before the dialog, so a nonzero value afterwards
                            // means a product was chosen. The typed text goes out in pesquisa. On
                            // return, pesquisa is read as the chosen product's name and
                            // precovendanota and precocusto as its prices in text form.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaProduto.Text;

                            PesquisaProduto produto = new PesquisaProduto(Principal.parametros.CodEmpresaCRM, false);
                            produto.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                VerificaPrecoPromocaoProduto verificaprodpromocao = new VerificaPrecoPromocaoProduto();
                                if (verificaprodpromocao.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresaCRM) != decimal.Zero)
                                {
                                    // Same promotion rule as the code branch, but the result is
                                    // written back into the parametros strings that are parsed
                                    // below.
                                    parametros.precovendanota = verificaprodpromocao.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresaCRM).ToString();
                                    parametros.precocusto = verificaprodpromocao.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresaCRM).ToString();
                                    produtoAlterado = "S";
                                }
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbPrecoVenda.Text = parametros.precovendanota;
                                txbPrecoVendaTotal.Text = parametros.precovendanota;
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                precocusto = decimal.Parse(parametros.precocusto);

                                txbQuantidade.Text = "1";
                                // Moves focus to the next control, or to the previous one when
                                // Shift is held, since "+" means Shift to SendKeys.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                                txbBuscaProduto.Focus();
                        }
                        else
                        {

                            // A single match is used directly. Its price strings are shown as the
                            // query returned them, for example "12,50", rather than reformatted
                            // with "N2".
                            txbNomeProduto.Text = nomeprodutobanco2;
                            txbCodProduto.Text = codprodutobanco2.ToString();
                            txbPrecoVenda.Text = precovendabanco2;
                            precovendadigitado = decimal.Parse(precovendabanco2);
                            txbPrecoVendaTotal.Text = precovendabanco2;
                            precocusto = decimal.Parse(precocustodobanco2);
                            txbQuantidade.Text = "1";
                        }
                    }
                    // Closes the connection on the normal paths. An exception skips this line and
                    // goes to the catch below.
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // Any other error, such as a price string decimal.Parse cannot read, is shown
                    // as a message, and the search box is still cleared afterwards.
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }


                txbBuscaProduto.Text = "";
            }
        }


        /// <summary>
        /// Service version of the product search. It queries Servico and ServicoPreco, treats rows
        /// with Inativo = 'N' as active and always reads the PrecoVenda column. It does no
        /// promotion lookup and fills the service quantity and price fields.
        /// </summary>
        private void txbBuscaServico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    precocusto = decimal.Zero;
                    if (txbBuscaServico.Text == "")
                    {
                        txbCodServico.Text = "";
                        txbPrecoUnitarioServico.Text = "0,00";
                        txbPrecoTotalServico.Text = "0,00";
                        return;

                    }
                    int codServicoBanco = 0;
                    string nomeServicoBanco = "";
                    decimal precoVendaBanco = 0;
                    decimal precoCustoBanco = 0;
                    if (char.IsDigit(txbBuscaServico.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            // The cash/term choice does not apply here. Both prices get the same
                            // dot-to-comma REPLACE so decimal.Parse reads them as in the product
                            // query.
                            string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, REPLACE(PrecoVenda, '.', ',') as PrecoVenda FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo WHERE prd.codigo = @codigo" +
                                            " and Inativo = 'N' and pre.CodEmp = @codEmp";

                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", txbBuscaServico.Text);
                            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaCRM.ToString());
                            conn.conectar();


                            using (var rd = cmd.ExecuteReader())
                            {
                                // As in the product lookup, a missing row makes rd[0] throw, and
                                // control goes to the catch below.
                                rd.Read();
                                codServicoBanco = int.Parse(rd[0].ToString());
                                nomeServicoBanco = rd[1].ToString();
                                precoVendaBanco = decimal.Parse(rd[3].ToString());
                                precovendadigitado = decimal.Parse(rd[3].ToString());
                                precoCustoBanco = decimal.Parse(rd[2].ToString());

                                txbQuantidadeServico.Text = "1";
                            }
                        }
                        catch (Exception ex)//CASO NÃO ACHE O REGISTRO LIMPAR OS CAMPOS
                        {
                            txbNomeServico.Focus();
                            txbCodServico.Text = "";
                            txbNomeServico.Text = "";
                            // The exception text is put before the not-found notice, so a database
                            // or parse error is shown to the user instead of being hidden.
                            MessageBox.Show(ex.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbBuscaServico.Focus();
                            return;
                        }

                        txbNomeServico.Text = nomeServicoBanco;
                        txbCodServico.Text = codServicoBanco.ToString();
                        txbPrecoUnitarioServico.Text = precoVendaBanco.ToString("N2");
                        precovendadigitado = precoVendaBanco;
                        txbPrecoTotalServico.Text = precoVendaBanco.ToString("N2");
                        precocusto = precoCustoBanco;

                        txbQuantidadeServico.Text = "1";
                    }
                    else
                    {
                        conn.desconectar();
                        // Description search limited to three rows, like the product version, so
                        // one match can be told apart from several.
                        string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, REPLACE(PrecoVenda, '.', ',') as PrecoVenda FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo WHERE Descricao like  '%' + @pesquisa + '%'" +
                                            " and Inativo = 'N' and pre.CodEmp = @codEmp ";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@pesquisa", txbBuscaServico.Text);
                        cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaCRM.ToString());
                        conn.conectar();
                        SqlDataReader rd = cmd.ExecuteReader();

                        if (!rd.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbCodServico.Text = "";
                            txbNomeServico.Text = "";
                            conn.desconectar();
                            txbBuscaServico.Focus();
                            return;
                        }
                        int cont = 0;
                        int codServicoBanco2 = 0;
                        string nomeServicoBanco2 = "";
                        string precoCustoBanco2 = "";
                        string precoVendaBanco2 = "";
                        // Only the last row read survives the loop, and it is used only when cont
                        // ends at 1.
                        while (rd.Read())
                        {
                            codServicoBanco2 = Convert.ToInt32(rd[0].ToString());
                            nomeServicoBanco2 = rd[1].ToString();
                            precoCustoBanco2 = rd[2].ToString();
                            precoVendaBanco2 = rd[3].ToString();
                            precovendadigitado = decimal.Parse(rd[3].ToString());

                            cont++;
                        }
                        if (cont != 1)
                        {
                            conn.desconectar();

                            // Same exchange with parametros as the product dialog: codigo is
                            // zeroed first, and a nonzero value after ShowDialog means a choice
                            // was made. pesquisa, precovendanota and precocusto are then read
                            // back.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaServico.Text;

                            PesquisaServico servico = new PesquisaServico(Principal.parametros.CodEmpresaCRM);
                            servico.ShowDialog();
                            if (parametros.codigo != 0)
                            {

                                txbNomeServico.Text = parametros.pesquisa;
                                txbCodServico.Text = parametros.codigo.ToString();
                                txbPrecoUnitarioServico.Text = parametros.precovendanota;
                                txbPrecoTotalServico.Text = parametros.precovendanota;
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                precocusto = decimal.Parse(parametros.precocusto);

                                txbQuantidadeServico.Text = "1";
                                // Moves focus forward, or backward when Shift was held, after a
                                // service is chosen from the dialog.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                                txbBuscaServico.Focus();
                        }
                        else
                        {

                            txbNomeServico.Text = nomeServicoBanco2;
                            txbCodServico.Text = codServicoBanco2.ToString();
                            txbPrecoUnitarioServico.Text = precoVendaBanco2;
                            precovendadigitado = decimal.Parse(precoVendaBanco2);
                            txbPrecoTotalServico.Text = precoVendaBanco2;
                            precocusto = decimal.Parse(precoCustoBanco2);
                            txbQuantidadeServico.Text = "1";
                        }
                    }
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }


                // Runs after success and after errors caught by the outer catch, but not after the
                // early returns above.
                txbBuscaServico.Text = "";
            }
        }

        private void txbCelular_TextChanged(object sender, EventArgs e)
        {

        }

        private void label26_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer's components container only when called with disposing true, then
        /// lets the base Form release the window and its controls.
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
