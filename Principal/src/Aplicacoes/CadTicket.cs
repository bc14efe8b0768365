/*
 * Collects a subject, a message and an optional image, and records them as a support ticket in a
 * SQL Server database reached through connNuvem. The Load handler binds the shared command to a
 * connection. GravarTicket validates the two text boxes, then inserts a TicketChamadoC header and
 * its first TicketChamadoD detail in one transaction, reading the new header key back with
 * SCOPE_IDENTITY. If an image is attached, GravarImagemTicket then stores it as a further detail
 * row under that key, and the form closes. Enter and Shift+Enter move focus between controls, and
 * Esc closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public class CadTicket : Form
    {
        // ------------------------------
        // Components da UI
        // ------------------------------
        private Label label1;
        private TextBox txbAssunto;
        private Label label2;
        private TextBox txbMensagem;
        private Button btnAbrirChamado;
        private Panel panel4;
        private Label label13;
        private Panel panel1;
        private Label label3;
        private Button btnAnexarImagem;
        private PictureBox picImagem;
        private Label lblNomeArquivo;
        private Button btnRemoverImagem;

        private Classes.ConexaoNuvem connNuvem = new Classes.ConexaoNuvem();
        /// <summary>
        /// One command object is reused for every statement in the form, so each use clears and
        /// refills Parameters before executing. It gets its Connection only in CadTicket_Load, so
        /// both save methods depend on Load having run.
        /// </summary>
        private System.Data.SqlClient.SqlCommand comandoNumve = new System.Data.SqlClient.SqlCommand();
        /// <summary>
        /// Value from the constructor, written to CodCliente of every header row this form creates.
        /// </summary>
        private int codigoEmpresaObvano = 0;
        
        // Campos para imagem
        private string caminhoImagemSelecionada = "";
        /// <summary>
        /// A non-null value here is the only signal GravarTicket uses to decide whether to store an
        /// image; the path field supplies just the file name.
        /// </summary>
        private Image imagemSelecionada = null;

        private System.ComponentModel.IContainer components = null;

        public CadTicket(int codigoEmpresaObvano)
        {
            InitializeComponent();
            this.codigoEmpresaObvano = codigoEmpresaObvano;
        }

        // Evento de load do form
        private void CadTicket_Load(object sender, EventArgs e)
        {
            // Every later statement runs on the connection bound here; the save methods call
            // conectar and desconectar but never reassign the command's Connection.
            comandoNumve.Connection = connNuvem.conectar();
        }

        // Evento de KeyDown
        private void CadTicket_KeyDown(object sender, KeyEventArgs e)
        {
            // Funcionalidade do ESC
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            //Início da rotina de navegação por teclado 
            if (e.KeyCode == Keys.Return)
            {
                // Works because KeyPreview is true, so the form sees keys before the focused
                // control; Shift+Enter sends "+{TAB}" and moves backwards through the TabIndex
                // order.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
            //Fim da rotina de navegação por teclado 
        }

        // Evento de KeyPress
        private void CadTicket_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Evento para inutilizar as teclas enter
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Marking Enter handled stops the character from reaching the focused control, so
                // Enter in the multiline message box does not add a line break.
                e.Handled = true;
            }
        }

        // Evento para abrir o chamado
        private void btnAbrirChamado_Click(object sender, EventArgs e)
        {
            GravarTicket();
        }

        // Evento para anexar imagem
        private void btnAnexarImagem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Arquivos de Imagem|*.jpg;*.jpeg;*.png;*.gif;*.bmp|Todos os arquivos|*.*";
                ofd.Title = "Selecione uma imagem";
                
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        caminhoImagemSelecionada = ofd.FileName;
                        // If this throws, caminhoImagemSelecionada already holds the new path
                        // while imagemSelecionada and the preview still show the previous image.
                        imagemSelecionada = Image.FromFile(caminhoImagemSelecionada);
                        
                        // Exibe a imagem no PictureBox
                        picImagem.Image = imagemSelecionada;
                        
                        // Atualiza o label com o nome do arquivo
                        lblNomeArquivo.Text = System.IO.Path.GetFileName(caminhoImagemSelecionada);
                        
                        // Habilita o botão de remover
                        btnRemoverImagem.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Erro ao carregar imagem: " + ex.Message);
                    }
                }
            }
        }

        // Evento para remover imagem
        private void btnRemoverImagem_Click(object sender, EventArgs e)
        {
            // Limpa os campos
            picImagem.Image = null;
            caminhoImagemSelecionada = "";
            // Setting this to null is what makes GravarTicket skip the image insert.
            imagemSelecionada = null;
            
            // Atualiza o label
            lblNomeArquivo.Text = "Nenhuma imagem selecionada";
            
            // Desabilita o botão de remover
            btnRemoverImagem.Enabled = false;
        }

        // Método para validar os campos obrigatórios e gravar o ticket
        private void GravarTicket()
        {
            // Validação do campo Assunto
            if (txbAssunto.Text == "")
            {
                // Only an exact empty string is rejected; a subject of spaces passes validation.
                MessageBox.Show("O assunto não pode ficar em branco!");
                txbAssunto.Focus();
            }
            else if (txbMensagem.Text == "")
            {
                MessageBox.Show("A mensagem não pode ficar em branco!");
                txbMensagem.Focus();
            }
            else
            {
                // Gravar ticket no banco de dados primeiro
                connNuvem.conectar();
                // The header and the first detail share this transaction, so a failure in either
                // insert rolls both back.
                System.Data.SqlClient.SqlTransaction transacao = comandoNumve.Connection.BeginTransaction();
                comandoNumve.Transaction = transacao;
                int codigoTicketC;
                try
                {
                comandoNumve.CommandText = @"
            INSERT INTO TicketChamadoC
            (Status, CodSetor, DataAbertura, DataHoraAbertura, Usuario, CodCliente, Assunto, CodSituacao, Novo, UsuarioUltimaGravacao, DataHoraUltimaGravacao, UsuarioAbertura)
            VALUES
            ('1', '2', GETDATE(), GETDATE(), 'NOVO', @CodCliente, @Assunto, '1', 'S', 'NOVO', getdate(), @UsuarioAbertura);

            SELECT SCOPE_IDENTITY();
            ";

                comandoNumve.Parameters.Clear();
                comandoNumve.Parameters.AddWithValue("@CodCliente", codigoEmpresaObvano);
                comandoNumve.Parameters.AddWithValue("@Assunto", txbAssunto.Text);
                comandoNumve.Parameters.AddWithValue("@UsuarioAbertura", Principal.parametros.usuario);

                // The batch runs the insert and then the SELECT; ExecuteScalar returns the first
                // column of the first row, the numeric identity, e.g. 1234, converted here to int.
                codigoTicketC = Convert.ToInt32(comandoNumve.ExecuteScalar());

                // Gravar os detalhes na mesma transação do cabeçalho

                // Gravar mensagem principal
                comandoNumve.CommandText = @"
            insert into TicketChamadoD
            (CodTicketChamadoC, Anotacao, DataHora, Usuario)
            VALUES
            (@CodTicketChamadoC, @Anotacao, getdate(), @Usuario);
            ";

                comandoNumve.Parameters.Clear();
                comandoNumve.Parameters.AddWithValue("@CodTicketChamadoC", codigoTicketC);
                comandoNumve.Parameters.AddWithValue("@Anotacao", txbMensagem.Text);
                comandoNumve.Parameters.AddWithValue("@Usuario", Principal.parametros.usuario);

                // This insert returns no result set, so ExecuteScalar yields null and the result
                // is ignored.
                comandoNumve.ExecuteScalar();
                transacao.Commit();
                }
                catch (Exception ex)
                {
                    // A failing rollback is swallowed so the original error is the one shown; the
                    // return keeps the form open with the user's input intact.
                    try { transacao.Rollback(); } catch (Exception) { }
                    MessageBox.Show("Erro ao abrir chamado: " + ex.Message);
                    return;
                }
                finally
                {
                    // Detaching the transaction matters because GravarImagemTicket reuses this
                    // command after the commit and must not run under the finished transaction.
                    comandoNumve.Transaction = null;
                    connNuvem.desconectar();
                }

                // Se tem imagem, gravar em registro separado
                if (imagemSelecionada != null)
                {
                    // The image row is written after the commit, outside the transaction. If it
                    // fails, the ticket and message remain saved without the image.
                    // GravarImagemTicket catches its own errors, so the form still closes.
                    GravarImagemTicket(codigoTicketC);
                }

                // Fechar formulário após envio
                Close();
            }
        }

        // Método para gravar imagem no banco de dados
        private void GravarImagemTicket(int codigoTicketC)
        {
            try
            {
                Classes.Imagem img = new Classes.Imagem();
                // The byte array's length is also used as the explicit parameter size below.
                byte[] bytesImagem = img.ImagemParaByte(imagemSelecionada);

                connNuvem.conectar();
                comandoNumve.CommandText = @"
                INSERT INTO TicketChamadoD
                (CodTicketChamadoC, Anotacao, DataHora, Usuario, Imagem, NomeImagem)
                VALUES
                (@CodTicketChamadoC, @Anotacao, getdate(), @Usuario, @Imagem, @NomeImagem);
                ";

                comandoNumve.Parameters.Clear();
                comandoNumve.Parameters.AddWithValue("@CodTicketChamadoC", codigoTicketC);
                comandoNumve.Parameters.AddWithValue("@Anotacao", "Imagem anexada ao chamado");
                comandoNumve.Parameters.AddWithValue("@Usuario", Principal.parametros.usuario);
                // Added with an explicit SqlDbType.Image rather than AddWithValue, so the byte
                // array is sent as that column type and not inferred.
                comandoNumve.Parameters.Add("@Imagem", System.Data.SqlDbType.Image, bytesImagem.Length).Value = bytesImagem;
                comandoNumve.Parameters.AddWithValue("@NomeImagem", System.IO.Path.GetFileName(caminhoImagemSelecionada));

                comandoNumve.ExecuteNonQuery();
                connNuvem.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao gravar imagem: " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. TabIndex values 0 to 5 on the inputs and buttons set the order the
        /// Enter navigation follows. KeyPreview = true is required by the form-level key handlers.
        /// The remove button starts disabled until an image is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CadTicket));
            label1 = new Label();
            txbAssunto = new TextBox();
            label2 = new Label();
            txbMensagem = new TextBox();
            btnAbrirChamado = new Button();
            panel4 = new Panel();
            label13 = new Label();
            panel1 = new Panel();
            label3 = new Label();
            btnAnexarImagem = new Button();
            picImagem = new PictureBox();
            lblNomeArquivo = new Label();
            btnRemoverImagem = new Button();
            panel4.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picImagem).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(31, 66);
            label1.Name = "label1";
            label1.Size = new Size(45, 13);
            label1.TabIndex = 647;
            label1.Text = "Assunto";
            // 
            // txbAssunto
            // 
            txbAssunto.Location = new Point(82, 62);
            txbAssunto.Name = "txbAssunto";
            txbAssunto.Size = new Size(323, 20);
            txbAssunto.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = Color.Black;
            label2.Location = new Point(17, 91);
            label2.Name = "label2";
            label2.Size = new Size(59, 13);
            label2.TabIndex = 649;
            label2.Text = "Mensagem";
            // 
            // txbMensagem
            // 
            txbMensagem.Location = new Point(82, 88);
            txbMensagem.Multiline = true;
            txbMensagem.Name = "txbMensagem";
            txbMensagem.Size = new Size(323, 120);
            txbMensagem.TabIndex = 1;
            // 
            // btnAbrirChamado
            // 
            btnAbrirChamado.BackColor = Color.FromArgb(1, 150, 170);
            btnAbrirChamado.FlatStyle = FlatStyle.Flat;
            btnAbrirChamado.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAbrirChamado.ForeColor = Color.White;
            btnAbrirChamado.Location = new Point(82, 410);
            btnAbrirChamado.Name = "btnAbrirChamado";
            btnAbrirChamado.Size = new Size(323, 47);
            btnAbrirChamado.TabIndex = 5;
            btnAbrirChamado.Text = "Abrir Chamado";
            btnAbrirChamado.UseVisualStyleBackColor = false;
            btnAbrirChamado.Click += btnAbrirChamado_Click;
            // 
            // panel4
            // 
            panel4.BackColor = Color.FromArgb(1, 150, 170);
            panel4.Controls.Add(label13);
            panel4.Dock = DockStyle.Right;
            panel4.Location = new Point(461, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(25, 466);
            panel4.TabIndex = 650;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label13.ForeColor = Color.White;
            label13.Location = new Point(3, 85);
            label13.Name = "label13";
            label13.Size = new Size(16, 112);
            label13.TabIndex = 1;
            label13.Text = "T\r\nI\r\nC\r\nK\r\nE\r\nT\r\nS";
            label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(1, 150, 170);
            panel1.Controls.Add(label3);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(499, 44);
            panel1.TabIndex = 651;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.White;
            label3.Location = new Point(12, 15);
            label3.Name = "label3";
            label3.Size = new Size(460, 16);
            label3.TabIndex = 652;
            label3.Text = "Abra o ticket (chamado) e responderemos o mais rápido possível";
            // 
            // btnAnexarImagem
            // 
            btnAnexarImagem.BackColor = Color.FromArgb(1, 150, 170);
            btnAnexarImagem.FlatStyle = FlatStyle.Flat;
            btnAnexarImagem.ForeColor = Color.White;
            btnAnexarImagem.Location = new Point(82, 214);
            btnAnexarImagem.Name = "btnAnexarImagem";
            btnAnexarImagem.Size = new Size(150, 30);
            btnAnexarImagem.TabIndex = 2;
            btnAnexarImagem.Text = "Anexar Imagem";
            btnAnexarImagem.UseVisualStyleBackColor = false;
            btnAnexarImagem.Click += btnAnexarImagem_Click;
            // 
            // picImagem
            // 
            picImagem.BorderStyle = BorderStyle.FixedSingle;
            picImagem.Location = new Point(82, 250);
            picImagem.Name = "picImagem";
            picImagem.Size = new Size(323, 150);
            picImagem.SizeMode = PictureBoxSizeMode.Zoom;
            picImagem.TabIndex = 652;
            picImagem.TabStop = false;
            // 
            // lblNomeArquivo
            // 
            lblNomeArquivo.AutoSize = true;
            lblNomeArquivo.ForeColor = Color.Gray;
            lblNomeArquivo.Location = new Point(238, 222);
            lblNomeArquivo.Name = "lblNomeArquivo";
            lblNomeArquivo.Size = new Size(144, 13);
            lblNomeArquivo.TabIndex = 653;
            lblNomeArquivo.Text = "Nenhuma imagem selecionada";
            // 
            // btnRemoverImagem
            // 
            btnRemoverImagem.BackColor = Color.FromArgb(200, 50, 50);
            btnRemoverImagem.Enabled = false;
            btnRemoverImagem.FlatStyle = FlatStyle.Flat;
            btnRemoverImagem.ForeColor = Color.White;
            btnRemoverImagem.Location = new Point(360, 214);
            btnRemoverImagem.Name = "btnRemoverImagem";
            btnRemoverImagem.Size = new Size(45, 30);
            btnRemoverImagem.TabIndex = 3;
            btnRemoverImagem.Text = "X";
            btnRemoverImagem.UseVisualStyleBackColor = false;
            btnRemoverImagem.Click += btnRemoverImagem_Click;
            // 
            // CadTicket
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 254, 253);
            ClientSize = new Size(486, 466);
            Controls.Add(btnRemoverImagem);
            Controls.Add(lblNomeArquivo);
            Controls.Add(picImagem);
            Controls.Add(btnAnexarImagem);
            Controls.Add(panel1);
            Controls.Add(panel4);
            Controls.Add(btnAbrirChamado);
            Controls.Add(label2);
            Controls.Add(txbMensagem);
            Controls.Add(label1);
            Controls.Add(txbAssunto);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "CadTicket";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Cadastro de Chamado";
            Load += CadTicket_Load;
            KeyDown += CadTicket_KeyDown;
            KeyPress += CadTicket_KeyPress;
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picImagem).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
