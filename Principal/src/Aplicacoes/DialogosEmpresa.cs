/*
 * Builds the company dialogs in code around one helper: Empresas.Lista reads the active companies
 * into a drop-down list that shows "code - name" and selects the current company, and
 * Empresas.Entra logs into the chosen one through Program.EntraNaEmpresa. MudarEmpresa and Usuario
 * both use that pair, while SegmentoEmpresa only takes typed text. Each dialog reports through
 * public fields or state that the caller reads after it closes. Usuario also stores the user and
 * password in parametros only after a successful entry, then opens a new frmPrincipal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks the company's segment on its first start; segmentoEscolhido gets the one typed, or
    /// stays empty when the window is closed, and the caller stores it in Empresa.Segmento.
    /// </summary>
    public class SegmentoEmpresa : Form
    {
        public string segmentoEscolhido = "";
        public TextBox txbSegmento = new TextBox { Left = 20, Top = 40, Width = 260 };

        public SegmentoEmpresa()
        {
            Text = "Segmento da Empresa";
            ClientSize = new Size(400, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Qual é o segmento da empresa?", Left = 20, Top = 18, Width = 360 });
            Controls.Add(txbSegmento);
            Button ok = new Button { Text = "OK", Left = 300, Top = 38, Width = 80 };
            // The text is trimmed, so an entry of only spaces leaves the same empty string as
            // closing the window. For example, "  Varejo " becomes "Varejo".
            ok.Click += (s, e) => { segmentoEscolhido = txbSegmento.Text.Trim(); Close(); };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Lists the active companies; choosing one logs into it (parametros.CodEmpresa and its names)
    /// and sets escolheu, on which the caller rebuilds its menu.
    /// </summary>
    public class MudarEmpresa : Form
    {
        public bool escolheu;
        /// <summary>
        /// This initializer runs the company query each time the form is created, before the
        /// constructor body, so every instance gets its own freshly loaded list.
        /// </summary>
        public ComboBox cmbEmpresa = Empresas.Lista();

        public MudarEmpresa()
        {
            Text = "Mudar Empresa";
            ClientSize = new Size(400, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Empresa:", Left = 20, Top = 18, Width = 360 });
            Controls.Add(cmbEmpresa);
            Button ok = new Button { Text = "OK", Left = 300, Top = 38, Width = 80 };
            // The window closes even when Entra returns false, for example on an empty list, and
            // escolheu then stays false.
            ok.Click += (s, e) => { escolheu = Empresas.Entra(cmbEmpresa); Close(); };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    static class Empresas
    {
        public static ComboBox Lista()
        {
            DataTable empresas = new DataTable();
            Conexao conn = new Conexao();
            // The connection is closed right after Fill, so the combo works on a disconnected copy
            // of the rows.
            new SqlDataAdapter(new SqlCommand("select Codigo, Razao from Empresa where Inativo = 'N' order by Codigo", conn.conectar())).Fill(empresas);
            conn.desconectar();
            // This is a computed column. Codigo 3 with Razao "Loja Centro" shows "3 - Loja
            // Centro", and a null Razao shows "3 - ".
            empresas.Columns.Add("Nome", typeof(string), "Convert(Codigo, 'System.String') + ' - ' + IsNull(Razao, '')");
            ComboBox combo = new ComboBox { Left = 20, Top = 40, Width = 260, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Nome", ValueMember = "Codigo", DataSource = empresas };
            // The current company is selected once the combo gets a binding context, that is, once
            // it is placed on a form, because the bound items do not exist before then.
            combo.BindingContextChanged += (s, e) => combo.SelectedValue = parametros.CodEmpresa;
            return combo;
        }

        public static bool Entra(ComboBox combo)
        {
            if (combo.SelectedValue == null)
                return false;
            // SelectedValue holds the Codigo column of the chosen row (ValueMember), converted to
            // int for the login.
            Program.EntraNaEmpresa(new Conexao(), Convert.ToInt32(combo.SelectedValue));
            return true;
        }
    }
}

namespace Principal
{
    /// <summary>
    /// The login window that the Mudar Empresa button opens with the current user: choosing a
    /// company opens the main window for it; closing it brings back the hidden one.
    /// </summary>
    public class Usuario : Form
    {
        public ComboBox cmbEmpresa = Aplicacoes.Empresas.Lista();
        /// <summary>
        /// This flag is set only after a successful entry, so FormClosed can tell a login from a
        /// plain close.
        /// </summary>
        bool entrou;

        public Usuario(string usuario, string senha)
        {
            Text = "Login";
            ClientSize = new Size(400, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Usuário: " + usuario, Left = 20, Top = 18, Width = 360 });
            Controls.Add(new Label { Text = "Empresa:", Left = 20, Top = 48, Width = 360 });
            cmbEmpresa.Top = 70;
            Controls.Add(cmbEmpresa);
            Button entrar = new Button { Text = "Entrar", Left = 300, Top = 68, Width = 80 };
            entrar.Click += (s, e) =>
            {
                // Nothing is stored when no company is selected. Entrar then leaves the window
                // open.
                if (!Aplicacoes.Empresas.Entra(cmbEmpresa)) return;
                parametros.usuario = usuario;
                parametros.senhausuario = senha;
                entrou = true;
                new frmPrincipal().Show();
                // Close runs after entrou is set, so the FormClosed handler does not show the old
                // window again.
                Close();
            };
            Controls.Add(entrar);
            AcceptButton = entrar;
            // On a close without entry, the last open frmPrincipal is shown again, or nothing
            // happens if none is open.
            FormClosed += (s, e) => { if (!entrou) Application.OpenForms.OfType<frmPrincipal>().LastOrDefault()?.Show(); };
        }
    }
}
