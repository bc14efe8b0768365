/*
 * Resolves typed text on the product form into code and name pairs for taxation, section and
 * family, using the SQL Server tables TributacaoC, Secao and Familia, and opens a search dialog
 * when several rows match. The form and each search dialog share parametros.codigo and
 * parametros.pesquisa: the form sets codigo to 0 and pesquisa to the typed text before showing the
 * dialog, and any nonzero codigo afterwards means a row was picked. Queries go through the shared
 * conn object, which is disconnected before a query, connected again to build and run the command,
 * and disconnected when done. The file also fills fields from a GTIN query made through the
 * Unimake CCG service, downloads a product image, edits the supplier grid and opens related forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Net.Http;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.CCG;
using Unimake.Business.DFe.Xml.CCG;
using Unimake.Security.Platform;
using System.Security.Cryptography.X509Certificates;
using Principal.Aplicacoes;
using Principal.Aplic_Busca;

namespace Principal
{
    public partial class Produto : Form
    {

        /// <summary>
        /// Only the Return key acts. Text that starts with a digit is looked up by exact
        /// description and then by code. Any other text is searched with LIKE, and a dialog opens
        /// unless exactly one row matches.
        /// </summary>
        private void txbNomeTributacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {

                    // Empty text only clears the code, so leaving the name blank also removes the
                    // taxation link.
                    if (txbNomeTributacao.Text == "")
                    {
                        txbCodTributacao.Text = "";
                        return;
                    }

                    // A leading digit tries both columns. For example, "12" is first compared with
                    // Descricao = '12', and then with Codigo = 12 if no description equals it.
                    if (Char.IsDigit(txbNomeTributacao.Text[0]))
                    {
                        bool encontrado = false;

                        try
                        {
                            conn.desconectar();
                            string str = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao = @descricao ";
                            SqlCommand cmd = new SqlCommand(str, conn.conectar());
                            cmd.Parameters.AddWithValue("@descricao", txbNomeTributacao.Text);
                            conn.conectar();
                            // When no row matches, Read returns false and reading dr[0] throws.
                            // The empty catch then leaves encontrado false, and the lookup by code
                            // runs next.
                            using (IDataReader dr = cmd.ExecuteReader())
                            {
                                dr.Read();

                                txbCodTributacao.Text = dr[0].ToString();
                                txbNomeTributacao.Text = dr[1].ToString();
                                encontrado = true;
                            }
                        }
                        catch (Exception) { }

                        if (encontrado == false)
                        {
                            // Any exception here, such as no matching row or a value the server
                            // cannot compare with Codigo, clears both fields and shows the
                            // not-found message.
                            try
                            {
                                conn.desconectar();
                                string str = "SELECT Codigo, Descricao FROM TributacaoC WHERE codigo = @codigo ";
                                SqlCommand cmd = new SqlCommand(str, conn.conectar());
                                cmd.Parameters.AddWithValue("@codigo", txbNomeTributacao.Text);
                                conn.conectar();

                                using (IDataReader dr = cmd.ExecuteReader())
                                {
                                    dr.Read();

                                    txbCodTributacao.Text = dr[0].ToString();
                                    txbNomeTributacao.Text = dr[1].ToString();
                                }
                            }
                            catch (Exception)
                            {
                                txbNomeTributacao.Focus();
                                txbCodTributacao.Text = "";
                                txbNomeTributacao.Text = "";
                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        // The typed text is wrapped in % so it can match anywhere in the
                        // description. For example, "icms" matches "Tributado ICMS 18%".
                        string str = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao like @descricao ";
                        SqlCommand cmd = new SqlCommand(str, conn.conectar());
                        cmd.Parameters.AddWithValue("@descricao", "%" + txbNomeTributacao.Text + "%");
                        conn.conectar();
                        SqlDataReader dr = cmd.ExecuteReader();

                        // This early return skips the desconectar at the end of the try, so the
                        // connection is closed here first.
                        if (!dr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbNomeTributacao.Text = "";
                            txbCodTributacao.Text = "";
                            conn.desconectar();
                            return;
                        }

                        int conta = 0;
                        int cod = 0;
                        string det = "";

                        // Every row is counted, but only the last row's code and description are
                        // kept. They are used only when the count is exactly one.
                        while (dr.Read())
                        {
                            cod = Convert.ToInt32(dr[0].ToString());
                            det = dr[1].ToString();
                            conta++;
                        }

                        // Two or more matches open PesquisaTributacao with the typed text as its
                        // search. If the dialog is cancelled, codigo stays 0 and both fields keep
                        // what they held.
                        if (conta != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeTributacao.Text;
                            PesquisaTributacao ct = new PesquisaTributacao();
                            ct.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeTributacao.Text = parametros.pesquisa;
                                txbCodTributacao.Text = parametros.codigo.ToString();
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}"); //dispara o proximo objeto como se fosse um TAB
                            }
                        }
                        else
                        {
                            txbNomeTributacao.Text = det;
                            txbCodTributacao.Text = cod.ToString();
                        }
                    }
                    conn.desconectar();
                }
                catch (Exception err)
                {
                    // A failure anywhere else in the lookup, including the LIKE branch, is
                    // reported as an error message instead of ending the key handler.
                    MessageBox.Show(err.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Opens the category register as a modal dialog. Nothing on this form is refreshed when it
        /// closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Aplicacoes.CadCategorias cc = new Aplicacoes.CadCategorias();
            cc.ShowDialog();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Stores the first cell of the clicked row so the delete button can find that row again.
        /// Header clicks (RowIndex -1) and empty first cells are ignored, and int.Parse throws if
        /// the cell is not an integer.
        /// </summary>
        private void dgvProdutoFornecedor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvProdutoFornecedor.Rows[e.RowIndex].Cells[0].Value == null) return;
            linhaprodutofornecedor = int.Parse(dgvProdutoFornecedor.Rows[e.RowIndex].Cells[0].Value.ToString());
        }

        /// <summary>
        /// Finds the row to remove by comparing each row's first cell text with the value stored on
        /// the last cell click. When several rows hold the same value, the last one found is
        /// removed. For example, a stored 5 removes the row whose first cell reads "5".
        /// </summary>
        private void btnExcluirProdutoFornecedor_Click(object sender, EventArgs e)
        {
            int linhaEncontrada = -1;

            for (int i = 0; i < dgvProdutoFornecedor.RowCount; i++)
            {
                if (dgvProdutoFornecedor.Rows[i].Cells[0].Value.ToString() == Convert.ToString(linhaprodutofornecedor))
                {
                    linhaEncontrada = dgvProdutoFornecedor.Rows[i].Index;
                }
            }

            // A value of -1 means no row matched. This happens before any row has been clicked, or
            // after the clicked row is gone.
            if (linhaEncontrada == -1)
            {
                MessageBox.Show("Intem não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                // The selection is cleared before RemoveAt.
                dgvProdutoFornecedor.ClearSelection();
                dgvProdutoFornecedor.Rows.RemoveAt(linhaEncontrada);
                linhaEncontrada = -1;
            }
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// The per-company stock dialog is opened with the product code text. Without a code, the
        /// user is sent back to the code field.
        /// </summary>
        private void btnEstoqueEmpresa_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                EstoqueEmpresa ec = new EstoqueEmpresa(txbCodigo.Text);
                ec.ShowDialog();
            }
            else
            {
                MessageBox.Show("Escolha um produto para verificar os estoques!");
                txbCodigo.Focus();
            }
        }

        /// <summary>
        /// Resolves the typed section at the tree depth given by parametros.nivelSecao and skips
        /// inactive rows. Level 1 accepts root rows (ParentCodigo null), level 2 accepts children
        /// of a root, and level 3 accepts grandchildren of a root. When the section is resolved,
        /// its profit margin can also be copied into the margin field.
        /// </summary>
        private void txbSecao_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txbSecao.Text))
                {
                    txbCodSecao.Text = "";
                    return;
                }

                // Only the first character decides the branch, so "3 Bebidas" is compared with
                // Codigo and does not match any description.
                bool isNumeric = char.IsDigit(txbSecao.Text[0]);
                conn.desconectar();

                string query = "";
                SqlCommand cmd;

                // For a nivelSecao other than 1, 2 or 3, query stays empty. ExecuteReader then
                // throws for the uninitialised command text, and the outer catch shows that
                // message.
                if (isNumeric)
                {
                    if (parametros.nivelSecao == 1)
                    {
                        query = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao WHERE Codigo = @codigo AND Inativo = 'N' AND ParentCodigo IS NULL";
                    }
                    else if (parametros.nivelSecao == 2)
                    {
                        query = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Codigo = @codigo AND Inativo = 'N'
                    AND EXISTS (SELECT 1 FROM Secao p WHERE p.Codigo = s.ParentCodigo AND p.ParentCodigo IS NULL)";
                    }
                    else if (parametros.nivelSecao == 3)
                    {
                        // At level 3, section 30 qualifies when its parent 20 has parent 10 and
                        // section 10 has a null ParentCodigo.
                        query = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Codigo = @codigo AND Inativo = 'N'
                    AND EXISTS (
                        SELECT 1 FROM Secao p 
                        WHERE p.Codigo = s.ParentCodigo 
                          AND EXISTS (SELECT 1 FROM Secao g WHERE g.Codigo = p.ParentCodigo AND g.ParentCodigo IS NULL)
                    )";
                    }

                    cmd = new SqlCommand(query, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbSecao.Text);
                }
                else
                {
                    if (parametros.nivelSecao == 1)
                    {
                        query = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao WHERE Descricao LIKE @descricao AND Inativo = 'N' AND ParentCodigo IS NULL";
                    }
                    else if (parametros.nivelSecao == 2)
                    {
                        query = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Descricao LIKE @descricao AND Inativo = 'N'
                    AND EXISTS (SELECT 1 FROM Secao p WHERE p.Codigo = s.ParentCodigo AND p.ParentCodigo IS NULL)";
                    }
                    else if (parametros.nivelSecao == 3)
                    {
                        query = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Descricao LIKE @descricao AND Inativo = 'N'
                    AND EXISTS (
                        SELECT 1 FROM Secao p 
                        WHERE p.Codigo = s.ParentCodigo 
                          AND EXISTS (SELECT 1 FROM Secao g WHERE g.Codigo = p.ParentCodigo AND g.ParentCodigo IS NULL)
                    )";
                    }

                    // The LIKE branch matches the text anywhere in Descricao, with the same level
                    // filters as the code branch.
                    cmd = new SqlCommand(query, conn.conectar());
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbSecao.Text + "%");
                }

                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();
                // The rows are copied into a list so the reader and connection can be closed
                // before a dialog opens. The dynamic element type lets later lines read Codigo and
                // Descricao from the anonymous objects.
                List<dynamic> resultados = new List<dynamic>();

                while (dr.Read())
                {
                    resultados.Add(new
                    {
                        Codigo = Convert.ToInt32(dr["Codigo"]),
                        Descricao = dr["Descricao"].ToString(),
                        ParentCodigo = dr["ParentCodigo"] == DBNull.Value ? (int?)null : Convert.ToInt32(dr["ParentCodigo"])
                    });
                }
                dr.Close();
                conn.desconectar();

                // No match clears both section fields and returns focus for another attempt. The
                // margin field is left as it was.
                if (resultados.Count == 0)
                {
                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbSecao.Text = "";
                    txbCodSecao.Text = "";
                    txbSecao.Focus();
                    return;
                }
                else if (resultados.Count > 1)
                {
                    // Several matches hand the choice to PesquisaSecao, seeded with the typed
                    // text.
                    parametros.codigo = 0;
                    parametros.pesquisa = txbSecao.Text;
                    PesquisaSecao frm = new PesquisaSecao();
                    frm.ShowDialog();

                    // A cancelled dialog returns here with codigo still 0. The code is cleared,
                    // the name keeps the typed text, and the method ends before the margin step.
                    if (parametros.codigo != 0)
                    {
                        txbSecao.Text = parametros.pesquisa;
                        txbCodSecao.Text = parametros.codigo.ToString();
                    }
                    else
                    {
                        txbCodSecao.Text = "";
                        txbSecao.Focus();
                        return;
                    }
                }
                else
                {
                    // A single match is applied directly, and the stored description replaces the
                    // partial text typed.
                    txbCodSecao.Text = resultados[0].Codigo.ToString();
                    txbSecao.Text = resultados[0].Descricao;
                }

                // 🔹 Busca e joga a margem da Seção no campo margem
                float margemSecao = 0;

                // The margin is read again by code, because the dialog result carries only the
                // code and the description. ISNULL makes a section without a margin read as 0.
                if (!string.IsNullOrWhiteSpace(txbCodSecao.Text))
                {
                    query = "SELECT ISNULL(MargemLucro,0) AS MargemLucro FROM Secao WHERE Codigo = @codigo";
                    cmd = new SqlCommand(query, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbCodSecao.Text);

                    conn.conectar();
                    dr = cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // float.Parse uses the current culture, the same one that formats the
                        // value for the 0,00 check below.
                        margemSecao = float.Parse(dr["MargemLucro"].ToString());
                    }
                    dr.Close();
                    conn.desconectar();
                }

                // The section margin is copied only when the field still shows exactly "0,00" and
                // the section margin is positive, so a margin the user already typed is kept. For
                // example, a margin of 35.5 becomes "35,50" under a comma-decimal culture, and
                // then calculaVendaMargem runs, as it does when the margin box is left.
                if (txbMargem.Text == "0,00" && margemSecao > 0)
                {
                    txbMargem.Text = margemSecao.ToString("N2");
                    calculaVendaMargem();
                }
            }
            catch (Exception err)
            {
                // Errors from any query or parse in this handler end it with an error message, and
                // the margin step is skipped.
                MessageBox.Show(err.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Leaving the code box loads the product through BuscaProduto only when text was entered.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            if(txbCodigo.Text!="")
            BuscaProduto(txbCodigo.Text);
        }

        /// <summary>
        /// Opens the family register as a modal dialog with 0 as its constructor argument.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            Aplicacoes.CadFamilia f = new Aplicacoes.CadFamilia(0);
            f.ShowDialog();
        }

        /// <summary>
        /// Resolves the typed family in the same way as the taxation lookup, except that
        /// digit-first text is matched by code only. Once a family code is set, its NCM, taxation
        /// and unit are pulled into the form.
        /// </summary>
        private void txbNomeFamilia_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeFamilia.Text == "")
                {
                    txbCodFamilia.Text = "";
                    return;
                }

                if (Char.IsDigit(txbNomeFamilia.Text[0]))
                {
                    try
                    {
                        // Reading dr[0] when no row came back throws, and the catch clears both
                        // fields and shows the not-found message.
                        conn.desconectar();
                        string str = "SELECT Codigo, Descricao FROM Familia WHERE codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(str, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeFamilia.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Read();

                            txbCodFamilia.Text = dr[0].ToString();
                            txbNomeFamilia.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbCodFamilia.Focus();
                        txbCodFamilia.Text = "";
                        txbNomeFamilia.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeFamilia.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string str = "SELECT Codigo, Descricao FROM Familia WHERE descricao like @descricao";
                    SqlCommand cmd = new SqlCommand(str, conn.conectar());
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbNomeFamilia.Text + "%");
                    conn.conectar();
                    SqlDataReader dr = cmd.ExecuteReader();

                    // No LIKE match clears both fields and returns focus. The connection is closed
                    // here because this return skips the desconectar at the end of the try.
                    if (!dr.HasRows) //Não tem registro
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeFamilia.Text = "";
                        txbCodFamilia.Text = "";
                        conn.desconectar();
                        txbNomeFamilia.Focus();
                        return;
                    }

                    int conta = 0;
                    int cod = 0;
                    string det = "";

                    while (dr.Read())
                    {
                        cod = Convert.ToInt32(dr[0].ToString());
                        det = dr[1].ToString();
                        conta++;
                    }

                    // Several matches open PesquisaFamilia. A cancel clears the code and keeps the
                    // typed name, so the tax step at the end does not run.
                    if (conta != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeFamilia.Text;
                        PesquisaFamilia ct = new PesquisaFamilia();
                        ct.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeFamilia.Text = parametros.pesquisa;
                            txbCodFamilia.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodFamilia.Text = "";
                            txbNomeFamilia.Focus();
                        }
                    }
                    else
                    {
                        txbNomeFamilia.Text = det;
                        txbCodFamilia.Text = cod.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This runs outside the try, so it follows the error path too, as long as a family
            // code is still in the box.
            if (txbCodFamilia.Text != "")
            {
                buscaTributacaoFamilia();
            }
        }

        /// <summary>
        /// Fills product tax fields from the chosen family. The inner join with Produto means rows
        /// come back only when at least one product already uses this family, one row per such
        /// product. NCM and taxation are set only while their boxes are empty, so values already on
        /// the form are kept. The unit is written on every row. For example, when txbNCM already
        /// holds a value, only the unit, and the taxation if it is empty, change.
        /// </summary>
        private void buscaTributacaoFamilia()
        {
            conn.desconectar();
            string str1 = "select fa.NCM, fa.DescricaoNCM, CodTributacaoC, fa.Unidade from Familia as fa inner join Produto as prd on fa.Codigo = prd.CodFamilia where fa.Codigo = @codigo ";
            SqlCommand cmd = new SqlCommand(str1, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", txbCodFamilia.Text);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                if (txbNCM.Text == "")
                {
                    txbNCM.Text = dr["NCM"].ToString();
                    txbDescricaoNCM.Text = dr["DescricaoNCM"].ToString();
                }

                if (txbCodTributacao.Text == "")
                {
                    txbCodTributacao.Text = dr["CodTributacaoC"].ToString();
                    // The taxation name comes from campo.buscaCampoTabela, called with Descricao,
                    // TributacaoC and the family's taxation code.
                    txbNomeTributacao.Text = campo.buscaCampoTabela("Descricao", "TributacaoC", dr["CodTributacaoC"].ToString());
                }

                txbUnidade.Text = dr["Unidade"].ToString();
            }
        }

        /// <summary>
        /// Opens the current family's register non-modally, so this form stays usable. int.Parse
        /// needs the code box to hold an integer.
        /// </summary>
        private void btnCadastroFamilia_Click(object sender, EventArgs e)
        {
            if (txbCodFamilia.Text != "")
            {
                Aplicacoes.CadFamilia c = new Aplicacoes.CadFamilia(int.Parse(txbCodFamilia.Text));
                c.Show();
            }
        }

        /// <summary>
        /// Opens the current section's form non-modally, with the same integer requirement on the
        /// code box.
        /// </summary>
        private void btnCadastroSecao_Click(object sender, EventArgs e)
        {
            if (txbCodSecao.Text != "")
            {
                Secao s = new Secao(int.Parse(txbCodSecao.Text));
                s.Show();
            }
        }

        /// <summary>
        /// The entries dialog gets the company code. It also gets the product code and description
        /// when a product is loaded, and empty strings otherwise.
        /// </summary>
        private void btnBuscarEntradas_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                BuscaEntradaProdutos s = new BuscaEntradaProdutos(codigoempresa.ToString(), txbCodigo.Text, txbDescricao.Text);
                s.ShowDialog();
            }
            else
            {
                BuscaEntradaProdutos s = new BuscaEntradaProdutos(codigoempresa.ToString(),"","");
                s.ShowDialog();
            }
            
        }

        /// <summary>
        /// The price simulation gets the same arguments as the entries dialog: the company code,
        /// plus the product code and description or empty strings.
        /// </summary>
        private void btnSimulaPreco_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                SimulaPreco s = new SimulaPreco(codigoempresa.ToString(), txbCodigo.Text, txbDescricao.Text);
                s.ShowDialog();
            }
            else
            {
                SimulaPreco s = new SimulaPreco(codigoempresa.ToString(), "", "");
                s.ShowDialog();
            }
            
        }

        private void btnFamilia_Click(object sender, EventArgs e)
        {
            if (txbCodFamilia.Text != "")
            {
                Aplicacoes.CadFamilia c = new Aplicacoes.CadFamilia(int.Parse(txbCodFamilia.Text));

                c.Show();
            }
        }

        /// <summary>
        /// The category picker sets both section fields when it returns a code. The section margin
        /// lookup in txbSecao_Leave is not run on this path.
        /// </summary>
        private void btnSecao_Click(object sender, EventArgs e)
        {
            SelecionaCategoriaProduto cat = new SelecionaCategoriaProduto();
            cat.ShowDialog();

            if(cat.codSecao != "")
            {
                txbCodSecao.Text = cat.codSecao;
                txbSecao.Text = cat.nomeSecao;
            }
            
        }

        /// <summary>
        /// The product query gets the company code, parametros.empresa, and the product code and
        /// description or empty strings.
        /// </summary>
        private void btnConsultaProduto_Click(object sender, EventArgs e)
        {

            if (txbCodigo.Text != "")
            {
                ConsultaProduto consultaProduto = new ConsultaProduto(codigoempresa.ToString(),parametros.empresa, txbCodigo.Text, txbDescricao.Text);
                consultaProduto.ShowDialog();
            }
            else
            {
                ConsultaProduto consultaProduto = new ConsultaProduto(codigoempresa.ToString(), parametros.empresa, "", "");
                consultaProduto.ShowDialog();
            }
           
        }

        /// <summary>
        /// Leaving the margin box runs calculaVendaMargem with the value just typed.
        /// </summary>
        private void txbMargem_Leave(object sender, EventArgs e)
        {
            calculaVendaMargem();
        }

        /// <summary>
        /// The term-price margin box is handled by calculaVendaPrazoMargem in the same way.
        /// </summary>
        private void txbMargemPrazo_Leave(object sender, EventArgs e)
        {
            calculaVendaPrazoMargem();
        }

        private void linkVideoTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The target is whatever was stored in the clicked link's LinkData, passed as text to
            // Process.Start.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        private void btnConsultarGTIN_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills description and NCM data from a GTIN query, but only for a new product, so a
        /// loaded product is never overwritten. The company's stored certificate is required, and a
        /// stored value of "0" (the ISNULL default) ends the method. Only GTIN lengths 8, 12, 13
        /// and 14 reach the service. Any exception ends the method without a message, and fields
        /// already filled stay as they are.
        /// </summary>
        private void buscaGTIN(string ean)
        {

            if (txbCodigo.Text != "")
                return;

            try
            {
                string certificado = "";

                conn.desconectar();
                // The company code is the one held in codigoempresa, and the query reads one row.
                string strs = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = '" + codigoempresa.ToString() + "'";
                SqlCommand cmds = new SqlCommand(strs, conn.conectar());
                conn.conectar();
                SqlDataReader drs = cmds.ExecuteReader();

                if (drs.Read())
                {
                    if (drs["CertificadoDigital"].ToString() == "0")
                    {
                        return;
                    }
                    certificado = drs["CertificadoDigital"].ToString();
                }
                conn.desconectar();


                string cert = certificado;

                CertificadoDigital certificadoDigital = new CertificadoDigital();
                // The certificate is found through Unimake's CertificadoDigital helper from the
                // stored value, and it signs the CCG request set in configuracao.
                X509Certificate2 certificado2 = certificadoDigital.BuscarCertificadoDigital(cert);

                var configuracao = new Configuracao
                {
                    TipoDFe = TipoDFe.CCG,
                    CertificadoDigital = certificado2
                };

                // Lengths 0 to 7 and 9 to 11 return, as do lengths above 14. For example, a
                // 13-digit EAN is queried and a 10-digit code is not.
                if (ean.Length < 8)
                    return;

                //verifica se é um GTIN-8, GTIN-12 ou GTIN-13
                if (ean.Length == 8 || ean.Length == 12 || ean.Length == 13)
                {

                }
                else if (ean.Length == 9 || ean.Length == 10 || ean.Length == 11) return;

                if (ean.Length > 14)
                    return;

                var consGTIN = new ConsGTIN
                {
                    Versao = "1.00",
                    GTIN = ean
                };

                var ccgconsGTIN = new CcgConsGTIN(consGTIN, configuracao);
                ccgconsGTIN.Executar();               

                // Only status 9490 changes the form. Any other status returned by the service
                // leaves every field untouched.
                switch (ccgconsGTIN.Result.CStat)
                {
                    case 9490: //Informações retornadas com sucesso
                        txbDescricao.Text = ccgconsGTIN.Result.XProd;
                        lblInformacoesSefaz.Visible = true;

                        conn.desconectar();
                        string ncm = ccgconsGTIN.Result.NCM;

                        // A 7-character NCM gains a leading zero, so "1234567" becomes "01234567",
                        // which matches 8-character keys in the NCM table.
                        if (ncm.Length == 7)
                            ncm = "0" + ncm;

                        bool ncmExiste = false;

                        string strCST = "select NCM from NCM where NCM = @ncm";
                        SqlCommand cmdCST = new SqlCommand(strCST, conn.conectar());
                        cmdCST.Parameters.AddWithValue("@ncm", ncm);
                        conn.conectar();
                        SqlDataReader drCST = cmdCST.ExecuteReader();

                        // Finding the NCM in the local table only sets the field. A missing one is
                        // inserted below, so the field is set only for an NCM already known.
                        if (drCST.HasRows)
                        {
                            while (drCST.Read())
                            {
                                
                                ncmExiste = true;
                                txbNCM.Text = ncm;
                            }

                        }


                        conn.desconectar();

                        if (ncmExiste == false)
                        {
                            conn.desconectar();
                            conn.conectar();
                            // The shared comando is cleared before and after use so parameters
                            // from its other uses do not collide with @ncm and @cest.
                            comando.Parameters.Clear();
                            // A new NCM is stored with an empty description and the first CEST
                            // returned by the query, or an empty CEST when none is returned.
                            comando.CommandText = "insert into NCM(NCM, CEST, Descricao) values (@ncm, @cest, '')";
                            comando.Parameters.AddWithValue("@ncm", ncm);
                            comando.Parameters.AddWithValue("@cest", ccgconsGTIN.Result.CEST.Count >= 1 ? (object)ccgconsGTIN.Result.CEST[0] : "");
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();
                        }


                        conn.desconectar();
                        // The description is read back from the table, so an NCM inserted just
                        // above shows an empty description.
                        string strCSTdes = "SELECT Descricao from NCM where NCM = @ncm";
                        SqlCommand cmdCSTdes = new SqlCommand(strCSTdes, conn.conectar());
                        cmdCSTdes.Parameters.AddWithValue("@ncm", ncm);
                        conn.conectar();
                        SqlDataReader drCSTdes = cmdCSTdes.ExecuteReader();

                        if (drCSTdes.HasRows)
                        {
                            drCSTdes.Read();

                            txbDescricaoNCM.Text = drCSTdes["Descricao"].ToString();
                           
                        }
                        conn.desconectar();



                        // When the service returns a CEST, its first value replaces the stored
                        // CEST for this NCM, even if the NCM already existed.
                        if (ccgconsGTIN.Result.CEST.Count >= 1)
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update NCM set CEST = @cest where NCM = @ncm";
                            comando.Parameters.AddWithValue("@cest", ccgconsGTIN.Result.CEST[0]);
                            comando.Parameters.AddWithValue("@ncm", ncm);
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();
                        }

                        // Runs after txbDescricao has been set from the service's product name, so
                        // it works with the new description.
                        atualizaInformacoesDescricao();
                       

                        break;
                }
            }
            catch (Unimake.Exceptions.ValidarXMLException err)
            {
                
            }
            catch (Exception err)
            {
               
            }
        }

        private void btnBaixarImagem_Click(object sender, EventArgs e)
        {
            if (picImagemProduto.Image != null)
            {
                // DialogResult.Yes.ToString() is "Yes", which ToUpper turns into "YES". Any other
                // answer keeps the current image and skips the download.
                if (MessageBox.Show("Confirma substituição da imagem:", "Produto", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    // The old image stays until CarregarImagem has read a new one, so an empty
                    // link or a failed download keeps it.
                    // The task is not awaited. The click handler returns at the first await, and
                    // errors from the download are shown by CarregarImagem's own catch.
                    CarregarImagem();
                }
            }
            else
                CarregarImagem();
           
        }

        private async Task CarregarImagem()
        {
            // The stored image file is named after the product code on the server share, and it is
            // deleted only after a new image has been downloaded and read.
            string arquivo = @"\\" + Servidor + @"\\ObvaNo\\ImagensProdutos\\" + txbCodigo.Text + ".jpg";
          
            string url = txbLinkImagem.Text;

            if (string.IsNullOrWhiteSpace(url))
            {
                MessageBox.Show("Digite uma URL válida.");
                return;
            }

            try
            {
                // GetByteArrayAsync throws for a failed HTTP status, and Image.FromStream throws
                // for bytes that are not an image. Both reach the catch below before the current
                // image or the file is touched.
                using (HttpClient client = new HttpClient())
                {
                    // Muitos sites exigem User-Agent
                    client.DefaultRequestHeaders.UserAgent.ParseAdd(
                        "Mozilla/5.0 (Windows NT 10.0; Win64; x64)");

                    // Baixa os bytes da imagem
                    byte[] imageBytes = await client.GetByteArrayAsync(url);

                    using (MemoryStream ms = new MemoryStream(imageBytes))
                    {
                        Image novaImagem = Image.FromStream(ms);
                        Image imagemAnterior = picImagemProduto.Image;
                        // The picture box is emptied before the stored file for this product code
                        // is deleted.
                        if (File.Exists(arquivo))
                        {
                            picImagemProduto.Image = null;
                            File.Delete(arquivo);
                        }
                        // The old image is disposed only after the new one is in place, so the
                        // control never shows a disposed image.
                        picImagemProduto.Image = novaImagem;
                        imagemAnterior?.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, format and file errors all end here with the message text, and the
                // picture box keeps whatever it held at that point.
                MessageBox.Show("Erro ao carregar imagem: " + ex.Message);
            }
        }

        private void button3_Click_2(object sender, EventArgs e)
        {
            // Opens the print point register as a modal dialog, with no link to the product shown.
            CadPontoImpressao cadPontoImpressao = new CadPontoImpressao();
            cadPontoImpressao.ShowDialog();
        }
    }
}
