/*
 * Shows a read-only summary of one Mercado Pago payment in a fixed tool window. The constructor
 * builds the controls and stores the payment. The Load handler then copies the payment's fields
 * into the labels and, for payments that carry one, decodes the QR image and fills its copy-paste
 * code. No state is shared beyond the stored payment, which is read only once, when the form
 * loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MercadoPago.Resource.Payment;
using MetroFramework;
using MetroFramework.Forms;

namespace Principal.Integracao_MercadoPago
{
    public class FrmConciliacaoDados : MetroForm
    {
        /// <summary>
        /// Payment passed to the constructor; the Load handler reads it and nothing in the form
        /// changes it.
        /// </summary>
        private Payment _dados;
        private MetroFramework.Controls.MetroLabel Mstatus;
        private MetroFramework.Controls.MetroLabel McodigoId;
        private MetroFramework.Controls.MetroLabel MdetalhesdoStatus;
        private MetroFramework.Controls.MetroLabel MValorTotal;
        private MetroFramework.Controls.MetroLabel Mtipo;
        private MetroFramework.Controls.MetroLabel Mresumo;
        private MetroFramework.Controls.MetroLabel Mvalidade;
        private PictureBox PictureQrcod;
        private MetroFramework.Controls.MetroTextBox Mcolacopia;
        private MetroFramework.Controls.MetroTextBox Murl;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel MEmpresaRecebeu;
        private MetroFramework.Controls.MetroLabel Mempresaenviou;
        private MetroFramework.Controls.MetroLabel MidTransacao;
        private iTalk_GroupBox iTalk_GroupBox1;

        private IContainer components = null;
        public FrmConciliacaoDados(Payment dados)
        {
            // InitializeComponent runs first and attaches the Load handler. The payment is stored
            // before the form is shown, so the handler already sees it.
            this.InitializeComponent();
            this._dados = dados;
        }

        private void FrmConciliacaoDados_Load(object sender, EventArgs e)
        {
            // Any exception stops the filling at the line that threw, and it is swallowed. Labels
            // not yet reached keep their designer text, such as "Tipo" or "Validade".
            try
            {
                this.McodigoId.Text = "Código: " + _dados.Id.ToString().ToUpper();
                this.Mstatus.Text = "Status: " + GeralIntegracaoMercado_Pago.Status_Geral_Integracao_MercadoPago(_dados.Status);
                this.MdetalhesdoStatus.Text = "Detalhe: " + GeralIntegracaoMercado_Pago.Status_Geral_Integracao_MercadoPago(_dados.StatusDetail);
                this.Mvalidade.Text = "Data: " + _dados.DateCreated.Value.ToString();
                // The "C" format uses the current culture's currency symbol and decimals; for
                // example, 10.5 shows as "R$ 10,50" under pt-BR.
                this.MValorTotal.Text = _dados.TransactionAmount.Value.ToString("C");
                if (this._dados.PointOfInteraction != null)
                {
                    if (this._dados.PointOfInteraction.TransactionData!=null)
                    {
                        // Each label joins the party's long name with " Conta: " and its account
                        // id.
                        this.MEmpresaRecebeu.Text = _dados.PointOfInteraction.TransactionData.BankInfo.Collector.LongName + " Conta: " + _dados.PointOfInteraction.TransactionData.BankInfo.Collector.AccountId.ToString();
                        this.Mempresaenviou.Text = _dados.PointOfInteraction.TransactionData.BankInfo.Payer.LongName + " Conta: " + _dados.PointOfInteraction.TransactionData.BankInfo.Payer.AccountId.ToString();
                        this.MidTransacao.Text = _dados.PointOfInteraction.TransactionData.TransactionId;
                    }

                    if (this._dados.PointOfInteraction.TransactionData != null)
                    {
                        // A QR image and copy-paste code appear only when the base64 image is
                        // non-empty. Otherwise both controls stay blank.
                        if (!string.IsNullOrEmpty(this._dados.PointOfInteraction.TransactionData.QrCodeBase64))
                        {
                            this.Mcolacopia.Text = this._dados.PointOfInteraction.TransactionData.QrCode;

                            byte[] imageBytes = Convert.FromBase64String(this._dados.PointOfInteraction.TransactionData.QrCodeBase64);
                            using (MemoryStream ms = new MemoryStream(imageBytes))
                            {
                                this.PictureQrcod.Image = Image.FromStream(ms);
                            }
                        }
                    }
                    
                }
                this.Mresumo.Text = "Resumo: " + _dados.StatementDescriptor;
                // This reads PointOfInteraction without the null check used above. When it is
                // null, the throw is caught, and only this label keeps its default text.
                this.Mtipo.Text = "Tipo: " + GeralIntegracaoMercado_Pago.Status_Geral_Integracao_MercadoPago(_dados.PointOfInteraction.Type.ToString());                
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Disposes the designer component container, when there is one, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and places every control, then subscribes the Load handler that fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.Mstatus = new MetroFramework.Controls.MetroLabel();
            this.McodigoId = new MetroFramework.Controls.MetroLabel();
            this.MdetalhesdoStatus = new MetroFramework.Controls.MetroLabel();
            this.MValorTotal = new MetroFramework.Controls.MetroLabel();
            this.Mtipo = new MetroFramework.Controls.MetroLabel();
            this.Mresumo = new MetroFramework.Controls.MetroLabel();
            this.Mvalidade = new MetroFramework.Controls.MetroLabel();
            this.PictureQrcod = new System.Windows.Forms.PictureBox();
            this.Mcolacopia = new MetroFramework.Controls.MetroTextBox();
            this.Murl = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.MEmpresaRecebeu = new MetroFramework.Controls.MetroLabel();
            this.Mempresaenviou = new MetroFramework.Controls.MetroLabel();
            this.MidTransacao = new MetroFramework.Controls.MetroLabel();
            this.iTalk_GroupBox1 = new iTalk_GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureQrcod)).BeginInit();
            this.iTalk_GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Mstatus
            // 
            this.Mstatus.AutoSize = true;
            this.Mstatus.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.Mstatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.Mstatus.Location = new System.Drawing.Point(60, 122);
            this.Mstatus.Name = "Mstatus";
            this.Mstatus.Size = new System.Drawing.Size(57, 25);
            this.Mstatus.TabIndex = 0;
            this.Mstatus.Text = "Status";
            this.Mstatus.UseCustomForeColor = true;
            // 
            // McodigoId
            // 
            this.McodigoId.AutoSize = true;
            this.McodigoId.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.McodigoId.Location = new System.Drawing.Point(23, 60);
            this.McodigoId.Name = "McodigoId";
            this.McodigoId.Size = new System.Drawing.Size(26, 25);
            this.McodigoId.TabIndex = 1;
            this.McodigoId.Text = "Id";
            // 
            // MdetalhesdoStatus
            // 
            this.MdetalhesdoStatus.AutoSize = true;
            this.MdetalhesdoStatus.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.MdetalhesdoStatus.Location = new System.Drawing.Point(60, 157);
            this.MdetalhesdoStatus.Name = "MdetalhesdoStatus";
            this.MdetalhesdoStatus.Size = new System.Drawing.Size(152, 25);
            this.MdetalhesdoStatus.TabIndex = 2;
            this.MdetalhesdoStatus.Text = "Detalhes do Status";
            // 
            // MValorTotal
            // 
            this.MValorTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MValorTotal.AutoSize = true;
            this.MValorTotal.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.MValorTotal.Location = new System.Drawing.Point(624, 60);
            this.MValorTotal.Name = "MValorTotal";
            this.MValorTotal.Size = new System.Drawing.Size(84, 25);
            this.MValorTotal.TabIndex = 3;
            this.MValorTotal.Text = "ValorTotal";
            // 
            // Mtipo
            // 
            this.Mtipo.AutoSize = true;
            this.Mtipo.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.Mtipo.Location = new System.Drawing.Point(60, 88);
            this.Mtipo.Name = "Mtipo";
            this.Mtipo.Size = new System.Drawing.Size(45, 25);
            this.Mtipo.TabIndex = 4;
            this.Mtipo.Text = "Tipo";
            // 
            // Mresumo
            // 
            this.Mresumo.AutoSize = true;
            this.Mresumo.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.Mresumo.Location = new System.Drawing.Point(60, 195);
            this.Mresumo.Name = "Mresumo";
            this.Mresumo.Size = new System.Drawing.Size(73, 25);
            this.Mresumo.TabIndex = 5;
            this.Mresumo.Text = "Resumo";
            // 
            // Mvalidade
            // 
            this.Mvalidade.AutoSize = true;
            this.Mvalidade.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.Mvalidade.Location = new System.Drawing.Point(60, 230);
            this.Mvalidade.Name = "Mvalidade";
            this.Mvalidade.Size = new System.Drawing.Size(76, 25);
            this.Mvalidade.TabIndex = 6;
            this.Mvalidade.Text = "Validade";
            // 
            // PictureQrcod
            // 
            this.PictureQrcod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureQrcod.Location = new System.Drawing.Point(536, 374);
            this.PictureQrcod.Name = "PictureQrcod";
            this.PictureQrcod.Size = new System.Drawing.Size(240, 282);
            this.PictureQrcod.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureQrcod.TabIndex = 8;
            this.PictureQrcod.TabStop = false;
            // 
            // Mcolacopia
            // 
            this.Mcolacopia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Mcolacopia.CustomButton.Image = null;
            this.Mcolacopia.CustomButton.Location = new System.Drawing.Point(475, 1);
            this.Mcolacopia.CustomButton.Name = "";
            this.Mcolacopia.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.Mcolacopia.CustomButton.Style = MetroFramework.MetroColorStyle.Teal;
            this.Mcolacopia.CustomButton.TabIndex = 1;
            this.Mcolacopia.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.Mcolacopia.CustomButton.UseSelectable = true;
            this.Mcolacopia.CustomButton.Visible = false;
            this.Mcolacopia.Lines = new string[0];
            this.Mcolacopia.Location = new System.Drawing.Point(14, 563);
            this.Mcolacopia.MaxLength = 32767;
            this.Mcolacopia.Name = "Mcolacopia";
            this.Mcolacopia.PasswordChar = '\0';
            this.Mcolacopia.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.Mcolacopia.SelectedText = "";
            this.Mcolacopia.SelectionLength = 0;
            this.Mcolacopia.SelectionStart = 0;
            this.Mcolacopia.ShortcutsEnabled = true;
            this.Mcolacopia.Size = new System.Drawing.Size(497, 23);
            this.Mcolacopia.TabIndex = 10;
            this.Mcolacopia.UseSelectable = true;
            this.Mcolacopia.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.Mcolacopia.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // Murl
            // 
            this.Murl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Murl.CustomButton.Image = null;
            this.Murl.CustomButton.Location = new System.Drawing.Point(475, 1);
            this.Murl.CustomButton.Name = "";
            this.Murl.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.Murl.CustomButton.Style = MetroFramework.MetroColorStyle.Teal;
            this.Murl.CustomButton.TabIndex = 1;
            this.Murl.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.Murl.CustomButton.UseSelectable = true;
            this.Murl.CustomButton.Visible = false;
            this.Murl.Lines = new string[0];
            this.Murl.Location = new System.Drawing.Point(14, 633);
            this.Murl.MaxLength = 32767;
            this.Murl.Name = "Murl";
            this.Murl.PasswordChar = '\0';
            this.Murl.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.Murl.SelectedText = "";
            this.Murl.SelectionLength = 0;
            this.Murl.SelectionStart = 0;
            this.Murl.ShortcutsEnabled = true;
            this.Murl.Size = new System.Drawing.Size(497, 23);
            this.Murl.TabIndex = 11;
            this.Murl.UseSelectable = true;
            this.Murl.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.Murl.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.metroLabel1.Location = new System.Drawing.Point(177, 535);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(174, 25);
            this.metroLabel1.TabIndex = 12;
            this.metroLabel1.Text = "Dados de Cola-Copia";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.metroLabel2.Location = new System.Drawing.Point(177, 605);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(87, 25);
            this.metroLabel2.TabIndex = 13;
            this.metroLabel2.Text = "Dados Url";
            // 
            // MEmpresaRecebeu
            // 
            this.MEmpresaRecebeu.AutoSize = true;
            this.MEmpresaRecebeu.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.MEmpresaRecebeu.Location = new System.Drawing.Point(45, 28);
            this.MEmpresaRecebeu.Name = "MEmpresaRecebeu";
            this.MEmpresaRecebeu.Size = new System.Drawing.Size(77, 25);
            this.MEmpresaRecebeu.TabIndex = 14;
            this.MEmpresaRecebeu.Text = "Empresa";
            // 
            // Mempresaenviou
            // 
            this.Mempresaenviou.AutoSize = true;
            this.Mempresaenviou.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.Mempresaenviou.Location = new System.Drawing.Point(45, 63);
            this.Mempresaenviou.Name = "Mempresaenviou";
            this.Mempresaenviou.Size = new System.Drawing.Size(77, 25);
            this.Mempresaenviou.TabIndex = 15;
            this.Mempresaenviou.Text = "Empresa";
            // 
            // MidTransacao
            // 
            this.MidTransacao.AutoSize = true;
            this.MidTransacao.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.MidTransacao.Location = new System.Drawing.Point(60, 371);
            this.MidTransacao.Name = "MidTransacao";
            this.MidTransacao.Size = new System.Drawing.Size(101, 25);
            this.MidTransacao.TabIndex = 16;
            this.MidTransacao.Text = "IdTransação";
            // 
            // iTalk_GroupBox1
            // 
            this.iTalk_GroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox1.Controls.Add(this.MEmpresaRecebeu);
            this.iTalk_GroupBox1.Controls.Add(this.Mempresaenviou);
            this.iTalk_GroupBox1.Location = new System.Drawing.Point(60, 264);
            this.iTalk_GroupBox1.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox1.Name = "iTalk_GroupBox1";
            this.iTalk_GroupBox1.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox1.Size = new System.Drawing.Size(716, 104);
            this.iTalk_GroupBox1.TabIndex = 17;
            this.iTalk_GroupBox1.Text = "Transação entre empresas";
            // 
            // FrmConciliacaoDados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 664);
            this.Controls.Add(this.iTalk_GroupBox1);
            this.Controls.Add(this.MidTransacao);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.Murl);
            this.Controls.Add(this.Mcolacopia);
            this.Controls.Add(this.PictureQrcod);
            this.Controls.Add(this.Mvalidade);
            this.Controls.Add(this.Mresumo);
            this.Controls.Add(this.Mtipo);
            this.Controls.Add(this.MValorTotal);
            this.Controls.Add(this.MdetalhesdoStatus);
            this.Controls.Add(this.McodigoId);
            this.Controls.Add(this.Mstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConciliacaoDados";
            this.ShowIcon = false;
            this.Text = "Resumo da cobrança";
            this.Load += new System.EventHandler(this.FrmConciliacaoDados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PictureQrcod)).EndInit();
            this.iTalk_GroupBox1.ResumeLayout(false);
            this.iTalk_GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
