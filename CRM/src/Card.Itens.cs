/*
 * Handles the item and contact side of the card form. It adds and edits product and service lines
 * in two grids, resolves the customer typed in the name box, lists what that customer has bought,
 * creates agenda entries and opens a WhatsApp chat. Product and service lines share a two-mode
 * flow. Double-clicking a row copies it into the input boxes, shows an editing panel and locks the
 * grid; the next insert click writes the boxes back into the row whose first cell matches the item
 * label, instead of adding a row. Each database lookup first calls conn.desconectar, then builds a
 * parameterized SqlCommand on conn.conectar() and reads the result into text boxes or grid rows.
 * Totals are recomputed with atualizaTotais after inserts, edits and row removals.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using Principal;
using System.Linq;


namespace CRM
{
    public partial class Card : Form
    {
        /// <summary>
        /// Works in two modes chosen by panelAlterandoItem. In edit mode it overwrites an existing
        /// product row. Otherwise it validates the inputs, reads the product from the database and
        /// appends a new row. Product grid columns are: 0 item number, 1 code, 2 name, 3 unit, 4
        /// unit price, 5 quantity, 6 line total, 7 cost, 8 and 9 zero, 10 EAN.
        /// </summary>
        private void btnInserir_Click_1(object sender, EventArgs e)
        {
            // The panel is shown only by dgvProduto_DoubleClick_1, so a visible panel means a row
            // is being edited.
            if (panelAlterandoItem.Visible)
            {
                // The target row is found by the item number in column 0, not by its position in
                // the grid. If no row matches lblItem, nothing changes and the panel stays
                // visible.
                for (int i = 0; i < dgvProduto.Rows.Count; i++)
                {
                    if (dgvProduto.Rows[i].Cells[0].Value.ToString() == lblItem.Text)
                    {
                        // decimal.Parse uses the current culture. The value is then rewritten with
                        // N2, so a quantity of 2 is stored as two decimals in that culture's
                        // format.
                        decimal qtd = decimal.Parse(txbQuantidade.Text);
                        dgvProduto.Rows[i].Cells[1].Value = txbCodProduto.Text;
                        dgvProduto.Rows[i].Cells[2].Value = txbNomeProduto.Text;
                        // Column 3 (unit) is not touched in edit mode, so it keeps the value from
                        // the original insert.
                        dgvProduto.Rows[i].Cells[4].Value = txbPrecoVenda.Text;
                        dgvProduto.Rows[i].Cells[5].Value = qtd.ToString("N2");
                        dgvProduto.Rows[i].Cells[6].Value = txbPrecoVendaTotal.Text;

                        // Re-enables the two controls that the double-click handler disabled when
                        // editing began.
                        txbNomeProduto.Enabled = true;
                        dgvProduto.Enabled = true;
                        atualizaTotais();

                        txbCodProduto.Text = "";
                        txbQuantidade.Text = "";
                        txbPrecoVenda.Text = "";
                        txbNomeProduto.Text = "";
                        txbPrecoVendaTotal.Text = "";
                        txbBuscaProduto.Focus();

                        // Restoring the label and hiding the panel sends the next click back to
                        // add mode.
                        btnInserir.Text = "Inserir";
                        panelAlterandoItem.Visible = false;
                    }
                }
            }
            else
            {
                verificaDesconto();

                // controladordesconto is read right after verificaDesconto runs. When it is false,
                // the line is refused and focus returns to the unit price box.
                if (!controladordesconto)
                {
                    MessageBox.Show("Desconto não permitido, verifique!");
                    txbPrecoVenda.Focus();
                }
                else if (txbDescricaoCard.Text == "")
                {
                    MessageBox.Show("Descrição não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbDescricaoCard.Focus();
                }
                else if (txbDescricaoCard.Text == "")
                {
                    MessageBox.Show("Descrição não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbDescricaoCard.Focus();
                }
                else if (txbCodProduto.Text == "")
                {
                    MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCodProduto.Focus();
                }
                else
                {
                    // Only the exact text "0,00" is treated as a missing price at this step.
                    if (txbPrecoVenda.Text == "0,00")
                    {
                        MessageBox.Show("Valor não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeProduto.Text = "";
                        txbCodProduto.Focus();
                    }
                    else
                    {
                        string decimalpermitido = "";

                        // Closes the shared connection before a new command is built on a fresh
                        // conn.conectar().
                        conn.desconectar();

                        // Both conditions must hold for a row to come back: the product must be
                        // active ('S'), and it must have a price row for the current company. When
                        // no row comes back, nothing is added, but the inputs are still cleared
                        // and the totals recalculated below.
                        String query = "SELECT prd.Codigo, Descricao, Unidade, PermiteDecimal, EAN FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.Codigo = @CodProduto and Ativo = 'S' and pre.CodEmp = @CodEmp";
                        SqlCommand consulta = new SqlCommand(query, conn.conectar());
                        consulta.Parameters.AddWithValue("@CodProduto", txbCodProduto.Text);
                        consulta.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaCRM.ToString());
                        conn.conectar();

                        SqlDataReader reader = consulta.ExecuteReader();
                        if (reader.Read())
                        {
                            decimalpermitido = (reader["PermiteDecimal"]).ToString();

                            decimal qtdrecebe = decimal.Parse(txbQuantidade.Text);
                            // Example: with PermiteDecimal "N", a quantity of 1.5 gives 1.5 % 1 =
                            // 0.5, so it is refused. A quantity of 2.00 gives 0 and passes. Any
                            // other PermiteDecimal value accepts fractions.
                            if (decimalpermitido == "N" && qtdrecebe % 1 != 0)
                            {
                                MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                                txbNomeProduto.Focus();
                                conn.desconectar();
                                return;
                            }

                            decimal qtd = decimal.Parse(txbQuantidade.Text);
                            // qtdentrada accumulates the quantity of every line added here.
                            qtdentrada = qtdentrada + qtd;

                            // "N" blocks the line when stock is zero or below. "A" only warns then
                            // and still adds the line. Any other value adds the line without checking
                            // stock.
                            if (estoquenegativo == "N")
                            {
                                // The returned stock text is parsed as decimal. On this refusal
                                // the method returns before the input boxes are cleared, so the
                                // typed values stay for correction.
                                if (decimal.Parse(est.buscarEstoque(int.Parse(reader["Codigo"].ToString()), "")) <= 0)
                                {
                                    MessageBox.Show("Produto sem estoque, sistema configurado para não permitir venda, verifique!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    txbNomeProduto.Focus();
                                    return;
                                }
                            }
                            else if (estoquenegativo == "A" && decimal.Parse(est.buscarEstoque(int.Parse(reader["Codigo"].ToString()), "")) <= 0)
                            {
                                MessageBox.Show("AVISO: Estoque do produto: " + reader["Descricao"].ToString() + " zerado!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            String codigobarras = reader["EAN"].ToString();

                            // iten supplies the item number in column 0. The edit and cell-click
                            // handlers later use that number to find the row. precocusto fills the
                            // cost column.
                            dgvProduto.Rows.Add(iten, Convert.ToInt32(reader["Codigo"]), (reader["Descricao"]).ToString(), (reader["Unidade"]).ToString(), txbPrecoVenda.Text, qtd.ToString("N2"), txbPrecoVendaTotal.Text, precocusto, 0, 0, codigobarras);
                            dgvProduto.ClearSelection();

                            // Both counters advance by one for each line actually added.
                            itenrodape++;
                            iten++;

                            // Scrolls so the newly added last row is visible.
                            dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
                        }
                        // Runs whether or not the product was found, so the connection is closed
                        // before the inputs are reset.
                        conn.desconectar();

                        txbCodProduto.Text = "";
                        txbQuantidade.Text = "";
                        txbPrecoVenda.Text = "";
                        txbNomeProduto.Text = "";
                        txbPrecoVendaTotal.Text = "";
                        txbBuscaProduto.Focus();
                        atualizaTotais();
                    }
                }
            }
        }

        private void btnCancelaItemProduto_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enters product edit mode. It copies the selected row into the input boxes and stores the
        /// row's item number in lblItem. btnInserir_Click_1 uses that number to find the row again.
        /// </summary>
        private void dgvProduto_DoubleClick_1(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount > 0)
            {
                btnInserir.Text = "Alterar";
                panelAlterandoItem.Visible = true;

                lblItem.Text = dgvProduto.SelectedRows[0].Cells[0].Value.ToString();
                lblProdutoAlterando.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbCodProduto.Text = dgvProduto.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeProduto.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                txbQuantidade.Text = dgvProduto.SelectedRows[0].Cells[5].Value.ToString();
                txbPrecoVenda.Text = dgvProduto.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoVendaTotal.Text = dgvProduto.SelectedRows[0].Cells[6].Value.ToString();

                // Locks the name box and the grid so the selection cannot change while the row is
                // being edited. btnInserir_Click_1 unlocks both when the edit is saved.
                txbNomeProduto.Enabled = false;
                dgvProduto.Enabled = false;
                txbQuantidade.Focus();
            }
        }

        private void txbNomeServico_KeyDown_1(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter runs the same QuantidadeServico recalculation as leaving the box does, so
        /// either action updates the values.
        /// </summary>
        private void txbQuantidadeServico_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QuantidadeServico();
            }
        }

        /// <summary>
        /// Fills dgvProdutosConsumidos with every product the current customer has bought in the
        /// current company, with summed quantities, largest first. It runs only when the customer
        /// code is non-empty and not zero. The grid is cleared first, so repeated calls do not
        /// stack rows.
        /// </summary>
        void buscaProdutosConsumidos()
        {
            if (txbCodCliente.Text != "")
            {
                if (int.Parse(txbCodCliente.Text) != 0)
                {
                    dgvProdutosConsumidos.Rows.Clear();
                    conn.desconectar();

                    // Rows are grouped by both name and product code. A product sold under two
                    // different names therefore appears as two rows.
                    String query = "select d.CodProduto, NomeProduto, sum(Quantidade) as qtd from VendaD as d inner join VendaC as c on d.CodigoVendaC = c.Codigo inner join Cliente as cli on c.CodCliente = cli.Codigo where cli.Codigo = @CodCliente and c.CodEmp = @CodEmp group by NomeProduto, CodProduto order by qtd desc";
                    SqlCommand consulta = new SqlCommand(query, conn.conectar());
                    consulta.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                    consulta.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaCRM.ToString());
                    conn.conectar();

                    SqlDataReader reader = consulta.ExecuteReader();
                    while (reader.Read())
                    {
                        // The SUM result goes through its string form into decimal, then is shown
                        // with two decimals.
                        decimal qtd = decimal.Parse(reader["qtd"].ToString());
                        dgvProdutosConsumidos.Rows.Add((reader["CodProduto"]).ToString(), (reader["NomeProduto"]).ToString(), qtd.ToString("N2"));
                        dgvProdutosConsumidos.ClearSelection();
                    }
                }
            }
        }

        private void txbQuantidadeServico_Leave_1(object sender, EventArgs e)
        {
            QuantidadeServico();
        }

        /// <summary>
        /// The unit-price and total-price boxes each recalculate on Enter and on leaving the box,
        /// so whichever value was edited last drives the other.
        /// </summary>
        private void txbPrecoUnitarioServico_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                calculaPrecoUnitarioServico();
            }
        }

        private void txbPrecoUnitarioServico_Leave_1(object sender, EventArgs e)
        {
            calculaPrecoUnitarioServico();
        }

        private void txbPrecoTotalServico_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                calculaPrecoTotalServico();
            }
        }

        private void txbPrecoTotalServico_Leave_1(object sender, EventArgs e)
        {
            calculaPrecoTotalServico();
        }

        /// <summary>
        /// Mirrors the product insert for services, using panelItemServico as the edit-mode flag.
        /// Service grid columns are: 0 item number, 1 code, 2 name, 3 unit price, 4 quantity, 5
        /// total, 6 cost.
        /// </summary>
        private void btnInserirServico_Click_1(object sender, EventArgs e)
        {
            if (panelItemServico.Visible)
            {
                for (int i = 0; i < dgvServico.Rows.Count; i++)
                {
                    // Finds the row by the item number that dgvServico_DoubleClick_1 copied into
                    // lblItemServico. If nothing matches, nothing changes.
                    if (dgvServico.Rows[i].Cells[0].Value.ToString() == lblItemServico.Text)
                    {
                        decimal qtd = decimal.Parse(txbQuantidadeServico.Text);
                        dgvServico.Rows[i].Cells[1].Value = txbCodServico.Text;
                        dgvServico.Rows[i].Cells[2].Value = txbNomeServico.Text;
                        dgvServico.Rows[i].Cells[3].Value = txbPrecoUnitarioServico.Text;
                        dgvServico.Rows[i].Cells[4].Value = qtd.ToString("N2");
                        dgvServico.Rows[i].Cells[5].Value = txbPrecoTotalServico.Text;

                        txbNomeServico.Enabled = true;
                        dgvServico.Enabled = true;
                        atualizaTotais();

                        txbCodServico.Text = "";
                        txbQuantidadeServico.Text = "";
                        txbPrecoUnitarioServico.Text = "";
                        txbNomeServico.Text = "";
                        txbPrecoTotalServico.Text = "";
                        txbBuscaServico.Focus();

                        btnInserirServico.Text = "Inserir";
                        panelItemServico.Visible = false;
                    }
                }
            }

            else if (txbDescricaoCard.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbDescricaoCard.Focus();
                return;
            }

            else if (txbDescricaoCard.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbDescricaoCard.Focus();
                return;
            }

            else if (txbCodServico.Text == "")
            {
                MessageBox.Show("Serviço não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbCodServico.Focus();
            }
            else
            {
                // As with products, only the exact text "0,00" counts as a missing price. The code
                // box is cleared and focus goes to the name box.
                if (txbPrecoUnitarioServico.Text == "0,00")
                {
                    MessageBox.Show("Valor não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCodServico.Text = "";
                    txbNomeServico.Focus();
                }
                else
                {
                    decimal qtd = decimal.Parse(txbQuantidadeServico.Text);
                    // The name column is filled from campo.buscaCampoTabela("Descricao",
                    // "Servico", code) instead of the typed name. The cost column takes the same
                    // precocusto field that product lines use.
                    dgvServico.Rows.Add(itenservico, txbCodServico.Text, campo.buscaCampoTabela("Descricao", "Servico", txbCodServico.Text), txbPrecoUnitarioServico.Text, qtd.ToString("N2"), txbPrecoTotalServico.Text, precocusto);
                    dgvServico.ClearSelection();
                    dgvServico.FirstDisplayedScrollingRowIndex = dgvServico.RowCount - 1;

                    // itenservico numbers service lines separately from product lines.
                    itenservico++;

                    conn.desconectar();

                    txbCodServico.Text = "";
                    txbQuantidadeServico.Text = "";
                    txbPrecoUnitarioServico.Text = "";
                    txbNomeServico.Text = "";
                    txbPrecoTotalServico.Text = "";
                    txbBuscaServico.Focus();
                    atualizaTotais();

                }
            }
        }

        /// <summary>
        /// Enters service edit mode. It copies the selected row into the service boxes and locks
        /// the name box and grid until btnInserirServico_Click_1 saves the edit.
        /// </summary>
        private void dgvServico_DoubleClick_1(object sender, EventArgs e)
        {
            if (dgvServico.RowCount > 0)
            {
                btnInserirServico.Text = "Alterar";

                panelItemServico.Visible = true;

                lblItemServico.Text = dgvServico.SelectedRows[0].Cells[0].Value.ToString();
                lblServicoAlterando.Text = dgvServico.SelectedRows[0].Cells[2].Value.ToString();
                txbCodServico.Text = dgvServico.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeServico.Text = dgvServico.SelectedRows[0].Cells[2].Value.ToString();
                txbQuantidadeServico.Text = dgvServico.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoUnitarioServico.Text = dgvServico.SelectedRows[0].Cells[3].Value.ToString();
                txbPrecoTotalServico.Text = dgvServico.SelectedRows[0].Cells[5].Value.ToString();

                txbNomeServico.Enabled = false;
                dgvServico.Enabled = false;
                txbQuantidadeServico.Focus();
            }
        }

        /// <summary>
        /// Removes the service line whose item number equals linhaservico, which
        /// dgvServico_CellClick_1 records. The loop runs through every row, so if two rows share a
        /// number, the last one is removed. Example: clicking a row numbered 3 sets linhaservico to
        /// 3, and this removes the row whose column 0 reads "3".
        /// </summary>
        private void btnCancelaItemServico_Click_1(object sender, EventArgs e)
        {
            int indexSelecionado = -1;

            for (int i = 0; i < dgvServico.RowCount; i++)
            {
                if (dgvServico.Rows[i].Cells[0].Value.ToString() == Convert.ToString(linhaservico))
                {
                    indexSelecionado = dgvServico.Rows[i].Index;
                }
            }
            if (indexSelecionado == -1)
            {
                MessageBox.Show("Intem não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeServico.Focus();
            }
            else
            {
                dgvServico.ClearSelection();
                // Removing the row also fires dgvServico_RowsRemoved, which calls atualizaTotais
                // as well.
                dgvServico.Rows.RemoveAt(indexSelecionado);
                indexSelecionado = -1;
                atualizaTotais();
            }
        }

        private void dgvProduto_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            // Stores the item number from column 0 rather than the row index. Removal then matches
            // on that number, so it hits the same line even if rows have shifted.
            linhaproduto = int.Parse(dgvProduto.Rows[e.RowIndex].Cells[0].Value.ToString());
        }

        private void dgvServico_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            linhaservico = int.Parse(dgvServico.Rows[e.RowIndex].Cells[0].Value.ToString());
        }

        /// <summary>
        /// The button is refused on a finalized card and on an empty mobile number. Otherwise the
        /// number is reduced to digits, the action is logged and the card saved, and then the chat
        /// URI is launched.
        /// </summary>
        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            if (cardfinalizado)
            {
                MessageBox.Show("Não pode atualizar um card finalizado!", "Card", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (txbCelular.Text == "")
            {
                MessageBox.Show("Deve ser inserido o número do WhatsApp para iniciar uma conversa!");
                txbCelular.Focus();
            }
            else
            {
                string telefone = txbCelular.Text;

                // Example: "(12) 3456-7890" loses its dots, dashes, brackets, commas and spaces
                // and becomes "1234567890". Then "55" is put in front, giving "551234567890".
                telefone = telefone.Replace(".", "");
                telefone = telefone.Replace("-", "");
                telefone = telefone.Replace("(", "");
                telefone = telefone.Replace(")", "");
                telefone = telefone.Replace(",", "");
                telefone = telefone.Replace(" ", "");

                // The note is added and the card saved before the launch. The note therefore stays
                // even if opening the URI fails below.
                insereGridAnotacao(DateTime.Now, "Iniciou conversa pelo WhatsApp.");
                salvarCard();

                string numeroDestino = "55" + telefone;
                string link = "whatsapp://send?phone=" + numeroDestino;


                try
                {
                    // UseShellExecute = true lets the operating system open the URI with its
                    // registered protocol handler. Starting a URI as a plain process would fail.
                    // Any failure is caught and shown.
                    Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro ao abrir o WhatsApp Desktop: " + ex.Message);
                }
            }
        }

        private void cmbUsuario_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Colors a whole row from its status in column 4: cyan for AGENDADO, yellow for RESOLVIDO.
        /// The row is taken from dgvAgenda at the event's row index. Any other status leaves the
        /// row style as it is.
        /// </summary>
        private void dgvDetalhes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                if (e.ColumnIndex == 4 && e.Value.Equals("AGENDADO"))
                {
                    DataGridViewRow row = dgvAgenda.Rows[e.RowIndex];
                    row.DefaultCellStyle.BackColor = Color.Cyan;
                    row.DefaultCellStyle.ForeColor = Color.Black;
                }
                else if (e.ColumnIndex == 4 && e.Value.Equals("RESOLVIDO"))
                {
                    DataGridViewRow row = dgvAgenda.Rows[e.RowIndex];
                    row.DefaultCellStyle.BackColor = Color.Yellow;
                    row.DefaultCellStyle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Inserts date separators while typing. KeyPress fires before the typed character enters
        /// the box, and the "/" sent by SendKeys arrives after it. So when the text already has 1
        /// or 4 characters, the new digit lands first and a slash follows. Two digits then become
        /// "dd/", and two more become "dd/MM/". Because e.Handled is never set, other keys are
        /// still typed.
        /// </summary>
        private void txbDataAgendamento_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2'
                  || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5'
                  || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8'
                  || e.KeyChar == '9' || e.KeyChar == '.' || e.KeyChar == 8)
            {
                // Dots and backspace (char 8) pass through without adding a separator.
                if (e.KeyChar != '.' && e.KeyChar != 8)
                {
                    if (txbDataAgendamento.Text.Length == 1)
                    {
                        SendKeys.Send("/");
                    }

                    if (txbDataAgendamento.Text.Length == 4)
                    {
                        SendKeys.Send("/");
                    }
                }
            }
        }

        /// <summary>
        /// Validates description, date and hour, and refuses a finalized card. It then saves the
        /// card, inserts an Agenda row linked to the card code, logs a note, resets the inputs, and
        /// saves and reloads the card.
        /// </summary>
        private void btnInserirAgenda_Click(object sender, EventArgs e)
        {
            if (cardfinalizado)
            {
                MessageBox.Show("Não pode atualizar um card finalizado!", "Card", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (txbDescricao.Text == "")
                {
                    MessageBox.Show("Descrição Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbDescricao.Focus();
                }
                else if (txbDataAgendamento.Text == "")
                {
                    MessageBox.Show("Data Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbDataAgendamento.Focus();

                }
                else if (txbHoraAgendamento.Text == "  :")
                {
                    MessageBox.Show("Hora Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbHoraAgendamento.Focus();

                }
                else
                {
                    string data = txbDataAgendamento.Text;

                    // The date is parsed with the current culture and sent as yyyy-MM-dd. A date
                    // that cannot be parsed is reported here, before anything is saved.
                    DateTime dataConvertida;
                    if (!DateTime.TryParse(txbDataAgendamento.Text, out dataConvertida))
                    {
                        MessageBox.Show("Data inválida!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbDataAgendamento.Focus();
                        return;
                    }
                    // Parsed with the current culture and rewritten as yyyy-MM-dd, so the stored
                    // value does not depend on how the date was typed.
                    data = dataConvertida.ToString("yyyy-MM-dd");

                    salvarCard();

                    try
                    {
                        conn.desconectar();

                        conn.conectar();
                        // comando is a shared command object. Its parameters are cleared before it
                        // is filled, after it runs and in the catch, so values from another
                        // statement cannot carry over.
                        comando.CommandText = "INSERT INTO Agenda(Descricao, DataAgendamento, HoraAgendamento, CodCliente, NomeCliente, EmailCliente, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodEmp, Status, MostrouAviso, CodCRMC, Usuario) " +
                                               "VALUES (@Descricao, @DataAgendamento, @HoraAgendamento, @CodCliente, @NomeCliente, @EmailCliente, getdate(), @UsuarioUltimaGravacao, @CodEmp, @Status, 'N', @CodCRMC, @Usuario)";
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@Descricao", txbDescricao.Text);
                        comando.Parameters.AddWithValue("@DataAgendamento", data);
                        comando.Parameters.AddWithValue("@HoraAgendamento", txbHoraAgendamento.Text);
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@EmailCliente", txbEmail.Text);
                        // AddWithValue with a null value leaves the parameter unsupplied, so a
                        // null user is sent as DBNull.Value.
                        comando.Parameters.AddWithValue("@UsuarioUltimaGravacao", (object)Principal.parametros.usuarioCRM ?? DBNull.Value);
                        comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaCRM.ToString());
                        comando.Parameters.AddWithValue("@Status", cmbStatusAgenda.Text);
                        comando.Parameters.AddWithValue("@CodCRMC", txbCodigo.Text);
                        comando.Parameters.AddWithValue("@Usuario", cmbUsuarioAgenda.Text);
                        comando.ExecuteNonQuery();
                        comando.Parameters.Clear();
                        conn.desconectar();

                        // The note is inside the try, so it is logged only when the insert
                        // succeeds.
                        insereGridAnotacao(DateTime.Now, "Criou uma agenda no dia: " + txbDataAgendamento.Text + " às " + txbHoraAgendamento.Text + " com a descrição: " + txbDescricao.Text);

                    }
                    catch (Exception ex)
                    {
                        comando.Parameters.Clear();
                        MessageBox.Show("Não inseriu agenda, " + ex.Message);
                    }

                    // These resets run whether or not the insert succeeded. The status box returns
                    // to AGENDADO before the card is saved and reloaded with buscaCard.
                    txbDescricao.Text = "";
                    txbDataAgendamento.Text = "";
                    txbHoraAgendamento.Text = "";
                    cmbStatusAgenda.Text = "AGENDADO";
                    txbDescricao.Focus();
                    salvarCard();
                    buscaCard();
                }
            }
        }

        /// <summary>
        /// Double-clicking a non-empty agenda grid reloads the whole card through buscaCard.
        /// </summary>
        private void dgvAgenda_DoubleClick(object sender, EventArgs e)
        {
            if (dgvAgenda.RowCount > 0)
            {
                buscaCard();
            }
        }

        /// <summary>
        /// Checks, in order, that the card is not finalized and that email, subject and message are
        /// filled. Focus goes to the first blank field.
        /// </summary>
        private void btnEnviarEmail_Click(object sender, EventArgs e)
        {
            if (cardfinalizado)
            {
                MessageBox.Show("Não pode atualizar um card finalizado!", "Card", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (txbEmail.Text == "")
                {
                    MessageBox.Show("Email não pode ficar em branco!");
                    txbEmail.Focus();
                }
                else if (txbAssunto.Text == "")
                {
                    MessageBox.Show("Assunto não pode ficar em branco!");
                    txbAssunto.Focus();
                }
                else if (txbMensagemEmail.Text == "")
                {
                    MessageBox.Show("Mensagem não pode ficar em branco!");
                    txbMensagemEmail.Focus();
                }

            }
        }

        /// <summary>
        /// Any removal from either grid, including rows deleted directly by the user, recalculates
        /// the totals.
        /// </summary>
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        private void dgvServico_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        /// <summary>
        /// Resolves the customer typed in the name box. If the box is blank, the customer fields
        /// are cleared. If the text starts with a digit, it is treated as a customer code.
        /// Otherwise it is searched as part of a name. One name match is taken directly; several
        /// open PesquisaCliente. Once a non-zero code is set, contact details and purchase history
        /// are loaded.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                txbCodigo.Enabled = false;

                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    txbEmail.Text = "";
                    txbTelefone.Text = "";
                    txbCelular.Text = "";

                    return;
                }

                // Only the first character is checked. If the code lookup finds no row,
                // linha.Read() returns false and reading linha[0] throws; the catch below reports
                // "not found" and clears both boxes.
                if (char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {

                        conn.desconectar();

                        string query = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @Codigo and TipoCliente = 'NORMAL'";
                        SqlCommand consulta = new SqlCommand(query, conn.conectar());
                        consulta.Parameters.AddWithValue("@Codigo", txbNomeCliente.Text);
                        conn.conectar();

                        using (IDataReader linha = consulta.ExecuteReader())
                        {

                            // Get the first row:
                            linha.Read();
                            txbCodCliente.Text = linha[0].ToString();
                            txbNomeCliente.Text = linha[1].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Focus();
                        return;
                    }

                }
                else
                {

                    conn.desconectar();
                    // Aqui eu busco pelo nome ou parte do nome
                    string query = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and nome like @Nome and TipoCliente = 'NORMAL'";
                    SqlCommand consulta = new SqlCommand(query, conn.conectar());
                    // The surrounding % signs make this a substring match anywhere in the name.
                    consulta.Parameters.AddWithValue("@Nome", "%" + txbNomeCliente.Text + "%");
                    conn.conectar();

                    SqlDataReader reader = consulta.ExecuteReader();

                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    else
                    {
                        int cont = 0;
                        int codigoCliente = 0;
                        String nomeCliente = "";
                        // Reads every row to count them. When there is exactly one, the values
                        // left from the last row are that customer.
                        while (reader.Read())
                        {
                            codigoCliente = Convert.ToInt32(reader[0].ToString());
                            nomeCliente = reader[1].ToString();
                            cont++;
                        }

                        // HasRows already guarantees at least one row, so reaching here means two
                        // or more matches. Example: a partial name matching three customers opens
                        // the search dialog.
                        if (cont != 1)
                        {
                            conn.desconectar();
                            // parametros.codigo is reset to 0 before the dialog and read after it,
                            // together with parametros.pesquisa. If the dialog closes without a
                            // choice, the code stays 0 and focus returns to the name box.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeCliente.Text;

                            PesquisaCliente frm = new PesquisaCliente(false, false);
                            frm.ShowDialog();

                            if (parametros.codigo > 0)
                            {
                                txbNomeCliente.Text = parametros.pesquisa;
                                txbCodCliente.Text = parametros.codigo.ToString();
                            }
                            else
                                txbNomeCliente.Focus();
                        }
                        else
                        {
                            txbNomeCliente.Text = nomeCliente;
                            txbCodCliente.Text = codigoCliente.ToString();
                        }
                    }
                }

                conn.desconectar();

                // Contact details are loaded only when a non-zero customer code was resolved
                // above.
                if (txbCodCliente.Text != "")
                {
                    if (int.Parse(txbCodCliente.Text) != 0)
                    {
                        conn.desconectar();
                        string query = "SELECT Email, Telefone, Celular from Cliente WHERE codigo = @Codigo";
                        SqlCommand consulta = new SqlCommand(query, conn.conectar());
                        consulta.Parameters.AddWithValue("@Codigo", txbCodCliente.Text);
                        conn.conectar();

                        using (IDataReader linha = consulta.ExecuteReader())
                        {

                            // Get the first row:
                            linha.Read();
                            txbEmail.Text = linha["Email"].ToString();
                            txbTelefone.Text = linha["Telefone"].ToString();
                            txbCelular.Text = linha["Celular"].ToString();

                        }

                        // Refreshes the purchase-history grid for the customer that was just
                        // resolved.
                        buscaProdutosConsumidos();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {
        }

        private void txbNomeServico_Leave(object sender, EventArgs e)
        {
        }
    }
}
