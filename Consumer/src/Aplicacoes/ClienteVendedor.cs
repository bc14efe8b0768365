using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal;

namespace Consumer.Aplicacoes
{
    /// <summary>
    /// Customer and seller of a delivery or counter order. The customer is found by code, phone or
    /// part of the name; one typed that is not registered is registered here with the address
    /// given. Hands back the codes, names, address and contact of the choice ("" when closed
    /// without one).
    /// </summary>
    public class ClienteVendedor : Form
    {
        public string codigocliente = "";
        public string nomecliente = "";
        public string codvendedor = "";
        public string nomevendedor = "";
        public string enderecocliente = "";
        public string numeroenderecocliente = "";
        public string bairrocliente = "";
        public string telefonecliente = "";
        public string observacaocliente = "";
        public string complementoendereco = "";

        private Conexao conn = new Conexao();
        private bool delivery;
        private TextBox txbBusca, txbCodigo, txbNome, txbTelefone, txbEndereco, txbNumero, txbBairro, txbComplemento, txbObservacao;
        private ComboBox cmbVendedor;
        private ListBox lstClientes;

        /// <summary>
        /// The seller list starts with an empty entry, so no seller is the default. If the query
        /// fails, only that entry remains.
        /// </summary>
        public ClienteVendedor(bool delivery, bool balcao)
        {
            this.delivery = delivery;
            InitializeComponent();
            Text = delivery ? "Cliente do delivery" : "Cliente do balcão";
            cmbVendedor.Items.Add("");
            try
            {
                conn.desconectar();
                SqlCommand cmd = new SqlCommand("select Codigo, Nome from Vendedor where isnull(Inativo, 'N') = 'N' order by Nome", conn.conectar());
                using (SqlDataReader dr = cmd.ExecuteReader())
                    while (dr.Read()) cmbVendedor.Items.Add(dr["Codigo"] + " - " + dr["Nome"]);
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            cmbVendedor.SelectedIndex = 0;
        }

        /// <summary>
        /// Matches an exact code, or the text anywhere in the phone or name, among active NORMAL
        /// customers. Each row is stored as a string[] of code, name, phone, address, number and
        /// neighbourhood, and the Format and selection handlers rely on that order.
        /// </summary>
        private void buscaCliente()
        {
            lstClientes.Items.Clear();
            string busca = txbBusca.Text.Trim();
            if (busca == "") return;
            try
            {
                conn.desconectar();
                SqlCommand cmd = new SqlCommand("select Codigo, Nome, isnull(Telefone, '') as Telefone, isnull(Endereco, '') as Endereco, isnull(NumeroEndereco, '') as NumeroEndereco, isnull(Bairro, '') as Bairro from Cliente " +
                    "where TipoCliente = 'NORMAL' and isnull(Inativo, 'N') = 'N' and (cast(Codigo as varchar(20)) = @busca or Telefone like @parte or Nome like @parte) order by Nome", conn.conectar());
                cmd.Parameters.AddWithValue("@busca", busca);
                cmd.Parameters.AddWithValue("@parte", "%" + busca + "%");
                using (SqlDataReader dr = cmd.ExecuteReader())
                    while (dr.Read())
                        lstClientes.Items.Add(new string[] { dr["Codigo"].ToString(), dr["Nome"].ToString(), dr["Telefone"].ToString(), dr["Endereco"].ToString(), dr["NumeroEndereco"].ToString(), dr["Bairro"].ToString() });
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (lstClientes.Items.Count == 0)
            {
                // Not registered: the text typed becomes the name (or the phone) of a new customer.
                txbCodigo.Text = "";
                // busca is not empty here, so busca[0] exists. A leading digit means the text is
                // taken as a phone number.
                if (char.IsDigit(busca[0])) txbTelefone.Text = busca; else txbNome.Text = busca.ToUpper();
                txbNome.Focus();
            }
            else
            {
                // Selecting the first result fills the fields through SelectedIndexChanged.
                lstClientes.SelectedIndex = 0;
                lstClientes.Focus();
            }
        }

        private void lstClientes_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] c = lstClientes.SelectedItem as string[];
            if (c == null) return;
            txbCodigo.Text = c[0];
            txbNome.Text = c[1];
            txbTelefone.Text = c[2];
            txbEndereco.Text = c[3];
            txbNumero.Text = c[4];
            txbBairro.Text = c[5];
        }

        private void lstClientes_Format(object sender, ListControlConvertEventArgs e)
        {
            string[] c = e.ListItem as string[];
            if (c != null) e.Value = c[0] + " - " + c[1] + "  " + c[2] + "  " + c[3] + ", " + c[4] + " " + c[5];
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (txbNome.Text.Trim() == "")
            {
                MessageBox.Show("Informe o cliente", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbBusca.Focus();
                return;
            }
            try
            {
                // An empty code means a new customer: the code box is read-only and is cleared
                // when the search finds nothing. The name is stored as both Nome and Apelido, and
                // the new identity becomes the code.
                if (txbCodigo.Text == "")
                {
                    conn.desconectar();
                    SqlCommand cmd = new SqlCommand("insert into Cliente (Nome, Apelido, Endereco, NumeroEndereco, Bairro, Telefone, TipoCliente, Inativo) values (@nome, @nome, @endereco, @numero, @bairro, @telefone, 'NORMAL', 'N'); select SCOPE_IDENTITY()", conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", txbNome.Text.Trim().ToUpper());
                    cmd.Parameters.AddWithValue("@endereco", txbEndereco.Text.Trim());
                    cmd.Parameters.AddWithValue("@numero", txbNumero.Text.Trim());
                    cmd.Parameters.AddWithValue("@bairro", txbBairro.Text.Trim());
                    cmd.Parameters.AddWithValue("@telefone", txbTelefone.Text.Trim());
                    txbCodigo.Text = Convert.ToInt32(cmd.ExecuteScalar()).ToString();
                    conn.desconectar();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show("Não foi possível cadastrar o cliente: " + erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            codigocliente = txbCodigo.Text;
            nomecliente = txbNome.Text.Trim().ToUpper();
            telefonecliente = txbTelefone.Text.Trim();
            enderecocliente = txbEndereco.Text.Trim();
            numeroenderecocliente = txbNumero.Text.Trim();
            bairrocliente = txbBairro.Text.Trim();
            complementoendereco = txbComplemento.Text.Trim();
            observacaocliente = txbObservacao.Text.Trim();
            // Items read "Codigo - Nome". The code is the text before the first " - " and the name
            // is everything after it. The empty entry leaves both seller fields as "".
            string vendedor = Convert.ToString(cmbVendedor.SelectedItem);
            if (vendedor != "")
            {
                codvendedor = vendedor.Substring(0, vendedor.IndexOf(" - "));
                nomevendedor = vendedor.Substring(vendedor.IndexOf(" - ") + 3);
            }
            Close();
        }

        /// <summary>
        /// Esc closes without a choice, so every returned field stays "". Enter searches from the
        /// search box; elsewhere it moves to the next control, or the previous one with Shift.
        /// </summary>
        private void ClienteVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return && ActiveControl == txbBusca) { e.SuppressKeyPress = true; buscaCliente(); }
            else if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; SelectNextControl(ActiveControl, !e.Shift, true, true, true); }
        }

        /// <summary>
        /// Adds a label and an upper-case text box 18 px below it.
        /// </summary>
        private TextBox campo(string rotulo, int x, int y, int largura)
        {
            Controls.Add(new Label { Text = rotulo, Location = new Point(x, y), AutoSize = true });
            TextBox caixa = new TextBox { Location = new Point(x, y + 18), Size = new Size(largura, 20), CharacterCasing = CharacterCasing.Upper };
            Controls.Add(caixa);
            return caixa;
        }

        private void InitializeComponent()
        {
            this.txbBusca = campo("Telefone, código ou nome do cliente (Enter busca)", 12, 8, 460);
            this.txbBusca.Name = "txbBusca";
            this.lstClientes = new ListBox { Name = "lstClientes", Location = new Point(12, 54), Size = new Size(460, 82), FormattingEnabled = true };
            this.lstClientes.Format += new ListControlConvertEventHandler(this.lstClientes_Format);
            this.lstClientes.SelectedIndexChanged += new EventHandler(this.lstClientes_SelectedIndexChanged);
            this.Controls.Add(lstClientes);
            this.txbCodigo = campo("Código", 12, 142, 60);
            this.txbCodigo.ReadOnly = true;
            this.txbCodigo.TabStop = false;
            this.txbNome = campo("Nome", 80, 142, 250);
            this.txbTelefone = campo("Telefone", 338, 142, 134);
            this.txbEndereco = campo("Endereço", 12, 184, 300);
            this.txbNumero = campo("Número", 320, 184, 60);
            this.txbBairro = campo("Bairro", 388, 184, 84);
            this.txbComplemento = campo("Complemento", 12, 226, 220);
            this.txbObservacao = campo("Observação", 240, 226, 232);
            this.Controls.Add(new Label { Text = "Vendedor / entregador", Location = new Point(12, 268), AutoSize = true });
            this.cmbVendedor = new ComboBox { Name = "cmbVendedor", Location = new Point(12, 286), Size = new Size(300, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.Controls.Add(cmbVendedor);
            Button btnConfirmar = new Button { Name = "btnConfirmar", Text = "Confirmar", Location = new Point(372, 282), Size = new Size(100, 27) };
            btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.Controls.Add(btnConfirmar);
            this.ClientSize = new Size(484, 320);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.ClienteVendedor_KeyDown);
        }
    }
}
