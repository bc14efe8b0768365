/*
 * Saves a note of model NFE from the form into the database and then reloads the screen from what
 * was stored. chamaGravaNota is the entry point. It checks the hour, the note's status, the item
 * count, the dates, the payment difference and the purpose, stopping with a message at the first
 * failure. A new note (empty txbCodigo) gets a NotaFiscalC header first, then its referenced keys,
 * payments and items. For an existing note the header is updated, its child rows are deleted and
 * then reinserted from the grids. The fields notaFiscalCGravada and notaFiscalDFalhou let
 * chamaGravaNota stop the sequence when the header or the items fail.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{

	public partial class EmissaoNFE : Form
	{
		/// <summary>
		/// Set to false when InsereNotaFiscalC starts and to true only after both the header insert
		/// and the ProximaNFE update have run; while it stays false, chamaGravaNota returns before
		/// saving any child rows.
		/// </summary>
		private bool notaFiscalCGravada;
		/// <summary>
		/// Read by chamaGravaNota after InsereNotaFiscalD and buscaNotaFiscalC; when it is true,
		/// the item and reference grids are not reloaded, so the rows the user entered stay on
		/// screen.
		/// </summary>
		private bool notaFiscalDFalhou;

		/// <summary>
		/// With an empty CFOP box, opens the BuscaCFOP dialog and takes any non-zero
		/// parametros.codigo as the chosen code; otherwise it looks up the description of the typed
		/// CFOP and clears both boxes when none is found.
		/// </summary>
		private void BuscarCFOP()
		{
			if (txbCFOP.Text == "")
			{
				// Reset to 0 before the dialog opens, so a value left over from an earlier search
				// is not mistaken for a new choice.
				parametros.codigo = 0;

				BuscaCFOP chama = new BuscaCFOP();
				chama.ShowDialog();

				if (parametros.codigo != 0)

					txbCFOP.Text = parametros.codigo.ToString();

			}

			else
			{
				try
				{
					conn.desconectar();
					string sql = "SELECT Descricao FROM CFOP WHERE CFOP = @CFOP";
					SqlCommand comando = new SqlCommand(sql, conn.conectar());
					comando.Parameters.AddWithValue("@CFOP", txbCFOP.Text);
					conn.conectar();

					using (IDataReader dr = comando.ExecuteReader())

					{
						// The result of Read is not tested; when no row matches, reading dr[0]
						// without a current row throws, and the catch below clears both boxes and
						// shows the not-found message.
						dr.Read();
						txbDescricaoCFOP.Text = dr[0].ToString();
					}

				}
				catch (Exception)
				{

					txbCFOP.Focus();
					txbCFOP.Text = "";
					txbDescricaoCFOP.Text = "";
					MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void txbCodFornecedor_TextChanged(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Rebuilds dgvProduto from the NotaFiscalD rows of the note number in txbCodigo and the
		/// current company. For each row it adds PrecoTotal to totalprodutos and valortotalnota,
		/// adds Quantidade to qtdentrada, and refreshes the footers.
		/// </summary>
		private void buscaNotaFiscalD()
		{
			dgvProduto.DataSource = null;
			dgvProduto.Rows.Clear();
			dgvProduto.Refresh();
			qtdentrada = 0;
			itenrodape = 0;
			// iten starts at 1 because it is both the row number shown in the first column and the
			// value tested to add other expenses only on the first row.
			iten = 1;
			conn.desconectar();
			string sql = "SELECT CodProduto, NomeProduto, Quantidade, PrecoUnitario, PrecoTotal, CSOSN, ICMS, ICMSST, CSTPisCofins, IPI, NCM, CFOP, DescricaoCFOP, Unidade, RedICMS, RedICMSST, IVA, CSTIPI, BaseICMS, ValorICMS, BaseICMSST, ValorICMSST, ImpEstUn, ImpNaciUN, CEST, EAN, PercIPIDevolvido, ValorIPIDevolvido, isnull(ValorIPI,0) ValorIPI, isnull(OrigemCST,0) OrigemCST, isnull(BaseIPI, 0) BaseIPI, CodCSTIBSCBC, CodClassificacaoTributaria, isnull(AliquotaDiferido, 0) AliquotaDiferido  FROM NotaFiscalD WHERE NumeroNota  = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
			SqlCommand comando = new SqlCommand(sql, conn.conectar());
			comando.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
			conn.conectar();
			IDataReader dr = comando.ExecuteReader();

			while (dr.Read())
			{

				string icms = dr["ICMS"].ToString();
				string redicms = dr["RedICMS"].ToString();
				string icmsst = dr["ICMSST"].ToString();
				string redicmsst = dr["RedICMSST"].ToString();
				string iva = dr["IVA"].ToString();
				string ipi = dr["IPI"].ToString();
				string baseicms = dr["BaseICMS"].ToString();
				string valoricms = dr["ValorICMS"].ToString();
				string baseicmsst = dr["BaseICMSST"].ToString();
				string valoricmsst = dr["ValorICMSST"].ToString();

				// BaseIPI, ValorIPI, OrigemCST and AliquotaDiferido are wrapped in isnull in the
				// query, so a NULL in those columns arrives as 0 before it is parsed.
				decimal baseipi = decimal.Parse(dr["BaseIPI"].ToString());

				quantidade = decimal.Parse(dr["Quantidade"].ToString());
				valorvenda = decimal.Parse(dr["PrecoTotal"].ToString());
				decimal vend = decimal.Parse(dr["PrecoUnitario"].ToString());


				// Other expenses are added once per note, on the first item row only.
				valortotalnota = valorvenda + valortotalnota + (iten == 1 ? decimal.Parse(txbOutrasDespesas.Text) : 0);

				totalprodutos = totalprodutos + valorvenda;

				qtdentrada = qtdentrada + quantidade;
				decimal impestun = decimal.Parse(dr["ImpEstUn"].ToString());
				decimal impnaciun = decimal.Parse(dr["ImpNaciUn"].ToString());
				decimal percipidevolvido = decimal.Parse(dr["PercIPIDevolvido"].ToString());
				decimal valoripidevolvido = decimal.Parse(dr["ValorIPIDevolvido"].ToString());
				decimal valoripi = decimal.Parse(dr["ValorIPI"].ToString());
				decimal aliquotaDiferido = decimal.Parse(dr["AliquotaDiferido"].ToString());

				// Quantity is rounded to three places and formatted with N3; for example, 2.5
				// becomes 2.500, shown as "2,500" under a culture that uses a comma for decimals.
				decimal quantidadeP = Math.Round(decimal.Parse(dr["Quantidade"].ToString()), 3);
				string quantidadePformatado = quantidadeP.ToString("N3");

				// The order of these values must match the grid's column order. Index 18
				// (DescricaoCFOP) is read by chamaGravaNota, indexes 23 and 24 (ImpEstUn,
				// ImpNaciUn) are summed below, and indexes 4 to 6 are zeroed for COMPLEMENTAR.
				dgvProduto.Rows.Add(
					iten,
					Convert.ToInt32(dr["CodProduto"]),
					dr["NomeProduto"].ToString(),
					dr["Unidade"].ToString(),
 					vend.ToString("N4"),
					quantidadePformatado,
					valorvenda.ToString("N4"),
					dr["CSOSN"].ToString(),
					icms,
					redicms,
					icmsst,
					redicmsst,
					iva,
					dr["CSTPisCofins"].ToString(),
					dr["CSTIPI"].ToString(),
					ipi,
					dr["NCM"].ToString(),
					dr["CFOP"].ToString(),
					dr["DescricaoCFOP"].ToString(),
					baseicms,
					valoricms,
					baseicmsst,
					valoricmsst,
					impestun.ToString("N2"),
					impnaciun.ToString("N2"),
					dr["CEST"].ToString(),
					dr["EAN"].ToString(),
					valoripidevolvido.ToString("N2"),
					percipidevolvido.ToString("N2"),
					valoripi.ToString("N2"),
					dr["OrigemCST"].ToString(),
					baseipi.ToString("N2"),
					dr["CodCSTIBSCBC"].ToString(),
 					dr["CodClassificacaoTributaria"].ToString(),
					aliquotaDiferido.ToString("N2")
					);
				// itenrodape counts the rows loaded and is shown in lblQuantidade, while iten
				// holds the next row number; both grow by one per row.
				itenrodape++;
				lblQuantidade.Text = Convert.ToString(itenrodape);
				lblQntEntrada.Text = Convert.ToString(qtdentrada);
				iten++;
				dgvProduto.ClearSelection();
				// Scrolls to the row just added so the last item stays visible as the grid fills.
				dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;


				// Totals are recalculated after every row rather than once after the loop, so the
				// footers follow the grid as it fills.
				atualizaTotais();
				atualizaTotaisPagamento();

				if (txbCodigo.Text == "")
				{
					// The first item's CFOP description becomes the operation nature only when no
					// note code is loaded and this is the first row.
					if (dgvProduto.RowCount == 1) txbNaturezaOperacao.Text = txbDescricaoCFOP.Text;
				}


				// Sums cells 23 and 24 over every row after each addition, counting a null cell as
				// 0; the cells hold the N2 strings added above, which Convert.ToDecimal reads back
				// in the current culture.
				txbTotalTributosEstaduais.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(e => Convert.ToDecimal(e.Cells[23].Value ?? 0)).ToString("N2");
				txbTotalTributosNacionais.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(e => Convert.ToDecimal(e.Cells[24].Value ?? 0)).ToString("N2");

			}

			conn.desconectar();


		}

		/// <summary>
		/// Inserts the header row with status PENDENTE, then sets Empresa.ProximaNFE to the note
		/// number plus one. When the departure date and hour don't parse, or the insert throws, it
		/// shows a message and returns with notaFiscalCGravada still false. With an empty grid it
		/// only shows a message.
		/// </summary>
		private void InsereNotaFiscalC()
		{
			notaFiscalCGravada = false;
			if (dgvProduto.RowCount >= 1)
			{

				string dataemissao = txbDataAtual.Text;
				// The emission date from the box is stored as "yyyy-MM-dd HH:mm" text;
				// DateTime.Parse reads the box in the current culture.
				dataemissao = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd HH:mm");

				string datasaida = txbDataSaida.Text;
				datasaida = DateTime.Parse(txbDataSaida.Text).ToString("yyyy-MM-dd");

				string datahorasaida = "";
				try
				{
					// The date and the hour box are joined and parsed exactly; an hour of "14:30"
					// gives a value ending in "14:30:00", while any other shape fails ParseExact
					// and stops the save.
					string datahorasaidatexto = datasaida + " " + txbHoraSaidaNFe.Text;
					datahorasaida = DateTime.ParseExact(datahorasaidatexto, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
				}
				catch
				{
					MessageBox.Show("Verifique se a data hora de saída está correta para continuar!");
					return;
				}

				// Amount texts use dots for thousands and a comma for decimals. Dots are removed
				// and the comma becomes a dot, so "1.234,56" becomes "1234.56", and that string is
				// sent as the parameter value.
				string valor = lblTotalProduto.Text;
				valor = valor.Replace(".", "");
				valor = valor.Replace(',', '.');

				string totalnota = lblTotalNota.Text;
				totalnota = totalnota.Replace(".", "");
				totalnota = totalnota.Replace(',', '.');

				string percdesconto = txbDesconto.Text;
				percdesconto = percdesconto.Replace(".", "");
				percdesconto = percdesconto.Replace(',', '.');

				string outrasdespesas = txbOutrasDespesas.Text;
				outrasdespesas = outrasdespesas.Replace(".", "");
				outrasdespesas = outrasdespesas.Replace(',', '.');

				string baseicms = lblBaseICMS.Text;
				baseicms = baseicms.Replace(".", "");
				baseicms = baseicms.Replace(',', '.');

				string valoricms = lblValorICMS.Text;
				valoricms = valoricms.Replace(".", "");
				valoricms = valoricms.Replace(',', '.');

				string baseicmsst = lblBaseICMSST.Text;
				baseicmsst = baseicmsst.Replace(".", "");
				baseicmsst = baseicmsst.Replace(',', '.');

				string valoricmsst = lblValorICMSST.Text;
				valoricmsst = valoricmsst.Replace(".", "");
				valoricmsst = valoricmsst.Replace(',', '.');

				string valoripi = lblValorIPI.Text;
				valoripi = valoripi.Replace(".", "");
				valoripi = valoripi.Replace(',', '.');

				string valoripidevolvido = txbValorIPIDevolvido.Text;
				valoripidevolvido = valoripidevolvido.Replace(".", "");
				valoripidevolvido = valoripidevolvido.Replace(',', '.');

				string tiptransp;

				string quantidadeTransp = txbQuantidadeTransportadora.Text;
				quantidadeTransp = quantidadeTransp.Replace(".", "");
				quantidadeTransp = quantidadeTransp.Replace(',', '.');


				string pesobrutoTransp = txbPesoBrutoTransportadora.Text;
				pesobrutoTransp = pesobrutoTransp.Replace(".", "");
				pesobrutoTransp = pesobrutoTransp.Replace(',', '.');

				string pesoliquidoTransp = txbPesoLiquidoTransportadora.Text;
				pesoliquidoTransp = pesoliquidoTransp.Replace(".", "");
				pesoliquidoTransp = pesoliquidoTransp.Replace(',', '.');

				string valorfrete = txbValorFrete.Text;
				valorfrete = valorfrete.Replace(".", "");
				valorfrete = valorfrete.Replace(',', '.');

				// The combo index becomes a code counted from 1: the first item gives 1, and no
				// selection (-1) gives 0.
				int coddestino = cmbDestinoOperacao.SelectedIndex + 1;



				// The freight type comes from whichever radio button is checked; when none is
				// checked, an empty string is stored.
				if (radioCIF.Checked) tiptransp = "CIF";
				else if (radioDES.Checked) tiptransp = "DES";
				else if (radioFOB.Checked) tiptransp = "FOB";
				else if (radioREM.Checked) tiptransp = "REM";
				else if (radioSEM.Checked) tiptransp = "SEM";
				else if (radioTER.Checked) tiptransp = "TER";
				else tiptransp = "";

				string entradasaida;
				// Defaults to S and becomes E only when radioEntrada is checked.
				entradasaida = "S";
				if (radioEntrada.Checked) entradasaida = "E";

				try
				{
					conn.conectar();
					// Status is fixed to PENDENTE and ModeloNota to NFE, while DataHora and
					// DataEmissao take the server's getdate() rather than a value from the form.
					comando.CommandText = "INSERT INTO NotaFiscalC(NumeroNota, CodCliente, NomeCliente, CPF, RG, ContribuinteICMS, Finalidade, Status, BaseICMS, ValorICMS, BaseICMSST, ValorICMSST, ValorIPI, TotalProdutos, TotalNota, Desconto, OutrasDespesas, DadosAdicionais, ModeloNota, CodEmp, DataHora, Usuario, CodTipoNotaFiscal, NomeTipoNotaFiscal, CodDestinoOperacao, NomeDestinoOperacao, NaturezaOperacao, Endereco, Cidade, Bairro, Estado, CodTipoContribuinte, NomeTipoContribuinte, NumeroEndereco, CEP, Email, IBGE, FisicaJuridica, DataHoraEmissao, DataHoraSaida, DataEmissao, TotalIPIDevolvido, TipoTransportadora, CodTransportadora, NomeTransportadora, CNPJTransportadora, IETransportadora, EnderecoTransportadora, CidadeTransportadora, PlacaTransportadora, UFVeiculoTransportadora, QuantidadeTransportadora, PesoBrutoTransportadora, PesoLiquidoTransportadora, EspecieTransportadora, MarcaTransportadora, UFTransportadora, NumeroVolumeTransportadora, ClienteFornecedor, EntradaSaida, NumeroPedidoCliente, Serie, ValorFrete) VALUES (@NumeroNota, @CodCliente, @NomeCliente, @CPF, @RG, @ContribuinteICMS, @Finalidade, 'PENDENTE', @BaseICMS, @ValorICMS, @BaseICMSST" +
", @ValorICMSST, @ValorIPI, @TotalProdutos, @TotalNota, @Desconto, @OutrasDespesas, @DadosAdicionais, 'NFE', @CodEmp, getdate(), @Usuario, @CodTipoNotaFiscal, @NomeTipoNotaFiscal, @CodDestinoOperacao, @NomeDestinoOperacao, @NaturezaOperacao, @Endereco, @Cidade, @Bairro, @Estado, @CodTipoContribuinte, @NomeTipoContribuinte, @NumeroEndereco, @CEP, @Email, @IBGE, @FisicaJuridica, @DataHoraEmissao, @DataHoraSaida, getdate(), @TotalIPIDevolvido, @TipoTransportadora, @CodTransportadora, @NomeTransportadora, @CNPJTransportadora, @IETransportadora, @EnderecoTransportadora, @CidadeTransportadora, @PlacaTransportadora, @UFVeiculoTransportadora, @QuantidadeTransportadora, @PesoBrutoTransportadora, @PesoLiquidoTransportadora, @EspecieTransportadora, @MarcaTransportadora, @UFTransportadora, @NumeroVolumeTransportadora, @ClienteFornecedor, @EntradaSaida, @NumeroPedidoCliente, @Serie, @ValorFrete)";
					// comando is a shared field reused for other statements, so its parameters are
					// cleared before this insert and again after it.
					comando.Parameters.Clear();
					comando.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
					comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
					comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
					comando.Parameters.AddWithValue("@CPF", txbCPF.Text);
					comando.Parameters.AddWithValue("@RG", txbRG.Text);
					comando.Parameters.AddWithValue("@ContribuinteICMS", txbContribuinteICMS.Text);
					comando.Parameters.AddWithValue("@Finalidade", cmbFinalidade.Text);
					comando.Parameters.AddWithValue("@BaseICMS", baseicms);
					comando.Parameters.AddWithValue("@ValorICMS", valoricms);
					comando.Parameters.AddWithValue("@BaseICMSST", baseicmsst);
					comando.Parameters.AddWithValue("@ValorICMSST", valoricmsst);
					comando.Parameters.AddWithValue("@ValorIPI", valoripi);
					comando.Parameters.AddWithValue("@TotalProdutos", valor);
					comando.Parameters.AddWithValue("@TotalNota", totalnota);
					comando.Parameters.AddWithValue("@Desconto", percdesconto);
					comando.Parameters.AddWithValue("@OutrasDespesas", outrasdespesas);
					comando.Parameters.AddWithValue("@DadosAdicionais", txbObervacao.Text);
					comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
					comando.Parameters.AddWithValue("@Usuario", Convert.ToString(parametros.usuario) ?? "");
					comando.Parameters.AddWithValue("@CodTipoNotaFiscal", txbCodTipoNotaFiscal.Text);
					comando.Parameters.AddWithValue("@NomeTipoNotaFiscal", txbNomeTipoNotaFiscal.Text);
					comando.Parameters.AddWithValue("@CodDestinoOperacao", coddestino.ToString());
					comando.Parameters.AddWithValue("@NomeDestinoOperacao", cmbDestinoOperacao.Text);
					comando.Parameters.AddWithValue("@NaturezaOperacao", txbNaturezaOperacao.Text);
					comando.Parameters.AddWithValue("@Endereco", txbEndereco.Text);
					comando.Parameters.AddWithValue("@Cidade", txbCidade.Text);
					comando.Parameters.AddWithValue("@Bairro", txbBairro.Text);
					comando.Parameters.AddWithValue("@Estado", txbEstado.Text);
					comando.Parameters.AddWithValue("@CodTipoContribuinte", txbCodTipoContribuinte.Text);
					comando.Parameters.AddWithValue("@NomeTipoContribuinte", txbNomeTipoContribuinte.Text);
					comando.Parameters.AddWithValue("@NumeroEndereco", txbNumeroEndereco.Text);
					comando.Parameters.AddWithValue("@CEP", txbCEP.Text);
					comando.Parameters.AddWithValue("@Email", txbEmail.Text);
					comando.Parameters.AddWithValue("@IBGE", lblIBGE.Text);
					comando.Parameters.AddWithValue("@FisicaJuridica", lblFisicaJuridica.Text);
					comando.Parameters.AddWithValue("@DataHoraEmissao", dataemissao);
					comando.Parameters.AddWithValue("@DataHoraSaida", datahorasaida);
					comando.Parameters.AddWithValue("@TotalIPIDevolvido", valoripidevolvido);
					comando.Parameters.AddWithValue("@TipoTransportadora", tiptransp);
					comando.Parameters.AddWithValue("@CodTransportadora", txbCodTransportadora.Text);
					comando.Parameters.AddWithValue("@NomeTransportadora", txbNomeTransportadora.Text);
					comando.Parameters.AddWithValue("@CNPJTransportadora", txbCPFTransportadora.Text);
					comando.Parameters.AddWithValue("@IETransportadora", txbRGTransportadora.Text);
					comando.Parameters.AddWithValue("@EnderecoTransportadora", txbEnderecoTransportadora.Text);
					comando.Parameters.AddWithValue("@CidadeTransportadora", txbCidadeTransportadora.Text);
					comando.Parameters.AddWithValue("@PlacaTransportadora", txbPlacaTranportadora.Text);
					comando.Parameters.AddWithValue("@UFVeiculoTransportadora", cmbUFTransportadora.Text);
					comando.Parameters.AddWithValue("@QuantidadeTransportadora", quantidadeTransp);
					comando.Parameters.AddWithValue("@PesoBrutoTransportadora", pesobrutoTransp);
					comando.Parameters.AddWithValue("@PesoLiquidoTransportadora", pesoliquidoTransp);
					comando.Parameters.AddWithValue("@EspecieTransportadora", txbEspecieTransportadora.Text);
					comando.Parameters.AddWithValue("@MarcaTransportadora", txbMarcaTransportadora.Text);
					comando.Parameters.AddWithValue("@UFTransportadora", txbUFTransportadora.Text);
					comando.Parameters.AddWithValue("@NumeroVolumeTransportadora", txbNumeroVolumeTransportadora.Text);
					comando.Parameters.AddWithValue("@ClienteFornecedor", lblClienteFornecedor.Text);
					comando.Parameters.AddWithValue("@EntradaSaida", entradasaida);
					comando.Parameters.AddWithValue("@NumeroPedidoCliente", txbNumeroPedidoXPed.Text);
					comando.Parameters.AddWithValue("@Serie", serieemitente.ToString());
					comando.Parameters.AddWithValue("@ValorFrete", valorfrete);
					comando.ExecuteNonQuery();
					comando.Parameters.Clear();

					conn.desconectar();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);

					return;
				}

				// Runs only after the insert succeeded; the next number comes from txbNumeroNota,
				// so 125 stores ProximaNFE as "126".
				int numero = Convert.ToInt32(txbNumeroNota.Text);
				numero++;
				conn.desconectar();
				conn.conectar();
				comando.CommandText = "Update Empresa set ProximaNFE = '" + numero.ToString() + "' where codigo = '" + parametros.CodEmpresa.ToString() + "'";
				comando.ExecuteNonQuery();

				conn.desconectar();
				// valortotalnota is reset and the flag is raised only after both statements have
				// run.
				valortotalnota = 0;
				notaFiscalCGravada = true;


			}
			else
			{
				MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}




		/// <summary>
		/// Menu handler that starts the save.
		/// </summary>
		private void dinheiroToolStripMenuItem_Click(object sender, EventArgs e)
		{
			chamaGravaNota();
		}


		/// <summary>
		/// Runs the whole save and stops with a message at the first check that fails. It fills the
		/// operation nature and adjusts the departure time when needed, then inserts a new note or
		/// rewrites an existing one, and finally reloads the header, items and reference keys.
		/// </summary>
		private void chamaGravaNota()
		{
			// "  :" is the masked hour box's text when no hour has been typed.
			if (txbHoraSaidaNFe.Text == "  :")
			{
				MessageBox.Show("Hora de sáída não pode ficar em branco");
				txbHoraSaidaNFe.Focus();
			}

			else if (txbStatusNFe.Text == "ENVIADA")
			{
				MessageBox.Show("Não pode gravar uma nota enviada!");
				txbCodigo.Focus();
			}
			else if (txbStatusNFe.Text == "CANCELADA")
			{
				MessageBox.Show("Não pode gravar uma nota cancelada!");
				txbCodigo.Focus();
			}
			else if (txbStatusNFe.Text == "INUTILIZADA")
			{
				MessageBox.Show("Não pode gravar uma nota inutilizada!");
				txbCodigo.Focus();
			}
			else if (dgvProduto.RowCount < 1)
			{
				MessageBox.Show("Deve ser inserido pelo menos um produto");
				tabDados.SelectedTab = tabProdutos;
				txbNomeProduto.Focus();
			}



			else
			{
				// An empty operation nature is filled from column 18 (DescricaoCFOP) of the first
				// item.
				if (txbNaturezaOperacao.Text == "")
				{
					string naturezaDescricao = "";
					if (dgvProduto.Rows.Count > 0)
					{
						naturezaDescricao = dgvProduto.Rows[0].Cells[18].Value.ToString();
					}

					if (naturezaDescricao != "") txbNaturezaOperacao.Text = naturezaDescricao;
				}


				try
				{
					// The emission date is cut to the day by formatting it as dd-MM-yyyy and
					// parsing it back, so only a departure before the emission day is rejected; a
					// departure at 00:00 on the emission day compares equal and passes.
					DateTime dataemissao = Convert.ToDateTime(txbDataAtual.Text);
					string txbdtemissao = dataemissao.ToString("dd-MM-yyyy");
					dataemissao = Convert.ToDateTime(txbdtemissao);

					string dataSai = DateTime.Parse(txbDataSaida.Text).ToString("yyyy-MM-dd");
					string datahorasaida = dataSai + " " + txbHoraSaidaNFe.Text;
					DateTime paraComparar = DateTime.ParseExact(datahorasaida, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

					if (DateTime.Compare(dataemissao, paraComparar) > 0)
					{
						MessageBox.Show("Data de emissão maior que a data de saída!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}

				}
				catch
				{
					MessageBox.Show("Verifique a data e hora de saída para continuar!");
					return;
				}

				try
				{

					// This second check uses the current time to the minute; a departure earlier
					// than now is not rejected but replaced with today's date and the current
					// hour.
					DateTime dataemissao = DateTime.Now;
					string txbdtemissao = dataemissao.ToString("dd-MM-yyyy HH:mm");
					dataemissao = Convert.ToDateTime(txbdtemissao);

					string dataSai = DateTime.Parse(txbDataSaida.Text).ToString("yyyy-MM-dd");
					string datahorasaida = dataSai + " " + txbHoraSaidaNFe.Text;
					DateTime paraComparar = DateTime.ParseExact(datahorasaida, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

					if (DateTime.Compare(dataemissao, paraComparar) > 0)
					{
						txbDataSaida.Text = DateTime.Now.ToString("dd/MM/yyyy");
						txbHoraSaidaNFe.Text = DateTime.Now.ToString("HH:mm");
					}

				}
				catch
				{
					MessageBox.Show("Verifique a data e hora de saída para continuar!");
					return;
				}


				// lblDiferenca is compared as text with "0,00"; any other text blocks the save
				// unless the purpose is DEVOLUÇÃO.
				if (lblDiferenca.Text != "0,00")
				{
					if (cmbFinalidade.Text != "DEVOLUÇÃO")
					{
						MessageBox.Show("Deve ser inserido pelo menos um pagamento");
						tabDados.SelectedTab = tabPagamento;
						cmbMeioPagamento.Focus();
						return;
					}

				}

				// For COMPLEMENTAR, the unit price, quantity and total (cells 4, 5 and 6) are set
				// to "0,00" in the grid before the items are saved.
				if (cmbFinalidade.Text == "COMPLEMENTAR")
				{
					MessageBox.Show("Escolhida a finalidade COMPLEMENTAR\nO valor dos produtos serão zerados!");

					for (int i = 0; i < dgvProduto.RowCount; i++)
					{
						dgvProduto.Rows[i].Cells[4].Value = "0,00";
						dgvProduto.Rows[i].Cells[6].Value = "0,00";
						dgvProduto.Rows[i].Cells[5].Value = "0,00";
					}
				}




				// An empty txbCodigo means a new note; otherwise the note whose number is in
				// txbCodigo is rewritten.
				if (txbCodigo.Text == "")
				{
					// A DEVOLUÇÃO note needs at least one referenced key before anything is
					// written.
					if (cmbFinalidade.Text == "DEVOLUÇÃO")
					{
						if (dgvChaveReferenciada.RowCount < 1)
						{
							MessageBox.Show("Deve ser informado pelo menos uma chave de referência!");
							tabDados.SelectedTab = tabReferencia;
							txbChaveReferenciada.Focus();
							return;
						}
					}

					// Cleared before the header insert; for a new note, the reference and payment
					// inserts take codigonota as the header code.
					codigonota = 0;
					numeronota = 0;



					// The header goes first, and the sequence stops if it was not written, since
					// every child row points to that header.
					InsereNotaFiscalC();
					if (!notaFiscalCGravada) return;
					buscaCodigoNotaFiscal();
					insereChaveReferenciada();
					insereNotaFiscalPagamento();
					InsereNotaFiscalD();
					// The new note is reloaded by the number it was just given. When its items
					// failed, the grid keeps its rows and a new save updates this note.
					buscaNotaFiscalC(int.Parse(txbNumeroNota.Text));
					if (notaFiscalDFalhou) return;
					buscaNotaFiscalD();
					buscaNotaFiscalChaveReferenciada();



				}
				else
				{


					if (cmbFinalidade.Text == "DEVOLUÇÃO")
					{
						if (dgvChaveReferenciada.RowCount < 1)
						{
							MessageBox.Show("Deve ser informado pelo menos uma chave de referência!");
							tabDados.SelectedTab = tabReferencia;
							txbChaveReferenciada.Focus();
							return;
						}
					}



					// Existing note: the header is updated, its code is looked up, and its items,
					// reference keys and payments are deleted by that code before being reinserted
					// from the grids.
					atualizaNotaFiscalC();

					int codnota = 0;

					conn.desconectar();
					// Finds the header code by number, company and model NFE, and expects exactly
					// one row to be read.
					string sql = "select codigo from NotaFiscalC where NumeroNota = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "' and ModeloNota = 'NFE'";
					SqlCommand comandoBusca = new SqlCommand(sql, conn.conectar());
					comandoBusca.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
					conn.conectar();

					using (IDataReader dr = comandoBusca.ExecuteReader())
					{
						dr.Read();
						codnota = int.Parse(dr[0].ToString());
					}

					conn.desconectar();

					conn.conectar();
					// The deletes use codnota from the query above, while the reinsert methods
					// take the header code from lblCodNotaFiscalC whenever txbCodigo is set.
					comando.CommandText = "Delete from NotaFiscalD where CodNotaFiscalC = '" + codnota.ToString() + "'";
					comando.ExecuteNonQuery();

					conn.desconectar();

					conn.desconectar();
					conn.conectar();
					comando.CommandText = "Delete from NotaFiscalChaveReferenciada where CodNotaFiscalC = '" + codnota.ToString() + "'";
					comando.ExecuteNonQuery();

					conn.desconectar();

					conn.desconectar();
					conn.conectar();
					comando.CommandText = "Delete from NotaFiscalPagamento where CodNotaFiscalC = '" + codnota.ToString() + "'";
					comando.ExecuteNonQuery();

					conn.desconectar();

					// Payments are reinserted before reference keys here, the reverse of the
					// new-note order; each insert method runs independently of the others.
					insereNotaFiscalPagamento();
					insereChaveReferenciada();
					InsereNotaFiscalD();
					buscaNotaFiscalC(int.Parse(txbCodigo.Text));
					if (notaFiscalDFalhou) return;
					buscaNotaFiscalD();
					buscaNotaFiscalChaveReferenciada();




				}
			}




		}
		/// <summary>
		/// Rebuilds dgvChaveReferenciada from the stored keys of the note number in txbCodigo and
		/// the current company, numbering rows from 1 through indice.
		/// </summary>
		private void buscaNotaFiscalChaveReferenciada()
		{
			indice = 0;

			dgvChaveReferenciada.DataSource = null;
			dgvChaveReferenciada.Rows.Clear();
			dgvChaveReferenciada.Refresh();

			conn.desconectar();
			string sql = "SELECT ChaveReferenciada from NotaFiscalChaveReferenciada WHERE NumeroNota  = @NumeroNota and CodEmp = '" + parametros.CodEmpresa + "'";
			SqlCommand comando = new SqlCommand(sql, conn.conectar());
			comando.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
			conn.conectar();

			SqlDataReader dr = comando.ExecuteReader();
			while (dr.Read())
			{
				// indice is reset to 0 above, so the numbering restarts on every reload.
				indice++;
				dgvChaveReferenciada.Rows.Add(indice, dr["ChaveReferenciada"].ToString());

				dgvChaveReferenciada.ClearSelection();
				dgvChaveReferenciada.FirstDisplayedScrollingRowIndex = dgvChaveReferenciada.RowCount - 1;
			}

			conn.desconectar();

		}

		/// <summary>
		/// Inserts one NotaFiscalChaveReferenciada row per grid row and does nothing when the grid
		/// is empty. When an insert throws, the error is shown, later rows are skipped, rows
		/// already inserted remain, and the method still returns normally.
		/// </summary>
		private void insereChaveReferenciada()
		{
			if (dgvChaveReferenciada.RowCount > 0)
			{

				string insert = @"insert into NotaFiscalChaveReferenciada(CodNotaFiscalC, NumeroNota, ChaveReferenciada, CodEmp)values (@CodNotaFiscalC, @NumeroNota, @ChaveReferenciada, @CodEmp)";
				try
				{
					conn.conectar();
					for (int i = 0; i < dgvChaveReferenciada.RowCount; i++)
					{
						// A new command is built for each row. A new note uses codigonota and
						// txbNumeroNota; an existing note uses lblCodNotaFiscalC and txbCodigo.
						using (SqlCommand command = new SqlCommand(insert, conn.conectar()))
						{
							if (txbCodigo.Text == "")
							{
								command.Parameters.AddWithValue("@CodNotaFiscalC", codigonota);
								command.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
							}

							else
							{
								command.Parameters.AddWithValue("@CodNotaFiscalC", lblCodNotaFiscalC.Text);
								command.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
							}

							command.Parameters.AddWithValue("@ChaveReferenciada", dgvChaveReferenciada.Rows[i].Cells[1].Value);
							command.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);

							command.CommandText = insert;
							command.ExecuteNonQuery();
						}
					}
				}
				catch (Exception ex)
				{

					MessageBox.Show(ex.Message, "Mensagem", MessageBoxButtons.OK, MessageBoxIcon.Error);

				}

				// After the inserts, whether or not they failed, the main tab is shown again and
				// the code box gets focus.
				tabDados.SelectedTab = tabDadosNFE;
				txbCodigo.Focus();

			}

		}
		/// <summary>
		/// Inserts one NotaFiscalPagamento row per dgvPagamento row, inserting nothing when the
		/// grid is empty. The header code and number come from the same sources as in
		/// insereChaveReferenciada.
		/// </summary>
		private void insereNotaFiscalPagamento()
		{
			string insert = @"insert into NotaFiscalPagamento (CodNotaFiscalC, NumeroNota, MeioPagamento, IndicadorPagamento, Valor, DataVencimento, CodEmp)values (@CodNotaFiscalC, @NumeroNota, @MeioPagamento, @IndicadorPagamento, @Valor, @DataVencimento, @CodEmp)";
			try
			{
				conn.conectar();
				for (int i = 0; i < dgvPagamento.RowCount; i++)
				{
					using (SqlCommand command = new SqlCommand(insert, conn.conectar()))



					{

						// The value in cell 3 is converted as in InsereNotaFiscalC, so "1.500,00"
						// becomes "1500.00".
						string vlrpagto = Convert.ToString(dgvPagamento.Rows[i].Cells[3].Value);
						vlrpagto = vlrpagto.Replace(".", "");
						vlrpagto = vlrpagto.Replace(',', '.');

						// The due date in cell 4 is parsed in the current culture and stored as
						// yyyy-MM-dd; a null cell throws, and the catch shows the error and skips
						// the remaining rows.
						string dtvenc = DateTime.Parse(dgvPagamento.Rows[i].Cells[4].Value.ToString()).ToString("yyyy-MM-dd");

						if (txbCodigo.Text == "")
						{
							command.Parameters.AddWithValue("@CodNotaFiscalC", codigonota);
							command.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
						}

						else
						{
							command.Parameters.AddWithValue("@CodNotaFiscalC", lblCodNotaFiscalC.Text);
							command.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
						}
						command.Parameters.AddWithValue("@MeioPagamento", dgvPagamento.Rows[i].Cells[1].Value);
						command.Parameters.AddWithValue("@IndicadorPagamento", dgvPagamento.Rows[i].Cells[2].Value);
						command.Parameters.AddWithValue("@Valor", vlrpagto);
						command.Parameters.AddWithValue("@DataVencimento", dtvenc);
						command.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
						command.CommandText = insert;
						command.ExecuteNonQuery();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Mensagem", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Runs whether or not an insert failed, returning the user to the main tab.
			tabDados.SelectedTab = tabDadosNFE;
			txbCodigo.Focus();


		}


	}


}
