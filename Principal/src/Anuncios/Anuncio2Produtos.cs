/*
 * Builds a two-product advertisement on panelImagem and stores a picture of it as the ad's art.
 * The constructor fills the titles, company details, product texts, fonts and colors from its
 * arguments, loads each product photo from the Produto table, and loads the layout background from
 * a jpg file. When the form loads, it reads the company logo and then calls salvar, which draws
 * the panel to a bitmap, writes the bytes into AnuncioC.Arte for this ad and closes the form.
 * Because of that order, everything shown in the saved art must be set before Load ends.
 */
using metodos;
using metodos.Classes;
using Principal.Anuncios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Principal.Classes;
using System.Data.SqlClient;

namespace Principal.Anuncios
{
    public partial class Anuncio2Produtos : Form
    {
        /// <summary>
        /// Shared by the photo queries in the constructor, by Load and by salvar, each of which
        /// calls desconectar before opening it again.
        /// </summary>
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        private string Servidor = "";
        /// <summary>
        /// Key of the AnuncioC row that salvar updates; a null value is sent as DBNull.
        /// </summary>
        private string codigoanuncio;
        Principal.Classes.LogoEmpresa logoempresa = new Principal.Classes.LogoEmpresa();
        /// <summary>
        /// The path is built from the process's current working directory, not the executable's
        /// folder, so the ini file is looked up wherever the program was started.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");

        /// <summary>
        /// Used here only for ImagemParaByte in salvar.
        /// </summary>
        EditarAnuncio edit = new EditarAnuncio();
   
        public Anuncio2Produtos(string descricao, string descricao2, string empresa, string enderecoempresa, string telefoneempresa, List<parametros.produtos_anuncio> produtos, string modelo,
            string cortitulo, string corsubtitulo, string cordescricaoproduto, string corpreco, string corfundopreco, string corunidade, string corempresa, string codigoanuncio, Font fontetitulo, Font fontesubtitulo)
        {
            // Must run first: every control assigned below is created inside InitializeComponent.
            InitializeComponent();
            Servidor = ini.IniReadValue("CONEXAO", "Servidor");         


            // The passed fonts replace the designer fonts, so label sizes follow the caller's
            // choice.
            lblDescricao.Text = descricao;
            lblDescricao.Font = fontetitulo;
            lblDescricaoLinha2.Text = descricao2;
            lblDescricaoLinha2.Font = fontesubtitulo;

            lblEmpresa.Text = empresa;
            lblEndereco.Text = enderecoempresa;
            lblTelefone.Text = telefoneempresa;
            this.codigoanuncio = codigoanuncio;
     


            // The loop reads indexes 0 and 1 whenever the list is not empty, so callers pass
            // either no products or at least two; items after the second are ignored. With an
            // empty list the designer texts such as "Produto 1" and "10,90" stay and no photo is
            // loaded.
            if (produtos.Count > 0)
            {
            for (int i = 0; i < 2; i++)
                {
                    if (i == 0)
                   {
                     

                        lblProduto1.Text = produtos[i].Descricao;
                        lblUnidade1.Text = produtos[i].Unidade;
                        lblPreco1.Text = produtos[i].Preco;

                        conn.desconectar();
                        string query = "SELECT Imagem from Produto where Codigo = @Codigo";
                        SqlCommand comando = new SqlCommand(query, conn.conectar());
                        // A null Codigo is sent as DBNull; under SQL Server's default ANSI_NULLS,
                        // "Codigo = NULL" matches no row, so Read returns false and the picture is
                        // left as it was.
                        comando.Parameters.AddWithValue("@Codigo", (object)produtos[i].Codigo ?? DBNull.Value);
                        conn.conectar();
                        SqlDataReader reader = comando.ExecuteReader();

                        if (reader.Read())
                        {
                            // The Imagem field on the product and a non-NULL Imagem column decide
                            // whether the photo is loaded. The bytes themselves always come from
                            // the Imagem column of the Produto row.
                            if (produtos[i].Imagem != "" && reader["Imagem"] != DBNull.Value)
                            {
                                byte[] imagemBytes;
                                imagemBytes = (byte[])reader["Imagem"];
                                // The stream is not disposed because GDI+ needs the source stream
                                // to stay open for as long as the Image created by
                                // Image.FromStream is in use.
                                var memStream = new MemoryStream(imagemBytes);
                                {
                                    picProduto1.Image = Image.FromStream(memStream);
                                    picProduto1.BackgroundImageLayout = ImageLayout.Zoom;
                                }

                            }
                            else
                                picProduto1.Image = null;
                        }
                    }
                    // Same steps as the first product, writing to the second set of controls.
                    if (i == 1)
                    {
                      
                        lblProduto2.Text = produtos[i].Descricao;
                        lblUnidade2.Text = produtos[i].Unidade;
                        lblPreco2.Text = produtos[i].Preco;

                        conn.desconectar();
                        string query = "SELECT Imagem from Produto where Codigo = @Codigo";
                        SqlCommand comando = new SqlCommand(query, conn.conectar());
                        comando.Parameters.AddWithValue("@Codigo", (object)produtos[i].Codigo ?? DBNull.Value);
                        conn.conectar();
                        SqlDataReader reader = comando.ExecuteReader();

                        if (reader.Read())
                        {
                            if (produtos[i].Imagem != "" && reader["Imagem"] != DBNull.Value)
                            {
                                byte[] imagemBytes;
                                imagemBytes = (byte[])reader["Imagem"];
                                var memStream = new MemoryStream(imagemBytes);
                                {
                                    picProduto2.Image = Image.FromStream(memStream);
                                    picProduto2.BackgroundImageLayout = ImageLayout.Zoom;
                                }

                            }
                            else
                                picProduto2.Image = null;
                        }
                    }
                }
            }
            string nomemodelo;
            // The doubled backslashes inside a verbatim string end up as double separators, which
            // Windows path handling accepts. For modelo "Modelo1" the file is
            // C:\\ObvaNo\\Anuncios\\Layout\\Modelo1.jpg; if it does not exist, Image.FromFile
            // throws and the exception leaves the constructor.
            nomemodelo = @"C:\\ObvaNo\\Anuncios\\Layout\\" + modelo + ".jpg";
            panelImagem.BackgroundImage = Image.FromFile(nomemodelo);

            // Each helper turns a color name into a Color for its own controls; these run after
            // the texts are set and before the form is shown.
            alteraCorTitulo(cortitulo);
            corSubtitulo(corsubtitulo);
            corDescricaoProduto(cordescricaoproduto);
            alteraCorPreco(corpreco);
            corFundoPreco(corfundopreco);
            corUnidade(corunidade);
            corEmpresa(corempresa);

        }

        /// <summary>
        /// Runs after the constructor and before the form is first displayed; salvar at the end
        /// captures the panel including the logo set here, then closes the form.
        /// </summary>
        private void Anuncio2Produtos_Load(object sender, EventArgs e)
        {

            comando.Connection = conn.conectar();

            byte[] logoBytes = null;
            try
            {
                // This local ConexaoNova hides the conn field inside the try block; the using
                // statements close the connection and command even when the query throws.
                ConexaoNova conn = new ConexaoNova();

                using (SqlConnection cn = conn.Abrir())
                using (SqlCommand cmd = new SqlCommand("SELECT Logo FROM Empresa WHERE Codigo = @Codigo", cn))
                {
                    cmd.Parameters.Add("@Codigo", SqlDbType.Int).Value = parametros.CodEmpresa;
                    object resultado = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no Empresa row matches and DBNull when Logo is
                    // NULL; both leave logoBytes null and the logo box empty.
                    if (resultado != null && resultado != DBNull.Value)
                        logoBytes = (byte[])resultado;
                }
            }
            catch (Exception)
            {
            }

            // Converte para Image se tiver
            if (logoBytes != null && logoBytes.Length > 0)
            {
                // Left open for the same GDI+ reason as the product photos.
                MemoryStream ms = new MemoryStream(logoBytes);
                {
                    picLogo.Image = Image.FromStream(ms);
                }
            }
            salvar();
        }

        /// <summary>
        /// Only the exact, case-sensitive names Branco, Azul, Vermelho, Preto and Amarelo are
        /// matched. Any other value, including null or "branco", leaves cor at new Color(), which
        /// equals Color.Empty, and an empty ForeColor makes the label take its parent's color.
        /// </summary>
        private void corEmpresa(string corempresa)
        {
            Color cor;
            cor = new Color();
            if (corempresa == "Branco")
            {
                cor = Color.White;
            }
            if (corempresa == "Azul")
            {
                cor = Color.Blue;

            }
            if (corempresa == "Vermelho")
            {
                cor = Color.Red;
            }
            if (corempresa == "Preto")
            {
                cor = Color.Black;
            }
            if (corempresa == "Amarelo")
            {
                cor = Color.Yellow;
            }

            lblEmpresa.ForeColor = cor;
        }

        /// <summary>
        /// One color is applied to both unit labels so the two products match.
        /// </summary>
        private void corUnidade(string corunidade)
        {
            Color cor;
            cor = new Color();
            if (corunidade == "Branco")
            {
                cor = Color.White;
            }
            if (corunidade == "Azul")
            {
                cor = Color.Blue;

            }
            if (corunidade == "Vermelho")
            {
                cor = Color.Red;
            }
            if (corunidade == "Preto")
            {
                cor = Color.Black;
            }
            if (corunidade == "Amarelo")
            {
                cor = Color.Yellow;
            }

            lblUnidade1.ForeColor = cor;
            lblUnidade2.ForeColor = cor;


        }

        /// <summary>
        /// An unknown name gives Color.Empty, which resets the price boxes to the TextBox default
        /// background in place of the designer yellow.
        /// </summary>
        private void corFundoPreco(string corfundopreco)
        {
            Color cor;
            cor = new Color();
            if (corfundopreco == "Branco")
            {
                cor = Color.White;
            }
            if (corfundopreco == "Azul")
            {
                cor = Color.Blue;

            }
            if (corfundopreco == "Vermelho")
            {
                cor = Color.Red;
            }
            if (corfundopreco == "Preto")
            {
                cor = Color.Black;
            }
            if (corfundopreco == "Amarelo")
            {
                cor = Color.Yellow;
            }

            lblPreco1.BackColor = cor;
            lblPreco2.BackColor = cor;
        }

        /// <summary>
        /// Applies to both product description boxes.
        /// </summary>
        private void corDescricaoProduto(string cordescricaoproduto)
        {
            Color cor;
            cor = new Color();
            if (cordescricaoproduto == "Branco")
            {
                cor = Color.White;
            }
            if (cordescricaoproduto == "Azul")
            {
                cor = Color.Blue;

            }
            if (cordescricaoproduto == "Vermelho")
            {
                cor = Color.Red;
            }
            if (cordescricaoproduto == "Preto")
            {
                cor = Color.Black;
            }
            if (cordescricaoproduto == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblProduto1.ForeColor = cor;
            lblProduto2.ForeColor = cor;
        }

        /// <summary>
        /// Text color of both price boxes; their background is set separately by corFundoPreco.
        /// </summary>
        private void alteraCorPreco(string corpreco)
        {
            Color cor;
            cor = new Color();
            if (corpreco == "Branco")
            {
                cor = Color.White;
            }
            if (corpreco == "Azul")
            {
                cor = Color.Blue;

            }
            if (corpreco == "Vermelho")
            {
                cor = Color.Red;
            }
            if (corpreco == "Preto")
            {
                cor = Color.Black;
            }
            if (corpreco == "Amarelo")
            {
                cor = Color.Yellow;
            }

            lblPreco1.ForeColor = cor;
            lblPreco2.ForeColor = cor;

        }

        /// <summary>
        /// Colors the main title line only.
        /// </summary>
        private void alteraCorTitulo(string corTitulo)
        {

            Color cor;
            cor = new Color();
            if (corTitulo == "Branco")
            {
                cor = Color.White;
            }
            if (corTitulo == "Azul")
            {
                cor = Color.Blue;

            }
            if (corTitulo == "Vermelho")
            {
                cor = Color.Red;
            }
            if (corTitulo == "Preto")
            {
                cor = Color.Black;
            }
            if (corTitulo == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblDescricao.ForeColor = cor;

        }

        /// <summary>
        /// Colors the second description line only.
        /// </summary>
        private void corSubtitulo(string corSubtitulo)
        {

            Color cor;
            cor = new Color();
            if (corSubtitulo == "Branco")
            {
                cor = Color.White;
            }
            if (corSubtitulo == "Azul")
            {
                cor = Color.Blue;

            }
            if (corSubtitulo == "Vermelho")
            {
                cor = Color.Red;
            }
            if (corSubtitulo == "Preto")
            {
                cor = Color.Black;
            }
            if (corSubtitulo == "Amarelo")
            {
                cor = Color.Yellow;
            }
            lblDescricaoLinha2.ForeColor = cor;
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            salvar();
        }

        /// <summary>
        /// DrawToBitmap renders the panel and its child controls at the panel's own size (590x829
        /// in the designer), so the saved art matches what the panel shows. The Image parameter is
        /// sized to the byte array's length.
        /// </summary>
        private void salvar()
        {
            using (Bitmap bitmap = new Bitmap(panelImagem.Width, panelImagem.Height))
            {
                panelImagem.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                byte[] imagemBytes;
                imagemBytes = edit.ImagemParaByte(bitmap);
                conn.desconectar();
                string atualizacao = "update AnuncioC set Arte = @arte where Codigo = @Codigo ";
                try
                {
                    conn.conectar();
                    SqlCommand cmd = new SqlCommand(atualizacao, conn.conectar());

                    cmd.Parameters.Add("@Arte", System.Data.SqlDbType.Image, imagemBytes.Length).Value = imagemBytes;
                    // If codigoanuncio is null no row matches, so nothing is updated and no error
                    // is raised.
                    cmd.Parameters.AddWithValue("@Codigo", (object)codigoanuncio ?? DBNull.Value);
                    cmd.CommandText = atualizacao;
                    cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    // Any failure to connect or update is only reported in a message box; nothing
                    // is retried.
                    MessageBox.Show(ex.Message, "Erro");


                }
                // Closes the form whether the update succeeded or not, so a call from Load never
                // leaves the form on screen.
                Close();
            }
        }

        /// <summary>
        /// Renders the same panel picture as salvar but writes it to a file chosen by the user
        /// instead of the database; cancelling the dialog returns without writing anything.
        /// </summary>
        private void btnExportar_Click(object sender, EventArgs e)
        {
            using (Bitmap bitmap = new Bitmap(panelImagem.Width, panelImagem.Height))
            {
                panelImagem.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

                SaveFileDialog janela;
                janela = new SaveFileDialog();
                janela.Filter = "bmp|*.bmp";
                janela.Title = "Salvar Post";
                janela.FileName = "Anúncio";
                if (janela.ShowDialog() != DialogResult.OK)
                    return;


                FileStream arquivo;
                // OpenFile creates or truncates the chosen file; closing it right away releases
                // the handle so bitmap.Save can open the same path by name.
                arquivo = (FileStream)janela.OpenFile();
                arquivo.Close();

                bitmap.Save(arquivo.Name);
            }
        }
    }
}
