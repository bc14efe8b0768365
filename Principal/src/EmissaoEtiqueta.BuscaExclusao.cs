/*
 * Loads, deletes and reads the highest number of label records on a Windows Forms label screen,
 * and resolves the product typed into the product field. Loading reads the header from EtiquetaC
 * and its product lines from EtiquetaD into the product grid, then locks the code box and
 * recomputes totals. Deletion removes the lines before the header and writes a log entry. Every
 * query goes through the shared conn object, which is disconnected before and after each command,
 * and most queries are limited to the company code held in parametros. The product field's Leave
 * handler looks up a product by code when the text starts with a digit, and otherwise by part of
 * its description, opening a search dialog when more than one product matches.
 */
using System;
using System.Windows.Forms;
using ZXing;
using ACBrLib.ETQ;
using Calderia.Telas;

namespace Principal
{
    public partial class EmissaoEtiqueta : Form
    {
        /// <summary>
        /// Fills the form from the label whose code is in txbCodigo for the current company: the
        /// header fields first, then one grid row per product line. Any failure, including a code
        /// with no header, clears the screen and shows the exception message.
        /// </summary>
        private void buscaEtiqueta()
        {
            conn.desconectar();
            try
            {
                dgvProduto.Rows.Clear();
                conn.desconectar();
                // The dates are formatted in SQL: style 103 gives dd/mm/yyyy, and style 14 cut to
                // eight characters gives hh:mi:ss, so the last save reads as "dd/mm/yyyy
                // hh:mi:ss".
                string instrucaoSql = "select Codigo, Descricao, convert(varchar, DataMovimento, 103) as DataMovimento, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao from EtiquetaC WHERE codigo = @codigo and CodEmp = @codEmp";
                System.Data.SqlClient.SqlCommand comandocentral = new System.Data.SqlClient.SqlCommand(instrucaoSql, conn.conectar());
                comandocentral.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                comandocentral.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                using (System.Data.SqlClient.SqlDataReader resultado = comandocentral.ExecuteReader())
                {
                    // The result of Read is not checked; when no header matches, reading a column
                    // throws, and control goes to the catch block.
                    resultado.Read();

                    txbDescricaoEtiqueta.Text = resultado["Descricao"].ToString();
                    // Adding the char ' ' joins the user and the timestamp with one space.
                    toolUsuariodata.Text = resultado["UsuarioUltimaGravacao"].ToString() + ' ' + resultado["DataHoraUltimaGravacao"].ToString();
                }

                conn.desconectar();

                string instrucaoSql2 = "SELECT CodProduto, NomeProduto, Unidade, PrecoVenda, PrecoPromocao, PrecoGelado, DescricaoResumida FROM EtiquetaD WHERE CodEtiquetaC  = @codigo";
                System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(instrucaoSql2, conn.conectar());
                comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                conn.conectar();

                int cont = 1;
                System.Data.SqlClient.SqlDataReader dr;
                dr = comando.ExecuteReader();
                while (dr.Read())
                {
                    // Prices are parsed from their text in the current culture and shown with N2,
                    // so a stored 1234.5 shows as "1,234.50" under an en-US culture.
                    decimal precoVenda = decimal.Parse(dr["PrecoVenda"].ToString());
                    decimal precoPromocao = decimal.Parse(dr["PrecoPromocao"].ToString());
                    decimal precoGelado = decimal.Parse(dr["PrecoGelado"].ToString());

                    // The first column takes the form field iten, which this loop increments but
                    // never resets. Each row is deselected so that the grid shows no highlighted
                    // row.
                    dgvProduto.Rows.Add(iten, Convert.ToInt32(dr["CodProduto"]), dr["NomeProduto"].ToString(), dr["DescricaoResumida"].ToString(), dr["Unidade"].ToString(), precoVenda.ToString("N2"), precoPromocao.ToString("N2"), precoGelado.ToString("N2"));
                    dgvProduto.ClearSelection();
                    iten = iten + 1;
                    cont++;
                }
                conn.desconectar();
                // Locking the box after a successful load keeps the code that a later deletion
                // reads equal to the label that was loaded.
                txbCodigo.Enabled = false;
                atualizaTotais();

            }
            catch (Exception ex)
            {
                LimpaTela();
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbCodigo.Focus();
            }
            // Runs whether the load succeeded or failed.
            conn.desconectar();
        }
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {

            excluiEtiqueta();
        }
        /// <summary>
        /// After a Yes, a code in txbCodigo deletes that label's lines and header and logs a
        /// DELETE. An empty code instead deletes the EtiquetaD rows of the user in cmbUsuario for
        /// the current company. Both paths clear the screen; a No only shows a warning.
        /// </summary>
        private void excluiEtiqueta()
        {
            // The DialogResult is compared by its name in upper case, so only Yes goes ahead.
            if (MessageBox.Show("Confirma Exclusão da Etiqueta?", "Etiqueta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                if (txbCodigo.Text != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    // comando is a command at form level that is reused here, so its parameters
                    // are cleared before each statement to keep @codigo from being added twice.
                    comando.Parameters.Clear();
                    // The lines are removed before the header they point to through CodEtiquetaC.
                    comando.CommandText = ("delete from EtiquetaD where CodEtiquetaC = @codigo");
                    comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = ("delete from EtiquetaC where Codigo = @codigo");
                    comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();

                    Variaveis.InsereLog inseriLog = new Variaveis.InsereLog();

                    // The label description goes in as the first argument, and the deleted code is
                    // written into the log message.
                    inseriLog.insereLog(txbDescricaoEtiqueta.Text, "ETIQUETA", "DELETE", "DELETOU ETIQUETA: " + txbCodigo.Text);


                }
                else
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = ("delete from EtiquetaD where Usuario = @usuario and CodEmp = @codEmp");
                    comando.Parameters.AddWithValue("@usuario", cmbUsuario.Text);
                    comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
                LimpaTela();
            }
            else
            {
                MessageBox.Show("Cuidado, você pode perder a etiqueta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void txbNomeProduto_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Returns the highest code in EtiquetaC, or 0 when the table is empty because of isnull.
        /// The loop returns on its first row, so it never runs more than once.
        /// </summary>
        private int buscaCodigoEtiqueta()
        {
            conn.desconectar();
            string instrucaoSql = "select isnull(max(codigo),0) as Codigo from EtiquetaC";
            System.Data.SqlClient.SqlCommand comandocentral = new System.Data.SqlClient.SqlCommand(instrucaoSql, conn.conectar());
            conn.conectar();

            System.Data.SqlClient.SqlDataReader resultado = comandocentral.ExecuteReader();
            if (resultado.HasRows)
            {
                while (resultado.Read())
                {
                    return Convert.ToInt32(resultado["Codigo"]);
                }
            }
            conn.desconectar();
            return 0;
        }
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            LimpaTela();
        }
        /// <summary>
        /// Keeps the totals in step when rows are deleted from the grid.
        /// </summary>
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }
        /// <summary>
        /// Turns the text in the product field into a product code and name when the field loses
        /// focus. An empty field clears the code and resets the quantity to 1.
        /// </summary>
        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeProduto.Text == "")
                {
                    txbCodProduto.Text = "";
                    txbQuantidade.Text = "1";
                    return;
                }

                int id = 0;
                string descricao = "";
                decimal x = 0;
                decimal pr = 0;
                // Only the first character decides the search: "123" is looked up as a code, while
                // "Arroz" is searched for as part of a description.
                if (Char.IsDigit(txbNomeProduto.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        // REPLACE turns the decimal points of the prices into commas before
                        // decimal.Parse reads them.
                        string instrucaoSql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo" + " and Ativo = 'S' and pre.CodEmp = @codEmp";
                        System.Data.SqlClient.SqlCommand comandocentral = new System.Data.SqlClient.SqlCommand(instrucaoSql, conn.conectar());
                        comandocentral.Parameters.AddWithValue("@codigo", txbNomeProduto.Text);
                        comandocentral.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        using (System.Data.SqlClient.SqlDataReader resultado = comandocentral.ExecuteReader())
                        {
                            // Any failure here, including the lack of an active product with this
                            // code, goes to the catch below, which clears both fields and reports
                            // that nothing was found.
                            resultado.Read();
                            id = int.Parse(resultado[0].ToString());
                            descricao = resultado[1].ToString();
                            x = decimal.Parse(resultado[3].ToString());
                            // The form field precovendadigitado receives the sale price from
                            // column 3.
                            precovendadigitado = decimal.Parse(resultado[3].ToString());
                            pr = decimal.Parse(resultado[2].ToString());

                            txbQuantidade.Text = "1";
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeProduto.Focus();
                        txbCodProduto.Text = "";
                        txbNomeProduto.Text = "";

                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeProduto.Focus();
                        return;
                    }

                    //checa se tem preco em promocao
                    var buscaPrecoPromocao = new Principal.Classes.VerificaPrecoPromocaoProduto();
                    // The promotion lookup can run up to three times with the same arguments. A
                    // result other than zero replaces both x and pr.
                    if (buscaPrecoPromocao.buscaPrecoPromocao(int.Parse(txbNomeProduto.Text), parametros.CodEmpresa) != 0)
                    {
                        x = buscaPrecoPromocao.buscaPrecoPromocao(int.Parse(txbNomeProduto.Text), parametros.CodEmpresa);
                        pr = buscaPrecoPromocao.buscaPrecoPromocao(int.Parse(txbNomeProduto.Text), parametros.CodEmpresa);
                    }

                    txbNomeProduto.Text = descricao;
                    txbCodProduto.Text = id.ToString();
                    txbQuantidade.Text = "1";


                }
                else
                {
                    conn.desconectar();
                    // The % wildcards match the text anywhere in Descricao, and only active
                    // products priced for this company are returned.
                    string instrucaoSql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like  '%' + @descricao + '%'" + " and Ativo = 'S' and pre.CodEmp = @codEmp ";
                    System.Data.SqlClient.SqlCommand comandocentral = new System.Data.SqlClient.SqlCommand(instrucaoSql, conn.conectar());
                    comandocentral.Parameters.AddWithValue("@descricao", txbNomeProduto.Text);
                    comandocentral.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();

                    System.Data.SqlClient.SqlDataReader resultado = comandocentral.ExecuteReader();
                    if (!resultado.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbCodProduto.Text = "";
                        txbNomeProduto.Text = "";
                        conn.desconectar();
                        txbNomeProduto.Focus();
                        return;
                    }
                    int contapro = 0;
                    int pro = 0;
                    string prNome = "";
                    string pNCM = "";
                    string prvenda = "";
                    // Each pass overwrites the values, so they keep only the last row while
                    // contapro counts the rows. With a single match they describe that product.
                    while (resultado.Read())
                    {
                        pro = Convert.ToInt32(resultado[0].ToString());
                        prNome = resultado[1].ToString();
                        pNCM = resultado[2].ToString();
                        prvenda = resultado[3].ToString();

                        // precovendadigitado also ends up with the sale price of the last row
                        // read.
                        precovendadigitado = decimal.Parse(resultado[3].ToString());

                        contapro = contapro + 1;
                    }

                    // contapro cannot be 0 here because of the HasRows check, so this branch means
                    // two or more matches. The dialog is seeded through parametros.pesquisa and
                    // reports the choice back in parametros.codigo and pesquisa; a codigo still at
                    // 0 means nothing was chosen.
                    if (contapro != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeProduto.Text;
                        PesquisaProduto frmpro = new PesquisaProduto(parametros.CodEmpresa, false);
                        frmpro.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeProduto.Text = parametros.pesquisa;
                            txbCodProduto.Text = parametros.codigo.ToString();
                            txbQuantidade.Text = "1";
                        }
                        else txbNomeProduto.Focus();
                    }
                    else
                    {


                        txbNomeProduto.Text = prNome;
                        txbCodProduto.Text = pro.ToString();
                        txbQuantidade.Text = "1";

                    }
                }
                conn.desconectar();

            }
            catch (Exception ex)
            {
                // Reports failures outside the inner code lookup, such as a parse error in the
                // description path.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads the label when the code box is left with text in it; an empty box does nothing.
        /// </summary>
        private void txbCodigo_Leave(object sender, System.EventArgs e)
        {
            if (txbCodigo.Text == "") { }  else  {
                this.buscaEtiqueta();
            }
        }
    }
}
