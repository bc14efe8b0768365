/*
 * Shows a weekday-by-hour heat map of how many sales (rows of VendaC whose Status is not 'A') fall
 * in a date range, plus two peak summaries. A click on Buscar checks the dates and the hour boxes,
 * then buscaMapa empties listMapaCalor, rebuilds the grid columns from the hour boxes, and loads
 * one record per weekday name and hour. When records come back it fills, paints and summarises the
 * grid, in that order. horaInicio and horaFim are shared state: MontarGridMapaCalor and
 * PintarMapaCalor reread them from the text boxes, and the fill and both summaries use whatever
 * was last stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public class MapaCalor : Form
    {
        private DataGridView dgvMapaCalor;
        private Button btnBuscar;
        private GroupBox groupBox2;
        private txtData dateFim;
        private txtData dateInicio;
        private Label label2;
        private Label label3;
        private GroupBox groupBox1;
        private txtInteiro txbHorasFinal;
        private txtInteiro txbHorasInicio;
        private Label label1;
        private Label label4;
        private Label lblResumo;
        private Label lblHoraPico;
        private Panel panel1;
        private Panel panel2;
        private IContainer components = null;

        /// <summary>
        /// A single connection object serves every search; buscaMapa disconnects it before building
        /// the command and again after reading.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Holds the grouped rows of the latest search only, because buscaMapa clears it first, so
        /// results never pile up across clicks.
        /// </summary>
        List<MapaCalorVenda> listMapaCalor = new List<MapaCalorVenda>();

        /// <summary>
        /// Inclusive hour bounds; a search overwrites both from the text boxes before anything
        /// reads them.
        /// </summary>
        int horaInicio = 5;
        int horaFim = 22;
        /// <summary>
        /// DATENAME(WEEKDAY) returns the day name in the SQL session's language, so both Portuguese
        /// and English names map to the same 0 (Sunday) to 6 (Saturday) order. Lookup ignores case.
        /// </summary>
        private readonly Dictionary<string, int> ordemDiasSemana =
            new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
            {
                { "Domingo", 0 }, { "Sunday", 0 },
                { "Segunda-feira", 1 }, { "Monday", 1 },
                { "Terça-feira", 2 }, { "Tuesday", 2 },
                { "Quarta-feira", 3 }, { "Wednesday", 3 },
                { "Quinta-feira", 4 }, { "Thursday", 4 },
                { "Sexta-feira", 5 }, { "Friday", 5 },
                { "Sábado", 6 }, { "Saturday", 6 }
            };

        public MapaCalor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dates are written in the current culture's short format, the same format
        /// DateTime.Parse and TryParse later read back.
        /// </summary>
        private void MapaCalor_Load(object sender, EventArgs e)
        {
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();

            // These defaults replace the field values 5 and 22, so the first search covers the
            // whole day.
            txbHorasInicio.Text = "00";
            txbHorasFinal.Text = "23";
        }

        private void buscaMapa()
        {
            listMapaCalor.Clear();
            // The columns must exist before PreencherMapaCalor and PintarMapaCalor look cells up
            // by the "H" + hour names.
            MontarGridMapaCalor();
            dgvMapaCalor.Rows.Clear();

            // "yyy" prints the year with at least three digits, so a four-digit year comes out
            // whole. DateTime.Parse cannot fail here because btnBuscar_Click already checked both
            // dates with TryParse.
            string datIni = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string datFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            lblHoraPico.Text = "";
            lblResumo.Text = "";

            conn.desconectar();
            // The hour range is not part of the query. Every hour is fetched, and only the hours
            // inside the range are shown or summarised. Days are filtered on DataMovimento, but
            // the day and hour come from DataHora.
            string sql =
                "SELECT DATENAME(WEEKDAY, DataHora) AS Dia, " +
                "DATEPART(HOUR, DataHora) AS Hora, " +
                " COUNT(*) AS Quantidade " +
                "FROM VendaC " +
                "WHERE Status <> 'A' AND CodEmp = @CodEmp " +
                " AND DataMovimento BETWEEN @DataIni AND @DataFim " +
                "GROUP BY DATENAME(WEEKDAY, DataHora), DATEPART(HOUR, DataHora)";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            // BETWEEN includes both ends, so equal start and end dates search a single day.
            cmd.Parameters.AddWithValue("@DataIni", datIni);
            cmd.Parameters.AddWithValue("@DataFim", datFim);
            conn.conectar();
            SqlDataReader rs = cmd.ExecuteReader();

            if (rs.HasRows)
            {
                while (rs.Read())
                {
                    var item = new MapaCalorVenda();

                    item.Dia = rs["Dia"].ToString();
                    // Values reach int.Parse as text; DATEPART(HOUR) gives 0 to 23 and COUNT(*)
                    // gives a whole number.
                    item.Hora = int.Parse(rs["Hora"].ToString());
                    item.Quantidade = int.Parse(rs["Quantidade"].ToString());

                    listMapaCalor.Add(item);
                }
            }
            conn.desconectar();


            // When the query returns nothing, the grid keeps its columns but no rows, and both
            // labels stay blank because the summaries are skipped.
            if (listMapaCalor.Count > 0)
            {
                // Filling must come before painting, since PintarMapaCalor reads the counts back
                // out of the cells.
                PreencherMapaCalor(listMapaCalor);
                PintarMapaCalor(listMapaCalor);
                MostrarResumoPico(listMapaCalor);
                MostrarResumoHoraPicoGeral(listMapaCalor);  // Horário forte geral (opcional: somando os dias)
            }
        }

        /// <summary>
        /// Builds a "Dia" column plus one column per hour. For example, 8 to 10 gives H8, H9 and
        /// H10 with headers 08h, 09h and 10h, and the defaults 00 to 23 give 25 columns in all.
        /// </summary>
        private void MontarGridMapaCalor()
        {
            // int.Parse throws on text that is not a number. If the start hour is greater than the
            // end hour, no hour columns are created.
            horaInicio = int.Parse(txbHorasInicio.Text);
            horaFim = int.Parse(txbHorasFinal.Text);
            dgvMapaCalor.Columns.Clear();
            dgvMapaCalor.Rows.Clear();

            dgvMapaCalor.AllowUserToAddRows = false;
            dgvMapaCalor.ReadOnly = true;
            dgvMapaCalor.RowHeadersVisible = false;
            dgvMapaCalor.MultiSelect = false;

            // This replaces the designer's FullRowSelect. The selection colours are set equal to
            // the normal colours, so clicking a cell shows no highlight over the heat map.
            dgvMapaCalor.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvMapaCalor.TabStop = false;
            dgvMapaCalor.DefaultCellStyle.SelectionBackColor = dgvMapaCalor.DefaultCellStyle.BackColor;
            dgvMapaCalor.DefaultCellStyle.SelectionForeColor = dgvMapaCalor.DefaultCellStyle.ForeColor;

            dgvMapaCalor.Columns.Add("Dia", "Dia");
            dgvMapaCalor.Columns["Dia"].Width = 90;

            for (int h = horaInicio; h <= horaFim; h++)
            {
                dgvMapaCalor.Columns.Add("H" + h, h.ToString("00") + "h");
                dgvMapaCalor.Columns["H" + h].Width = 45;
                dgvMapaCalor.Columns["H" + h].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Finds the largest single day-and-hour count within the hour range. For example, if
        /// Monday at 14h and Friday at 18h both hold 12, the label reads "Pico: 12 vendas em Friday
        /// às 18h, Monday às 14h".
        /// </summary>
        private void MostrarResumoPico(List<MapaCalorVenda> dados)
        {
            if (dados == null || dados.Count == 0)
            {
                lblResumo.Text = "Sem dados no período.";
                return;
            }

            // horaInicio and horaFim were just reread from the text boxes by MontarGridMapaCalor
            // and PintarMapaCalor during the same search.
            var filtrado = dados.Where(x => x.Hora >= horaInicio && x.Hora <= horaFim).ToList();

            if (filtrado.Count == 0)
            {
                lblResumo.Text = "Sem dados dentro do intervalo de horas.";
                return;
            }

            int maxQtd = filtrado.Max(x => x.Quantidade);

            // Every tied slot is listed. The sort is by day name as text, not weekday order.
            var picos = filtrado
                .Where(x => x.Quantidade == maxQtd)
                .OrderBy(x => x.Dia)
                .ThenBy(x => x.Hora)
                .ToList();

            var descricoes = picos.Select(p => $"{p.Dia} às {p.Hora:00}h").ToList();
            lblResumo.Text = $"Pico: {maxQtd} vendas em {string.Join(", ", descricoes)}";
        }

        /// <summary>
        /// Example: 10h with 3 sales on Monday and 4 on Tuesday totals 7, which beats 11h with 6,
        /// so the label reads "Horário mais forte: 10h (7 vendas no período)".
        /// </summary>
        private void MostrarResumoHoraPicoGeral(List<MapaCalorVenda> dados)
        {
            // Counts are summed per hour across all days. On a tie, OrderByDescending keeps source
            // order, so the hour read first from the query wins.
            var topHora = dados
                .Where(x => x.Hora >= horaInicio && x.Hora <= horaFim)
                .GroupBy(x => x.Hora)
                .Select(g => new { Hora = g.Key, Total = g.Sum(x => x.Quantidade) })
                .OrderByDescending(x => x.Total)
                .FirstOrDefault();

            // The result is null only when no record falls inside the hour range.
            if (topHora == null) { lblHoraPico.Text = "Sem dados."; return; }

            lblHoraPico.Text = $"Horário mais forte: {topHora.Hora:00}h ({topHora.Total} vendas no período)";
        }

        private void PintarMapaCalor(List<MapaCalorVenda> dados)
        {
            // Rereading gives the same values MontarGridMapaCalor used, so each "H" + hour cell
            // looked up below exists.
            horaInicio = int.Parse(txbHorasInicio.Text); // 👈 lê do txt
            horaFim = int.Parse(txbHorasFinal.Text);

            if (dados == null || dados.Count == 0)
                return;

            // The scale maximum covers every returned slot, including hours outside the shown
            // columns.
            int max = dados.Max(x => x.Quantidade);

            foreach (DataGridViewRow row in dgvMapaCalor.Rows)
            {
                for (int h = horaInicio; h <= horaFim; h++)
                {
                    var cell = row.Cells["H" + h];
                    // Slots with no sales hold "" and keep the default cell colour.
                    if (cell.Value == null || cell.Value.ToString() == "")
                        continue;

                    // Cell values are the count strings written by PreencherMapaCalor.
                    int qtd = Convert.ToInt32(cell.Value);

                    // Because max can come from an hour outside the shown columns, the visible
                    // cells may all fall in the lighter bands when the busiest slot is hidden.
                    Color cor = CorPorIntensidade(qtd, max);
                    cell.Style.BackColor = cor;

                    // White text is used only on DarkRed, the one fill too dark for black text.
                    if (cor == Color.DarkRed)
                        cell.Style.ForeColor = Color.White;
                    else
                        cell.Style.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Writes each count into the grid as text, with one row per weekday.
        /// </summary>
        private void PreencherMapaCalor(List<MapaCalorVenda> dados)
        {
            dgvMapaCalor.Rows.Clear();

            // Only days that have sales get a row. Names missing from ordemDiasSemana sort last,
            // with key 99.
            var dias = dados
                .Select(x => x.Dia)
                .Distinct()
                .OrderBy(d => ordemDiasSemana.ContainsKey(d) ? ordemDiasSemana[d] : 99)
                .ToList();


            foreach (var dia in dias)
            {
                // Each row is added empty, and its cells are then set by column name.
                int rowIndex = dgvMapaCalor.Rows.Add();
                // The day is shown exactly as the server named it, in the session's language.
                dgvMapaCalor.Rows[rowIndex].Cells["Dia"].Value = dia;

                for (int h = horaInicio; h <= horaFim; h++)
                {
                    // The query groups by day name and hour, so at most one record matches each
                    // pair; an unmatched pair becomes "".
                    var item = dados.FirstOrDefault(x => x.Dia == dia && x.Hora == h);
                    dgvMapaCalor.Rows[rowIndex].Cells["H" + h].Value =
                        item == null ? "" : item.Quantidade.ToString();
                }
            }
        }


        /// <summary>
        /// Colour is the share of max. With max 10, a count of 9 gives 0.9 (DarkRed), 7 gives 0.7
        /// (OrangeRed) and 2 gives 0.2 (LightGreen, because each bound is strict).
        /// </summary>
        private Color CorPorIntensidade(int valor, int max)
        {
            // This early return also keeps the division below from running when there is nothing
            // to scale.
            if (valor <= 0) return Color.White; // 0 fica branco e texto preto

            // max is the largest count in the same data this value came from, so p lies in (0, 1].
            double p = (double)valor / max;

            if (p > 0.8) return Color.DarkRed;
            if (p > 0.6) return Color.OrangeRed;
            if (p > 0.4) return Color.Gold;
            if (p > 0.2) return Color.YellowGreen;
            return Color.LightGreen;
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            DateTime dataInicio;
            DateTime dataFim;
            // Both dates must parse before anything else is checked; the short-circuit skips the
            // end date when the start date fails.
            if (!DateTime.TryParse(dateInicio.Text, out dataInicio) || !DateTime.TryParse(dateFim.Text, out dataFim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A start date later than the end date is rejected before querying. Only blank hour
            // fields are checked here.
            if (DateTime.Compare(dataInicio, dataFim) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if(txbHorasInicio.Text == "")
            {
                MessageBox.Show("Horas de inicio não pode ficar em branco!");
                txbHorasInicio.Focus();
            }
            else if (txbHorasFinal.Text == "")
            {
                MessageBox.Show("Horas final não pode ficar em branco!");
                txbHorasFinal.Focus();
            }
            else
            {
                buscaMapa();
            }
        }
        

        /// <summary>
        /// Escape closes the form from any control, because KeyPreview is set in
        /// InitializeComponent.
        /// </summary>
        private void MapaCalor_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the focused control.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab, and Shift+Enter moves back.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void MapaCalor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This swallows the Enter character that KeyDown already turned into a Tab.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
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
        /// Builds the layout: the date boxes, the hour boxes, Buscar, the two summary labels each
        /// with an image panel above it, and the grid that fills the remaining space. The labels'
        /// starting texts are replaced by blanks on the first search, and the grid settings are
        /// partly overridden by MontarGridMapaCalor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MapaCalor));
            this.dgvMapaCalor = new DataGridView();
            this.btnBuscar = new Button();
            this.groupBox2 = new GroupBox();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.label2 = new Label();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.txbHorasFinal = new txtInteiro();
            this.txbHorasInicio = new txtInteiro();
            this.label1 = new Label();
            this.label4 = new Label();
            this.lblResumo = new Label();
            this.lblHoraPico = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.dgvMapaCalor)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMapaCalor
            // 
            this.dgvMapaCalor.AllowUserToAddRows = false;
            this.dgvMapaCalor.AllowUserToDeleteRows = false;
            this.dgvMapaCalor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvMapaCalor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvMapaCalor.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvMapaCalor.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvMapaCalor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMapaCalor.Location = new Point(12, 100);
            this.dgvMapaCalor.MultiSelect = false;
            this.dgvMapaCalor.Name = "dgvMapaCalor";
            this.dgvMapaCalor.ReadOnly = true;
            this.dgvMapaCalor.RowHeadersVisible = false;
            this.dgvMapaCalor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMapaCalor.Size = new Size(1073, 379);
            this.dgvMapaCalor.TabIndex = 241;
            // 
            // btnBuscar
            // 
            this.btnBuscar.FlatStyle = FlatStyle.Flat;
            this.btnBuscar.Location = new Point(323, 12);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(152, 69);
            this.btnBuscar.TabIndex = 7;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.ForeColor = Color.Black;
            this.groupBox2.Location = new Point(12, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(157, 73);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Venda";
            // 
            // dateFim
            // 
            this.dateFim.Location = new Point(37, 43);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new Size(84, 20);
            this.dateFim.TabIndex = 2;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new Point(37, 19);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new Size(84, 20);
            this.dateInicio.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(15, 21);
            this.label3.Name = "label3";
            this.label3.Size = new Size(21, 13);
            this.label3.TabIndex = 89;
            this.label3.Text = "De";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txbHorasFinal);
            this.groupBox1.Controls.Add(this.txbHorasInicio);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.ForeColor = Color.Black;
            this.groupBox1.Location = new Point(175, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(137, 73);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período de Horas";
            // 
            // txbHorasFinal
            // 
            this.txbHorasFinal.Location = new Point(37, 43);
            this.txbHorasFinal.Name = "txbHorasFinal";
            this.txbHorasFinal.Size = new Size(84, 20);
            this.txbHorasFinal.TabIndex = 6;
            this.txbHorasFinal.TextAlign = HorizontalAlignment.Right;
            // 
            // txbHorasInicio
            // 
            this.txbHorasInicio.Location = new Point(37, 17);
            this.txbHorasInicio.Name = "txbHorasInicio";
            this.txbHorasInicio.Size = new Size(84, 20);
            this.txbHorasInicio.TabIndex = 5;
            this.txbHorasInicio.TextAlign = HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(23, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "Até";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 21);
            this.label4.Name = "label4";
            this.label4.Size = new Size(21, 13);
            this.label4.TabIndex = 89;
            this.label4.Text = "De";
            // 
            // lblResumo
            // 
            this.lblResumo.AutoSize = true;
            this.lblResumo.Location = new Point(790, 74);
            this.lblResumo.Name = "lblResumo";
            this.lblResumo.Size = new Size(46, 13);
            this.lblResumo.TabIndex = 242;
            this.lblResumo.Text = "Resumo";
            // 
            // lblHoraPico
            // 
            this.lblHoraPico.AutoSize = true;
            this.lblHoraPico.Location = new Point(496, 74);
            this.lblHoraPico.Name = "lblHoraPico";
            this.lblHoraPico.Size = new Size(69, 13);
            this.lblHoraPico.TabIndex = 243;
            this.lblHoraPico.Text = "Hora de Pico";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Location = new Point(499, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(80, 63);
            this.panel1.TabIndex = 244;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel2.Location = new Point(793, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(73, 63);
            this.panel2.TabIndex = 245;
            // 
            // MapaCalor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(1097, 491);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblHoraPico);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblResumo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dgvMapaCalor);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MapaCalor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mapa de Calor";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.MapaCalor_Load);
            this.KeyDown += new KeyEventHandler(this.MapaCalor_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.MapaCalor_KeyPress);
            ((ISupportInitialize)(this.dgvMapaCalor)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Classes

        /// <summary>
        /// Holds one grouped query row: the weekday name as the server returned it, the hour of
        /// day, and the sale count for that slot.
        /// </summary>
        public class MapaCalorVenda
        {
            public string Dia { get; set; }
            public int DiaNumero { get; set; }
            public int Hora { get; set; }
            public int Quantidade { get; set; }
        }

        #endregion
    }
}
