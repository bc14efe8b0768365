/*
 * Lets a user choose an employee by code or partial name, load the six entry and exit times stored
 * in Ponto for one date, and then overwrite those times or delete that date's row. Leaving the
 * name box resolves the employee and fills the disabled code box, and both buttons refuse to run
 * until it is filled. Buscar copies the stored row into the six masked boxes. Atualizar checks
 * every filled box with ValidaHora and then runs an update, or a delete when the checkbox is set.
 * Database work goes through one Conexao instance. The update and delete share one SqlCommand
 * whose parameters are cleared before each use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal;

namespace Ponto
{
    /// <summary>
    /// A fixed-size, non-resizable dialog. Its keyboard handling and event wiring are set up in
    /// InitializeComponent.
    /// </summary>
    public class AjustePonto : Form
    {
        private TextBox txbCodColaborador;
        private TextBox txbNomeColaborador;
        private Label label3;
        private Label label9;
        private MaskedTextBox txbEntrada1;
        private Label label1;
        private MaskedTextBox txbSaida1;
        private Label label2;
        private MaskedTextBox txbSaida2;
        private Label label4;
        private MaskedTextBox txbEntrada2;
        private Label label5;
        private MaskedTextBox txbSaida3;
        private Label label6;
        private MaskedTextBox txbEntrada3;
        private Button btnAtualizar;
        /// <summary>
        /// The date box. Its Text is read with DateTime.Parse in buscaHoras and btnAtualizar_Click,
        /// so it must hold a date the current culture can parse.
        /// </summary>
        private txtData txbDataPonto;
        private Label label7;
        private Button btnBuscar;
        /// <summary>
        /// Holds the six hour boxes, which take tab stops 4 through 9 inside the group.
        /// </summary>
        private GroupBox Horas;
        /// <summary>
        /// When checked at the moment Atualizar is clicked, the row for the chosen date is deleted
        /// instead of updated.
        /// </summary>
        private CheckBox chkExcluirLancamento;
        /// <summary>
        /// The one Conexao instance used by every query here. Each query calls desconectar and then
        /// conectar before it runs, and the result of conectar is used as the command's connection.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// The command shared by the update and the delete. It gets its connection once, in
        /// AjustePonto_Load.
        /// </summary>
        private SqlCommand comando = new SqlCommand();
        private System.ComponentModel.IContainer components = null;

        public AjustePonto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The shared command keeps this connection. The update and delete reopen it through conn
        /// before they run.
        /// </summary>
        private void AjustePonto_Load(object sender, EventArgs e)
        {
            // Uses the same short date format that DateTime.Parse reads back later, so the default
            // value parses without change.
            txbDataPonto.Text = DateTime.Now.ToShortDateString();
            comando.Connection = conn.conectar();
        }

        /// <summary>
        /// Runs when focus leaves the name box, which is tab stop 0. It turns whatever was typed
        /// into one employee's code and full name.
        /// </summary>
        private void txbNomeColaborador_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code. This makes Buscar and Atualizar refuse
                // to run until an employee is chosen again.
                if (txbNomeColaborador.Text == "")
                {
                    txbCodColaborador.Text = "";
                    return;
                }
                // A leading digit means the user typed a code, so it is looked up exactly.
                // Anything else is treated as part of a name.
                if (char.IsDigit(txbNomeColaborador.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        // Only rows with Inativo = 'N' match, so the code of an inactive employee
                        // leads to the not-found message.
                        string str1 = "SELECT Codigo, Nome FROM Colaborador WHERE codigo = @codigo and Inativo = 'N'";
                        SqlCommand sqlCommand1 = new SqlCommand(str1, conn.conectar());
                        sqlCommand1.Parameters.AddWithValue("@codigo", txbNomeColaborador.Text);
                        conn.conectar();
                        using (IDataReader dataReader = sqlCommand1.ExecuteReader())
                        {
                            // When no active employee has this code, Read returns false and the
                            // reads below throw. The catch below turns that into the not-found
                            // message and clears both fields.
                            dataReader.Read();
                            txbCodColaborador.Text = dataReader[0].ToString();
                            txbNomeColaborador.Text = dataReader[1].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        txbNomeColaborador.Focus();
                        txbCodColaborador.Text = "";
                        txbNomeColaborador.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeColaborador.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // The name is matched anywhere in Nome, so "SILVA" finds every active employee
                    // whose name contains it.
                    string str1 = "SELECT Codigo, Nome FROM Colaborador WHERE Nome like  '%' + @nome + '%' and Inativo = 'N'";
                    SqlCommand sqlCommand = new SqlCommand(str1, conn.conectar());
                    sqlCommand.Parameters.AddWithValue("@nome", txbNomeColaborador.Text);
                    conn.conectar();
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    if (!sqlDataReader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbCodColaborador.Text = "";
                        txbNomeColaborador.Text = "";
                        conn.desconectar();
                        txbNomeColaborador.Focus();
                        return;
                    }
                    int encontrados = 0;
                    int codigo = 0;
                    string nome = "";
                    // The rows are counted, and the last code and name are kept for the case where
                    // there is only one match.
                    while (sqlDataReader.Read())
                    {
                        // A Codigo that does not convert to an integer throws here. The outer
                        // catch then shows the exception message.
                        codigo = Convert.ToInt32(sqlDataReader[0].ToString());
                        nome = sqlDataReader[1].ToString();
                        ++encontrados;
                    }
                    // With more than one match, the search dialog is opened with the typed text.
                    // parametros.codigo is reset to 0 first, so 0 afterwards means nothing was
                    // picked.
                    if (encontrados != 1)
                    {
                        // encontrados cannot be 0 here, because the HasRows check already
                        // returned, so this branch only handles two or more matches.
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeColaborador.Text;
                        // The dialog is modal, so the lines below run only after it closes. They
                        // read the choice from parametros.codigo and parametros.pesquisa.
                        new BuscaColaborador().ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeColaborador.Text = parametros.pesquisa;
                            txbCodColaborador.Text = parametros.codigo.ToString();
                        }
                        else
                            txbNomeColaborador.Focus();
                    }
                    else
                    {
                        txbNomeColaborador.Text = nome;
                        txbCodColaborador.Text = codigo.ToString();
                    }
                }
                // Reached after the code lookup and after every name-search path except the
                // no-rows one, which disconnects and returns on its own.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Catches failures the inner catch does not cover, mainly in the name search, and
                // shows the raw exception message.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reads the Ponto row for the code in the code box and the date in the date box, then
        /// fills the six hour boxes from it. If there is no row, the boxes keep whatever they held
        /// before.
        /// </summary>
        private void buscaHoras(string codigoColaborador)
        {
            // "yyy" keeps every digit of the year, so 5/3/2024 becomes "2024-03-05"; the value is
            // sent as text for SQL Server to convert to the DataPonto column.
            string dataPonto = DateTime.Parse(txbDataPonto.Text).ToString("yyy-MM-dd");
            conn.desconectar();
            string str1 = "SELECT Entrada1, Saida1, Entrada2, Saida2, Entrada3, Saida3 FROM Ponto WHERE CodColaborador = @codColaborador and DataPonto = @dataPonto";
            SqlCommand sqlCommand = new SqlCommand(str1, conn.conectar());
            // The code goes in as text from the code box, the same value btnBuscar_Click checked
            // is not empty.
            sqlCommand.Parameters.AddWithValue("@codColaborador", txbCodColaborador.Text);
            sqlCommand.Parameters.AddWithValue("@dataPonto", dataPonto);
            conn.conectar();
            using (IDataReader dataReader = sqlCommand.ExecuteReader())
            {
                if (!dataReader.Read())
                {
                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    conn.desconectar();
                    return;
                }
                // If there are several rows for the same employee and date, only the first one
                // read is shown. A NULL column gives DBNull, whose ToString is empty, so that box
                // is left blank.
                txbEntrada1.Text = dataReader["Entrada1"].ToString();
                txbSaida1.Text = dataReader["Saida1"].ToString();
                txbEntrada2.Text = dataReader["Entrada2"].ToString();
                txbSaida2.Text = dataReader["Saida2"].ToString();
                txbEntrada3.Text = dataReader["Entrada3"].ToString();
                txbSaida3.Text = dataReader["Saida3"].ToString();
            }
            conn.desconectar();
        }

        /// <summary>
        /// Handles keys for the whole form, because KeyPreview is set in InitializeComponent.
        /// </summary>
        private void AjustePonto_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 27 is Escape, which closes the form. KeyPreview lets the form see keys
            // before the focused control does.
            if (e.KeyValue.Equals(27))
                Close();
            if (e.KeyCode != Keys.Return)
                return;
            // Enter acts as Tab and Shift+Enter as Shift+Tab, so the user moves through the fields
            // in TabIndex order.
            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        /// <summary>
        /// Works with AjustePonto_KeyDown, which has already sent Tab for the same Enter press.
        /// </summary>
        private void AjustePonto_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This swallows the Enter character so the focused control does not also handle it
            // after focus has moved.
            if (e.KeyChar != '\r')
                return;
            e.Handled = true;
        }

        /// <summary>
        /// A code is required. It is filled only by the name lookup, because the code box is
        /// disabled.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            if (txbCodColaborador.Text == "")
            {
                MessageBox.Show("Deve escolher um colaborador para alterar!");
                txbNomeColaborador.Focus();
            }
            else
                buscaHoras(txbCodColaborador.Text);
        }

        /// <summary>
        /// Needs an employee code. It saves the hour boxes to the Ponto row for that employee and
        /// date, or deletes that row when the checkbox is set. Any exception inside ends in one
        /// generic failure message.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            if (txbCodColaborador.Text == "")
            {
                MessageBox.Show("Deve escolher um colaborador para alterar!");
                txbNomeColaborador.Focus();
            }
            else
            {
                try
                {
                    // A date that cannot be parsed throws here, before any database call, and
                    // leads to the generic message in the catch.
                    string dataPonto = DateTime.Parse(txbDataPonto.Text).ToString("yyy-MM-dd");
                    // When the delete box is checked, nothing in the hour fields is read or
                    // checked.
                    if (chkExcluirLancamento.Checked)
                    {
                        conn.desconectar();
                        conn.conectar();
                        // The command object is reused, so old parameters must be cleared or the
                        // names would be added twice.
                        comando.Parameters.Clear();
                        comando.CommandText = "delete from Ponto where DataPonto = @dataPonto and CodColaborador = @codColaborador";
                        comando.Parameters.AddWithValue("@dataPonto", dataPonto);
                        comando.Parameters.AddWithValue("@codColaborador", txbCodColaborador.Text);
                        // Removes every Ponto row that matches this employee and date.
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        // The form is cleared first and the confirmation comes after it, so the
                        // user goes back to an empty form.
                        limpaTela();
                        MessageBox.Show("Ponto excluído com sucesso");
                    }
                    else
                    {
                        // A null value marks an hour field left blank. A field that passes the
                        // check replaces it with the typed text.
                        string entrada1 = null;
                        string saida1 = null;
                        string entrada2 = null;
                        string saida2 = null;
                        string entrada3 = null;
                        string saida3 = null;
                        // An untouched "00:00" mask reads back as "  :" because the prompt
                        // characters become spaces and the colon literal stays. Such a field is
                        // skipped and later saved as an empty string, not NULL.
                        if (txbEntrada1.Text != "  :")
                        {
                            // The first field that fails stops the whole save. The fields after it
                            // are not checked and nothing is written.
                            if (!ValidaHora(txbEntrada1.Text))
                            {
                                MessageBox.Show("Horas digitada inválida!");
                                txbEntrada1.Focus();
                                return;
                            }
                            entrada1 = txbEntrada1.Text;
                        }
                        if (txbSaida1.Text != "  :")
                        {
                            if (!ValidaHora(txbSaida1.Text))
                            {
                                MessageBox.Show("Horas digitada inválida!");
                                txbSaida1.Focus();
                                return;
                            }
                            saida1 = txbSaida1.Text;
                        }
                        if (txbEntrada2.Text != "  :")
                        {
                            if (!ValidaHora(txbEntrada2.Text))
                            {
                                MessageBox.Show("Horas digitada inválida!");
                                txbEntrada2.Focus();
                                return;
                            }
                            entrada2 = txbEntrada2.Text;
                        }
                        if (txbSaida2.Text != "  :")
                        {
                            if (!ValidaHora(txbSaida2.Text))
                            {
                                MessageBox.Show("Horas digitada inválida!");
                                txbSaida2.Focus();
                                return;
                            }
                            saida2 = txbSaida2.Text;
                        }
                        if (txbEntrada3.Text != "  :")
                        {
                            if (!ValidaHora(txbEntrada3.Text))
                            {
                                MessageBox.Show("Horas digitada inválida!");
                                txbEntrada3.Focus();
                                return;
                            }
                            entrada3 = txbEntrada3.Text;
                        }
                        if (txbSaida3.Text != "  :")
                        {
                            if (!ValidaHora(txbSaida3.Text))
                            {
                                MessageBox.Show("Horas digitada inválida!");
                                txbSaida3.Focus();
                                return;
                            }
                            saida3 = txbSaida3.Text;
                        }
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // This only changes a row that already exists for that employee and date.
                        // If there is none, no row is affected and no new one is added.
                        comando.CommandText = "update Ponto set Entrada1 = @entrada1, Saida1 = @saida1, Entrada2 = @entrada2, Saida2 = @saida2, Entrada3 = @entrada3, Saida3 = @saida3 where DataPonto = @dataPonto and CodColaborador = @codColaborador";
                        // A blank field is stored as "" so each of the six columns always gets a
                        // value.
                        comando.Parameters.AddWithValue("@entrada1", entrada1 ?? "");
                        comando.Parameters.AddWithValue("@saida1", saida1 ?? "");
                        comando.Parameters.AddWithValue("@entrada2", entrada2 ?? "");
                        comando.Parameters.AddWithValue("@saida2", saida2 ?? "");
                        comando.Parameters.AddWithValue("@entrada3", entrada3 ?? "");
                        comando.Parameters.AddWithValue("@saida3", saida3 ?? "");
                        comando.Parameters.AddWithValue("@dataPonto", dataPonto);
                        comando.Parameters.AddWithValue("@codColaborador", txbCodColaborador.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        // A successful update shows no message; the only sign is that the form
                        // clears. An update that matched no row also clears the form.
                        limpaTela();
                    }
                }
                catch (Exception ex)
                {
                    // Invalid dates and database errors both end here. The form is not cleared, so
                    // the user can correct the input and try again.
                    MessageBox.Show("Não foi possível ajustar o ponto!");
                }
            }
        }

        /// <summary>
        /// This resets the form after a save or delete. The hour masks become "99:99", where each
        /// digit is optional, instead of the designer's "00:00", where each digit is required.
        /// </summary>
        private void limpaTela()
        {
            // Unchecking the box means the next Atualizar does an update unless the user checks it
            // again.
            chkExcluirLancamento.Checked = false;
            txbCodColaborador.Text = "";
            txbNomeColaborador.Text = "";
            // The date goes back to today, the same as when the form loads.
            txbDataPonto.Text = DateTime.Now.ToShortDateString();
            txbEntrada1.Text = "";
            txbSaida1.Text = "";
            txbEntrada1.Mask = "99:99";
            txbSaida1.Mask = "99:99";
            txbEntrada2.Text = "";
            txbSaida2.Text = "";
            txbEntrada2.Mask = "99:99";
            txbSaida2.Mask = "99:99";
            txbEntrada3.Text = "";
            txbSaida3.Text = "";
            txbEntrada3.Mask = "99:99";
            txbSaida3.Mask = "99:99";
        }

        /// <summary>
        /// The hour part must be 00 through 24 and the minute part two digits from 00 through 59;
        /// hour 24 is only accepted with 00 minutes.
        /// </summary>
        public static bool ValidaHora(string maskhora)
        {
            // "08:30" splits into "08" and "30"; 8 <= 24 passes, while "25:00" fails.
            string[] partes = maskhora.Split(new char[1] { ':' });
            int hora, minuto;
            // The trimmed minute part must have two characters, so "12: 5" fails because "5" has
            // one digit. The hour part has no length check, so "8:30" passes as hour 8.
            if (partes.Length != 2 || partes[1].Trim().Length != 2 || !int.TryParse(partes[0], out hora) || !int.TryParse(partes[1], out minuto))
                return false;
            // "23:59" and "24:00" pass. "24:30" fails on the last test, and "10:60" fails because
            // the minutes are over 59.
            return hora <= 24 && minuto <= 59 && (hora < 24 || minuto == 0);
        }

        /// <summary>
        /// Disposes the designer's component container, if there is one, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The hour boxes get the required-digit mask "00:00", the code box is
        /// disabled, and KeyPreview is turned on. This is also where the Leave, Click, Load,
        /// KeyDown and KeyPress handlers are attached. Tab order runs name 0, date 1, Buscar 2,
        /// hour group 3 and Atualizar 10.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AjustePonto));
            this.txbCodColaborador = new TextBox();
            this.txbNomeColaborador = new TextBox();
            this.label3 = new Label();
            this.label9 = new Label();
            this.txbEntrada1 = new MaskedTextBox();
            this.label1 = new Label();
            this.txbSaida1 = new MaskedTextBox();
            this.label2 = new Label();
            this.txbSaida2 = new MaskedTextBox();
            this.label4 = new Label();
            this.txbEntrada2 = new MaskedTextBox();
            this.label5 = new Label();
            this.txbSaida3 = new MaskedTextBox();
            this.label6 = new Label();
            this.txbEntrada3 = new MaskedTextBox();
            this.btnAtualizar = new Button();
            this.label7 = new Label();
            this.btnBuscar = new Button();
            this.Horas = new GroupBox();
            this.txbDataPonto = new txtData();
            this.chkExcluirLancamento = new CheckBox();
            this.Horas.SuspendLayout();
            this.SuspendLayout();
            this.txbCodColaborador.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodColaborador.CharacterCasing = CharacterCasing.Upper;
            this.txbCodColaborador.Enabled = false;
            this.txbCodColaborador.Location = new Point(91, 32);
            this.txbCodColaborador.Name = "txbCodColaborador";
            this.txbCodColaborador.Size = new Size(53, 20);
            this.txbCodColaborador.TabIndex = 218;
            this.txbNomeColaborador.BackColor = System.Drawing.SystemColors.Window;
            this.txbNomeColaborador.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeColaborador.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.txbNomeColaborador.Location = new Point(144, 32);
            this.txbNomeColaborador.Name = "txbNomeColaborador";
            this.txbNomeColaborador.Size = new Size(259, 20);
            this.txbNomeColaborador.TabIndex = 0;
            this.txbNomeColaborador.Leave += new EventHandler(this.txbNomeColaborador_Leave);
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new Point(26, 34);
            this.label3.Name = "label3";
            this.label3.Size = new Size(64, 13);
            this.label3.TabIndex = 219;
            this.label3.Text = "Colaborador";
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label9.Location = new Point(28, 23);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 13);
            this.label9.TabIndex = 221;
            this.label9.Text = "Entrada 1";
            this.txbEntrada1.Location = new Point(87, 19);
            this.txbEntrada1.Mask = "00:00";
            this.txbEntrada1.Name = "txbEntrada1";
            this.txbEntrada1.Size = new Size(43, 20);
            this.txbEntrada1.TabIndex = 4;
            this.txbEntrada1.ValidatingType = typeof(DateTime);
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new Point(152, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 13);
            this.label1.TabIndex = 223;
            this.label1.Text = "Saída 1";
            this.txbSaida1.Location = new Point(203, 19);
            this.txbSaida1.Mask = "00:00";
            this.txbSaida1.Name = "txbSaida1";
            this.txbSaida1.Size = new Size(43, 20);
            this.txbSaida1.TabIndex = 5;
            this.txbSaida1.ValidatingType = typeof(DateTime);
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label2.Location = new Point(152, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(45, 13);
            this.label2.TabIndex = 227;
            this.label2.Text = "Saída 2";
            this.txbSaida2.Location = new Point(203, 45);
            this.txbSaida2.Mask = "00:00";
            this.txbSaida2.Name = "txbSaida2";
            this.txbSaida2.Size = new Size(43, 20);
            this.txbSaida2.TabIndex = 7;
            this.txbSaida2.ValidatingType = typeof(DateTime);
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label4.Location = new Point(28, 49);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 13);
            this.label4.TabIndex = 225;
            this.label4.Text = "Entrada 2";
            this.txbEntrada2.Location = new Point(87, 45);
            this.txbEntrada2.Mask = "00:00";
            this.txbEntrada2.Name = "txbEntrada2";
            this.txbEntrada2.Size = new Size(43, 20);
            this.txbEntrada2.TabIndex = 6;
            this.txbEntrada2.ValidatingType = typeof(DateTime);
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label5.Location = new Point(152, 75);
            this.label5.Name = "label5";
            this.label5.Size = new Size(45, 13);
            this.label5.TabIndex = 231;
            this.label5.Text = "Saída 3";
            this.txbSaida3.Location = new Point(203, 71);
            this.txbSaida3.Mask = "00:00";
            this.txbSaida3.Name = "txbSaida3";
            this.txbSaida3.Size = new Size(43, 20);
            this.txbSaida3.TabIndex = 9;
            this.txbSaida3.ValidatingType = typeof(DateTime);
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label6.Location = new Point(28, 75);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 13);
            this.label6.TabIndex = 229;
            this.label6.Text = "Entrada 3";
            this.txbEntrada3.Location = new Point(87, 71);
            this.txbEntrada3.Mask = "00:00";
            this.txbEntrada3.Name = "txbEntrada3";
            this.txbEntrada3.Size = new Size(43, 20);
            this.txbEntrada3.TabIndex = 8;
            this.txbEntrada3.ValidatingType = typeof(DateTime);
            this.btnAtualizar.FlatStyle = FlatStyle.Flat;
            this.btnAtualizar.Location = new Point(249, 191);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new Size(117, 23);
            this.btnAtualizar.TabIndex = 10;
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new EventHandler(this.btnAtualizar_Click);
            this.label7.AutoSize = true;
            this.label7.Location = new Point(55, 61);
            this.label7.Name = "label7";
            this.label7.Size = new Size(30, 13);
            this.label7.TabIndex = 234;
            this.label7.Text = "Data";
            this.btnBuscar.FlatStyle = FlatStyle.Flat;
            this.btnBuscar.Location = new Point(181, 56);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(86, 23);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            this.Horas.Controls.Add((Control)this.txbSaida2);
            this.Horas.Controls.Add((Control)this.txbEntrada1);
            this.Horas.Controls.Add((Control)this.label9);
            this.Horas.Controls.Add((Control)this.txbSaida1);
            this.Horas.Controls.Add((Control)this.label5);
            this.Horas.Controls.Add((Control)this.label1);
            this.Horas.Controls.Add((Control)this.txbSaida3);
            this.Horas.Controls.Add((Control)this.txbEntrada2);
            this.Horas.Controls.Add((Control)this.label6);
            this.Horas.Controls.Add((Control)this.label4);
            this.Horas.Controls.Add((Control)this.txbEntrada3);
            this.Horas.Controls.Add((Control)this.label2);
            this.Horas.Location = new Point(91, 85);
            this.Horas.Name = "Horas";
            this.Horas.Size = new Size(275, 100);
            this.Horas.TabIndex = 3;
            this.Horas.TabStop = false;
            this.Horas.Text = "Horas";
            this.txbDataPonto.Location = new Point(91, 58);
            this.txbDataPonto.Name = "txbDataPonto";
            this.txbDataPonto.Size = new Size(84, 20);
            this.txbDataPonto.TabIndex = 1;
            this.chkExcluirLancamento.AutoSize = true;
            this.chkExcluirLancamento.Location = new Point(12, 195);
            this.chkExcluirLancamento.Name = "chkExcluirLancamento";
            this.chkExcluirLancamento.Size = new Size(165, 17);
            this.chkExcluirLancamento.TabIndex = 235;
            this.chkExcluirLancamento.Text = "Excluir Lançamento de Ponto";
            this.chkExcluirLancamento.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(437, 221);
            this.Controls.Add((Control)this.chkExcluirLancamento);
            this.Controls.Add((Control)this.btnAtualizar);
            this.Controls.Add((Control)this.btnBuscar);
            this.Controls.Add((Control)this.txbDataPonto);
            this.Controls.Add((Control)this.label7);
            this.Controls.Add((Control)this.txbCodColaborador);
            this.Controls.Add((Control)this.txbNomeColaborador);
            this.Controls.Add((Control)this.label3);
            this.Controls.Add((Control)this.Horas);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "AjustePonto";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ajuste de Ponto";
            this.Load += new EventHandler(this.AjustePonto_Load);
            this.KeyDown += new KeyEventHandler(this.AjustePonto_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.AjustePonto_KeyPress);
            this.Horas.ResumeLayout(false);
            this.Horas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
