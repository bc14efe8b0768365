using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Funcoes;

namespace Principal.Relatorios
{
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
            dateInicio.Text = System.DateTime.Now.ToShortDateString();
            dateFim.Text = System.DateTime.Now.ToShortDateString();
        }

        private void RelLucratividadeProdutoServico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab, and Shift+Enter moves back. This depends on
                // KeyPreview being true.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void RelLucratividadeProdutoServico_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter as handled so the control does not also receive it as a typed character.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            DateTime data1;
            DateTime data2;
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Equal dates pass. A start after the end only shows a warning, and no report is
            // built.
            if (DateTime.Compare(Convert.ToDateTime(data1), data2) > 0)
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
                // Both ends of BETWEEN are inclusive, so a range of one day is allowed.
                string dataInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

                conn.desconectar();
                decimal PrecoTotal = 0;
                decimal DescontoTotal = 0;
                decimal FaturamentoLiquido = 0;
                decimal CustoTotal = 0;
                decimal Lucratividade = 0;
                decimal PorcentagemLucratividade = 0;
                // Parts group: net revenue is price less discount, and cost is unit cost times
                // quantity. With price 1000, discount 100 and cost 600, net is 900, profit 300 and
                // margin 30.00, because the margin is taken over the gross price, not the net.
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
                    // An aggregate with no GROUP BY always returns exactly one row. ISNULL turns a
                    // period with no closed orders into 0 instead of DBNull, so the Parse calls
                    // succeed.
                    rw.Read();
                    PrecoTotal = decimal.Parse(rw["PrecoTotal"].ToString());
                    DescontoTotal = decimal.Parse(rw["DescontoTotal"].ToString());
                    FaturamentoLiquido = PrecoTotal - DescontoTotal;
                    CustoTotal = decimal.Parse(rw["PrecoCusto"].ToString());
                    Lucratividade = FaturamentoLiquido - CustoTotal;
                    // The margin stays 0 when profit is zero or negative, or when there were no
                    // sales. This also avoids dividing by zero.
                    if (Lucratividade > 0 && PrecoTotal > 0)
                        PorcentagemLucratividade = (Lucratividade / PrecoTotal) * 100;
                }
                conn.desconectar();

                conn.desconectar();
                decimal PrecoTotal2 = 0;
                decimal DescontoTotal2 = 0;
                decimal FaturamentoLiquido2 = 0;
                decimal Salarios2 = 0;
                // Own-labour services are lines with no supplier cost, null or 0. Query4 takes
                // only lines with a supplier cost above 0, so no service line is counted in both
                // groups.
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
                    PrecoTotal2 = decimal.Parse(rw["PrecoTotal"].ToString());
                    DescontoTotal2 = decimal.Parse(rw["DescontoTotal"].ToString());
                    FaturamentoLiquido2 = PrecoTotal2 - DescontoTotal2;
                    Salarios2 = 0;
                }
                conn.desconectar();

                conn.desconectar();
                decimal Salarios = 0;
                decimal Lucratividade3 = 0;
                decimal PorcentagemLucratividade3 = 0;
                // Salaries are summed over every row of Vendedor, with no period or company
                // filter. The whole amount is charged against own-labour revenue for whatever
                // range was picked.
                string query3 = "select isnull(sum(isnull(Salario,0)),0) Salarios from Vendedor";
                SqlCommand command3 = new SqlCommand(query3, conn.conectar());
                conn.conectar();
                using (var rw = command3.ExecuteReader())
                {
                    rw.Read();
                    Salarios = decimal.Parse(rw["Salarios"].ToString());
                    // With net own-labour revenue of 5000 and salaries of 3000, profit is 2000.
                    // With a gross price of 5000 the margin is 40.00.
                    Lucratividade3 = FaturamentoLiquido2 - Salarios - Salarios2;
                    if (Lucratividade3 > 0 && PrecoTotal2 > 0)
                        PorcentagemLucratividade3 = (Lucratividade3 / PrecoTotal2) * 100;
                }
                conn.desconectar();

                conn.desconectar();
                decimal PrecoTotal4 = 0;
                decimal CustoTotal4 = 0;
                decimal Lucratividade4 = 0;
                decimal PorcentagemLucratividade4 = 0;
                // Outsourced services: profit is price less supplier cost. No discount is read for
                // this group.
                string query4 = "select isnull(sum(isnull(PrecoTotal,0)),0) PrecoTotal, isnull(sum(isnull(CustoFornecedor,0)),0) CustoFornecedor" +
                                " from OrdemServicoS as p inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo" +
                                " where c.status = 'F' " +
                                " and c.DataFechamento between @dataInicio and @dataFim and p.CustoFornecedor > 0 and c.CodEmp = @codEmp";
                SqlCommand command4 = new SqlCommand(query4, conn.conectar());
                command4.Parameters.AddWithValue("@dataInicio", dataInicio);
                command4.Parameters.AddWithValue("@dataFim", dataFim);
                command4.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresa.ToString());
                conn.conectar();
                using (var rw = command4.ExecuteReader())
                {
                    rw.Read();
                    PrecoTotal4 = decimal.Parse(rw["PrecoTotal"].ToString());
                    CustoTotal4 = decimal.Parse(rw["CustoFornecedor"].ToString());
                    Lucratividade4 = PrecoTotal4 - CustoTotal4;
                    if (Lucratividade4 > 0 && PrecoTotal4 > 0)
                        PorcentagemLucratividade4 = (Lucratividade4 / PrecoTotal4) * 100;
                }
                conn.desconectar();

                decimal PrecoTotal5 = 0;
                decimal DescontoTotal5 = 0;
                decimal FaturamentoLiquido5 = 0;
                decimal CustoTotal5 = 0;
                decimal Lucratividade5 = 0;
                decimal PorcentagemLucratividade5 = 0;
                // Totals combine the three groups. Only parts and own labour add to the discount
                // total, so outsourced price goes into net revenue as it stands. Cost is parts
                // cost plus salaries plus supplier cost. Total profit equals the sum of the group
                // profits.
                PrecoTotal5 = PrecoTotal + PrecoTotal2 + PrecoTotal4;
                DescontoTotal5 = DescontoTotal + DescontoTotal2;
                FaturamentoLiquido5 = FaturamentoLiquido + FaturamentoLiquido2 + PrecoTotal4;
                CustoTotal5 = CustoTotal + Salarios + CustoTotal4;
                Lucratividade5 = Lucratividade + Lucratividade3 + Lucratividade4;
                // The overall margin also uses the gross total as its base and stays 0 when total
                // profit is not positive.
                if (Lucratividade5 > 0 && PrecoTotal5 > 0)
                    PorcentagemLucratividade5 = (Lucratividade5 / PrecoTotal5) * 100;

                // Every value is sent as text with two decimals in the current culture. The report
                // form is disposed when its dialog closes.
                using (frmRelLucratividadeProdutoServico frm = new frmRelLucratividadeProdutoServico(Principal.parametros.empresa, dateInicio.Text, dateFim.Text,
                    PrecoTotal.ToString("N2"), DescontoTotal.ToString("N2"), FaturamentoLiquido.ToString("N2"), CustoTotal.ToString("N2"), Lucratividade.ToString("N2"), PorcentagemLucratividade.ToString("N2"),
                    PrecoTotal2.ToString("N2"), DescontoTotal2.ToString("N2"), FaturamentoLiquido2.ToString("N2"), Salarios.ToString("N2"), Salarios2.ToString("N2"), Lucratividade3.ToString("N2"), PorcentagemLucratividade3.ToString("N2"),
                    PrecoTotal4.ToString("N2"), CustoTotal4.ToString("N2"), Lucratividade4.ToString("N2"), PorcentagemLucratividade4.ToString("N2"),
                    PrecoTotal5.ToString("N2"), DescontoTotal5.ToString("N2"), FaturamentoLiquido5.ToString("N2"), CustoTotal5.ToString("N2"), Lucratividade5.ToString("N2"), PorcentagemLucratividade5.ToString("N2")))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any parse or database error ends the run with its message only, and no report
                // opens.
                MessageBox.Show(ex.Message);
            }
        }

        private static iTextSharp.text.pdf.BaseFont fonteBase = iTextSharp.text.pdf.BaseFont.CreateFont(
            iTextSharp.text.pdf.BaseFont.HELVETICA,
            iTextSharp.text.pdf.BaseFont.CP1252,
            iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
