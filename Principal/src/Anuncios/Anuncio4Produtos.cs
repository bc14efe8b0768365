/*
 * Builds a four-product advertisement image and stores it against an advert record. The
 * constructor fills the title, subtitle and company labels, places up to four products into fixed
 * slots, fetching each photo from the Produto table by product code, loads a layout background
 * chosen by modelo, and then recolours the text from colour names. When the form loads, it reads
 * the company logo from the Empresa table and immediately calls salvar. salvar renders panelImagem
 * to a bitmap, writes it to AnuncioC.Arte for codigoanuncio and closes the form, so everything
 * must be set before Load runs. btnExportar_Click renders the same panel to a .bmp file the user
 * chooses.
 */
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Anuncios
{
    public partial class Anuncio4Produtos : Form
    {
        /// <summary>
        /// The constructor's product-photo queries and salvar both use this field; inside its try
        /// block the Load handler declares a separate local conn of type ConexaoNova that hides it
        /// there.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        String Servidor = "";
        LogoEmpresa logoempresa = new LogoEmpresa();
        /// <summary>
        /// The path depends on Environment.CurrentDirectory at the moment the form is created,
        /// which is not always the executable's folder.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        EditarAnuncio edit = new EditarAnuncio();
        /// <summary>
        /// This is the AnuncioC row key that salvar updates; only the constructor sets it.
        /// </summary>
        string codigoanuncio;
        /// <summary>
        /// Each colour argument is a colour name that the helper methods below translate, and the
        /// two Font arguments replace the designer fonts of the title and subtitle labels.
        /// </summary>
        public Anuncio4Produtos(string descricao, string descricao2, string empresa, string enderecoempresa, string telefoneempresa, List<parametros.produtos_anuncio> produtos, string modelo, string cortitulo, string corsubtitulo, string cordescricaoproduto, string corpreco, string corfundopreco, string corunidade, string corempresa, string codigoanuncio, Font fontetitulo, Font fontesubtitulo)
        {
            InitializeComponent();
            Servidor = ini.IniReadValue("CONEXAO", "Servidor");
            lblDescricao.Text = descricao;
            lblDescricao.Font = fontetitulo;
            lblDescricaoLinha2.Text = descricao2;
            lblDescricaoLinha2.Font = fontesubtitulo;
            lblEmpresa.Text = empresa;
            lblEndereco.Text = enderecoempresa;
            lblTelefone.Text = telefoneempresa;
            this.codigoanuncio = codigoanuncio;
            if (produtos.Count > 0)
            {
                // The loop stops at whichever limit comes first. With 6 products, i runs 0 to 3
                // and the last two products are never shown; with 2 products, only slots 1 and 2
                // change, and slots 3 and 4 keep their designer text ("Produto 3", "UN", "10,90").
                for (int i = 0; i < 4 && i < produtos.Count; i++)
                {
                    // The four i blocks differ only in which slot controls they write to, so a
                    // change to one slot's logic has to be repeated in all four.
                    if (i == 0)
                    {
                        lblProduto1.Text = produtos[i].Descricao;
                        lblUnidade1.Text = produtos[i].Unidade;
                        lblPreco1.Text = produtos[i].Preco;
                        conn.desconectar();
                        string consultaimagem = "SELECT Imagem from Produto where Codigo = @Codigo";
                        SqlCommand comandoImagem = new System.Data.SqlClient.SqlCommand(consultaimagem, conn.conectar());
                        // A null Codigo is sent as DBNull, and "Codigo = NULL" matches no row, so
                        // Read returns false for that product.
                        comandoImagem.Parameters.AddWithValue("@Codigo", (object)produtos[i].Codigo ?? DBNull.Value);
                        conn.conectar();
                        System.Data.SqlClient.SqlDataReader drImagem = comandoImagem.ExecuteReader();
                        if (drImagem.Read())
                        {
                            // The product's own Imagem field and a non-NULL Imagem column decide
                            // whether to show a photo. The bytes always come from the Produto row.
                            // When no row matches, Read is false and the picture box keeps whatever
                            // it already had.
                            if (produtos[i].Imagem != "" && drImagem["Imagem"] != DBNull.Value)
                            {
                                // A non-NULL Imagem column is treated as varbinary data here;
                                // Image.FromStream throws ArgumentException if the bytes are not a
                                // decodable image.
                                byte[] image = (byte[])(drImagem["Imagem"]);
                                System.IO.MemoryStream ms = new System.IO.MemoryStream(image);
                                {
                                    picProduto1.Image = System.Drawing.Image.FromStream(ms);
                                    picProduto1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                                }

                            }
                            else
                            {
                                // This branch runs when the product's own Imagem field is empty or
                                // the stored column is NULL, and it clears any earlier picture.
                                picProduto1.Image = null;
                            }
                        }
                    }
                    if (i == 1)
                    {
                        lblProduto2.Text = produtos[i].Descricao;
                        lblUnidade2.Text = produtos[i].Unidade;
                        lblPreco2.Text = produtos[i].Preco;
                        conn.desconectar();
                        string consultaimagem = "SELECT Imagem from Produto where Codigo = @Codigo";
                        SqlCommand comandoImagem = new System.Data.SqlClient.SqlCommand(consultaimagem, conn.conectar());
                        comandoImagem.Parameters.AddWithValue("@Codigo", (object)produtos[i].Codigo ?? DBNull.Value);
                        conn.conectar();
                        System.Data.SqlClient.SqlDataReader drImagem = comandoImagem.ExecuteReader();
                        if (drImagem.Read())
                        {
                            if (produtos[i].Imagem != "" && drImagem["Imagem"] != DBNull.Value)
                            {
                                byte[] image = (byte[])(drImagem["Imagem"]);
                                System.IO.MemoryStream ms = new System.IO.MemoryStream(image);
                                {
                                    picProduto2.Image = System.Drawing.Image.FromStream(ms);
                                    picProduto2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                                }

                            }
                            else
                            {
                                picProduto2.Image = null;
                            }
                        }
                    }
                    if (i == 2)
                    {
                        lblProduto3.Text = produtos[i].Descricao;
                        lblUnidade3.Text = produtos[i].Unidade;
                        lblPreco3.Text = produtos[i].Preco;
                        conn.desconectar();
                        string consultaimagem = "SELECT Imagem from Produto where Codigo = @Codigo";
                        SqlCommand comandoImagem = new System.Data.SqlClient.SqlCommand(consultaimagem, conn.conectar());
                        comandoImagem.Parameters.AddWithValue("@Codigo", (object)produtos[i].Codigo ?? DBNull.Value);
                        conn.conectar();
                        System.Data.SqlClient.SqlDataReader drImagem = comandoImagem.ExecuteReader();
                        if (drImagem.Read())
                        {
                            if (produtos[i].Imagem != "" && drImagem["Imagem"] != DBNull.Value)
                            {
                                byte[] image = (byte[])(drImagem["Imagem"]);
                                System.IO.MemoryStream ms = new System.IO.MemoryStream(image);
                                {
                                    picProduto3.Image = System.Drawing.Image.FromStream(ms);
                                    picProduto3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                                }

                            }
                            else
                            {
                                picProduto3.Image = null;
                            }
                        }
                    }
                    if (i == 3)
                    {
                        lblProduto4.Text = produtos[i].Descricao;
                        lblUnidade4.Text = produtos[i].Unidade;
                        lblPreco4.Text = produtos[i].Preco;
                        conn.desconectar();
                        string consultaimagem = "SELECT Imagem from Produto where Codigo = @Codigo";
                        SqlCommand comandoImagem = new System.Data.SqlClient.SqlCommand(consultaimagem, conn.conectar());
                        comandoImagem.Parameters.AddWithValue("@Codigo", (object)produtos[i].Codigo ?? DBNull.Value);
                        conn.conectar();
                        System.Data.SqlClient.SqlDataReader drImagem = comandoImagem.ExecuteReader();
                        if (drImagem.Read())
                        {
                            if (produtos[i].Imagem != "" && drImagem["Imagem"] != DBNull.Value)
                            {
                                byte[] image = (byte[])(drImagem["Imagem"]);
                                System.IO.MemoryStream ms = new System.IO.MemoryStream(image);
                                {
                                    picProduto4.Image = System.Drawing.Image.FromStream(ms);
                                    picProduto4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                                }

                            }
                            else
                            {
                                picProduto4.Image = null;
                            }
                        }
                    }
                }
            }

            // For modelo "Azul01" this resolves to Azul01.jpg in the Layout folder, and the name
            // is used exactly as passed.
            string imagem = @"C:\\ObvaNo\\Anuncios\\Layout\\" + modelo + ".jpg";
            // Image.FromFile throws FileNotFoundException for a missing layout, which aborts
            // construction of the form. It also keeps the file locked while the image is in use.
            panelImagem.BackgroundImage = Image.FromFile(imagem);

            // These calls run after all the text has been placed. Each one maps Branco, Azul,
            // Vermelho, Preto or Amarelo to White, Blue, Red, Black or Yellow.
            alteraCorTitulo(cortitulo);
            corSubtitulo(corsubtitulo);
            corDescricaoProduto(cordescricaoproduto);
            alteraCorPreco(corpreco);
            corFundoPreco(corfundopreco);
            corUnidade(corunidade);
            corEmpresa(corempresa);
        }

        /// <summary>
        /// The logo is loaded here rather than in the constructor, and salvar runs last, so the
        /// saved art includes the logo whenever one was found.
        /// </summary>
        private void Anuncio4Produtos_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();
            byte[] logo = null;

            try
            {
                Classes.ConexaoNova conn = new Classes.ConexaoNova();
                using (SqlConnection connection = conn.Abrir())
                {
                    using (SqlCommand cmd = new SqlCommand("SELECT Logo FROM Empresa WHERE Codigo = @Codigo", connection))
                    {
                        // parametros.CodEmpresa is sent as an int parameter, so the Empresa row is
                        // selected by that integer code.
                        cmd.Parameters.Add("@Codigo", System.Data.SqlDbType.Int).Value = parametros.CodEmpresa;
                        // ExecuteScalar returns null when no Empresa row matches and DBNull when
                        // the Logo column is NULL; in both cases logo stays null.
                        object result = cmd.ExecuteScalar();
                        if (result != null && result != DBNull.Value)
                            logo = (byte[])result;
                    }
                }
            }
            catch (Exception)
            {

            }
            // The length check also skips an empty byte array, and in that case picLogo shows
            // nothing in the capture.
            if (logo != null && logo.Length > 0)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(logo);
                {
                    picLogo.Image = System.Drawing.Image.FromStream(ms);
                }
            }

            // Because salvar ends with Close, the form stores its art and closes as part of
            // loading.
            salvar();
        }

        /// <summary>
        /// Any name outside the five leaves cor as Color.Empty, so the company label falls back to
        /// the panel's foreground colour.
        /// </summary>
        private void corEmpresa(string corempresa)
        {
            Color cor = new Color();
            if (corempresa == "Branco")
            {
                cor = Color.White;
            }
            else if (corempresa == "Azul")
            {
                cor = Color.Blue;
            }
            else if (corempresa == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (corempresa == "Preto")
            {
                cor = Color.Black;
            }
            else if (corempresa == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblEmpresa.ForeColor = cor;
        }

        /// <summary>
        /// A single colour is applied to all four unit labels.
        /// </summary>
        private void corUnidade(string corunidade)
        {
            Color cor = new Color();
            if (corunidade == "Branco")
            {
                cor = Color.White;
            }
            else if (corunidade == "Azul")
            {
                cor = Color.Blue;
            }
            else if (corunidade == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (corunidade == "Preto")
            {
                cor = Color.Black;
            }
            else if (corunidade == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblUnidade1.ForeColor = cor;
            lblUnidade2.ForeColor = cor;
            lblUnidade3.ForeColor = cor;
            lblUnidade4.ForeColor = cor;
        }

        /// <summary>
        /// This sets the background of all four price boxes. An unrecognised name gives
        /// Color.Empty, which returns each box to its default background, not the designer's
        /// yellow.
        /// </summary>
        private void corFundoPreco(string corfundopreco)
        {
            Color cor = new Color();
            if (corfundopreco == "Branco")
            {
                cor = Color.White;
            }
            else if (corfundopreco == "Azul")
            {
                cor = Color.Blue;
            }
            else if (corfundopreco == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (corfundopreco == "Preto")
            {
                cor = Color.Black;
            }
            else if (corfundopreco == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblPreco1.BackColor = cor;
            lblPreco2.BackColor = cor;
            lblPreco3.BackColor = cor;
            lblPreco4.BackColor = cor;
        }

        /// <summary>
        /// All four product description boxes receive the same colour; a name outside the list
        /// returns them to the inherited foreground.
        /// </summary>
        private void corDescricaoProduto(string cordescricaoproduto)
        {
            Color cor = new Color();
            if (cordescricaoproduto == "Branco")
            {
                cor = Color.White;
            }
            else if (cordescricaoproduto == "Azul")
            {
                cor = Color.Blue;
            }
            else if (cordescricaoproduto == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (cordescricaoproduto == "Preto")
            {
                cor = Color.Black;
            }
            else if (cordescricaoproduto == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblProduto1.ForeColor = cor;
            lblProduto2.ForeColor = cor;
            lblProduto3.ForeColor = cor;
            lblProduto4.ForeColor = cor;
        }

        private void alteraCorPreco(string corpreco)
        {
            // A name not listed below leaves cor as Color.Empty, so the price text takes its
            // colour from the parent panel.
            Color cor = new Color();
            if (corpreco == "Branco")
            {
                cor = Color.White;
            }
            else if (corpreco == "Azul")
            {
                cor = Color.Blue;
            }
            else if (corpreco == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (corpreco == "Preto")
            {
                cor = Color.Black;
            }
            else if (corpreco == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblPreco1.ForeColor = cor;
            lblPreco2.ForeColor = cor;
            lblPreco3.ForeColor = cor;
            lblPreco4.ForeColor = cor;
        }

        /// <summary>
        /// This colours only the main title label; as in the other colour helpers, an unknown name
        /// leaves it at the inherited foreground.
        /// </summary>
        private void alteraCorTitulo(string corTitulo)
        {
            Color cor = new Color();
            if (corTitulo == "Branco")
            {
                cor = Color.White;
            }
            else if (corTitulo == "Azul")
            {
                cor = Color.Blue;
            }
            else if (corTitulo == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (corTitulo == "Preto")
            {
                cor = Color.Black;
            }
            else if (corTitulo == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblDescricao.ForeColor = cor;
        }

        /// <summary>
        /// This colours only the second description line.
        /// </summary>
        private void corSubtitulo(string corSubtitulo)
        {
            Color cor = new Color();
            if (corSubtitulo == "Branco")
            {
                cor = Color.White;
            }
            else if (corSubtitulo == "Azul")
            {
                cor = Color.Blue;
            }
            else if (corSubtitulo == "Vermelho")
            {
                cor = Color.Red;
            }
            else if (corSubtitulo == "Preto")
            {
                cor = Color.Black;
            }
            else if (corSubtitulo == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblDescricaoLinha2.ForeColor = cor;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            salvar();
        }

        /// <summary>
        /// Renders the panel to a bitmap, converts it with edit.ImagemParaByte and writes the bytes
        /// to AnuncioC.Arte for codigoanuncio.
        /// </summary>
        private void salvar()
        {
            // The bitmap takes the panel's current size, 590 by 829 from the designer, and the
            // using block disposes it once the bytes have been taken.
            using (Bitmap imagem = new Bitmap(panelImagem.Width, panelImagem.Height))
            {
                // DrawToBitmap paints the panel with its child controls, so the labels, price
                // boxes and pictures all appear in the captured art.
                panelImagem.DrawToBitmap(imagem, new Rectangle(0, 0, imagem.Width, imagem.Height));
                byte[] arte = edit.ImagemParaByte(imagem);
                conn.desconectar();
                string atualiza = "update AnuncioC set Arte = @arte where Codigo = @Codigo ";
                try
                {
                    conn.conectar();
                    SqlCommand comandoAtualiza = new System.Data.SqlClient.SqlCommand(atualiza, conn.conectar());
                    // The parameter is typed as Image and sized to the array, so the whole byte
                    // array is sent; for a 200,000-byte rendering the size is 200000.
                    comandoAtualiza.Parameters.Add("@Arte", System.Data.SqlDbType.Image, arte.Length).Value = arte;
                    // A null codigoanuncio becomes DBNull, so the WHERE clause matches no row and
                    // nothing is updated, without any error.
                    comandoAtualiza.Parameters.AddWithValue("@Codigo", (object)codigoanuncio ?? DBNull.Value);
                    comandoAtualiza.CommandText = atualiza;
                    comandoAtualiza.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Any failure, from connecting to running the update, is shown in a message
                    // box, and execution continues to the Close call.
                    MessageBox.Show(ex.Message, "Erro");
                }
                // The form closes whether or not the update succeeded.
                this.Close();
            }
        }

        /// <summary>
        /// Renders the panel the same way salvar does, but writes it to a file the user picks and
        /// leaves the database untouched.
        /// </summary>
        private void btnExportar_Click(object sender, EventArgs e)
        {
            using (Bitmap imagem = new Bitmap(panelImagem.Width, panelImagem.Height))
            {
                panelImagem.DrawToBitmap(imagem, new Rectangle(0, 0, imagem.Width, imagem.Height));
                SaveFileDialog sv = new SaveFileDialog();
                sv.Filter = "bmp|*.bmp";
                sv.Title = "Salvar Post";
                sv.FileName = "Anúncio";
                // If the dialog is cancelled, nothing is written and the bitmap is disposed when
                // the using block exits.
                if (sv.ShowDialog() != DialogResult.OK)
                    return;
                // OpenFile creates the chosen file. The stream is closed right away, and its Name
                // then serves as the path that imagem.Save writes to.
                System.IO.FileStream fs = (System.IO.FileStream)sv.OpenFile();
                fs.Close();
                imagem.Save(fs.Name);
            }
        }
    }
}
