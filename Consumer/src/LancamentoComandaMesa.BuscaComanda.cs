using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Consumer
{
    public partial class LancamentoComandaMesa : Form
    {
       
        private void buscaProdutoInsereGride(string descricaobotao)
        {
            string codprodutobotao = "";
            conn.desconectar();
            string sql = "select prd.Codigo, REPLACE(pre.PrecoVenda, '.', ',') as PrecoVenda, prd.QuantidadeEmbalagem from Produto as prd inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto where prd.Codigo = @descricao and pre.CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@descricao", descricaobotao ?? "");
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            Button buttonDynamic1 = new Button();

            if (dr.HasRows)
            {
                dr.Read();
                decimal precovenda = decimal.Parse(dr["PrecoVenda"].ToString());



                Principal.Classes.VerificaPrecoPromocaoProduto precoPromocao = new Principal.Classes.VerificaPrecoPromocaoProduto();
                if (precoPromocao.buscaPrecoPromocao(int.Parse(dr["Codigo"].ToString()), Principal.parametros.CodEmpresaConsumer) != 0)
                {
                    precovenda = precoPromocao.buscaPrecoPromocao(int.Parse(dr["Codigo"].ToString()), Principal.parametros.CodEmpresaConsumer);
                    lblPromocao.Text = "S";
                }
                else
                    lblPromocao.Text = "N";

                decimal qtd = decimal.Parse("1,000");

                if (inserequantidadebotao == "S")
                {
                    if (decimal.Parse(dr["QuantidadeEmbalagem"].ToString()) <= 0)
                    {
                        Principal.parametros.quantidadeconsumer = 1;
                        QuantidadeBotao formqtd = new QuantidadeBotao();
                        formqtd.ShowDialog();
                        qtd = Principal.parametros.quantidadeconsumer;
                    }


                }

                if (precovenda == 0)
                {
                    
                    Principal.parametros.precovenda = 0;
                    Principal.PrecoFrente precofrne = new Principal.PrecoFrente();
                    precofrne.ShowDialog();
                    precovenda = decimal.Parse(Principal.parametros.precovenda.ToString());


                    if (precovenda == 0)
                    {
                        MessageBox.Show("Preço de venda não pode ficar zerado");
                        return;
                    }

                }

                decimal totvendaprd = precovenda * qtd;

                codprodutobotao = dr["Codigo"].ToString();

                insereProduto(dr["Codigo"].ToString(), qtd.ToString("N3"), true, precovenda.ToString("N2"), totvendaprd.ToString("N2"), false);


            }

            conn.desconectar();
        }


        private void buscaProdutosBotao(string descricaosecao)
        {
            txbSecaoProduto.Text = descricaosecao;
            btnAgregarProduto.Visible = false;
            flowProdutos.Controls.Clear();
            imgListBotoes.Images.Clear();
            conn.desconectar();
            string sql = "select prd.Codigo, prd.Imagem, isnull(prd.DescricaoConsumer, 'SEM DESCRIÇÃO') as DescricaoConsumer, sec.AgregaProduto, pre.PrecoVenda from produto as prd inner join secao as sec  on prd.CodSecao = sec.Codigo inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto where sec.Descricao = @secao and prd.BotaoConsumer = 'S' and pre.CodEmp = @codEmp and prd.Ativo = 'S' order by prd.DescricaoConsumer ";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@secao", descricaosecao ?? "");
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            int i = 1;
            int j = 0;

            SqlDataReader dr = cmd.ExecuteReader();
            Button buttonDynamic = new Button();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    if (dr["AgregaProduto"].ToString() == "S")
                        btnAgregarProduto.Visible = true;

                    decimal precoproduto = decimal.Parse(dr["PrecoVenda"].ToString());

                    Button buttonDynamic1 = new Button();
                    buttonDynamic1.Tag = i;
                    buttonDynamic1.Width = 124;
                    buttonDynamic1.Height = 80;
                    buttonDynamic1.BackColor = Color.White;
                    buttonDynamic1.Name = dr["Codigo"].ToString();
                    buttonDynamic1.Text = dr["DescricaoConsumer"].ToString() + "\n R$ " + precoproduto.ToString("N2");
                    buttonDynamic1.FlatStyle = FlatStyle.Flat;
                    buttonDynamic1.Font = new Font("Arial", 8, FontStyle.Bold);


                    if (dr["Imagem"].ToString() != "")
                    {
                        byte[] FileInbytes = null;

                        FileInbytes = (byte[])dr["Imagem"];

                        Image imagemacessada = null;
                        if (FileInbytes != null)
                            imagemacessada = edit.ByteParaImagem(FileInbytes);

                        imgListBotoes.Images.Add(imagemacessada);
                        buttonDynamic1.Image = imgListBotoes.Images[j];
                        buttonDynamic1.Width = 110;
                        buttonDynamic1.Height = 110;
                        buttonDynamic1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                        buttonDynamic1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                        buttonDynamic1.Font = new Font("Arial", 7, FontStyle.Bold);
                        j++;
                    }

                    flowProdutos.Controls.Add(buttonDynamic1);
                    i++;

                }

            }
            conn.desconectar();
            foreach (var panel in flowProdutos.Controls.OfType<Button>())
            {
                panel.MouseHover += B_MouseHover;
                panel.MouseClick += CliqueProduto;
            }

        }
        private void buscaSecao()
        {


            conn.desconectar();
            string sql = "select distinct(sec.Descricao) as Descricao from produto as prd inner join secao as sec on prd.CodSecao = sec.Codigo where prd.Ativo = 'S' and prd.BotaoConsumer = 'S' order by sec.Descricao  ";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();


            int i = 1;

            SqlDataReader dr = cmd.ExecuteReader();
            Button buttonDynamic = new Button();
            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    // Dynamic Button  
                    Button buttonDynamic1 = new Button();
                    buttonDynamic1.Tag = i;
                    buttonDynamic1.Width = 140;
                    buttonDynamic1.Height = 80;
                    buttonDynamic1.BackColor = Color.FromArgb(1, 150, 170);
                    buttonDynamic1.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
                    buttonDynamic1.ForeColor = Color.White;
                    buttonDynamic1.Name = "btnSecao" + 1.ToString();
                    buttonDynamic1.Text = dr["Descricao"].ToString();
                    buttonDynamic1.FlatStyle = FlatStyle.Flat;
                    buttonDynamic1.FlatAppearance.BorderSize = 0;
                    buttonDynamic1.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);

                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

                    int cornerRadius = 20;

                    // Canto superior esquerdo
                    path.AddArc(0, 0, cornerRadius, cornerRadius, 180, 90);
                    // Canto superior direito
                    path.AddArc(buttonDynamic1.Width - cornerRadius, 0, cornerRadius, cornerRadius, 270, 90);
                    // Canto inferior direito
                    path.AddArc(buttonDynamic1.Width - cornerRadius, buttonDynamic1.Height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
                    // Canto inferior esquerdo
                    path.AddArc(0, buttonDynamic1.Height - cornerRadius, cornerRadius, cornerRadius, 90, 90);

                    path.CloseAllFigures();
                    buttonDynamic1.Region = new Region(path);

                    // Evento para desenhar apenas a parte inferior com cor mais escura
                    buttonDynamic1.Paint += (s, e) =>
                    {
                        Color clarinho = Color.FromArgb(21, 100, 148);
                        int darkThickness = 8;
                        Rectangle darkPart = new Rectangle(0, buttonDynamic1.Height - darkThickness, buttonDynamic1.Width, darkThickness);

                        using (SolidBrush brush = new SolidBrush(clarinho))
                        {
                            e.Graphics.FillRectangle(brush, darkPart);
                        }
                    };


                    flowSecao.Controls.Add(buttonDynamic1);
                    i++;

                }

            }
            conn.desconectar();
        }

        private void DescontoPDV()
        {
            //PEDE USUARIO PARA LIBERAR DESCONTO
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha desc = new Principal.UsuarioSenha("Conceder Desconto");
            desc.ShowDialog();
            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            Principal.Classes.buscaPermissaoUsuario permissao = new Principal.Classes.buscaPermissaoUsuario();
            if (permissao.permissaoUsuario("PermDescontoVenda", "PERMISSAO", "DESCONTO_VENDA", usuario, senha, "VENDAS", "PERMITE CONCEDER DESCONTO") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            Principal.DescontoPDV frmdesconto = new Principal.DescontoPDV(lblSubTotal.Text);
            frmdesconto.ShowDialog();

            decimal novodesconto = decimal.Parse(Principal.parametros.descontopdv.ToString());

            if (novodesconto < valortotalvenda)
            {
                desconto = novodesconto;
                lblDesconto.Text = desconto.ToString("N2");
                totalcomdesconto = valortotalvenda - desconto + decimal.Parse(txbTaxaServicoEntrega.Text);
                txbValorTotalVenda.Text = totalcomdesconto.ToString("N2");
                txbNomeProduto.Focus();
            }
            else
            {
                MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
        private void buscaComanda()
        {

            try
            {
                valortotalvenda = 0;

                dgvProduto.Rows.Clear();
                qtdentrada = 0;
                decimal taxaservico = 0;
                conn.desconectar();
                string sql = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal, PrecoCusto, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao, Promocao, C.NomeComanda, CodCliente, NomeCliente, c.Sequencia as SequenciaC, d.Sequencia as SequenciaD, ObservacaoItem, CONVERT(VARCHAR(10), DataHoraLancamento, 103) + ' '  + convert(VARCHAR(8), DataHoraLancamento, 14) as DataHoraLancamento, d.Complemento, d.CodVendedor VendedorItem  FROM ComandaD as D inner join ComandaC as C on d.CodComandaC = c.codigo WHERE c.numerocomanda  = @comanda and c.Situacao = 'O' and c.CodEmp = @codEmp";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
                cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
                conn.conectar();
                int k = 1;
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {


                    decimal qtd = decimal.Parse(dr["Quantidade"].ToString());
                    decimal prec = decimal.Parse(dr["PrecoTotal"].ToString());
                    decimal prec2 = decimal.Parse(dr["PrecoCusto"].ToString());
                    decimal precovenda = decimal.Parse(dr["PrecoVenda"].ToString());

                    

                    valortotalvenda = prec + valortotalvenda;
                    decimal valortaxa = 0M;

                    if (acrescentaTaxa)
                    {
                        if (!delivery && !balcao)
                        {
                            //calcula taxa de servico
                            if (percentualtaxaservico > 0)
                            {

                                taxaservico = taxaservico + (prec * percentualtaxaservico / 100);
                                txbTaxaServicoEntrega.Text = taxaservico.ToString("N2");

                            }
                        }
                        else if (delivery)
                        {
                            //Calcula taxa delivery
                            if (taxaentrega > 0)
                            {
                                txbTaxaServicoEntrega.Text = taxaentrega.ToString("N2");
                            }
                        }
                    }

                    valortaxa = decimal.Parse(txbTaxaServicoEntrega.Text);
                    totalcomdesconto = valortotalvenda - desconto + valortaxa;

                    dgvProduto.Rows.Add(Convert.ToInt32(dr["Iten"]), Convert.ToInt32(dr["CodProduto"]), dr["NomeProduto"].ToString(), dr["Unidade"].ToString(), precovenda.ToString("N2"), qtd.ToString("N3"), prec.ToString("N2"), prec2.ToString("N2"), dr["Promocao"].ToString(), dr["SequenciaD"].ToString(), dr["ObservacaoItem"].ToString(), dr["DataHoraLancamento"].ToString(), dr["Complemento"].ToString(), campo.buscaCampoTabela("Nome", "Vendedor", dr["VendedorItem"].ToString()));
                    dgvProduto.ClearSelection();
                    dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
                    txbUsuarioUltimaGravacao.Text = dr["UsuarioUltimaGravacao"].ToString();
                    txbDataHoraUltimaGravacao.Text = dr["DataHoraUltimaGravacao"].ToString();
                    lblNomeCliente.Text = dr["NomeComanda"].ToString();

                    if (dr["CodCliente"].ToString() == "0")
                        txbCodClienteInicioVendas.Text = "";
                    else
                        txbCodClienteInicioVendas.Text = dr["CodCliente"].ToString();

                    txbNomeClienteInivioVendas.Text = dr["NomeCliente"].ToString();



                    qtdentrada = qtdentrada + qtd;
                    txbValorTotalVenda.Text = totalcomdesconto.ToString("N2");
                    lblSubTotal.Text = valortotalvenda.ToString("N2");
                    lblQuantidade.Text = Convert.ToString(k);
                    k++;


                }
                conn.desconectar();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbNomeProduto.Focus();
            }
            conn.desconectar();
        }
        private void LimpaTela()
        {

            valorCashBack = "";
            DateTime data = DateTime.Now;
            data = data.AddDays(30.0f);

            tributacaototalnota = 0M;
            totaltributacaoestadual = 0M;
            totaltributacaonacional = 0M;
            dgvProduto.Rows.Clear();
            nfce = 1;

            txbValorTotalVenda.Text = "0,00";

            lblQuantidade.Text = "0";
            txbVenda.Text = "";
            iten = 1;
            itenrodape = 0;
            cpfcliente = "";
            lblSubTotal.Text = "0,00";
            Principal.parametros.descontopdv = 0;
            lblDesconto.Text = "0,00";
            desconto = 0;
            Principal.parametros.cpfnanota = "";
            valortotalvenda = 0M;

        }
        private void BuscaCodigoComanda(string tipo)
        {
            conn.desconectar();
            string sql = "select isnull(codigo,0) as Codigo from ComandaC where Situacao = 'O' and Tipo = @tipo and NumeroComanda = @comanda and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@tipo", tipo ?? "");
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();

            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    codigocomanda = Convert.ToInt32(dr["Codigo"]);

                }

            }
            conn.desconectar();
        }
        private void buscaIten()
        {
            conn.desconectar();
            string sql = "SELECT isnull(max(iten),0) as CodigoIten  FROM ComandaD as D inner join ComandaC as C on d.CodComandaC = c.codigo WHERE c.numerocomanda  = @comanda and c.Situacao = 'O' and c.CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();

            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    itencomanda = Convert.ToInt32(dr["CodigoIten"]) + 1;

                }

            }
            conn.desconectar();
        }

        private void excluirToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha usuariosenha = new Principal.UsuarioSenha("Excluir Mesa/Comanda");
            usuariosenha.ShowDialog();
            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            Principal.Classes.buscaPermissaoUsuario permissaousuario = new Principal.Classes.buscaPermissaoUsuario();
            if (permissaousuario.permissaoUsuario("PermExcluirMesa", "PERMISSAO", "EXCLUIR_MESA", usuario, senha, "CONSUMER", "PERMITE EXCLUIR MESA NO CONSUMER") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para excluir comanda!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("Confirma cancelamento total da comanda, essa opção é irreversível?", "Comanda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
                comando.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
                comando.CommandText = "delete from comandad where CodComandaC in (SELECT c.Codigo  FROM ComandaD as D inner join ComandaC as C on d.CodComandaC = c.codigo WHERE c.numerocomanda  = @comanda and c.Situacao = 'O' and c.CodEmp = @codEmp)";
                comando.ExecuteNonQuery();
                conn.desconectar();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from ComandaReceber where CodComandaC in (SELECT c.Codigo  FROM ComandaC as C WHERE c.numerocomanda  = @comanda and c.Situacao = 'O' and c.CodEmp = @codEmp)";
                comando.ExecuteNonQuery();
                conn.desconectar();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from comandac where numerocomanda  = @comanda and Situacao = 'O' and CodEmp = @codEmp";
                comando.ExecuteNonQuery();
                comando.Parameters.Clear();
                conn.desconectar();

                Close();

            }
        }

        private void dgvProduto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && e.ColumnIndex == 8 && e.Value.Equals("S"))
            {

                //Pinta coluna tipo oferta = S
                DataGridViewRow row1 = dgvProduto.Rows[e.RowIndex];
                row1.DefaultCellStyle.BackColor = Color.Cyan;
                row1.DefaultCellStyle.ForeColor = Color.Black;

            }
            if (e.Value != null && e.ColumnIndex == 12 && e.Value.ToString() != "")
            {

                //Pinta coluna complemento com observação quardada
                DataGridViewRow row1 = dgvProduto.Rows[e.RowIndex];
                row1.DefaultCellStyle.BackColor = Color.LightYellow;
                row1.DefaultCellStyle.ForeColor = Color.Black;

            }
        }

        private void imprimirContaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            atualizaComandaC("");
            impressaoConta();
        }

        private void impressaoConta()
        {
            if (dgvProduto.RowCount < 1)
            {
                MessageBox.Show("Comanda / Mesa sem produtos");
                return;
            }

            string tipo = "C";
            if (delivery)
                tipo = "D";
            else if(balcao)
                tipo = "B";

            BuscaCodigoComanda(tipo);

            conn.desconectar();
            conn.conectar();
            comando.CommandText = "update ComandaC set PediuConta = 'S' where Codigo = '" + codigocomanda.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();

            if (delivery)
            {
                try
                {

                    bool PC1;
                    string mensagem = "TESTE";
                    PC1 = comanda.insereImpressao(codigocomanda.ToString(), "IMPDELIVERY", mensagem, "", Principal.parametros.CodEmpresaConsumer, "", lblComandaMesa.Text);

                    if (PC1 == false)
                    {
                        MessageBox.Show("Não foi possível enviar a impressão para o servidor");
                    }
                }
                catch
                {

                }

            }
            else if (balcao)
            {
                try
                {
                    bool PC1;
                    string mensagem = "TESTE";
                    PC1 = comanda.insereImpressao(codigocomanda.ToString(), "IMPBALCAO", mensagem, "", Principal.parametros.CodEmpresaConsumer, "", lblComandaMesa.Text);

                    if (PC1 == false)
                    {
                        MessageBox.Show("Não foi possível enviar a impressão para o servidor");
                    }
                }
                catch
                {

                }
            }
            else
            {
                try
                {

                    bool PC;
                    string mensagem = "TESTE";
                    PC = comanda.insereImpressao(codigocomanda.ToString(), "CONTA", mensagem, "", Principal.parametros.CodEmpresaConsumer, "", lblComandaMesa.Text);

                    if (PC == false)
                    {
                        MessageBox.Show("Não foi possível enviar a impressão para o servidor");
                    }
                }
                catch
                {
                    return;
                }

                Aplicacoes.ImprimeConta conta = new Aplicacoes.ImprimeConta();
                conta.ShowDialog();
            }
        }
        private void dinheiroToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (dgvProduto.Rows.Count <= 0)
                return;

            decimal valorpago = 0;
            decimal totalvenda = decimal.Parse(txbValorTotalVenda.Text);
            decimal pagamentoatual = 0;

            conn.desconectar();
            string sql = "select isnull(sum(Valor),0) Valor from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @comanda and Situacao = 'O' and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    valorpago = decimal.Parse(dr["Valor"].ToString());

                }
            }
            conn.desconectar();


            pagamentoatual = totalvenda - valorpago;

            Principal.Aplicacoes.FormaPagamentoPDV dinheiro = new Principal.Aplicacoes.FormaPagamentoPDV("DIN", pagamentoatual.ToString("N2"), txbTerminal.Text, Principal.parametros.CodEmpresaConsumer, Principal.parametros.usuarioConsumer, txbVenda.Text);
            dinheiro.ShowDialog();

            listaPagamento.Clear();

            if (dinheiro.finalizouPagamento)
            {

                listaPagamento = dinheiro.listaPagamento;
                adicionaPagamentoParcial();

                gravaVendaPagamentos();


            }
        }
        private void adicionaPagamentoParcial()
        {
            conn.desconectar();
            string sql = "select FormaPagamento, Valor, DataMovimento, DataVencimento, rec.CodCliente, CreditoDebito, CodConta from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @comanda and Situacao = 'O' and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    Principal.Classes.PagamentoPDV pagamento = new Principal.Classes.PagamentoPDV();
                    decimal valor = decimal.Parse(dr["Valor"].ToString());

                    pagamento.tipoPagamento = dr["FormaPagamento"].ToString();
                    pagamento.valorPago = valor.ToString("N2");
                    pagamento.dataVencimento = dr["DataVencimento"].ToString();
                    pagamento.codCliente = dr["CodCliente"].ToString();
                    pagamento.nomeCliente = campo.buscaCampoTabela("Nome", "Cliente", dr["CodCliente"].ToString());
                    pagamento.codContaPIX = dr["CodConta"].ToString();
                    pagamento.troco = "0";
                    listaPagamento.Add(pagamento);


                }
            }
            conn.desconectar();

        }

        private void chequeAVistaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (dgvProduto.Rows.Count <= 0)
                return;

            decimal valorpago = 0;
            decimal totalvenda = decimal.Parse(txbValorTotalVenda.Text);
            decimal pagamentoatual = 0;

            conn.desconectar();
            string sql = "select isnull(sum(Valor),0) Valor from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @comanda and Situacao = 'O' and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    valorpago = decimal.Parse(dr["Valor"].ToString());

                }
            }
            conn.desconectar();


            pagamentoatual = totalvenda - valorpago;


            //referente resto do pagamento
            Principal.Aplicacoes.FormaPagamentoPDV cheque = new Principal.Aplicacoes.FormaPagamentoPDV("CHV", pagamentoatual.ToString("N2"), txbTerminal.Text, Principal.parametros.CodEmpresaConsumer, Principal.parametros.usuarioConsumer, txbVenda.Text);
            cheque.ShowDialog();
            listaPagamento.Clear();

            if (cheque.finalizouPagamento)
            {
                listaPagamento = cheque.listaPagamento;
                adicionaPagamentoParcial();

                gravaVendaPagamentos();


            }
        }

        private void chequeAPrazoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (dgvProduto.Rows.Count <= 0)
                return;

            decimal valorpago = 0;
            decimal totalvenda = decimal.Parse(txbValorTotalVenda.Text);
            decimal pagamentoatual = 0;

            conn.desconectar();
            string sql = "select isnull(sum(Valor),0) Valor from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @comanda and Situacao = 'O' and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    valorpago = decimal.Parse(dr["Valor"].ToString());

                }
            }
            conn.desconectar();


            pagamentoatual = totalvenda - valorpago;


            //referente resto do pagamento
            Principal.Aplicacoes.FormaPagamentoPDV cheque = new Principal.Aplicacoes.FormaPagamentoPDV("CHP", pagamentoatual.ToString("N2"), txbTerminal.Text, Principal.parametros.CodEmpresaConsumer, Principal.parametros.usuarioConsumer, txbVenda.Text);
            cheque.ShowDialog();
            listaPagamento.Clear();

            if (cheque.finalizouPagamento)
            {
                listaPagamento = cheque.listaPagamento;
                adicionaPagamentoParcial();

                gravaVendaPagamentos();


            }
        }

        private void cartãoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (dgvProduto.Rows.Count <= 0)
                return;

            decimal valorpago = 0;
            decimal totalvenda = decimal.Parse(txbValorTotalVenda.Text);
            decimal pagamentoatual = 0;

            conn.desconectar();
            string sql = "select isnull(sum(Valor),0) Valor from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @comanda and Situacao = 'O' and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    valorpago = decimal.Parse(dr["Valor"].ToString());

                }
            }
            conn.desconectar();


            pagamentoatual = totalvenda - valorpago;


            //referente resto do pagamento
            Principal.Aplicacoes.FormaPagamentoPDV cartao = new Principal.Aplicacoes.FormaPagamentoPDV("CRC", pagamentoatual.ToString("N2"), txbTerminal.Text, Principal.parametros.CodEmpresaConsumer, Principal.parametros.usuarioConsumer, txbVenda.Text);
            cartao.ShowDialog();
            listaPagamento.Clear();

            if (cartao.finalizouPagamento)
            {
                listaPagamento = cartao.listaPagamento;
                adicionaPagamentoParcial();

                gravaVendaPagamentos();


            }
        }

        private void crediárioToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (dgvProduto.Rows.Count <= 0)
                return;

            decimal valorpago = 0;
            decimal totalvenda = decimal.Parse(txbValorTotalVenda.Text);
            decimal pagamentoatual = 0;

            conn.desconectar();
            string sql = "select isnull(sum(Valor),0) Valor from ComandaReceber rec join ComandaC c on c.Codigo = rec.CodComandaC where NumeroComanda = @comanda and Situacao = 'O' and CodEmp = @codEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@comanda", lblComandaMesa.Text);
            cmd.Parameters.AddWithValue("@codEmp", Principal.parametros.CodEmpresaConsumer.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    valorpago = decimal.Parse(dr["Valor"].ToString());

                }
            }
            conn.desconectar();


            pagamentoatual = totalvenda - valorpago;


            //referente resto do pagamento
            Principal.Aplicacoes.FormaPagamentoPDV crediario = new Principal.Aplicacoes.FormaPagamentoPDV("CRD", pagamentoatual.ToString("N2"), txbTerminal.Text, Principal.parametros.CodEmpresaConsumer, Principal.parametros.usuarioConsumer, txbVenda.Text);
            crediario.ShowDialog();
            listaPagamento.Clear();

            if (crediario.finalizouPagamento)
            {
                listaPagamento = crediario.listaPagamento;
                adicionaPagamentoParcial();

                gravaVendaPagamentos();


            }
        }
    }

}
