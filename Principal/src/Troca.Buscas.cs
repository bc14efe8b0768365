/*
 * Runs part of a product-exchange form that uses two grids: dgvProduto holds the returned items,
 * whose totals feed the "Devolução" figures, and dgvProdutoVenda holds the items sold in the
 * exchange. Handlers add or edit sale rows, look up products for the return side, and resolve a
 * customer and a seller typed by code or by name. Each grid change goes through atualizaTotais,
 * which sums both grids and shows whether the customer owes money or is owed it. Search dialogs
 * get and return their result through the shared parametros fields, where a codigo of 0 means
 * nothing was chosen. An edit begins with a double-click that fills the inputs and locks the grid,
 * and ends with the insert button writing the values back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Principal.Classes;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace Principal
{
    public partial class Troca : Form
    {
        /// <summary>
        /// Works in two modes. When the edit panel is visible, it writes the inputs back into the
        /// sale row picked by dgvProdutoVenda_DoubleClick. Otherwise it checks the input, loads the
        /// product for the current company, applies the decimal-quantity and stock rules, and
        /// appends a new row. Both paths clear the inputs and return focus to the product search
        /// box.
        /// </summary>
        private void btnInserirVenda_Click(object sender, EventArgs e)
        {
            // Edit mode, switched on by dgvProdutoVenda_DoubleClick, which also disabled the grid
            // and the name box.
            if (panelAletandoItemVenda.Visible == true)
            {
                for (int d = 0; d < dgvProdutoVenda.Rows.Count; d++)
                {
                    // Rows are matched by the text in column 0 (the item number) against
                    // lblItemVenda, which the double-click copied from the same cell. If no row
                    // matches, nothing is written and the panel stays visible.
                    if (dgvProdutoVenda.Rows[d].Cells[0].Value.ToString() == lblItemVenda.Text)
                    {

                        // Parsed with the current culture. A blank or non-numeric quantity throws
                        // here, and this handler has no catch for it.
                        decimal qtcadastada = decimal.Parse(txbQuantidadeVenda.Text);


                        dgvProdutoVenda.Rows[d].Cells[1].Value = txbCodProdutoVenda.Text;
                        dgvProdutoVenda.Rows[d].Cells[2].Value = txbNomeProdutoVenda.Text;
                        dgvProdutoVenda.Rows[d].Cells[4].Value = txbPrecoUnitarioVenda.Text;
                        // The edited quantity is stored with two decimals, so "3" becomes "3,00"
                        // under a comma-decimal culture. The add path at the end of this method
                        // stores the quantity exactly as typed.
                        dgvProdutoVenda.Rows[d].Cells[5].Value = qtcadastada.ToString("N2");
                        dgvProdutoVenda.Rows[d].Cells[6].Value = txbPrecoTotalVenda.Text;

                        // Re-enables the controls that the double-click disabled, so the user can
                        // select a different row again.
                        txbNomeProdutoVenda.Enabled = true;
                        dgvProdutoVenda.Enabled = true;

                        // atualizaTotais reads the grid cells, so it has to run after the writes
                        // above to pick up the edited values.
                        atualizaTotais();

                        txbCodProdutoVenda.Text = "";
                        txbQuantidadeVenda.Text = "";
                        txbPrecoUnitarioVenda.Text = "";
                        txbNomeProdutoVenda.Text = "";
                        txbPrecoTotalVenda.Text = "";


                        txbBuscaProdutoVenda.Focus();

                        // Turns the button label back and hides the panel, which returns the next
                        // click to add mode.
                        btnInserirVenda.Text = "Inserir";
                        panelAletandoItemVenda.Visible = false;


                    }


                }
            }

            else if (txbCodProdutoVenda.Text == "")
            {
                // No product code has been resolved yet, so the product lookup further down has
                // nothing to search for.
                MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodProdutoVenda.Focus();
            }
            else
            {
                // controladordesconto is read right after this call, so the call must come first
                // for the flag to match the current input.
                verificaDescontoVenda();
                if (controladordesconto == false)
                {
                    MessageBox.Show("Desconto não permitido, verifique!");
                    txbPrecoVenda.Focus();
                }
                else if (txbPrecoUnitarioVenda.Text == "0,00")
                {
                    MessageBox.Show("Valor não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbNomeProdutoVenda.Text = "";
                    txbCodProdutoVenda.Focus();
                }
                else
                {
                    // Every query in this file follows the same pattern: conn.desconectar, then
                    // conn.conectar passed to the command, then conn.conectar called again before
                    // executing.
                    conn.desconectar();
                    string pern = "";
                    // Price columns come back with '.' replaced by ','. Only active products that
                    // have a price row for the current company are returned. If no row is found,
                    // the code skips straight to clearing the inputs without a message.
                    string sqln = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, PermiteDecimal FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.Codigo = @codproduto and Ativo = 'S' and pre.CodEmp = @codemp";

                    SqlCommand cmdn = new SqlCommand(sqln, conn.conectar());
                    cmdn.Parameters.AddWithValue("@codproduto", txbCodProdutoVenda.Text);
                    cmdn.Parameters.AddWithValue("@codemp", codigoempresa.ToString());
                    conn.conectar();
                    SqlDataReader rdn = cmdn.ExecuteReader();

                    if (rdn.Read())
                    {
                        pern = rdn["PermiteDecimal"].ToString();


                        decimal decv = decimal.Parse(txbQuantidadeVenda.Text);

                        // When PermiteDecimal is "N", fractional quantities are rejected. For
                        // example, 2.5 % 1 = 0.5 blocks the entry, while 3 % 1 = 0 lets it
                        // through.
                        if (pern == "N")
                        {
                            if (decv % 1 != 0)
                            {
                                MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                                txbNomeProduto.Focus();
                                conn.desconectar();
                                return;
                            }
                        }

                        decimal qtd = decimal.Parse(txbQuantidadeVenda.Text);
                        decimal vlrun = decimal.Parse(txbPrecoUnitarioVenda.Text);
                        // The line total is taken from txbPrecoTotalVenda as it stands. It is not
                        // recomputed from quantity × unit price here.
                        decimal vlrtot = decimal.Parse(txbPrecoTotalVenda.Text);

                        // estoquenegativo sets the stock policy. "N" blocks a sale when stock is ≤
                        // 0, "A" only warns and goes on, and any other value skips the stock
                        // check.
                        if (estoquenegativo == "N")
                        {
                            if (decimal.Parse(est.buscarEstoque(Convert.ToInt32(rdn["Codigo"]), "")) <= 0)
                            {
                                MessageBox.Show("Produto: " + rdn["Descricao"].ToString() + " não possui estoque, sistema configurado para não permitir a venda desse produto, verifique!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txbNomeProdutoVenda.Focus();

                                // This early return leaves the inputs filled and skips the
                                // clearing steps below.
                                return;
                            }

                        }
                        else if (estoquenegativo == "A")
                        {
                            if (decimal.Parse(est.buscarEstoque(Convert.ToInt32(rdn["Codigo"]), "")) <= 0)
                                MessageBox.Show("AVISO: Estoque do produto: " + rdn["Descricao"].ToString() + " zerado!", "Estoque", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Running totals kept in fields, separate from the label totals that
                        // atualizaTotais rebuilds from the grids.
                        valortotalvenda =  vlrtot + valortotalvenda;
                        qtdvenda = qtd + qtdvenda;
                        // Sets the column layout that the rest of the file relies on: 0 item
                        // number, 1 code, 2 description, 3 unit, 4 unit price, 5 quantity, 6
                        // total, 7 the precocusto field as it stands. The double-click handler and
                        // atualizaTotais read these indexes.
                        dgvProdutoVenda.Rows.Add(itenvenda, Convert.ToInt32(rdn["Codigo"]), rdn["Descricao"].ToString(), rdn["Unidade"].ToString(), vlrun.ToString("N2"), txbQuantidadeVenda.Text, vlrtot.ToString("N2"), precocusto);
                        dgvProdutoVenda.ClearSelection();
                        // Incrementing itenvenda gives the next row a new item number, which edit
                        // mode uses to find the row again.
                        itenrodape++;
                        itenvenda++;

                        // Scrolls the grid so the row just added is visible.
                        this.dgvProdutoVenda.FirstDisplayedScrollingRowIndex = dgvProdutoVenda.RowCount - 1;

                        atualizaTotais();

                    }
                    // Reached whether or not the product was found, so the inputs are cleared in
                    // both cases.
                    conn.desconectar();
                    txbCodProdutoVenda.Text = "";
                    txbQuantidadeVenda.Text = "";
                    txbPrecoUnitarioVenda.Text = "";
                    txbNomeProdutoVenda.Text = "";
                    txbPrecoTotalVenda.Text = "";

                    txbBuscaProdutoVenda.Focus();
                }
            }
        }

        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gravaTroca();
        }

        /// <summary>
        /// Rebuilds all four total labels from the grid cells and then compares the two money
        /// totals. For example, 50,00 returned against 80,00 sold shows "Débito: " 30,00. 100,00
        /// returned against 80,00 sold shows "Devolução: " 20,00. Equal totals show 0,00.
        /// </summary>
        private void atualizaTotais()
        {



            // Column 6 holds the line total and column 5 the quantity. A null cell, such as one in
            // an empty row, counts as 0. String cells are converted with the current culture.
            lblValorTotalDevolucao.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            lblValorTotalVenda.Text = dgvProdutoVenda.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");

            lblQntEntrada.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
            lblQuantidadeVenda.Text = dgvProdutoVenda.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");

            // The totals are parsed back from the formatted labels. decimal.Parse accepts the
            // group separators that "N2" adds, so a value like "1.234,56" round-trips under a
            // comma-decimal culture.
            decimal dev = decimal.Parse(lblValorTotalDevolucao.Text);
            decimal vlr = decimal.Parse(lblValorTotalVenda.Text);

            if(dev < vlr)
            {
                decimal result = vlr - dev;
                lblResultado.Text = result.ToString("N2");
                lblDecricaoResultado.Text = "Débito: ";
            }
            else if(dev > vlr)
            {
                decimal result = dev - vlr;
                lblResultado.Text = result.ToString("N2");
                lblDecricaoResultado.Text = "Devolução: ";
            }
            else
            {
                lblResultado.Text = "0,00";
                lblDecricaoResultado.Text = "Resultado: ";
            }

        }

        private void btnCancelaItemVenda_Click(object sender, EventArgs e)
        {
            CancelaItenVenda();

        }

        /// <summary>
        /// Starts editing a returned item: it copies the selected row into the input boxes and
        /// disables the grid and the name box so the selection cannot change mid-edit. It reads
        /// SelectedRows[0], so a row must be selected, not just present.
        /// </summary>
        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {
            if (dgvProduto.RowCount > 0)
            {
                btnInserir.Text = "Alterar";

                panelAlterandoItem.Visible = true;

                // The item number in column 0 identifies which row the edit belongs to.
                lblItem.Text = dgvProduto.SelectedRows[0].Cells[0].Value.ToString();

                lblProdutoAlterando.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();


                txbCodProduto.Text = dgvProduto.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeProduto.Text = dgvProduto.SelectedRows[0].Cells[2].Value.ToString();
                // Column 5 is the quantity and column 4 the unit price. These follow the layout
                // used when rows are added.
                txbQuantidade.Text = dgvProduto.SelectedRows[0].Cells[5].Value.ToString();
                txbPrecoVenda.Text = dgvProduto.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoVendaTotal.Text = dgvProduto.SelectedRows[0].Cells[6].Value.ToString();



                txbNomeProduto.Enabled = false;
                dgvProduto.Enabled = false;



                txbQuantidade.Focus();



            }
        }

        /// <summary>
        /// Counterpart for the sale grid. It switches btnInserirVenda into its edit branch, which
        /// finds the row again through lblItemVenda and writes the inputs back.
        /// </summary>
        private void dgvProdutoVenda_DoubleClick(object sender, EventArgs e)
        {
            if (dgvProdutoVenda.RowCount > 0)
            {
                btnInserirVenda.Text = "Alterar";

                panelAletandoItemVenda.Visible = true;

                // btnInserirVenda compares this text against column 0 to find the row to update.
                lblItemVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[0].Value.ToString();

                lblProdutoAlterandoVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[2].Value.ToString();


                txbCodProdutoVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[1].Value.ToString();
                txbNomeProdutoVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[2].Value.ToString();
                txbQuantidadeVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[5].Value.ToString();
                txbPrecoUnitarioVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[4].Value.ToString();
                txbPrecoTotalVenda.Text = dgvProdutoVenda.SelectedRows[0].Cells[6].Value.ToString();



                txbNomeProdutoVenda.Enabled = false;
                dgvProdutoVenda.Enabled = false;



                txbQuantidadeVenda.Focus();
            }
        }

        /// <summary>
        /// Keeps the total labels in step with the grid when rows are deleted.
        /// </summary>
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        private void dgvProdutoVenda_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        /// <summary>
        /// Needs both an exchange code and a resolved customer code before calling
        /// impressaocrediario with the exchange code.
        /// </summary>
        private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {


            if (txbCodigo.Text == "" || txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Pesquise um Orçamento para imprimir!");
                txbCodigo.Focus();
                return;
            }


            impressaocrediario("0", txbCodigo.Text, 0);

        }

        /// <summary>
        /// Colors column 5 only when its value is exactly "ABERTO" (red) or "PAGO" (blue). Any
        /// other value keeps the default style.
        /// </summary>
        private void dgvPagamentos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && e.ColumnIndex == 5 && e.Value.Equals("ABERTO"))
            {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;

            }
            else if (e.Value != null && e.ColumnIndex == 5 && e.Value.Equals("PAGO"))
            {
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Resolves the customer typed in txbFornecedor. Text starting with a digit is an exact
        /// code lookup. Any other text is a name search: no rows shows a message, one row fills in
        /// directly, and several open PesquisaCliente. Only active customers of type NORMAL match.
        /// Once a code is set, buscaDadosCliente loads the rest of the customer's data.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                // txbCodigo is disabled each time this box loses focus, even when the box is
                // empty.
                txbCodigo.Enabled = false;
                if (txbFornecedor.Text == "")
                {

                    txbCodFornecedor.Text = "";

                    return;
                }
                else if (Char.IsDigit(txbFornecedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                        conn.conectar();


                        using (IDataReader rd = cmd.ExecuteReader())
                        {
                            // The result of Read is ignored. When no row exists, reading rd[0]
                            // throws, and the catch below turns that into the "not found" message.
                            rd.Read();

                            txbCodFornecedor.Text = rd[0].ToString();
                            txbFornecedor.Text = rd[1].ToString();
                        }
                    }
                    catch (Exception)
                    {

                        txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();
                    }

                }
                else
                {

                    conn.desconectar();

                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and nome like @nome and TipoCliente = 'NORMAL'";

                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    // Wildcards on both sides, so "ana" also matches a name like "Mariana".
                    cmd.Parameters.AddWithValue("@nome", "%" + txbFornecedor.Text + "%");
                    conn.conectar();


                    SqlDataReader rd = cmd.ExecuteReader();

                    if (rd.HasRows != true)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Text = "";
                        txbCodFornecedor.Text = "";
                        conn.desconectar();
                        txbFornecedor.Focus();
                        return;
                    }

                    int r = 0;
                    int cod = 0;
                    string nome = "";

                    // Counts the rows and keeps the last one's values. Those values are only used
                    // when the count is exactly 1.
                    while (rd.Read())
                    {

                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();

                        r = r + 1;
                    }

                    if (r == 1)
                    {

                        txbFornecedor.Text = nome;
                        txbCodFornecedor.Text = cod.ToString();
                    }
                    else
                    {

                        conn.desconectar();

                        // codigo is reset to 0 so that only a value written during the dialog
                        // makes the check after it succeed. pesquisa carries the typed text in and
                        // the chosen name back out.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbFornecedor.Text;


                        PesquisaCliente pq = new PesquisaCliente(false);
                        pq.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbFornecedor.Text = parametros.pesquisa;
                            txbCodFornecedor.Text = parametros.codigo + "";

                        }
                        else
                        {
                            txbCodFornecedor.Text = "";
                            txbFornecedor.Focus();
                        }
                    }
                }

                conn.desconectar();

                // buscaDadosCliente runs only when a code was resolved by one of the paths above.
                if (txbCodFornecedor.Text != "")
                buscaDadosCliente(int.Parse(txbCodFornecedor.Text));


                
            }

            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same resolution flow as the customer lookup, but against Vendedor with no type filter
        /// and PesquisaVendedor as the picker. It loads no extra data afterwards.
        /// </summary>
        private void txbNomeVendedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeVendedor.Text == "")
                {

                    txbCodVendedor.Text = "";

                    return;
                }
                else if (Char.IsDigit(txbNomeVendedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String sql = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and codigo = @codigo";

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeVendedor.Text);
                        conn.conectar();


                        using (IDataReader rd = cmd.ExecuteReader())
                        {
                            rd.Read();

                            txbCodVendedor.Text = rd[0].ToString();
                            txbNomeVendedor.Text = rd[1].ToString();
                        }
                    }
                    catch (Exception)
                    {

                        txbNomeVendedor.Focus();
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeVendedor.Focus();
                    }

                }
                else
                {

                    conn.desconectar();

                    string sql = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and nome like @nome ";

                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", "%" + txbNomeVendedor.Text + "%");
                    conn.conectar();


                    SqlDataReader rd = cmd.ExecuteReader();

                    if (rd.HasRows != true)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        conn.desconectar();
                        txbNomeVendedor.Focus();
                        return;
                    }

                    int r = 0;
                    int cod = 0;
                    string nome = "";

                    while (rd.Read())
                    {

                        cod = Convert.ToInt32(rd[0].ToString());
                        nome = rd[1].ToString();

                        r = r + 1;

                    }

                    if (r == 1)
                    {

                        txbNomeVendedor.Text = nome;
                        txbCodVendedor.Text = cod.ToString();
                    }
                    else
                    {

                        conn.desconectar();

                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeVendedor.Text;


                        PesquisaVendedor pq = new PesquisaVendedor();
                        pq.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbNomeVendedor.Text = parametros.pesquisa;
                            txbCodVendedor.Text = parametros.codigo + "";

                        }
                        else
                        {
                            txbCodVendedor.Text = "";
                            txbNomeVendedor.Focus();
                        }

                    }
                }

                conn.desconectar();
            }


            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {

        }

        private void txbNomeProdutoVenda_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaving the exchange-code box starts BuscaTroca with whatever was typed.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            BuscaTroca();
        }

        /// <summary>
        /// On Enter, looks up a product for the return side. Digits mean a product code or EAN. A
        /// leading "/" means a manufacturer code. Anything else is searched by description. A hit
        /// fills the code, name, price and total boxes, sets the quantity to 1, and updates the
        /// fields precocusto and precovendadigitado.
        /// </summary>
        private void txbBuscaProdutoDevolucao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string prcm = "";
                try
                {                    
                    // precocusto is reset on each Enter, so a failed lookup leaves 0 rather than
                    // the previous product's cost.
                    precocusto = new decimal();
                    if (txbBuscaProdutoDevolucao.Text == "")
                    {

                        txbCodProduto.Text = "";
                        txbPrecoVenda.Text = "0,00";
                        txbPrecoVendaTotal.Text = "0,00";

                        return;
                    }

                    int codbarraprod = 0;
                    string descricaoprod = "";
                    decimal precovendaprod = new decimal();
                    decimal precocustoprod = new decimal();

                    if (Char.IsDigit(txbBuscaProdutoDevolucao.Text[0]))
                    {

                        try
                        {

                            // TryParse leaves 0 when the text does not fit an int, as with a
                            // 13-digit barcode, which is larger than 2147483647. A nonzero result
                            // from buscaProdutoEAN then replaces the parsed value.
                            int.TryParse(txbBuscaProdutoDevolucao.Text, out codbarraprod);
                            int codprod = buscaProd.buscaProdutoEAN(txbBuscaProdutoDevolucao.Text);

                            if(codprod != 0)
                            {
                                codbarraprod = codprod;
                            }

                            conn.desconectar();
                            // Column order here is 0 code, 1 description, 2 cost, 3 sale price.
                            // The price columns have '.' turned into ',' to match the comma
                            // decimals the form parses.
                            String sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM, REPLACE(PrecoVendaPrazo, '.', ',')as PrecoVendaPrazo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = '" + codbarraprod.ToString() + "' and Ativo = 'S' and pre.CodEmp = '" + codigoempresa + "'";

                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            conn.conectar();


                            using (IDataReader rd = cmd.ExecuteReader())
                            {
                                // If no row is returned, reading rd[0] throws. The catch below
                                // shows "not found" and returns, which skips clearing the search
                                // box.
                                rd.Read();

                                codbarraprod = int.Parse(rd[0].ToString());
                                descricaoprod = rd[1].ToString();                                
                                precovendaprod = decimal.Parse(rd[3].ToString());
                                precovendadigitado = decimal.Parse(rd[3].ToString());
                                precocustoprod = decimal.Parse(rd[2].ToString());

                                txbQuantidade.Text = "1";
                            }
                        }
                        catch (Exception)
                        {

                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbBuscaProdutoDevolucao.Focus();
                            return;
                        }


                        // A nonzero promotional price replaces both the sale price and the cost.
                        // buscaPrecoPromocao is called once for the check and once for each value.
                        VerificaPrecoPromocaoProduto verifica = new VerificaPrecoPromocaoProduto();
                        if (verifica.buscaPrecoPromocao(codbarraprod, codigoempresa) != 0.00M)
                        {

                            precovendaprod = verifica.buscaPrecoPromocao(codbarraprod, codigoempresa);
                            precocustoprod = verifica.buscaPrecoPromocao(codbarraprod, codigoempresa);
                            prcm = "S";

                        }

                        txbNomeProduto.Text = descricaoprod;
                        txbCodProduto.Text = codbarraprod.ToString();
                        txbPrecoVenda.Text = precovendaprod.ToString("N2");
                        // precovendadigitado is kept equal to the price shown in txbPrecoVenda.
                        precovendadigitado = precovendaprod;
                        txbPrecoVendaTotal.Text = precovendaprod.ToString("N2");
                        precocusto = precocustoprod;
                        txbQuantidade.Text = "1";

                    }
                    else if (txbBuscaProdutoDevolucao.Text.ToCharArray()[0].ToString() == "/")
                    {
                        string bscprod = txbBuscaProdutoDevolucao.Text;
                        bscprod = bscprod.Remove(0, 1);
                        conn.desconectar();

                        // "top 3" caps the result, so r ends at 1, 2 or 3. Any count above 1 opens
                        // the picker.
                        string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE CodFabricante = @codfabricante and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa + "' ";

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codfabricante", bscprod);
                        conn.conectar();

                        SqlDataReader rd = cmd.ExecuteReader();

                        if (rd.HasRows != true)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            conn.desconectar();
                            txbNomeProduto.Focus();
                            return;
                        }

                        int r = 0, cod = 0;
                        string desc = "", precocus = "", precove = "";

                        while (rd.Read())
                        {
                            cod = Convert.ToInt32(rd[0].ToString());
                            desc = rd[1].ToString();
                            precocus = rd[2].ToString();
                            precove = rd[3].ToString();
                            // Overwritten on each row read. The value that sticks is set in the
                            // one-row branch or from the picker's result.
                            precovendadigitado = decimal.Parse(rd[3].ToString());

                            r = r + 1;

                        }

                        if (r == 1)
                        {

                            txbNomeProduto.Text = desc;
                            txbCodProduto.Text = cod.ToString();
                            txbPrecoVenda.Text = precove;
                            precovendadigitado = decimal.Parse(precove);
                            txbPrecoVendaTotal.Text = precove;
                            precocusto = decimal.Parse(precocus);
                            txbQuantidade.Text = "1";
                        }
                        else
                        {

                            conn.desconectar();

                            parametros.codigo = 0;
                            parametros.pesquisa = bscprod;


                            // The picker is opened with true here and with false in the
                            // description path. On return, parametros holds the chosen code,
                            // description, sale price and cost.
                            PesquisaProduto pq = new PesquisaProduto(parametros.CodEmpresa, true);
                            pq.ShowDialog();

                            if (parametros.codigo != 0)
                            {

                                VerificaPrecoPromocaoProduto verifica = new VerificaPrecoPromocaoProduto();
                                if (verifica.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0.00M)
                                {

                                    // Promotional prices are formatted "N2" here, while the
                                    // description path uses plain ToString. Either way the text is
                                    // parsed back into precovendadigitado and precocusto.
                                    parametros.precovendanota = verifica.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString("N2");
                                    parametros.precocusto = verifica.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString("N2");

                                    prcm = "S";

                                }

                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo + "";
                                txbPrecoVenda.Text = parametros.precovendanota;
                                txbPrecoVendaTotal.Text = parametros.precovendanota;
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                precocusto = decimal.Parse(parametros.precocusto);
                                txbQuantidade.Text = "1";

                                // Sends Tab, or Shift+Tab when Shift was held with Enter, to move
                                // focus on after a selection made in the picker.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                            {
                                txbBuscaProdutoDevolucao.Focus();

                            }
                        }

                    }
                    else
                    {
                        conn.desconectar();

                        // Description search with wildcards on both sides, capped at three rows
                        // like the manufacturer-code path.
                        string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM,  REPLACE(PrecoVendaPrazo, '.', ',')as PrecoVendaPrazo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like @descricao and Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa + "'";

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@descricao", "%" + txbBuscaProdutoDevolucao.Text + "%");
                        conn.conectar();

                        SqlDataReader rd = cmd.ExecuteReader();

                        if (rd.HasRows != true)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            conn.desconectar();
                            txbNomeProduto.Focus();
                            return;
                        }

                        int r = 0, cod = 0;
                        string desc = "", precocus = "", precove = "";

                        while (rd.Read())
                        {
                            cod = Convert.ToInt32(rd[0].ToString());
                            desc = rd[1].ToString();
                            precocus = rd[2].ToString();
                            precove = rd[3].ToString();
                            precovendadigitado = decimal.Parse(rd[3].ToString());

                            r = r + 1;

                        }
                        if (r == 1)
                        {

                            txbNomeProduto.Text = desc;
                            txbCodProduto.Text = cod.ToString();
                            txbPrecoVenda.Text = precove;
                            txbPrecoVendaTotal.Text = precove;
                            precovendadigitado = decimal.Parse(precove);
                            precocusto = decimal.Parse(precocus);
                            txbQuantidade.Text = "1";


                        }
                        else
                        {

                            conn.desconectar();

                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaProdutoDevolucao.Text;


                            PesquisaProduto pq = new PesquisaProduto(parametros.CodEmpresa, false);
                            pq.ShowDialog();

                            if (parametros.codigo != 0)
                            {

                                VerificaPrecoPromocaoProduto verifica = new VerificaPrecoPromocaoProduto();
                                if (verifica.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa) != 0.00M)
                                {

                                    parametros.precovendanota = verifica.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();
                                    parametros.precocusto = verifica.buscaPrecoPromocao(parametros.codigo, parametros.CodEmpresa).ToString();

                                    prcm = "S";

                                }

                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo + "";
                                txbPrecoVenda.Text = parametros.precovendanota;
                                precovendadigitado = decimal.Parse(parametros.precovendanota);
                                txbPrecoVendaTotal.Text = parametros.precovendanota;
                                precocusto = decimal.Parse(parametros.precocusto);
                                txbQuantidade.Text = "1";

                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                            {
                                txbBuscaProdutoDevolucao.Focus();

                            }
                        }

                    }


                    // Normal exit. The not-found branches above call conn.desconectar themselves
                    // before returning.
                    conn.desconectar();
                }
                catch (Exception erro)
                {
                    // Any other failure, such as a price that will not parse, shows the exception
                    // message and leaves the inputs as they were.
                    MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Clears the search text after every path except the early returns inside the try
                // block.
                txbBuscaProdutoDevolucao.Text = "";

            }
        }
    }
}
