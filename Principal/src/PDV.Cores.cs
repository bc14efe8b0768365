/*
 * Part of the point-of-sale form: it annotates sold items in the product grid with their discount,
 * styles and sizes that grid, and opens the TEF and held-sale dialogs. It also manages a colour
 * theme for the whole form. AjustaCor reads two "R,G,B" strings from the Empresa row of the
 * current company, falls back to built-in defaults, and hands both colours to
 * AplicarTemaPersonalizado. The palette popup and the default-colour menu item change the
 * corEscuraSelecionada/corClaraSelecionada fields, repaint through the same method and write both
 * colours back to that Empresa row. Only one palette can be open at a time, held in paletaAberta
 * and tied to the menu item in botaoAtivo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Classes.pix;
using Principal.Forms;
using Principal.Forms.CTRCCores;
using Principal.Forms.eCommerce.Models;
using Principal.Forms.Recebiveis_NFC;
using Principal.Models;
using Principal.Models.BandeiraCartao;
using System.Text.Json;
using System.Net.Http;
using System.Security.Principal;
using Principal.Classes.ServicosExternos;
using System.IO.Ports;
using Principal.Classes.ServicosExternos.PicPay;
using System.Dynamic;
using Newtonsoft.Json;
using Microsoft.Web.WebView2.Core;
using System.IO.Compression;
using Microsoft.Toolkit.Uwp.Notifications;
using Principal.Classes.ServicosExternos.Nota.Fiscal;

namespace Principal
{
    public partial class PDV : Form
    
    {
        ///insere no DGV a descrição caso en Desconto na Venda.
        void insereDescricaoDesconto()
        {
            // Walks every grid row and relabels the product name cell of each row that sold below
            // the company's list price or carries a money discount. Each row costs two database
            // queries, one for the list price and one for the item name.
            for (int i = 0; i < dgvProdutoaa.Rows.Count; i++)
            {
                // Cells 0, 1, 2, 4, 5 and 13 must all hold values; a null value or text that does
                // not parse as a number throws and stops the loop.
                int Item = int.Parse(dgvProdutoaa.Rows[i].Cells[0].Value.ToString());
                string codigo = dgvProdutoaa.Rows[i].Cells[1].Value.ToString();
                string nomeProduto = dgvProdutoaa.Rows[i].Cells[2].Value.ToString();
                // Stays 0 when ProdutoPreco has no row for this product and company; if several
                // rows match, the last one read wins.
                decimal precoVenda = 0;
                decimal precoProverdor = decimal.Parse(dgvProdutoaa.Rows[i].Cells[4].Value.ToString());
                decimal qtd = decimal.Parse(dgvProdutoaa.Rows[i].Cells[5].Value.ToString());
                decimal descontoMoeda = decimal.Parse(dgvProdutoaa.Rows[i].Cells[13].Value.ToString());

                conn.desconectar();
                string sql_frase = "select isnull(PrecoVenda,0) PrecoVenda from ProdutoPreco where CodProduto = @CodProduto and CodEmp = @CodEmp";
                conn.conectar();
                SqlCommand cmd = new SqlCommand(sql_frase, conn.conectar());
                cmd.Parameters.AddWithValue("@CodProduto", codigo);
                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        precoVenda = decimal.Parse(dr["PrecoVenda"].ToString());
                    }
                }
                conn.desconectar();

                //Verifica se precoVenda do produto for maior que o preco na venda.
                //Gera Desconto por unidade
                if (precoVenda>precoProverdor || descontoMoeda > 0)
                {
                    // Example: list price 10, sold price 8, quantity 3 and money discount 1 give
                    // (10 − 8) × 3 + 1 = 7, shown as "Desconto: R$7.00" in the current culture's
                    // number format. If only the money discount applies and the sold price is
                    // above list price, the negative difference lowers the total.
                    decimal descontounidade = ((precoVenda - precoProverdor) * qtd) + descontoMoeda;
                    // The name comes from the saved sale line (VendaD) of the sale in txbVenda,
                    // matched by item number and product code. If no line matches, the cell starts
                    // with just the newline and discount text.
                    string nomedesconto = "";
                    conn.desconectar();
                    string sql_frase1 = "select NomeProduto from VendaD where Iten = @Iten and CodProduto = @CodProduto and CodigoVendaC = @CodigoVendaC";
                    conn.conectar();
                    SqlCommand cmd1 = new SqlCommand(sql_frase1, conn.conectar());
                    cmd1.Parameters.AddWithValue("@Iten", Item.ToString());
                    cmd1.Parameters.AddWithValue("@CodProduto", codigo);
                    cmd1.Parameters.AddWithValue("@CodigoVendaC", txbVenda.Text);
                    SqlDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.HasRows)
                    {
                        while (dr1.Read())
                        {
                            nomedesconto = dr1["NomeProduto"].ToString();
                        }
                    }
                    conn.desconectar();

                    //Gera grid do Desconto
                    dgvProdutoaa.Rows[i].Cells[2].Value = nomedesconto +"\nDesconto: R$"+ descontounidade.ToString("N2");

                    //Ajustar a altura da linha automaticamente
                    dgvProdutoaa.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                    // Wrapping column 2 together with AllCells row sizing lets the two-line name
                    // and discount text show in full instead of being cut off.
                    dgvProdutoaa.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                }
            }
}

        private void dgvProdutoaa_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Runs before every row paint, so the even/odd colours are set again each time and
            // replace any earlier colour on the row.
            if (e.RowIndex % 2 == 0)
            {
                dgvProdutoaa.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(220, 242, 254); // Azul clarinho
            }
            else
            {
                dgvProdutoaa.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        private void menuTEFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The arguments are passed exactly as shown. The dialog is modal, and its aprovada
            // flag is read only after it closes.
            PagamentoTEF PagamentoTEF = new PagamentoTEF(0, null, false, null, "", false, null, "", "", "", "", "", pdIPTEF, pdEmpresaTEF, pdNumeroTermilanTEF, string.Empty, "", 110, 1);
            PagamentoTEF.ShowDialog();
            if (!PagamentoTEF.aprovada)
                MessageBox.Show("Não foi possível cancelar o cartão, verifique!!!");
        }

        private void vendasEmEsperaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            vendaEspera();
        }

        private void btnVendaEspera_Click(object sender, EventArgs e)
        {
            vendaEspera();
        }

        private void vendaEspera()
        {
            //Se houver alguma venda não pode abrir venda em espera!!!
            if (txbVenda.Text != "")
            {
                MessageBox.Show("Não pode ter venda em andamento para buscar vendas em espera!\nFinalize a venda atual!!!");
                return;
            }

            VendaEspera janelaVendaEspera = new VendaEspera(txbTerminal.Text, parametros.CodEmpresa);
            
            janelaVendaEspera.ShowDialog();

            string CodigoVenda;

            // The dialog leaves codigoVendaC empty when nothing is picked; any other value is
            // passed on to load that sale.
            CodigoVenda = janelaVendaEspera.codigoVendaC;

            if (CodigoVenda != "")
            {
                verificaVendaPendente(CodigoVenda);
            }

        }
        private void aplicarCashBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the flag value "S" turns cashback on; any other value makes the menu item do
            // nothing.
            if (utilizacashback == "S") aplicaCashBack();
        }

        private void panel6_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnIntegracao_Click(object sender, EventArgs e)
        {
            buscaVendaPendente();
        }

        private void EstilizarGrid(DataGridView dgv)
        {
            // Ativa double buffer para evitar cintilação
            typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, dgv, new object[] { true });

            // Bordas e fundo
            dgv.BorderStyle = BorderStyle.None;
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgv.GridColor = Color.FromArgb(240, 240, 240);
            dgv.BackgroundColor = Color.White;
            dgv.RowHeadersVisible = false;

            // Cabeçalho
            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(21, 100, 148);
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 11f, FontStyle.Regular);
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgv.ColumnHeadersHeight = 42;

            // Células
            dgv.DefaultCellStyle.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            dgv.DefaultCellStyle.BackColor = Color.White;
            dgv.DefaultCellStyle.ForeColor = Color.Black;
            dgv.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 245, 255);
            dgv.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgv.DefaultCellStyle.Padding = new Padding(8, 4, 8, 4);
            dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // The row template and hover colours below assume this alternating colour: odd rows
            // (index 1, 3, …) use 248,250,252.
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(248, 250, 252);
            dgv.RowTemplate.Height = 38;

            // Comportamento
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AllowUserToResizeRows = false;
            dgv.MultiSelect = false;
            dgv.ScrollBars = ScrollBars.Both;

            // Destaca a linha ao passar o mouse
            dgv.CellMouseEnter += (s, e) =>
            {
                if (e.RowIndex >= 0)
                    dgv.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(242, 248, 253);
            };

            // Restores the row to the colour matching the alternating scheme, white for even
            // indexes and 248,250,252 for odd ones, because the hover colour was written onto the
            // row's own style.
            dgv.CellMouseLeave += (s, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    Color defaultRow = e.RowIndex % 2 == 0 ? Color.White : Color.FromArgb(248, 250, 252);
                    dgv.Rows[e.RowIndex].DefaultCellStyle.BackColor = defaultRow;
                }
            };
        }
        private void AjustarColunasVisiveis(DataGridView dgv)
        {
            // Switches the grid off automatic column sizing so that the fixed widths set below
            // stick.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // Define larguras fixas para colunas específicas
            int larguraItem = 50;
            int larguraQtd = 60;
            int larguraValorLiquido = 70;

            if (dgv.Columns.Count > 0)
            {
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgv.Columns[0].Width = larguraItem;
            }

            if (dgv.Columns.Count > 1)
            {
                dgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgv.Columns[1].Width = larguraValorLiquido;
            }

            if (dgv.Columns.Count > 3)
            {
                dgv.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgv.Columns[3].Width = larguraQtd;
            }

            // Calcula a largura restante para as outras colunas visíveis
            int larguraFixa = larguraItem + larguraItem + larguraQtd;
            // Example: a 800-pixel client area minus the 160-pixel reserve leaves 640 pixels for
            // the adjustable columns.
            int larguraRestante = dgv.ClientSize.Width - larguraFixa;

            // Filtra colunas visíveis e que não são as fixas acima
            var colunasAjustaveis = dgv.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && c.Index > 1 && c.Index != 3)
                .ToList();

            // With no visible adjustable columns the method stops here, and the hidden columns
            // below keep their current mode.
            if (colunasAjustaveis.Count == 0) return;

            // Atribui pesos diferenciados às colunas ajustáveis para melhor layout
            float pesoTotal = 0f;
            foreach (var coluna in colunasAjustaveis)
            {
                if (coluna.Index == 2)
                    coluna.FillWeight = 2f; // Coluna 2 maior
                else
                    coluna.FillWeight = 1f;

                pesoTotal += coluna.FillWeight;
            }

            // Ajusta largura das colunas ajustáveis para preencher o espaço restante
            foreach (var coluna in colunasAjustaveis)
            {
                coluna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Example continued: column 2 (weight 2) and one other column (weight 1) give a
                // total of 3, so they get 2/3 × 640 = 426 and 1/3 × 640 = 213 pixels.
                coluna.Width = (int)((coluna.FillWeight / pesoTotal) * larguraRestante);
            }

            // Colunas invisíveis não participam do ajuste automático
            foreach (var coluna in dgv.Columns.Cast<DataGridViewColumn>().Where(c => !c.Visible))
            {
                coluna.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }
        }

        private void panelPersonalizado1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnCorClara_Click(object sender, EventArgs e)
        {

        }

        private void btnCorEscura_Click(object sender, EventArgs e)
        {
           
        }

        public void AplicarTemaPersonalizado(Color corEscura, Color corClara)
        {
            // Fundo da tela
            this.BackColor = corEscura;


            // Área lateral de clientes
            panelPersonalizado2.BackColor = corClara;

            // Áreas fixas
            panelPersonalizado7.BackColor = corEscura; // Menu
            panelPersonalizado8.BackColor = corEscura; // Topo
            panelPersonalizado16.BackColor = corEscura;
            panelPersonalizado18.BackColor = corEscura;
            panelPersonalizado21.BackColor = corEscura;
            panelPersonalizado22.BackColor = corEscura;
            statusStrip1.BackColor = corEscura;

            // DataGridView
            dgvProdutoaa.ColumnHeadersDefaultCellStyle.BackColor = corEscura;


            // Títulos/cabeçalhos
            label8.BackColor = corEscura;

            // Textos dos labels (ajusta para manter contraste)
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Label lbl)
                {
                    // The text colour depends on the lightness of the dark colour. The default
                    // 21,100,148 has brightness (148 + 21) / 2 / 255 ≈ 0.33, so labels turn white.
                    lbl.ForeColor = corEscura.GetBrightness() < 0.5 ? Color.White : Color.Black;
                }
            }
        }

        public void AjustaCor()
        {
            // Both stay empty when the company has no Empresa row; the SQL isnull also turns
            // missing colours into empty strings.
            string escura = "";
            string clara = "";
            conn.desconectar();
            string sql_cor = "select isnull(CorClara,'') CorClara, isnull(CorEscura,'') CorEscura from Empresa where Codigo = @Codigo";
            conn.conectar();
            SqlCommand cmd_cor = new SqlCommand(sql_cor, conn.conectar());
            cmd_cor.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            SqlDataReader dr_cor = cmd_cor.ExecuteReader();
            if (dr_cor.HasRows)
            {
                while (dr_cor.Read())
                {
                    escura = dr_cor["CorEscura"].ToString();
                    clara = dr_cor["CorClara"].ToString();
                }
            }
            conn.desconectar();

            // Cores padrão, usadas quando não há cor salva
            Color corFundoEscura = Color.FromArgb(21, 100, 148);
            Color corFundoClara = Color.FromArgb(104, 156, 185);

            // A stored value is used only when it splits into exactly three integers. "200,30,40"
            // is accepted, while "255,0" or "a,b,c" keep the default. Integers outside 0–255 make
            // Color.FromArgb throw.
            if (!string.IsNullOrWhiteSpace(escura) && escura.Contains(","))
            {
                var partes = escura.Split(',');
                if (partes.Length == 3 &&
                    int.TryParse(partes[0], out int r) &&
                    int.TryParse(partes[1], out int g) &&
                    int.TryParse(partes[2], out int b))
                {
                    corFundoEscura = Color.FromArgb(r, g, b);
                }
            }

            if (!string.IsNullOrWhiteSpace(clara) && clara.Contains(","))
            {
                var partes = clara.Split(',');
                if (partes.Length == 3 &&
                    int.TryParse(partes[0], out int r) &&
                    int.TryParse(partes[1], out int g) &&
                    int.TryParse(partes[2], out int b))
                {
                    corFundoClara = Color.FromArgb(r, g, b);
                }
            }

            AplicarTemaPersonalizado(corFundoEscura, corFundoClara);
        }

        private void ExibirPaletaCores(ToolStripMenuItem menuItem, bool isEscura)
        {
            // Fecha a paleta se o mesmo botão for clicado novamente
            if (paletaAberta != null && botaoAtivo == menuItem)
            {
                this.Controls.Remove(paletaAberta);
                paletaAberta.Dispose();
                paletaAberta = null;
                botaoAtivo = null;
                return;
            }

            // Remove anterior, se existir
            if (paletaAberta != null)
            {
                this.Controls.Remove(paletaAberta);
                paletaAberta.Dispose();
                paletaAberta = null;
            }

            botaoAtivo = menuItem;

            // coresEscuras and coresClaras provide the swatches; the isEscura flag also decides
            // which selected colour a click replaces.
            var cores = isEscura ? coresEscuras : coresClaras;

            var paleta = new Panel
            {
                Width = 260,
                Height = 160,
                BorderStyle = BorderStyle.FixedSingle,
                BackColor = Color.White,
                Left = menuItem.Owner.Left,
                Top = menuItem.Owner.Bottom + 5,
                AutoScroll = true
            };

            this.Controls.Add(paleta);
            paleta.BringToFront();
            paletaAberta = paleta;

            int x = 8, y = 8;
            int tamanho = 25;

            foreach (var cor in cores)
            {
                var corBox = new Panel
                {
                    Width = tamanho,
                    Height = tamanho,
                    BackColor = cor,
                    Left = x,
                    Top = y,
                    BorderStyle = BorderStyle.FixedSingle,
                    Cursor = Cursors.Hand
                };

                // Each swatch's lambda captures its own colour. A click repaints the form with
                // both selected colours, stores them as "R,G,B" strings on the company's Empresa
                // row, then closes the palette. The unchanged colour is saved from its current
                // field value.
                corBox.Click += (s, e) =>
                {
                    if (isEscura) corEscuraSelecionada = cor; else corClaraSelecionada = cor;

                    AplicarTemaPersonalizado(corEscuraSelecionada, corClaraSelecionada);

                    // SALVAR no banco
                    using (SqlCommand cmd_update_cor = new SqlCommand("UPDATE Empresa SET CorClara = @CorClara, CorEscura = @CorEscura WHERE Codigo = @Codigo", conn.conectar()))
                    {
                        cmd_update_cor.Parameters.AddWithValue("@CorClara", string.Format("{0},{1},{2}", corClaraSelecionada.R, corClaraSelecionada.G, corClaraSelecionada.B));
                        cmd_update_cor.Parameters.AddWithValue("@CorEscura", string.Format("{0},{1},{2}", corEscuraSelecionada.R, corEscuraSelecionada.G, corEscuraSelecionada.B));
                        cmd_update_cor.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa);
                        cmd_update_cor.ExecuteNonQuery();
                    }
                    conn.desconectar();

                    this.Controls.Remove(paleta);
                    paleta.Dispose();
                    paletaAberta = null;
                    botaoAtivo = null;
                };

                paleta.Controls.Add(corBox);

                // Each swatch takes 25 pixels plus a 6-pixel gap. Swatches start at x = 8, 39, …,
                // 225; the next x of 256 would end at 281, past the 260-pixel panel, so rows hold
                // eight swatches and AutoScroll reveals rows beyond the 160-pixel height.
                x += tamanho + 6;
                if (x + tamanho > paleta.Width)
                {
                    x = 8;
                    y += tamanho + 6;
                }
            }
        }

        private void btnCorPadrao_Click(object sender, EventArgs e)
        {

        }

        private void btnVendaEspera_Click_1(object sender, EventArgs e)
        {
            vendaEspera();
        }

        private void corPadrãoPDVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Definir cores originais (padrão)
            corEscuraSelecionada = Color.FromArgb(21, 100, 148);
            corClaraSelecionada = Color.FromArgb(104, 156, 185);

            // Atualizar visual dos menus (se tiver cores "padrão" definidas lá)
            corEscuraPDVToolStripMenuItem.BackColor = corEscuraSelecionada;
            corClaraPDVToolStripMenuItem.BackColor = corClaraSelecionada;

            // Aplicar o tema atual (redesenha com cores padrão)
            AplicarTemaPersonalizado(corEscuraSelecionada, corClaraSelecionada);

            // Atualizar no banco
            SqlCommand cmd_update_cor = new SqlCommand(@"
                    UPDATE Empresa 
                    SET 
                        CorClara = @CorClara,
                        CorEscura = @CorEscura
                    WHERE Codigo = @Codigo", conn.conectar());

            // Saved in the same "R,G,B" form that AjustaCor parses back.
            cmd_update_cor.Parameters.AddWithValue("@CorClara", string.Format("{0},{1},{2}", corClaraSelecionada.R, corClaraSelecionada.G, corClaraSelecionada.B));
            cmd_update_cor.Parameters.AddWithValue("@CorEscura", string.Format("{0},{1},{2}", corEscuraSelecionada.R, corEscuraSelecionada.G, corEscuraSelecionada.B));
            cmd_update_cor.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa);
            cmd_update_cor.ExecuteNonQuery();
            conn.desconectar();
        }

        private void corEscuraPDVToolStripMenuItem_Click(object sender, EventArgs e)

        {
            // The palette opens first, then AjustaCor reloads and reapplies the saved colours, so
            // the form shows the stored theme until a swatch is clicked.
            ExibirPaletaCores(corEscuraPDVToolStripMenuItem, true);
            AjustaCor();
        }

        private void corClaraPDVToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            ExibirPaletaCores(corClaraPDVToolStripMenuItem, false);
            AjustaCor();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container before the base Form disposes its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
