/*
 * Renders a one-product advert and stores it as an image. The constructor fills the texts, fonts
 * and product picture, loads the background layout and maps each colour name to a control colour.
 * Load then fetches the company logo and calls salvarAnuncio. That method captures panelImagem as
 * a bitmap, writes it to AnuncioC.Arte and closes the form. Everything that should appear in the
 * saved art must be set before that capture.
 */
namespace Principal.Anuncios
{
    public partial class Anuncio1Produto : System.Windows.Forms.Form
    {
        /// <summary>
        /// Key of the AnuncioC row that salvarAnuncio updates. A null value is sent as an empty
        /// string.
        /// </summary>
        string codigoanuncio;
        Conexao conn = new Conexao();
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        string Servidor = "";
        Principal.Classes.LogoEmpresa logoempresa = new Principal.Classes.LogoEmpresa();
        EditarAnuncio edit = new EditarAnuncio();
        /// <summary>
        /// Settings file named Parametros.ini in the current working directory, so the result
        /// depends on where the process was started.
        /// </summary>
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");

        public Anuncio1Produto(string descricao, string descricao2, string empresa, string enderecoempresa, string telefoneempresa, System.Collections.Generic.List<parametros.produtos_anuncio> produtos, string modelo, string cortitulo, string corsubtitulo, string cordescricaoproduto, string corpreco, string corfundopreco, string corunidade,
            string corempresa, string codigoanuncio, System.Drawing.Font fontetitulo, System.Drawing.Font fontesubtitulo)
        {
            this.InitializeComponent();
            // Reads the Servidor key of the CONEXAO section. The value is only stored in this
            // field.
            Servidor = ini.IniReadValue("CONEXAO", "Servidor");

            lblDescricao.Text = descricao;
            lblDescricao.Font = fontetitulo;

            lblDescricaoLinha2.Text = descricao2;
            lblDescricaoLinha2.Font = fontesubtitulo;

            lblEmpresa.Text = empresa;
            lblEndereco.Text = enderecoempresa;
            lblTelefone.Text = telefoneempresa;

            this.codigoanuncio = codigoanuncio;

            // Only the first entry of produtos is shown. An empty list leaves the designer texts
            // and an empty picture, and a null list throws at Count.
            if (produtos.Count > 0)
            {
                lblProduto1.Text = produtos[0].Descricao;
                lblUnidade1.Text = produtos[0].Unidade;
                lblPreco1.Text = produtos[0].Preco;

                conn.desconectar();

                string query = "SELECT Imagem from Produto where Codigo = @Codigo";
                System.Data.SqlClient.SqlCommand comandoImagem = new System.Data.SqlClient.SqlCommand(query, conn.conectar());
                // The product code is converted to a string before it is bound to @Codigo.
                comandoImagem.Parameters.AddWithValue("@Codigo", System.Convert.ToString((object)produtos[0].Codigo));
                conn.conectar();
                System.Data.SqlClient.SqlDataReader leitura = comandoImagem.ExecuteReader();
                // If no Produto row matches, neither branch runs and picProduto1 keeps its current
                // image.
                if (leitura.Read())
                {
                    if (produtos[0].Imagem != null && leitura["Imagem"] != System.DBNull.Value)
                    {
                        // The bytes come from the database column, but whether they are decoded
                        // depends on the Imagem field of the list entry; when that field or the
                        // column is null the picture is cleared.
                        byte[] imagemBytes = (byte[])leitura["Imagem"];

                        // Image.FromStream needs its stream for the image's lifetime. Copying into
                        // a new Bitmap lets both the stream and the decoded image be disposed
                        // here.
                        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(imagemBytes))
                        {
                            using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                            {
                                this.picProduto1.Image = new System.Drawing.Bitmap(img);
                            }

                            this.picProduto1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
                        }
                    }
                    else
                    {
                        picProduto1.Image = null;
                    }
                }
            }

            // The layout image is the file named after modelo, plus .jpg, in the Layout folder.
            // For modelo "A" the file is A.jpg. Image.FromFile throws if the file is missing or is
            // not a valid image.
            string layout = @"C:\\ObvaNo\\Anuncios\\Layout\\" + modelo + ".jpg";
            panelImagem.BackgroundImage = System.Drawing.Image.FromFile(layout);

            // The colours are applied in the constructor so they are already in place when Load
            // renders the panel.
            alteraCorTitulo(cortitulo);
            corSubtitulo(corsubtitulo);
            corDescricaoProduto(cordescricaoproduto);
            alteraCorPreco(corpreco);
            corFundoPreco(corfundopreco);
            corUnidade(corunidade);
            corEmpresa(corempresa);
        }

        private void corEmpresa(string corempresa)
        {
            // Starts as the default Color, which equals Color.Empty. Any name other than the five
            // listed, including null or a different letter case, leaves it empty.
            System.Drawing.Color cor = new System.Drawing.Color();

            // The names are compared with ordinal ==, so "branco" does not match "Branco".
            if (corempresa == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (corempresa == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (corempresa == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (corempresa == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (corempresa == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }

            this.lblEmpresa.ForeColor = cor;
        }

        private void corUnidade(string corunidade)
        {
            // Same exact-match mapping as corEmpresa, applied to the unit label.
            System.Drawing.Color cor = new System.Drawing.Color();

            if (corunidade == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (corunidade == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (corunidade == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (corunidade == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (corunidade == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }

            this.lblUnidade1.ForeColor = cor;
        }
        private void corFundoPreco(string corfundopreco)
        {
            // Sets the background of the price box, not its text colour. For example, "Amarelo"
            // replaces the designer's light-yellow background with Color.Yellow.
            System.Drawing.Color cor = new System.Drawing.Color();

            if (corfundopreco == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (corfundopreco == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (corfundopreco == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (corfundopreco == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (corfundopreco == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }

            this.lblPreco1.BackColor = cor;
        }

        private void corDescricaoProduto(string cordescricaoproduto)
        {
            // Same mapping, applied to the product name box lblProduto1.
            System.Drawing.Color cor = new System.Drawing.Color();

            if (cordescricaoproduto == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (cordescricaoproduto == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (cordescricaoproduto == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (cordescricaoproduto == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (cordescricaoproduto == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }

            this.lblProduto1.ForeColor = cor;
        }

        /// <summary>
        /// Same mapping as the other colour helpers.
        /// </summary>
        private void alteraCorPreco(string corpreco)
        {
            // Sets the price text colour. corFundoPreco sets the background of the same control,
            // so the two must be chosen together to stay readable.
            System.Drawing.Color cor = new System.Drawing.Color();

            if (corpreco == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (corpreco == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (corpreco == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (corpreco == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (corpreco == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }
            this.lblPreco1.ForeColor = cor;
        }

        private void alteraCorTitulo(string corTitulo)
        {
            // Colours the main description label lblDescricao.
            System.Drawing.Color cor = new System.Drawing.Color();

            if (corTitulo == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (corTitulo == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (corTitulo == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (corTitulo == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (corTitulo == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }

            this.lblDescricao.ForeColor = cor;
        }

        private void corSubtitulo(string corSubtitulo)
        {
            // Colours the second description line lblDescricaoLinha2.
            System.Drawing.Color cor = new System.Drawing.Color();

            if (corSubtitulo == "Branco")
            {
                cor = System.Drawing.Color.White;
            }
            else if (corSubtitulo == "Azul")
            {
                cor = System.Drawing.Color.Blue;
            }
            else if (corSubtitulo == "Vermelho")
            {
                cor = System.Drawing.Color.Red;
            }
            else if (corSubtitulo == "Preto")
            {
                cor = System.Drawing.Color.Black;
            }
            else if (corSubtitulo == "Amarelo")
            {
                cor = System.Drawing.Color.Yellow;
            }
            this.lblDescricaoLinha2.ForeColor = cor;
        }
        private void Anuncio1Produto_Load(object sender, System.EventArgs e)
        {
            // Sets the form-level command's connection. salvarAnuncio declares its own local
            // comando, which hides this field.
            comando.Connection = conn.conectar();
            byte[] logo = null;

            try
            {
                // The logo is read through a separate ConexaoNova connection that is disposed by
                // the using block. The shared conn field is not used for this query.
                var conexaogarantida = new Principal.Classes.ConexaoNova();
                using (var conn = conexaogarantida.Abrir())
                using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT Logo FROM Empresa WHERE Codigo = @Codigo", conn))
                {
                    // The company key comes from parametros.CodEmpresa and is bound as an int.
                    cmd.Parameters.Add("@Codigo", System.Data.SqlDbType.Int).Value = parametros.CodEmpresa;
                    object result = cmd.ExecuteScalar();
                    // ExecuteScalar returns null when no row matches and DBNull when the column is
                    // null. Both leave logo null, so no picture is set.
                    if (result != null && result != System.DBNull.Value)
                        logo = (byte[])result;
                }
            }
            catch (System.Exception)
            {
                // Logo é opcional - não exibe erro
            }


            // An empty byte array is skipped as well, because Image.FromStream cannot decode zero
            // bytes.
            if (logo != null && logo.Length > 0)
            {
                using (var ms = new System.IO.MemoryStream(logo))
                {
                    using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                    {
                        picLogo.Image = new System.Drawing.Bitmap(img);
                    }
                }
            }

            // Called last so the capture includes the logo loaded just above. The form then closes
            // itself from inside Load.
            salvarAnuncio();
        }

        private void btnSair_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnSalvar_Click(object sender, System.EventArgs e)
        {
            // Captures and saves the current panel again, then closes the form like the Load path
            // does.
            salvarAnuncio();
        }

        private void salvarAnuncio()
        {
            // The bitmap matches the panel's current size (590 by 829 as designed). Child controls
            // are drawn into it, so the saved art matches what is on screen.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(this.panelImagem.Width, this.panelImagem.Height))
            {
                this.panelImagem.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
                // EditarAnuncio.ImagemParaByte turns the bitmap into the bytes stored in the Arte
                // column.
                byte[] imagem = edit.ImagemParaByte(bmp);

                conn.desconectar();
                string query = "update AnuncioC set Arte = @arte where Codigo = @Codigo ";

                try
                {
                    conn.conectar();
                    System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(query, conn.conectar());

                    // Bound as SqlDbType.Image with the array length as its size, so the full
                    // capture is sent.
                    comando.Parameters.Add("@Arte", System.Data.SqlDbType.Image, imagem.Length).Value = imagem;
                    comando.Parameters.AddWithValue("@Codigo", this.codigoanuncio ?? string.Empty);

                    comando.CommandText = query;
                    comando.ExecuteNonQuery();
                }
                catch (System.Exception ex)
                {
                    // Any failure to open the connection or run the update is only shown in a
                    // message box. Execution still goes on to Close.
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Erro");
                }

                // Closing runs after both success and failure, so the form is never left open
                // after a save attempt.
                this.Close();
            }
        }
    }
}
