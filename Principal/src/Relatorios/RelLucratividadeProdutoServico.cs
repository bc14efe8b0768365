/*
 * Lets the user pick a closing-date range and shows a profitability report for the current
 * company's closed service orders, split into parts, in-house services and outsourced services.
 * The print button checks the two dates, then gerarRelatorio runs separate aggregate queries for
 * each group. From these it derives net value, profit and profit percentage per group, adds them
 * into grand totals, and passes everything as formatted strings to a report form shown modally.
 * Keyboard handling lets Enter move between fields and Escape close the window.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Funcoes;

namespace Principal.Relatorios
{
    /// <summary>
    /// Small dialog holding only the date range and the print button; the computed figures exist
    /// only inside gerarRelatorio.
    /// </summary>
    public class RelLucratividadeProdutoServico : Form
    {
        private GroupBox groupBox2;
        private txtData dateFim;
        private txtData dateInicio;
        private Label label2;
        private Label label1;
        private Button btnImprimir;
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        private Classes.MovimentacaoBancaria movimentacao = new Classes.MovimentacaoBancaria();
        private System.ComponentModel.IContainer components = null;

        public RelLucratividadeProdutoServico()
        {
            InitializeComponent();
        }

        private void RelLucratividadeProdutoServico_Load(object sender, EventArgs e)
        {
            // Both fields start at today, so printing straight away covers a single day.
            dateInicio.Text = System.DateTime.Now.ToShortDateString();
            dateFim.Text = System.DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// Runs before the focused control gets the key because KeyPreview is set in
        /// InitializeComponent. Escape closes the dialog, and Enter becomes Tab, or Shift+Tab when
        /// Shift is held, so Enter walks forward or back through the tab order.
        /// </summary>
        private void RelLucratividadeProdutoServico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character as handled so the focused control does not also process it
        /// after KeyDown has already moved focus.
        /// </summary>
        private void RelLucratividadeProdutoServico_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            DateTime data1;
            DateTime data2;
            // Both texts must parse under the current culture or nothing runs. Equal start and end
            // dates are accepted, since only a start strictly later than the end is rejected
            // below.
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (DateTime.Compare(data1, data2) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                gerarRelatorio();
        }

        private void gerarRelatorio()
        {
            try
            {
                // The dates already parsed in btnImprimir_Click are rewritten as year-month-day
                // text; 'yyy' gives at least three year digits, so a four-digit year comes out
                // whole.
                string dataInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

                conn.desconectar();
                decimal totalProduto = 0;
                decimal descontoProduto = 0;
                decimal totalLiquidoProduto = 0;
                decimal custoProduto = 0;
                decimal lucroProduto = 0;
                decimal percentualLucroProduto = 0;
                // Parts group: sums over part lines of orders with status 'F' closed within the
                // inclusive BETWEEN range for the current company, with cost taken as unit cost
                // times quantity per line. The ISNULL wrappers make each sum 0 instead of NULL
                // when nothing matches, so the single row an ungrouped aggregate returns always
                // parses.
                string query1 = "select isnull(sum(isnull(PrecoTotal,0)),0) PrecoTotal, isnull(sum(isnull(DescontoTotal,0)),0) DescontoTotal, isnull(sum(isnull(PrecoCusto,0) * isnull(Quantidade,0)),0) PrecoCusto" +
                                " from OrdemServicoP as p inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo" +
                                " where c.status = 'F' " +
                                " and c.DataFechamento between @dataInicio and @dataFim and c.CodEmp = @codEmp";
                SqlCommand command1 = new SqlCommand(query1, conn.conectar());
                command1.Parameters.AddWithValue("@dataInicio", dataInicio);
                command1.Parameters.AddWithValue("@dataFim", dataFim);
                command1.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresa.ToString());
                conn.conectar();
                using (var rw = command1.ExecuteReader())
                {
                    rw.Read();
                    totalProduto = decimal.Parse(rw["PrecoTotal"].ToString());
                    descontoProduto = decimal.Parse(rw["DescontoTotal"].ToString());
                    totalLiquidoProduto = totalProduto - descontoProduto;
                    custoProduto = decimal.Parse(rw["PrecoCusto"].ToString());
                    lucroProduto = totalLiquidoProduto - custoProduto;
                    // Example: total 1000, discount 100 and cost 600 give net 900, profit 300 and
                    // 30 percent. The percentage is over the gross total, not the net, and stays 0
                    // when profit or total is zero or negative, which also avoids dividing by
                    // zero.
                    if (lucroProduto > 0 && totalProduto > 0)
                        percentualLucroProduto = (lucroProduto / totalProduto) * 100;
                }
                conn.desconectar();

                conn.desconectar();
                decimal totalInterna = 0;
                decimal descontoInterna = 0;
                decimal totalLiquidoInterna = 0;
                decimal despesasInterna = 0;
                // In-house services: service lines whose supplier cost is null or zero. A line
                // with a negative supplier cost matches neither this query nor the outsourced one,
                // which needs CustoFornecedor > 0.
                string query2 = "select isnull(sum(isnull(PrecoTotal,0)),0) PrecoTotal, isnull(sum(isnull(DescontoTotal,0)),0) DescontoTotal" +
                                " from OrdemServicoS as p inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo" +
                                " where c.status = 'F' " +
                                " and c.DataFechamento between @dataInicio and @dataFim and c.CodEmp = @codEmp and isnull(CustoFornecedor,0) = 0";
                SqlCommand command2 = new SqlCommand(query2, conn.conectar());
                command2.Parameters.AddWithValue("@dataInicio", dataInicio);
                command2.Parameters.AddWithValue("@dataFim", dataFim);
                command2.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresa.ToString());
                conn.conectar();
                using (var rw = command2.ExecuteReader())
                {
                    rw.Read();
                    totalInterna = decimal.Parse(rw["PrecoTotal"].ToString());
                    descontoInterna = decimal.Parse(rw["DescontoTotal"].ToString());
                    totalLiquidoInterna = totalInterna - descontoInterna;
                    // Other expenses are fixed at zero, yet still subtracted from the profit below
                    // and shown on the report.
                    despesasInterna = 0;
                }
                conn.desconectar();

                conn.desconectar();
                decimal salariosInterna = 0;
                decimal lucroInterna = 0;
                decimal percentualLucroInterna = 0;
                // Sums the salary of every Vendedor row, with no date or company filter, so the
                // whole amount is charged against in-house services for any chosen range.
                string query3 = "select isnull(sum(isnull(Salario,0)),0) Salarios from Vendedor";
                SqlCommand command3 = new SqlCommand(query3, conn.conectar());
                conn.conectar();
                using (var rw = command3.ExecuteReader())
                {
                    rw.Read();
                    salariosInterna = decimal.Parse(rw["Salarios"].ToString());
                    lucroInterna = totalLiquidoInterna - salariosInterna - despesasInterna;
                    // Example: total 500, discount 50 and salaries 300 give profit 150 and 30
                    // percent. Salaries above the net total make the profit negative, and the
                    // percentage then stays 0.
                    if (lucroInterna > 0 && totalInterna > 0)
                        percentualLucroInterna = (lucroInterna / totalInterna) * 100;
                }
                conn.desconectar();

                conn.desconectar();
                decimal totalExterna = 0;
                decimal descontoExterna = 0;
                decimal custoTerceiroExterna = 0;
                decimal lucroExterna = 0;
                decimal percentualLucroExterna = 0;
                // Outsourced services: profit is price less discount and supplier cost.
                string query4 = "select isnull(sum(isnull(PrecoTotal,0)),0) PrecoTotal, isnull(sum(isnull(CustoFornecedor,0)),0) CustoFornecedor" +
                                " from OrdemServicoS as p inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo" +
                                " where c.status = 'F' " +
                                " and c.DataFechamento between @dataInicio and @dataFim and p.CustoFornecedor > 0 and c.CodEmp = @codEmp";
                // The discount of the same lines.
                SqlCommand commandDesconto = new SqlCommand("select isnull(sum(isnull(DescontoTotal,0)),0) from OrdemServicoS as p inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo" +
                                " where c.status = 'F' and c.DataFechamento between @dataInicio and @dataFim and p.CustoFornecedor > 0 and c.CodEmp = @codEmp", conn.conectar());
                commandDesconto.Parameters.AddWithValue("@dataInicio", dataInicio);
                commandDesconto.Parameters.AddWithValue("@dataFim", dataFim);
                commandDesconto.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresa.ToString());
                // ExecuteScalar returns the single aggregate value, and ISNULL turns an empty
                // match into 0 rather than a database null before the conversion.
                descontoExterna = Convert.ToDecimal(commandDesconto.ExecuteScalar());
                SqlCommand command4 = new SqlCommand(query4, conn.conectar());
                command4.Parameters.AddWithValue("@dataInicio", dataInicio);
                command4.Parameters.AddWithValue("@dataFim", dataFim);
                command4.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresa.ToString());
                conn.conectar();
                using (var rw = command4.ExecuteReader())
                {
                    rw.Read();
                    totalExterna = decimal.Parse(rw["PrecoTotal"].ToString());
                    custoTerceiroExterna = decimal.Parse(rw["CustoFornecedor"].ToString());
                    // Example: total 800, discount 40 and supplier cost 500 give profit 260 and
                    // 32.5 percent.
                    lucroExterna = totalExterna - descontoExterna - custoTerceiroExterna;
                    if (lucroExterna > 0 && totalExterna > 0)
                        percentualLucroExterna = (lucroExterna / totalExterna) * 100;
                }
                conn.desconectar();

                decimal totalGeral = 0;
                decimal descontoGeral = 0;
                decimal totalLiquidoGeral = 0;
                decimal custoGeral = 0;
                decimal lucroGeral = 0;
                decimal percentualLucroGeral = 0;
                // Totals combine the three groups, each net of its discount. Cost is parts cost plus
                // salaries plus supplier cost. Total profit equals the sum of the group profits.
                totalGeral = totalProduto + totalInterna + totalExterna;
                descontoGeral = descontoProduto + descontoInterna + descontoExterna;
                // The outsourced net is rebuilt here from its total minus its discount, because
                // that group keeps no net variable of its own.
                totalLiquidoGeral = totalLiquidoProduto + totalLiquidoInterna + totalExterna - descontoExterna;
                custoGeral = custoProduto + salariosInterna + custoTerceiroExterna;
                lucroGeral = lucroProduto + lucroInterna + lucroExterna;
                // Same rule as for each group: percentage over the gross total, left at 0 unless
                // both profit and total are positive. Because group profits can be negative, this
                // may be positive while one group shows a loss.
                if (lucroGeral > 0 && totalGeral > 0)
                    percentualLucroGeral = (lucroGeral / totalGeral) * 100;

                // Every figure goes out as an N2 string, with two decimals and group separators in
                // the current culture. The outsourced discount is not passed on its own; it
                // reaches the report only through that group's profit and the grand totals. The
                // using block disposes the report form once its modal window closes.
                using (frmRelLucratividadeProdutoServico frm = new frmRelLucratividadeProdutoServico(Principal.parametros.empresa, dateInicio.Text, dateFim.Text,
                    totalProduto.ToString("N2"), descontoProduto.ToString("N2"), totalLiquidoProduto.ToString("N2"), custoProduto.ToString("N2"), lucroProduto.ToString("N2"), percentualLucroProduto.ToString("N2"),
                    totalInterna.ToString("N2"), descontoInterna.ToString("N2"), totalLiquidoInterna.ToString("N2"), salariosInterna.ToString("N2"), despesasInterna.ToString("N2"), lucroInterna.ToString("N2"), percentualLucroInterna.ToString("N2"),
                    totalExterna.ToString("N2"), custoTerceiroExterna.ToString("N2"), lucroExterna.ToString("N2"), percentualLucroExterna.ToString("N2"),
                    totalGeral.ToString("N2"), descontoGeral.ToString("N2"), totalLiquidoGeral.ToString("N2"), custoGeral.ToString("N2"), lucroGeral.ToString("N2"), percentualLucroGeral.ToString("N2")))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the queries, the parsing or the report display ends here; only
                // the message is shown and no report opens.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Created once for the class when it is first initialized: Helvetica with Windows-1252
        /// encoding, not embedded in the PDF output.
        /// </summary>
        private static iTextSharp.text.pdf.BaseFont fonteBase = iTextSharp.text.pdf.BaseFont.CreateFont(
            iTextSharp.text.pdf.BaseFont.HELVETICA,
            iTextSharp.text.pdf.BaseFont.CP1252,
            iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);

        /// <summary>
        /// Releases the designer container's components, then lets the base Form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the date fields sit in a 'Período' group with start before end in tab
        /// order. KeyPreview is switched on so the form-level key handlers above run before the
        /// focused control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelLucratividadeProdutoServico));
            groupBox2 = new GroupBox();
            dateFim = new txtData();
            dateInicio = new txtData();
            label2 = new Label();
            label1 = new Label();
            btnImprimir = new Button();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(dateFim);
            groupBox2.Controls.Add(dateInicio);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(label1);
            groupBox2.ForeColor = System.Drawing.Color.Black;
            groupBox2.Location = new System.Drawing.Point(49, 32);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(252, 36);
            groupBox2.TabIndex = 213;
            groupBox2.TabStop = false;
            groupBox2.Text = "Período";
            // 
            // dateFim
            // 
            dateFim.Location = new System.Drawing.Point(155, 13);
            dateFim.Name = "dateFim";
            dateFim.Size = new System.Drawing.Size(84, 20);
            dateFim.TabIndex = 3;
            // 
            // dateInicio
            // 
            dateInicio.Location = new System.Drawing.Point(33, 13);
            dateInicio.Name = "dateInicio";
            dateInicio.Size = new System.Drawing.Size(84, 20);
            dateInicio.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(126, 14);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 13);
            label2.TabIndex = 89;
            label2.Text = "Até";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(21, 13);
            label1.TabIndex = 89;
            label1.Text = "De";
            // 
            // btnImprimir
            // 
            btnImprimir.FlatStyle = FlatStyle.Flat;
            btnImprimir.Location = new System.Drawing.Point(49, 77);
            btnImprimir.Name = "btnImprimir";
            btnImprimir.Size = new System.Drawing.Size(252, 23);
            btnImprimir.TabIndex = 214;
            btnImprimir.Text = "Imprimir";
            btnImprimir.UseVisualStyleBackColor = true;
            btnImprimir.Click += btnImprimir_Click;
            // 
            // RelLucratividadeProdutoServico
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            ClientSize = new System.Drawing.Size(386, 149);
            Controls.Add(groupBox2);
            Controls.Add(btnImprimir);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            Name = "RelLucratividadeProdutoServico";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Relatório Lucratividade Produto Serviço";
            Load += RelLucratividadeProdutoServico_Load;
            KeyDown += RelLucratividadeProdutoServico_KeyDown;
            KeyPress += RelLucratividadeProdutoServico_KeyPress;
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
