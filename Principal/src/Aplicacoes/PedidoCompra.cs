/*
 * Lists the lines of one purchase quotation, lets the user tick and edit the rows quoted by one
 * supplier, and saves the ticked rows as a purchase order. On load, the form connects the shared
 * command, shows the supplier code and name, and fills the grid through BuscaDados. BuscaDados
 * also pre-ticks each product for which this supplier quoted the lowest positive unit price.
 * Editing a price, quantity or total cell recalculates that row's total. The button marks the
 * supplier's quotation as finalized, then inserts or refreshes the order header, rewrites its item
 * lines from the ticked rows, prints the order and closes the form.
 */
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
	public class PedidoCompra : Form
	{
		/// <summary>
		/// Connection helper shared by every method; most steps disconnect and reconnect it around
		/// each statement.
		/// </summary>
		private Conexao conn = new Conexao();

		/// <summary>
		/// Reused for the update, insert and delete statements; its parameters are cleared before
		/// each use so values from the previous statement do not carry over.
		/// </summary>
		private SqlCommand comando = new SqlCommand();

		/// <summary>
		/// Quotation code from the constructor; it filters every query and statement in the form.
		/// </summary>
		private string codCotacaoC = "";

		/// <summary>
		/// Supplier code from the constructor; it decides which quotation lines become grid rows
		/// and which products get pre-ticked.
		/// </summary>
		private string codFornecedor = "";

		private BuscaCampoTabela campo = new BuscaCampoTabela();

		/// <summary>
		/// Used only to print the order once its items are saved.
		/// </summary>
		private Principal.Classes.PedidoCompra ped = new Principal.Classes.PedidoCompra();

		private IContainer components = null;

		private DataGridView dgvPedidoCompra;

		private Panel panel1;

		private Label lblFornecedor;

		private Button btnPediroCompra;

		private DataGridViewCheckBoxColumn x;

		private DataGridViewTextBoxColumn CodProduto;

		private DataGridViewTextBoxColumn Produto;

		private DataGridViewTextBoxColumn PrecoUnitario;

		private DataGridViewTextBoxColumn Quantidade;

		private DataGridViewTextBoxColumn PrecoTotal;

		public PedidoCompra(string codCotacaoC, string codFornecedor)
		{
			// Builds the controls first; the two codes stored next are read later by the Load
			// handler.
			InitializeComponent();
			this.codCotacaoC = codCotacaoC;
			this.codFornecedor = codFornecedor;
		}

		private void PedidoCompra_Load(object sender, EventArgs e)
		{
			comando.Connection = conn.conectar();
			// Shows the code and the looked-up name, for example "12 - " followed by the
			// supplier's Nome.
			lblFornecedor.Text = codFornecedor + " - " + campo.buscaCampoTabela("Nome", "Fornecedor", codFornecedor);
			BuscaDados();
		}

		private void BuscaDados()
		{
			// Collects the quote lines of every supplier for this quotation, not just the chosen
			// one, because the lowest-price pick below compares across suppliers.
			List<PedidoCompra.ProdutosCotacao> list = new List<PedidoCompra.ProdutosCotacao>();
			dgvPedidoCompra.Rows.Clear();
			conn.desconectar();
			string cmdText = "select CodProduto, CodFornecedor, Quantidade, PrecoUnitario, PrecoTotal " +
				"from CotacaoLancamento " +
				"where CodCotacaoC = @CodCotacaoC";
			SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
			sqlCommand.Parameters.AddWithValue("@CodCotacaoC", codCotacaoC);
			conn.conectar();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			if (sqlDataReader.HasRows)
			{
				while (sqlDataReader.Read())
				{
					// Each numeric column goes through ToString and decimal.Parse with the current
					// culture, so a NULL in the database becomes an empty string that
					// decimal.Parse cannot read.
					list.Add(new PedidoCompra.ProdutosCotacao
					{
						CodProduto = sqlDataReader["CodProduto"].ToString(),
						CodFornecedor = sqlDataReader["CodFornecedor"].ToString(),
						Quantidade = decimal.Parse(sqlDataReader["Quantidade"].ToString()),
						PrecoUnitario = decimal.Parse(sqlDataReader["PrecoUnitario"].ToString()),
						PrecoTotal = decimal.Parse(sqlDataReader["PrecoTotal"].ToString())
					});
				}
			}
			conn.desconectar();
			// With no quotation lines the grid stays empty and nothing is ticked.
			if (list.Count <= 0)
			{
				return;
			}
			// For each product, keeps the line with the lowest unit price above zero; a product
			// whose prices are all zero is dropped. Example: product 10 quoted at 5.00 by A, 4.50
			// by B and 0 by C keeps B's line. On equal prices, the line read first wins because
			// OrderBy is stable.
			List<PedidoCompra.ProdutosCotacao> list2 = (from p in (from g in list
					group g by g.CodProduto).Select(delegate (IGrouping<string, PedidoCompra.ProdutosCotacao> g)
				{
					PedidoCompra.ProdutosCotacao result = (from p in g
						where p.PrecoUnitario > 0m
						orderby p.PrecoUnitario
						select p).FirstOrDefault();
					return result;
				})
				where p != null
				select p).ToList();
			// Adds one row per line quoted by the chosen supplier. Code and description stay
			// read-only, while price, quantity and total can be edited; the checkbox column is not
			// restricted.
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].CodFornecedor == codFornecedor)
				{
					dgvPedidoCompra.ReadOnly = false;
					dgvPedidoCompra.Columns[1].ReadOnly = true;
					dgvPedidoCompra.Columns[2].ReadOnly = true;
					dgvPedidoCompra.Columns[3].ReadOnly = false;
					dgvPedidoCompra.Columns[4].ReadOnly = false;
					dgvPedidoCompra.Columns[5].ReadOnly = false;
					// Values are added as formatted text (N2, N3 for quantity), and that text is
					// what CellValueChanged and the button parse back.
					dgvPedidoCompra.Rows.Add(null, list[i].CodProduto, campo.buscaCampoTabela("Descricao", "Produto", list[i].CodProduto), list[i].PrecoUnitario.ToString("N2"), list[i].Quantidade.ToString("N3"), list[i].PrecoTotal.ToString("N2"));
					dgvPedidoCompra.ClearSelection();
				}
			}
			// Ticks the rows whose product has the chosen supplier as cheapest; in the example
			// above, the form for supplier B ticks product 10, and the forms for A and C leave it
			// unticked.
			for (int j = 0; j < list2.Count; j++)
			{
				if (!(list2[j].CodFornecedor == codFornecedor))
				{
					continue;
				}
				for (int k = 0; k < dgvPedidoCompra.Rows.Count; k++)
				{
					// Matches on the product code text, so if the supplier quoted a product on two
					// lines, both rows get ticked.
					if (dgvPedidoCompra.Rows[k].Cells[1].Value.ToString() == list2[j].CodProduto)
					{
						dgvPedidoCompra.Rows[k].Cells[0].Value = true;
					}
				}
			}
		}

		/// <summary>
		/// Paints ticked rows light blue and the others white; it runs as each cell is formatted,
		/// so ticks set by code or by the user both show.
		/// </summary>
		private void dgvPedidoCompra_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			DataGridViewCheckBoxCell dataGridViewCheckBoxCell = dgvPedidoCompra.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
			object value = dataGridViewCheckBoxCell?.Value;
			// Only a boxed true counts as ticked; a cell still holding null, as every row does
			// until ticked, paints white.
			if ((value is bool) ? (((bool?)value) == true) : false)
			{
				dgvPedidoCompra.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(220, 240, 255);
			}
			else
			{
				dgvPedidoCompra.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Set while a total is being written, so the change that the write raises is ignored.
		/// </summary>
		private bool calculandoTotal;

		private void dgvPedidoCompra_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Mono raises this event for each cell of an added row as it is filled, and again for a
			// value set to what the cell already holds: the total is worked out once the row is
			// full, and the total written here does not start the event over.
			if (calculandoTotal || (e.RowIndex >= 0 && dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value == null)) return;
			calculandoTotal = true;
			try {
			// The three column branches do the same thing: any change to price, quantity or total
			// rewrites the total as price times quantity. Example: 2,50 by 4,000 gives 10,00.
			if (e.RowIndex >= 0 && dgvPedidoCompra.Columns[e.ColumnIndex].Name == "PrecoUnitario")
			{
				// Empty cells get defaults before parsing: price 0,00, quantity 1,00, total 0,00.
				// So an empty quantity with price 3,00 gives a total of 3,00.
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value = "0,00";
				}
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value = "1,00";
				}
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value = "0,00";
				}
				decimal precoUnitario = decimal.Parse(dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value.ToString());
				decimal quantidade = decimal.Parse(dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value.ToString());
				decimal total = precoUnitario * quantidade;
				dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value = total.ToString("N2");
			}
			if (e.RowIndex >= 0 && dgvPedidoCompra.Columns[e.ColumnIndex].Name == "Quantidade")
			{
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value = "0,00";
				}
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value = "1,00";
				}
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value = "0,00";
				}
				decimal precoUnitario = decimal.Parse(dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value.ToString());
				decimal quantidade = decimal.Parse(dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value.ToString());
				decimal total = precoUnitario * quantidade;
				dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value = total.ToString("N2");
			}
			// A total typed by the user does not stay; it is replaced at once by price times
			// quantity.
			if (e.RowIndex >= 0 && dgvPedidoCompra.Columns[e.ColumnIndex].Name == "PrecoTotal")
			{
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value = "0,00";
				}
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value = "1,00";
				}
				if (dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value.ToString() == "")
				{
					dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value = "0,00";
				}
				decimal precoUnitario = decimal.Parse(dgvPedidoCompra.Rows[e.RowIndex].Cells[3].Value.ToString());
				decimal quantidade = decimal.Parse(dgvPedidoCompra.Rows[e.RowIndex].Cells[4].Value.ToString());
				decimal total = precoUnitario * quantidade;
				dgvPedidoCompra.Rows[e.RowIndex].Cells[5].Value = total.ToString("N2");
			}
			} finally { calculandoTotal = false; }
		}

		private void btnPediroCompra_Click(object sender, EventArgs e)
		{
			try
			{
				conn.desconectar();
				conn.conectar();
				comando.Parameters.Clear();
				// Runs before the checks for items, so the quotation is marked finalized for this
				// supplier even when the method then stops with a message.
				comando.CommandText = "update CotacaoFornecedor set Finalizado = 'S' " +
				    "where CodCotacaoC = @CodCotacaoC and CodFornecedor = @CodFornecedor";
				comando.Parameters.AddWithValue("@CodCotacaoC", codCotacaoC);
				comando.Parameters.AddWithValue("@CodFornecedor", codFornecedor);
				comando.ExecuteNonQuery();
				conn.desconectar();
				if (dgvPedidoCompra.Rows.Count <= 0)
				{
					MessageBox.Show("Sem itens para inserir no pedido de compra!");
					return;
				}
				// At least one ticked row is needed before any order header is written.
				bool algumMarcado = false;
				foreach (DataGridViewRow item in dgvPedidoCompra.Rows)
				{
					if (!item.IsNewRow)
					{
						object value = item.Cells[0].Value;
						if (value is bool && (bool)value)
						{
							algumMarcado = true;
						}
					}
				}
				if (!algumMarcado)
				{
					MessageBox.Show("Sem itens para inserir no pedido de compra!");
					return;
				}
				conn.desconectar();
				// Stays 0 when no header exists for this quotation, supplier and company; if
				// several match, the last one read is kept.
				int codigoExistente = 0;
				string cmdText = "select Codigo " +
				    "from PedidoCompraC " +
				    "where CodCotacaoC = @CodCotacaoC and CodFornecedor = @CodFornecedor and CodEmp = @CodEmp";
				SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
				sqlCommand.Parameters.AddWithValue("@CodCotacaoC", codCotacaoC);
				sqlCommand.Parameters.AddWithValue("@CodFornecedor", codFornecedor);
				sqlCommand.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
				conn.conectar();
				SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
				if (sqlDataReader.HasRows)
				{
					while (sqlDataReader.Read())
					{
						codigoExistente = Convert.ToInt32(sqlDataReader["Codigo"]);
					}
				}
				conn.desconectar();
				// A new header takes getdate() for both dates, and a null user is sent as DBNull.
				if (codigoExistente == 0)
				{
					try
					{
						conn.desconectar();
						conn.conectar();
						comando.Parameters.Clear();
						comando.CommandText = "insert into PedidoCompraC (CodCotacaoC, CodFornecedor, UsuarioUltimaGravacao, DataHoraUltimaGravacao, CodEmp, Data) " + 
						    "values (@CodCotacaoC, @CodFornecedor, @Usuario, getdate(), @CodEmp, getdate())";
						comando.Parameters.AddWithValue("@CodCotacaoC", codCotacaoC);
						comando.Parameters.AddWithValue("@CodFornecedor", codFornecedor);
						comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? DBNull.Value);
						comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
						comando.ExecuteNonQuery();
						conn.desconectar();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}
				}
				else
				{
					try
					{
						conn.desconectar();
						conn.conectar();
						comando.Parameters.Clear();
						// An existing header keeps its code and only has its user and dates
						// refreshed.
						comando.CommandText = "update PedidoCompraC " +
						    "set UsuarioUltimaGravacao = @Usuario, Data = getdate(), DataHoraUltimaGravacao = getdate() " +
						    "where Codigo = '" + codigoExistente + "'";
						comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? DBNull.Value);
						comando.ExecuteNonQuery();
						conn.desconectar();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}
				}
				// For an existing order, its item lines are deleted and rewritten from the ticked
				// rows, so unticked items leave the order. For a new order, the code is taken as
				// the highest Codigo for this quotation, supplier and company after the insert.
				int codigoPedido = codigoExistente;
				if (codigoExistente != 0)
				{
					conn.desconectar();
					conn.conectar();
					comando.Parameters.Clear();
					comando.CommandText = "delete from PedidoCompraD " +
					    "where CodPedidoCompraC = '" + codigoExistente + "'";
					comando.ExecuteNonQuery();
					conn.desconectar();
				}
				else
				{
					codigoPedido = BuscaCodigoPedidoCompra();
				}
				// Writes one item line per ticked row, all under codigoPedido, with the texts
				// converted as shown below.
				foreach (DataGridViewRow row in dgvPedidoCompra.Rows)
				{
					if (!row.IsNewRow)
					{
						object value2 = row.Cells[0].Value;
						if (value2 is bool && (bool)value2)
						{
							string codProduto = row.Cells[1].Value?.ToString();
							// Turns the grid's display text into dot-decimal text for the
							// parameters by dropping thousands dots and turning the comma into a
							// dot. Example: "1.234,56" becomes "1234.56".
							string quantidade = row.Cells[4].Value?.ToString();
							quantidade = quantidade.Replace(".", "");
							quantidade = quantidade.Replace(',', '.');
							string precoUnitario = row.Cells[3].Value?.ToString();
							precoUnitario = precoUnitario.Replace(".", "");
							precoUnitario = precoUnitario.Replace(',', '.');
							string precoTotal = row.Cells[5].Value?.ToString();
							precoTotal = precoTotal.Replace(".", "");
							precoTotal = precoTotal.Replace(',', '.');
							conn.desconectar();
							conn.conectar();
							comando.Parameters.Clear();
							comando.CommandText = "insert into PedidoCompraD (CodPedidoCompraC, CodProduto, PrecoUnitario, Quantidade, PrecoTotal) " +
							    "values ('" + codigoPedido + "', @CodProduto, @PrecoUnitario, @Quantidade, @PrecoTotal)";
							// A row without a product code is sent as an empty string instead of
							// null.
							comando.Parameters.AddWithValue("@CodProduto", codProduto ?? "");
							comando.Parameters.AddWithValue("@PrecoUnitario", precoUnitario);
							comando.Parameters.AddWithValue("@Quantidade", quantidade);
							comando.Parameters.AddWithValue("@PrecoTotal", precoTotal);
							comando.ExecuteNonQuery();
							conn.desconectar();
						}
					}
				}
				// Printing and closing happen only after every item insert succeeded; any
				// exception above shows its message and leaves the form open.
				ped.imprimePedidoCompra(codigoPedido);
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns the highest order code for this quotation, supplier and company, or 0 when there
		/// is none.
		/// </summary>
		private int BuscaCodigoPedidoCompra()
		{
			conn.desconectar();
			// isnull(max(...),0) always yields one row, so the loop returns on its first read.
			// Example: headers 7 and 12 give 12, and none gives 0.
			string cmdText = "select isnull(max(codigo),0) as Codigo from PedidoCompraC " +
			    "where CodCotacaoC = @CodCotacaoC and CodFornecedor = @CodFornecedor and CodEmp = @CodEmp";
			SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
			sqlCommand.Parameters.AddWithValue("@CodCotacaoC", codCotacaoC);
			sqlCommand.Parameters.AddWithValue("@CodFornecedor", codFornecedor);
			sqlCommand.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
			conn.conectar();
			SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
			if (sqlDataReader.HasRows)
			{
				while (sqlDataReader.Read())
				{
					return Convert.ToInt32(sqlDataReader["Codigo"]);
				}
			}
			conn.desconectar();
			return 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid with six columns in the order tick, code, description, unit price,
		/// quantity, total. The cell indexes 0 to 5 used elsewhere depend on this order. Users
		/// cannot add rows, so the grid has no blank placeholder row, and the formatting,
		/// value-change, click and load handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Principal.Aplicacoes.PedidoCompra));
			this.dgvPedidoCompra = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblFornecedor = new System.Windows.Forms.Label();
			this.btnPediroCompra = new System.Windows.Forms.Button();
			this.x = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.CodProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PrecoUnitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PrecoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgvPedidoCompra)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvPedidoCompra
			// 
			this.dgvPedidoCompra.AllowUserToAddRows = false;
			this.dgvPedidoCompra.AllowUserToDeleteRows = false;
			this.dgvPedidoCompra.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvPedidoCompra.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvPedidoCompra.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvPedidoCompra.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			this.dgvPedidoCompra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPedidoCompra.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.x,
            this.CodProduto,
            this.Produto,
            this.PrecoUnitario,
            this.Quantidade,
            this.PrecoTotal});
			this.dgvPedidoCompra.Location = new System.Drawing.Point(12, 56);
			this.dgvPedidoCompra.MultiSelect = false;
			this.dgvPedidoCompra.Name = "dgvPedidoCompra";
			this.dgvPedidoCompra.RowHeadersVisible = false;
			this.dgvPedidoCompra.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvPedidoCompra.Size = new System.Drawing.Size(723, 351);
			this.dgvPedidoCompra.TabIndex = 243;
			this.dgvPedidoCompra.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPedidoCompra_CellFormatting);
			this.dgvPedidoCompra.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPedidoCompra_CellValueChanged);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
			this.panel1.Controls.Add(this.btnPediroCompra);
			this.panel1.Controls.Add(this.lblFornecedor);
			this.panel1.Location = new System.Drawing.Point(-3, -4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(755, 54);
			this.panel1.TabIndex = 244;
			// 
			// lblFornecedor
			// 
			this.lblFornecedor.AutoSize = true;
			this.lblFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFornecedor.ForeColor = System.Drawing.SystemColors.Control;
			this.lblFornecedor.Location = new System.Drawing.Point(18, 15);
			this.lblFornecedor.Name = "lblFornecedor";
			this.lblFornecedor.Size = new System.Drawing.Size(132, 25);
			this.lblFornecedor.TabIndex = 106;
			this.lblFornecedor.Text = "Fornecedor";
			// 
			// btnPediroCompra
			// 
			this.btnPediroCompra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPediroCompra.BackColor = System.Drawing.Color.LightSeaGreen;
			this.btnPediroCompra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPediroCompra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPediroCompra.ForeColor = System.Drawing.Color.White;
			this.btnPediroCompra.Location = new System.Drawing.Point(587, 10);
			this.btnPediroCompra.Name = "btnPediroCompra";
			this.btnPediroCompra.Size = new System.Drawing.Size(151, 38);
			this.btnPediroCompra.TabIndex = 107;
			this.btnPediroCompra.Text = "Criar Pedido de Compra";
			this.btnPediroCompra.UseVisualStyleBackColor = false;
			this.btnPediroCompra.Click += new System.EventHandler(this.btnPediroCompra_Click);
			// 
			// x
			// 
			this.x.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.x.HeaderText = "x";
			this.x.Name = "x";
			this.x.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.x.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.x.Width = 30;
			// 
			// CodProduto
			// 
			this.CodProduto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.CodProduto.HeaderText = "CodProd";
			this.CodProduto.Name = "CodProduto";
			this.CodProduto.Width = 50;
			// 
			// Produto
			// 
			this.Produto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Produto.HeaderText = "Produto";
			this.Produto.Name = "Produto";
			this.Produto.Width = 260;
			// 
			// PrecoUnitario
			// 
			this.PrecoUnitario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.PrecoUnitario.HeaderText = "Preço Unitário";
			this.PrecoUnitario.Name = "PrecoUnitario";
			// 
			// Quantidade
			// 
			this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Quantidade.HeaderText = "Quantidade";
			this.Quantidade.Name = "Quantidade";
			// 
			// PrecoTotal
			// 
			this.PrecoTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.PrecoTotal.HeaderText = "Preço Total";
			this.PrecoTotal.Name = "PrecoTotal";
			// 
			// PedidoCompra
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
			this.ClientSize = new System.Drawing.Size(747, 419);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.dgvPedidoCompra);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "PedidoCompra";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pedido de Compra";
			this.Load += new System.EventHandler(this.PedidoCompra_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvPedidoCompra)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// One quotation line as read from CotacaoLancamento, held only in memory to build the grid
		/// and pick the cheapest supplier per product.
		/// </summary>
		private class ProdutosCotacao
		{
			public string CodProduto { get; set; }

			public string CodFornecedor { get; set; }

			public decimal Quantidade { get; set; }

			public decimal PrecoUnitario { get; set; }

			public decimal PrecoTotal { get; set; }
		}
	}
}
