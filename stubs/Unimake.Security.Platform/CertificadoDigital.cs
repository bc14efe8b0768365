// Stands in for Unimake.Security.Platform (digital certificate lookup and selection) and the
// exceptions of Unimake.Exceptions. Certificates come from the user's certificate store, which Mono
// keeps; the selection screen is a plain dialog that lists that store and can import a .pfx file
// with its password (loaded through X509Certificate2, which fails on a wrong file or password).
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Unimake.Exceptions;

namespace Unimake.Exceptions
{
    public class CertificadoDigitalException : Exception
    {
        public CertificadoDigitalException(string message) : base(message) { }
        public CertificadoDigitalException(string message, Exception inner) : base(message, inner) { }
    }

    public class ValidarXMLException : Exception
    {
        public ValidarXMLException(string message) : base(message) { }
    }
}

namespace Unimake.Security.Platform
{
    public class CertificadoDigital
    {
        /// <summary>Finds a certificate in the user's store by thumbprint or serial number.</summary>
        public X509Certificate2 BuscarCertificadoDigital(string serialNumberOrThumbPrint)
        {
            string wanted = (serialNumberOrThumbPrint ?? "").Replace(" ", "").Trim();
            if (wanted.Length == 0)
                throw new CertificadoDigitalException("Certificado digital não informado.");
            var found = Store().FirstOrDefault(c =>
                string.Equals(c.Thumbprint, wanted, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(c.SerialNumber, wanted, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new CertificadoDigitalException("Certificado digital " + wanted + " não localizado no repositório de certificados.");
            return found;
        }

        /// <summary>Loads a .pfx file with its password; a missing file or a wrong password throws.</summary>
        public X509Certificate2 CarregarCertificadoDigitalA1(string caminho, string senha)
        {
            if (!System.IO.File.Exists(caminho))
                throw new CertificadoDigitalException("Arquivo do certificado digital não encontrado: " + caminho);
            try
            {
                return new X509Certificate2(caminho, senha, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
            }
            catch (CryptographicException e)
            {
                throw new CertificadoDigitalException("Não foi possível carregar o certificado digital (senha incorreta ou arquivo inválido): " + e.Message, e);
            }
        }

        /// <summary>Shows the certificates of the user's store and returns the chosen one, or null.</summary>
        public X509Certificate2 AbrirTelaSelecao()
        {
            using (var form = new TelaSelecao(this))
                return form.ShowDialog() == DialogResult.OK ? form.Escolhido : null;
        }

        static X509Certificate2[] Store()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try { return store.Certificates.Cast<X509Certificate2>().ToArray(); }
            finally { store.Close(); }
        }

        internal static void Guardar(X509Certificate2 cert)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try { store.Add(cert); }
            finally { store.Close(); }
        }

        sealed class TelaSelecao : Form
        {
            readonly CertificadoDigital owner;
            readonly ListBox lista = new ListBox { Dock = DockStyle.Fill };
            public X509Certificate2 Escolhido;

            public TelaSelecao(CertificadoDigital owner)
            {
                this.owner = owner;
                Text = "Selecionar certificado digital";
                ClientSize = new Size(560, 300);
                StartPosition = FormStartPosition.CenterScreen;
                var botoes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
                var importar = new Button { Text = "Importar .pfx...", Width = 110 };
                importar.Click += (s, e) => Importar();
                botoes.Controls.AddRange(new Control[] { cancelar, ok, importar });
                Controls.Add(lista);
                Controls.Add(botoes);
                AcceptButton = ok;
                CancelButton = cancelar;
                Carregar();
                FormClosing += (s, e) =>
                {
                    if (DialogResult == DialogResult.OK)
                        Escolhido = (lista.SelectedItem as Item)?.Cert;
                    if (DialogResult == DialogResult.OK && Escolhido == null)
                        DialogResult = DialogResult.Cancel;
                };
            }

            void Carregar()
            {
                lista.Items.Clear();
                foreach (var c in Store())
                    lista.Items.Add(new Item(c));
            }

            void Importar()
            {
                using (var dlg = new OpenFileDialog { Filter = "Certificado A1 (*.pfx;*.p12)|*.pfx;*.p12" })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    string senha = PedirSenha();
                    if (senha == null) return;
                    try
                    {
                        Guardar(owner.CarregarCertificadoDigitalA1(dlg.FileName, senha));
                        Carregar();
                    }
                    catch (CertificadoDigitalException e)
                    {
                        MessageBox.Show(this, e.Message, Text);
                    }
                }
            }

            string PedirSenha()
            {
                using (var f = new Form { Text = "Senha do certificado", ClientSize = new Size(300, 70), StartPosition = FormStartPosition.CenterParent })
                {
                    var caixa = new TextBox { PasswordChar = '*', Left = 10, Top = 10, Width = 280 };
                    var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 215, Top = 38 };
                    f.Controls.Add(caixa);
                    f.Controls.Add(ok);
                    f.AcceptButton = ok;
                    return f.ShowDialog(this) == DialogResult.OK ? caixa.Text : null;
                }
            }

            sealed class Item
            {
                public readonly X509Certificate2 Cert;
                public Item(X509Certificate2 c) { Cert = c; }
                public override string ToString() => Cert.GetNameInfo(X509NameType.SimpleName, false) + "  (válido até " + Cert.NotAfter.ToString("dd/MM/yyyy") + ")  " + Cert.Thumbprint;
            }
        }
    }
}
