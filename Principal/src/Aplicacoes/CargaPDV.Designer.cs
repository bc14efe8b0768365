namespace Principal.Aplicacoes
{
    partial class CargaPDV
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaPDV));
            this.chklCheckout = new System.Windows.Forms.CheckedListBox();
            this.chkTodosVendedores = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTodasCargas = new System.Windows.Forms.CheckBox();
            this.chkProdutos = new System.Windows.Forms.CheckBox();
            this.chkEstoque = new System.Windows.Forms.CheckBox();
            this.chkPreco = new System.Windows.Forms.CheckBox();
            this.chkClientes = new System.Windows.Forms.CheckBox();
            this.btnGerarCarga = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chklCheckout
            // 
            this.chklCheckout.BackColor = System.Drawing.Color.White;
            this.chklCheckout.ForeColor = System.Drawing.Color.Black;
            this.chklCheckout.FormattingEnabled = true;
            this.chklCheckout.Location = new System.Drawing.Point(12, 23);
            this.chklCheckout.Name = "chklCheckout";
            this.chklCheckout.Size = new System.Drawing.Size(274, 79);
            this.chklCheckout.TabIndex = 24;
            // 
            // chkTodosVendedores
            // 
            this.chkTodosVendedores.AutoSize = true;
            this.chkTodosVendedores.ForeColor = System.Drawing.Color.Black;
            this.chkTodosVendedores.Location = new System.Drawing.Point(12, 108);
            this.chkTodosVendedores.Name = "chkTodosVendedores";
            this.chkTodosVendedores.Size = new System.Drawing.Size(56, 17);
            this.chkTodosVendedores.TabIndex = 25;
            this.chkTodosVendedores.Text = "Todos";
            this.chkTodosVendedores.UseVisualStyleBackColor = true;
            this.chkTodosVendedores.Click += new System.EventHandler(this.chkTodosVendedores_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.chkClientes);
            this.groupBox1.Controls.Add(this.chkPreco);
            this.groupBox1.Controls.Add(this.chkEstoque);
            this.groupBox1.Controls.Add(this.chkProdutos);
            this.groupBox1.Location = new System.Drawing.Point(12, 144);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(274, 111);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Gerar cargas de:";
            // 
            // chkTodasCargas
            // 
            this.chkTodasCargas.AutoSize = true;
            this.chkTodasCargas.ForeColor = System.Drawing.Color.Black;
            this.chkTodasCargas.Location = new System.Drawing.Point(12, 261);
            this.chkTodasCargas.Name = "chkTodasCargas";
            this.chkTodasCargas.Size = new System.Drawing.Size(56, 17);
            this.chkTodasCargas.TabIndex = 27;
            this.chkTodasCargas.Text = "Todos";
            this.chkTodasCargas.UseVisualStyleBackColor = true;
            this.chkTodasCargas.Click += new System.EventHandler(this.chkTodasCargas_Click);
            // 
            // chkProdutos
            // 
            this.chkProdutos.AutoSize = true;
            this.chkProdutos.ForeColor = System.Drawing.Color.Black;
            this.chkProdutos.Location = new System.Drawing.Point(11, 30);
            this.chkProdutos.Name = "chkProdutos";
            this.chkProdutos.Size = new System.Drawing.Size(68, 17);
            this.chkProdutos.TabIndex = 28;
            this.chkProdutos.Text = "Produtos";
            this.chkProdutos.UseVisualStyleBackColor = true;
            // 
            // chkEstoque
            // 
            this.chkEstoque.AutoSize = true;
            this.chkEstoque.ForeColor = System.Drawing.Color.Black;
            this.chkEstoque.Location = new System.Drawing.Point(11, 53);
            this.chkEstoque.Name = "chkEstoque";
            this.chkEstoque.Size = new System.Drawing.Size(65, 17);
            this.chkEstoque.TabIndex = 29;
            this.chkEstoque.Text = "Estoque";
            this.chkEstoque.UseVisualStyleBackColor = true;
            // 
            // chkPreco
            // 
            this.chkPreco.AutoSize = true;
            this.chkPreco.ForeColor = System.Drawing.Color.Black;
            this.chkPreco.Location = new System.Drawing.Point(11, 76);
            this.chkPreco.Name = "chkPreco";
            this.chkPreco.Size = new System.Drawing.Size(54, 17);
            this.chkPreco.TabIndex = 30;
            this.chkPreco.Text = "Preço";
            this.chkPreco.UseVisualStyleBackColor = true;
            // 
            // chkClientes
            // 
            this.chkClientes.AutoSize = true;
            this.chkClientes.ForeColor = System.Drawing.Color.Black;
            this.chkClientes.Location = new System.Drawing.Point(112, 30);
            this.chkClientes.Name = "chkClientes";
            this.chkClientes.Size = new System.Drawing.Size(63, 17);
            this.chkClientes.TabIndex = 31;
            this.chkClientes.Text = "Clientes";
            this.chkClientes.UseVisualStyleBackColor = true;
            // 
            // btnGerarCarga
            // 
            this.btnGerarCarga.Location = new System.Drawing.Point(12, 292);
            this.btnGerarCarga.Name = "btnGerarCarga";
            this.btnGerarCarga.Size = new System.Drawing.Size(274, 23);
            this.btnGerarCarga.TabIndex = 28;
            this.btnGerarCarga.Text = "Gerar Carga";
            this.btnGerarCarga.UseVisualStyleBackColor = true;
            this.btnGerarCarga.Click += new System.EventHandler(this.btnGerarCarga_Click);
            // 
            // CargaPDV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 339);
            this.Controls.Add(this.btnGerarCarga);
            this.Controls.Add(this.chkTodasCargas);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkTodosVendedores);
            this.Controls.Add(this.chklCheckout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "CargaPDV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Carga PDV";
            this.Load += new System.EventHandler(this.CargaPDV_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckedListBox chklCheckout;
        private System.Windows.Forms.CheckBox chkTodosVendedores;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkClientes;
        private System.Windows.Forms.CheckBox chkPreco;
        private System.Windows.Forms.CheckBox chkEstoque;
        private System.Windows.Forms.CheckBox chkProdutos;
        private System.Windows.Forms.CheckBox chkTodasCargas;
        private System.Windows.Forms.Button btnGerarCarga;
    }
}
