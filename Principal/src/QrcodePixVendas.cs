/*
 * Shows a PIX QR code for a sale. The constructor stores the sale value and the bank account code.
 * The Load handler then reads that account's PIX name, city, key and description from
 * ContaBancaria, fills the disabled text boxes, and draws the code in picPIX. CreateStaticPayload
 * builds the payload text, and QRCoder turns it into a bitmap. Escape or Sair closes the window,
 * and Enter moves focus like Tab.
 */
using pix_payload_generator.net.Models.CobrancaModels;
using pix_payload_generator.net.Models.PayloadModels;
using pix_payload_generator.net;
using System;
using System.Linq;
using System.Windows.Forms;
using MetroFramework.Drawing;
using System.Data.SqlClient;
using Microsoft.Toolkit.Uwp.Notifications;
using ACBrLib.Core.MDFe;
using Unimake.Business.DFe.Utility;
using System.Drawing;

namespace Principal
{
    public partial class QrcodePixVendas : Form
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Load assumes dots group thousands and a comma marks decimals, as in "1.234,56".
        /// </summary>
        String valor_venda = "";
        String codigo_conta = "";
        public QrcodePixVendas(string valor_venda, string codigo_conta)
        {
            InitializeComponent();
            this.valor_venda = valor_venda;
            this.codigo_conta = codigo_conta;
        }
        private void QrcodePixVendas_Load(object sender, EventArgs e)
        {
            String NomePIX = "";
            String CidadePIX = "";
            String ChavePIX = "";
            String DescricaoPIX = "";

            conn.desconectar();
            String consulta = "select NomePix, CidadePIX, ChavePIX, DescricaoPIX from ContaBancaria" +
                " where" +
                " Codigo = @codigo " +
                " and isnull(Inativo,'N') = 'N'";
            SqlCommand comando1 = new SqlCommand(consulta, conn.conectar());
            // A null account code is sent as an empty string rather than null.
            comando1.Parameters.AddWithValue("@codigo", codigo_conta ?? "");
            conn.conectar();

            SqlDataReader resultado = comando1.ExecuteReader();
            // The query skips inactive accounts. If several rows match, the last one read wins.
            // With none, all four values stay empty and the QR code is still built from them.
            if (resultado.HasRows)
            {
                while (resultado.Read())
                {
                    NomePIX = resultado["NomePIX"].ToString();
                    CidadePIX = resultado["CidadePIX"].ToString();
                    ChavePIX = resultado["ChavePIX"].ToString();
                    DescricaoPIX = resultado["DescricaoPIX"].ToString();
                }
            }
            conn.desconectar();

            txbChave.Text = ChavePIX;
            txbValorVenda.Text = valor_venda;
            txbDescricaoPIX.Text = DescricaoPIX;

            // Converts to dot-decimal for the payload: "1.234,56" loses the grouping dot to give
            // "1234,56", then the comma becomes a dot, giving "1234.56". Doing the comma swap
            // first would strip the decimal point too.
            String valor_qrcode = valor_venda;
            valor_qrcode = valor_qrcode.Replace(".","");
            valor_qrcode = valor_qrcode.Replace(',', '.');

            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();

            // Error correction level Q is used, and "1" is passed as the id to ToPayload.
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(this.CreateStaticPayload(
                ChavePIX,
                DescricaoPIX,
                "1",
                NomePIX,
                CidadePIX,
                valor_qrcode),
                QRCoder.QRCodeGenerator.ECCLevel.Q);

            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            // Each QR module is drawn 20 pixels wide.
            Bitmap b = qrCode.GetGraphic(20);

            picPIX.Image = b;
        }
        /// <summary>
        /// Puts the key, payer message and amount in a Cobranca, adds the merchant name and city,
        /// and returns the text to encode.
        /// </summary>
        public String CreateStaticPayload(String chave, String descricao, String id, String nome, String cidade, string valor)
        {
            Cobranca cobranca = new Cobranca(chave)
            {
                SolicitacaoPagador = descricao,
                Valor = new Valor()
                {
                    Original = valor
                }
            };

            var payload = cobranca.ToPayload(id, new Merchant(nome, cidade));

            var url = payload.GenerateStringToQrCode();
            return url;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void QrcodePixVendas_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressionando ESC fecha janela
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // KeyPreview lets the form see keys first, so Enter acts as Tab and Shift+Enter as
                // Shift+Tab.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void QrcodePixVendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals((char)Keys.Return))
            {
                // Enter is marked handled so it isn't processed again after KeyDown has sent Tab.
                e.Handled = true;
            }
        }
    }
}
