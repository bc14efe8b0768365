/*
 * Event handlers and data loaders for the dashboard form. Cell-formatting handlers color grid
 * cells by their values. Double-click handlers open modal detail forms and then reload the grid
 * they affect. Selecting a tab triggers that tab's data loading. Each loader runs a SQL query
 * filtered by the company code in parametros through the shared conn object and writes rows into a
 * grid as formatted strings. AdicionarAviso and LimparAvisos manage a vertical stack of rounded
 * notice cards in pnlAvisos, where each card's position comes from how many controls the panel
 * already holds.
 */
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Classes.api.openai;
using RestSharp;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

using MetroFramework.Controls;

namespace Principal
{
    public partial class Dashboard : Form
    {
        /// <summary>
        /// For a month cell, scans the row's month columns to find the highest value and the lowest
        /// nonzero value, then highlights the cell if it matches one of them. The month columns run
        /// from index 1 to ColumnCount-2, so the first and last columns are left out. Example:
        /// values 0, 5, 12, 3 give 12 light blue and 3 light coral, and the 0 stays default. If
        /// every value is 0, maxV is 0 and every cell is painted as the maximum.
        /// </summary>
        private void dgvResultadoMensal_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // ignora linhas de cabeçalho etc
            if (e.RowIndex >= 0 && e.ColumnIndex > 0 && e.ColumnIndex < dgvResultadoMensal.ColumnCount - 1)
            {
                var grid = (DataGridView)sender;

                // pega todos os valores das colunas de mês da linha
                decimal maxV = decimal.MinValue, minV = decimal.MaxValue;
                // Uses the same column range as the outer test, so the cell being formatted is
                // always among the scanned values.
                for (int c = 1; c < grid.ColumnCount-1; c++)
                {
                    // Empty or non-numeric cells fail TryParse and affect neither extreme.
                    if (decimal.TryParse(grid.Rows[e.RowIndex].Cells[c].Value?.ToString(), out var v))
                    {
                        if (v > maxV) maxV = v;
                        // minV starts at decimal.MaxValue; if no nonzero value parses it stays
                        // there, and no cell can match it.
                        if (v != 0 && v < minV) minV = v;
                    }
                }

                // pinta só o valor atual (célula)
                if (decimal.TryParse(e.Value?.ToString(), out var atual))
                {
                    if (atual == maxV)
                    {
                        e.CellStyle.BackColor = Color.LightBlue; // maior
                        e.CellStyle.Font = new Font(grid.Font.FontFamily, 7, FontStyle.Regular);
                    }
                    else if (atual == minV && atual != 0)
                    {
                        e.CellStyle.BackColor = Color.LightCoral; // menor (diferente de 0)
                        e.CellStyle.Font = new Font(grid.Font.FontFamily, 7, FontStyle.Regular);
                    }
                    else
                    {
                        e.CellStyle.BackColor = grid.DefaultCellStyle.BackColor;
                        e.CellStyle.Font = grid.DefaultCellStyle.Font;
                    }
                }
            }
            // Se for a coluna do mês atual → pintar a coluna inteira
            string mesAtual = DateTime.Now.ToString("MM");
            // The month number from "MM" (01–12 parsed to 1–12) is compared with the column index,
            // so column n is treated as month n; in March, column 3 is tinted. This sets the
            // column's DefaultCellStyle, so it affects every cell of the column on the next paint.
            // Cells given a per-cell style above still override it.
            if (e.Value != null && e.ColumnIndex == Int32.Parse(mesAtual))
            {
                DataGridViewColumn col = dgvResultadoMensal.Columns[e.ColumnIndex];
                col.DefaultCellStyle.BackColor = Color.LightCyan;
                col.DefaultCellStyle.ForeColor = Color.Black;
            }
            // The label column gets a fixed dark background with white text, applied through the
            // column style when any nonempty cell there is formatted.
            if (e.Value != null && e.ColumnIndex == 0)
            {
                DataGridViewColumn col = dgvResultadoMensal.Columns[e.ColumnIndex];
                col.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(21, 100, 148);
                col.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            }
        }

        private void Painel_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        /// <summary>
        /// Closing raises FormClosing, whose handler on this form does nothing.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnProdutosFalta_Click(object sender, EventArgs e)
        {
            // Opens the product-shortage form for the current company and blocks until it closes.
            Aplicacoes.FaltaProduto medi = new Aplicacoes.FaltaProduto(parametros.CodEmpresa);
            medi.ShowDialog();
        }
        private void dgvPagar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only when the permission lookup returns "S" does the handler open the payable found
            // in cell 0 of the first selected row. After the modal form closes, buscaPagarGrid
            // reloads the grid so any edits appear.
            if (dgvPagar.Rows.Count > 0)
            {
                buscaPermissaoUsuario busca = new buscaPermissaoUsuario();

                if (busca.permissaoUsuario("ContaPagar", "MODULO", "CONTAS_PAGAR", parametros.usuario, parametros.senhausuario, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A PAGAR") == "S")
                {
                    string codpaga = dgvPagar.SelectedRows[0].Cells[0].Value.ToString();

                    ContasPagar med = new ContasPagar(parametros.usuario, parametros.CodEmpresa, codpaga);
                    med.ShowDialog();

                    buscaPagarGrid();
                }
            }
        }

        private void dgvBancos_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Returns early with no selection; otherwise cells 0 and 1 of the selected row go to
            // the bank movement form.
            if (dgvBancos.SelectedRows.Count == 0) return;
            MovimentacaoBancaria med = new MovimentacaoBancaria(dgvBancos.SelectedRows[0].Cells[0].Value.ToString(), dgvBancos.SelectedRows[0].Cells[1].Value.ToString());
            med.ShowDialog();

            
            // Balances are reloaded after the modal form closes, since movements may have changed
            // them.
            buscaSaldoBancario();
        }

        private void label29_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only column 3 is styled. Negative values get light blue. Anything else, including empty
        /// or non-numeric cells, is reset to white on black, so reused cells don't keep an earlier
        /// highlight. Example: -10.5 is blue, 0 is white.
        /// </summary>
        private void dgvResultadoFinanceiro_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 3)
            {
                decimal valor;
                if (e.Value != null && decimal.TryParse(e.Value.ToString(), out valor) && valor < 0)
                {
                    e.CellStyle.BackColor = Color.LightBlue;
                    e.CellStyle.ForeColor = Color.Black;
                }
                else
                {
                    e.CellStyle.BackColor = Color.White; // cor padrão
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
        }

        private void dgvPagar_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void panelPainel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cmbAnoBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the base year reloads the monthly results grid.
            buscaResultadoMensagel();
        }

        /// <summary>
        /// Builds one colored card with an emoji label and a text label, and stacks it below the
        /// existing ones. Top is (60 + 3) * i, where i is the number of controls already in
        /// pnlAvisos. For example, the third card gets i = 2 and Top = 126. Any other control
        /// inside pnlAvisos would also be counted.
        /// </summary>
        private void AdicionarAviso(string emoji, string mensagem, Color corFundo)
        {
            int margem = 3; // aumentei espaço entre os cards
            int alturaCard = 60; // maior que o texto/emoji
            Panel card = new Panel
            {
                Width = pnlAvisos.Width - 10,
                Height = alturaCard,
                BackColor = corFundo,
                BorderStyle = BorderStyle.None,
                Padding = new Padding(10),
                Left = 5
            };

            int i = pnlAvisos.Controls.Count;
            card.Top = (alturaCard + margem) * i;

            // 🔹 Desenha borda arredondada
            card.Paint += (sender, e) =>
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    int raio = 15; // raio do arredondamento

                    // Desenha cada lado manualmente
                    path.AddArc(0, 0, raio, raio, 180, 90); // canto sup esquerdo
                    path.AddArc(card.Width - raio, 0, raio, raio, 270, 90); // sup direito
                    path.AddArc(card.Width - raio, card.Height - raio, raio, raio, 0, 90); // inf direito
                    path.AddArc(0, card.Height - raio, raio, raio, 90, 90); // inf esquerdo
                    path.CloseFigure();

                    // The brush and pen are created and disposed on every paint.
                    using (SolidBrush brush = new SolidBrush(corFundo))
                        g.FillPath(brush, path);

                    using (Pen pen = new Pen(Color.FromArgb(100, 0, 0, 0), 3))
                        g.DrawPath(pen, path);
                }
            };

            // Centered vertically: (60 - 30) / 2 = 15.
            Label lblEmoji = new Label
            {
                Text = emoji,
                AutoSize = false,
                Width = 30,
                Height = 30,
                Font = new Font("Segoe UI", 12, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                Left = 5,
                Top = (alturaCard - 30) / 2
            };

            // Spans the full card height, since (60 - 60) / 2 = 0. It starts at 35, just right of
            // the emoji label (5 + 30), and its width is card.Width - 50.
            Label lblTexto = new Label
            {
                Text = mensagem,
                AutoSize = false,
                Width = card.Width - 50,
                Height = alturaCard,
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Color.White,
                Left = 35,
                Top = (alturaCard - 60) / 2
            };

            card.Controls.Add(lblEmoji);
            card.Controls.Add(lblTexto);
            // The card is added last, which raises the control count used to place the next card.
            pnlAvisos.Controls.Add(card);
        }

        private void LimparAvisos()
        {
            // Emptying the panel resets the count to zero, so the next card starts again at Top 0.
            pnlAvisos.Controls.Clear();
            pnlAvisos.Refresh();
        }
        private void tabPainel_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        private void buscaDadosAbaLucro()
        {
            buscaProdutosMargemMenor();
            buscaSecoesMargemLucro();
            buscaIALucroAsync();
        }
        private void buscaDadosAbaCompras()
        {
            buscaSugestaoEstoque();
            // A 10-day horizon is passed, so suggestions cover 10 days of average sales.
            buscaProdutos(10);
            buscaIAComprasAsync();                     
        }
        private void buscaDadosAbaPerdendoDinheiro()
        {            
            buscaProdutosSemGiro();
            buscaProdutosRuptura();
        }
        /// <summary>
        /// Lists active products of the current company whose margin (PrecoVenda - PrecoCusto) /
        /// PrecoVenda * 100 is below 15, lowest first. Example: cost 9 and price 10 give 10%, which
        /// is listed; cost 8 gives 20%, which is not. NULLIF turns a zero price into a NULL margin,
        /// which fails the &lt; 15 test, so such products are left out.
        /// </summary>
        private void buscaProdutosMargemMenor()
        {
            dgvProdutosMargem.Rows.Clear();
            conn.desconectar();
            string sql = "SELECT CodProduto, Descricao, PrecoCusto, PrecoVenda, ((PrecoVenda - PrecoCusto) / NULLIF(PrecoVenda, 0)) * 100 AS MargemLucro FROM ProdutoPreco pre " +
                  " inner join Produto prd on prd.Codigo = pre.CodProduto " +
                  "WHERE ((PrecoVenda - PrecoCusto) / NULLIF(PrecoVenda, 0)) * 100 < 15 " +
                  "and CodEmp = @CodEmp and prd.Ativo = 'S' order by MargemLucro";

            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader reader = comando.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // The margin is parsed back from its string form and shown with two decimals.
                    // Column 0 combines code and description.
                    decimal MargemLucro = decimal.Parse(reader["MargemLucro"].ToString());

                    dgvProdutosMargem.Rows.Add(new Object[]{      
                                reader["CodProduto"].ToString()+" - "+reader["Descricao"].ToString(),MargemLucro.ToString("N2")                                
            });
                    // Clearing after each add leaves no row selected once loading ends.
                    dgvProdutosMargem.ClearSelection();
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Averages the margin per section over prices above zero for the current company, lowest
        /// average first. Sections without priced products don't appear because of the inner joins.
        /// </summary>
        private void buscaSecoesMargemLucro()
        {
            dgvSecaoLucro.Rows.Clear();
            conn.desconectar();
            string sql = "SELECT S.Codigo AS CodSecao, S.Descricao AS NomeSecao, AVG((PP.PrecoVenda - PP.PrecoCusto) / NULLIF(PP.PrecoVenda, 0) * 100) AS MargemMedia " +
                "FROM Secao S JOIN Produto P ON S.Codigo = P.CodSecao JOIN ProdutoPreco PP ON P.Codigo = PP.CodProduto WHERE PP.PrecoVenda > 0 " +
                "and pp.CodEmp = @CodEmp GROUP BY S.Codigo, S.Descricao ORDER BY MargemMedia ASC;  ";

            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader reader = comando.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    decimal MargemLucro = decimal.Parse(reader["MargemMedia"].ToString());

                    dgvSecaoLucro.Rows.Add(new Object[]{
                                reader["CodSecao"].ToString()+" - "+reader["NomeSecao"].ToString(), MargemLucro.ToString("N2")
                    });
                    dgvSecaoLucro.ClearSelection();
                }
            }
            conn.desconectar();
        }

        private void tabLucro_Click(object sender, EventArgs e)
        {
            
        }

        private void tabLucro_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Selecting fires before the tab switches, and runs on every selection, so tabs 1–3 reload
        /// their data each time they are chosen. Tab 0 loads nothing here. Tabs are matched by
        /// position, so reordering TabPages changes which loader runs.
        /// </summary>
        private void tabPainel_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tabPainel.TabPages[1]) // Aba "Lucro"
            {
                buscaDadosAbaLucro();                
            }
            if (e.TabPage == tabPainel.TabPages[2]) // Aba "Compras"
            {
                buscaDadosAbaCompras();
            }
            if (e.TabPage == tabPainel.TabPages[3]) // Aba "Perdendo Dinheiro"
            {
                buscaDadosAbaPerdendoDinheiro();                
            }
        }
        /// <summary>
        /// Lists products whose stock is below their average sales, with an average above zero. The
        /// suggestion is average × diasCompras − stock; for example, average 4, stock 6 and 10 days
        /// give 34. Column 0 holds the bare product code, which dgvProdutos_DoubleClick reads.
        /// </summary>
        private void buscaProdutos(int diasCompras)
        {
            // Unbinding first lets Rows.Clear and Rows.Add work, because a data-bound grid rejects
            // them.
            dgvProdutos.DataSource = null;
            dgvProdutos.Rows.Clear();
            dgvProdutos.Refresh();
            conn.desconectar();
            string sql = "select prd.Codigo, prd.Descricao, isnull(est.EstoqueAtual,0) EstoqueAtual, isnull(est.MediaVendas,0) MediaVendas from Produto " +
                "as prd inner join ProdutoEstoque est on est.CodProduto = prd.Codigo and est.CodEmp = @CodEmp and est.EstoqueAtual < isnull(est.MediaVendas,0) and ISNULL(est.MediaVendas,0) > 0 " +
                "order by prd.Descricao";

            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader reader = comando.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    decimal EstoqueAtual = decimal.Parse(reader["EstoqueAtual"].ToString());
                    decimal MediaVendas = decimal.Parse(reader["MediaVendas"].ToString());
                    decimal SugestaoCompra = 0;
                    if (MediaVendas > 0)
                        SugestaoCompra = (MediaVendas * diasCompras) - EstoqueAtual;

                    // The header becomes, for example, "Sugestão de compra para 10 dias". It is
                    // set inside the loop, so it only changes when at least one row is returned.
                    this.SugestaoCompra.HeaderText= "Sugestão de compra para "+diasCompras+" dias";

                    dgvProdutos.Rows.Add(new Object[]{
                                reader["Codigo"].ToString(),
                                reader["Codigo"].ToString()+" - "+reader["Descricao"].ToString(),
                                EstoqueAtual.ToString("N2"),
                                MediaVendas.ToString("N2"),
                                SugestaoCompra.ToString("N2")
                            });
                    dgvProdutos.ClearSelection();
                }
            }
            conn.desconectar();
        }
        

         /// <summary>
         /// Paints the whole row red with white text when the balance in cell 1 reaches the
         /// threshold read from the dynamic parameter. A threshold of 0, the parameter's default,
         /// disables the check. Example with threshold 500: balances of 500 and 800 turn red, 499
         /// doesn't. The parameter is fetched on every formatting call. Rows below the threshold
         /// are not reset.
         /// </summary>
         private void dgvSaldoCaixas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            decimal valorAlerta = Convert.ToDecimal(pd.buscaParametroDinamico("VALOR_ALERTA_RETIRADA_CAIXA", parametros.CodEmpresa, "PDV", "VALOR PADRÃO PARA ALERTA DE RETIRADA (SANGRIA) NO CAIXA, 0=NÃO VERIFICA, PADRÃO:0 PD RELACIONADO: BLOQUEIA_VENDA_ALERTA_RETIRADA_CAIXA", "0"));

            object valor = dgvSaldoCaixas.Rows[e.RowIndex].Cells[1].Value;
            if (valor != null && decimal.TryParse(valor.ToString(), out decimal saldo))
            {
                if (saldo >= valorAlerta && valorAlerta!=0)
                {
                    dgvSaldoCaixas.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.IndianRed;
                    dgvSaldoCaixas.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }

        private void btnFechar_Click_1(object sender, EventArgs e)
        {
            // Closes the dashboard, the same as btnFechar_Click.
            this.Close();
        }

        private void tbCompras_Click(object sender, EventArgs e)
        {

        }
        

        private void dgvSugestaoEstoque_DoubleClick(object sender, EventArgs e)
        {
            if (dgvSugestaoEstoque.RowCount > 0)
            {
                // Cell 0 of the selected suggestion row is passed to ComprasFornecedor, which
                // opens modally.
                string fornecedor = dgvSugestaoEstoque.SelectedRows[0].Cells[0].Value.ToString();
                Aplicacoes.ComprasFornecedor medi = new Aplicacoes.ComprasFornecedor(fornecedor);
                medi.ShowDialog();
            }
        }

        private void dgvProdutos_DoubleClick(object sender, EventArgs e)
        {
            if (dgvProdutos.RowCount > 0)
            {
                // Cell 0 here holds the bare product code written by buscaProdutos, and it goes to
                // the same ComprasFornecedor constructor.
                string fornecedor = dgvProdutos.SelectedRows[0].Cells[0].Value.ToString();
                Aplicacoes.ComprasFornecedor medi = new Aplicacoes.ComprasFornecedor(fornecedor);
                medi.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer, before the base form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
