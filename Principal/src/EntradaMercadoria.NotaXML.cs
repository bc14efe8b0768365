/*
 * Imports a parsed NF-e into the goods-entry form. It first stops if an entry already carries the
 * note's access key, then stores the raw XML in NotaFiscalFornecedor when the key is new. Next it
 * finds the supplier by CNPJ, or opens a registration dialog for it, builds payable installments
 * from the duplicates, fills the header and passes each item with its tax values to
 * geraprodutosNovo. The form state shared between these steps is conn, the shared comando, the
 * continuaimportando flag, listaPagarXML and the descontoimportaxml/outrasdespesasimportaxml
 * fields. The remaining handlers recalculate values when a field loses focus and ask before the
 * form closes.
 */
using Centralizador;
using Principal.Aplicacoes;
using Principal.Classes.Nfe;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Principal {
    public partial class EntradaMercadoria : Form {
        /// <summary>
        /// Works in a fixed order: duplicate check, XML storage, supplier resolution, vendor link
        /// screen, installments, header, then items. Any exception not handled by an inner catch
        /// ends the whole import with a message box from the outer catch.
        /// </summary>
        private void criaEntrada(NfeProc notaFiscal, string conteudoXML) {
            try {
                // Clears the form first so values from a previous import are not mixed with this
                // note.
                limpatela();

                bool existeEntrada = false;

                // Each query closes the connection, builds its command on conn.conectar() and
                // calls conectar again before executing.
                conn.desconectar();
                string sql1 = "select Codigo from EntradaC where ChaveXML = @chave";
                SqlCommand comando1 = new SqlCommand(sql1, conn.conectar());
                // A null access key becomes an empty string, so it only matches entries whose
                // ChaveXML is empty.
                comando1.Parameters.AddWithValue("@chave", notaFiscal.ProtNFe.InfProt.chNFe ?? "");
                conn.conectar();
                SqlDataReader linha1 = comando1.ExecuteReader();
                // Only the first matching entry is read, and its Codigo is shown in the error
                // message.
                if (linha1.HasRows) {
                    linha1.Read();
                    MessageBox.Show("Já existe uma entrada para essa NFe, Entrada: " + linha1["Codigo"].ToString(),
                                    "Entrada de Mercadoria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txbCodigo.Focus();
                    existeEntrada = true;
                }
                conn.desconectar();

                // Returns only after the connection is closed, so an existing entry leaves nothing
                // open from this query.
                if (existeEntrada) {
                    return;
                }

                //Dados emitente
                string cnpj = notaFiscal.NFe.InfNFe.emit.CNPJ;
                string serie = notaFiscal.NFe.InfNFe.ide.serie;

                string fornecedorXML = notaFiscal.NFe.InfNFe.emit.xNome;
                string fornecedorNomefantasiaXML = notaFiscal.NFe.InfNFe.emit.xFant;
                string logradouroForXML = notaFiscal.NFe.InfNFe.emit.enderEmit.xLgr;
                string CidadeForXML = notaFiscal.NFe.InfNFe.emit.enderEmit.xMun;
                string ieXML = notaFiscal.NFe.InfNFe.emit.IE;
                string CEPForXML = notaFiscal.NFe.InfNFe.emit.enderEmit.CEP;
                string bairroForXML = notaFiscal.NFe.InfNFe.emit.enderEmit.xBairro;
                string nroForXML = notaFiscal.NFe.InfNFe.emit.enderEmit.nro;
                string UFForXML = notaFiscal.NFe.InfNFe.emit.enderEmit.UF;
                string codEmpForXML = "";
                string nomeFornecedorCadastro = "";
                string codFornecedorCadastro = "";
                string valorNF = notaFiscal.NFe.InfNFe.total.ICMSTot.vNF;
                string protocolo = notaFiscal.ProtNFe.InfProt.nProt;
                string NSU = "";

                // Tratamento de texto
                fornecedorXML = fornecedorXML.Replace("\'", "");
                // The trade name is optional in the XML, so null becomes empty before Replace. The
                // other name and address fields are not null-checked, and a null there throws into
                // the outer catch.
                if (fornecedorNomefantasiaXML == null) fornecedorNomefantasiaXML = "";
                fornecedorNomefantasiaXML = fornecedorNomefantasiaXML.Replace("\'", "");
                logradouroForXML = logradouroForXML.Replace("\'", "");
                CidadeForXML = CidadeForXML.Replace("\'", "");
                bairroForXML = bairroForXML.Replace("\'", "");

                // salvar XML
                try {
                    // The count query always returns one row, so jaExisteNota ends as the number
                    // of stored notes with this key.
                    int jaExisteNota = 0;

                    conn.desconectar();
                    string consulta1 = "select count(Codigo) Codigo from NotaFiscalFornecedor where Chave = @chave";
                    SqlCommand comando2 = new SqlCommand(consulta1, conn.conectar());
                    comando2.Parameters.AddWithValue("@chave", notaFiscal.ProtNFe.InfProt.chNFe ?? "");
                    conn.conectar();
                    SqlDataReader leitor2 = comando2.ExecuteReader();
                    if (leitor2.HasRows) {
                        while (leitor2.Read()) {
                            // Any non-zero count skips the insert below, so the XML is stored at
                            // most once per key.
                            jaExisteNota = int.Parse(leitor2["Codigo"].ToString());
                        }
                    }

                    try {
                        if (jaExisteNota == 0) {
                            // Single quotes are stripped from the XML text before it is stored.
                            conteudoXML = conteudoXML.Replace("\'", "");
                            conn.desconectar();
                            conn.conectar();
                            // Uses the shared comando field rather than a new command.
                            // StatusManifesto is fixed to '1', and both dates come from the
                            // server's getdate().
                            comando.CommandText = "INSERT INTO NotaFiscalFornecedor(CNPJFornecedor, NomeFornecedor, DataHoraEmissao, DataEmissao, Valor, Protocolo, Chave, XML, NSU, StatusManifesto, CodEmp, IE) VALUES " +
                                                "(@cnpj, @nome, " + "getdate(), getdate(), " + "@valor, @protocolo, @chave, @xml, " + "@nsu, " + "'1'," + "@codEmp, @ie)";
                            // Parameters are cleared before and after the insert so values left on
                            // the shared command by other code do not collide with these names.
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@cnpj", cnpj ?? "");
                            comando.Parameters.AddWithValue("@nome", fornecedorXML);
                            comando.Parameters.AddWithValue("@valor", valorNF ?? "");
                            comando.Parameters.AddWithValue("@protocolo", protocolo ?? "");
                            comando.Parameters.AddWithValue("@chave", notaFiscal.ProtNFe.InfProt.chNFe ?? "");
                            comando.Parameters.AddWithValue("@xml", conteudoXML);
                            comando.Parameters.AddWithValue("@nsu", NSU);
                            // The company code comes from the global parametros, not from the XML.
                            comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                            comando.Parameters.AddWithValue("@ie", ieXML ?? "");
                            comando.ExecuteNonQuery();
                            comando.Parameters.Clear();
                            conn.desconectar();
                        }
                    } catch (Exception exc) {
                        // A failed insert is only reported; the import continues with the supplier
                        // and items.
                        MessageBox.Show("Não inseriu nota fiscal fornecedor: " + exc.Message);
                    }
                } catch (Exception exc) {
                    MessageBox.Show(exc.Message);
                    // A failure in the count check turns off continuaimportando. The supplier
                    // steps below still run, but every item is then skipped in the detail loop.
                    continuaimportando = false;
                    limpatela();
                }

                // fim XML

                string query1, query2;

                conn.desconectar();
                // Strips commas, hyphens and slashes from the stored Cpf before comparing with the
                // XML CNPJ, e.g. "12345678/0001-90" becomes "12345678000190". Dots are not
                // stripped.
                query1 = "select Codigo, Nome from Fornecedor where replace(replace(replace(Cpf, ',', '')"
                       + ",'-', ''),'/', '') = @cnpj";
                SqlCommand comando3 = new SqlCommand(query1, conn.conectar());
                comando3.Parameters.AddWithValue("@cnpj", cnpj ?? "");
                conn.conectar();
                SqlDataReader linha3 = comando3.ExecuteReader();

                // If several suppliers match, each row overwrites the fields and the last one read
                // wins.
                if (linha3.HasRows) {
                    while (linha3.Read()) {
                        txbCodFornecedor.Text = Convert.ToString(linha3["Codigo"]);
                        codFornecedorCadastro = Convert.ToString(linha3["Codigo"]);
                        txbFornecedor.Text = linha3["Nome"].ToString();
                        nomeFornecedorCadastro = linha3["Nome"].ToString();
                    }
                } else {
                    // Cadastrar Fornecedor
                    Fornecedor f = new Fornecedor(fornecedorXML, fornecedorNomefantasiaXML, cnpj, ieXML, "J", logradouroForXML, CidadeForXML,
                                                  CEPForXML, bairroForXML, nroForXML, codEmpForXML, UFForXML);
                    // The dialog is prefilled with the XML data, and type "J" is passed. The
                    // lookup is repeated afterwards because the only sign that the user saved is
                    // the new row.
                    f.ShowDialog();

                    conn.desconectar();
                    query2 = "select Codigo, Nome from Fornecedor where replace(replace(replace(Cpf, ',', '')"
                           + ",'-', ''),'/', '') = @cnpj";
                    SqlCommand comando4 = new SqlCommand(query2, conn.conectar());
                    comando4.Parameters.AddWithValue("@cnpj", cnpj ?? "");
                    conn.conectar();
                    SqlDataReader linha4 = comando4.ExecuteReader();

                    if (linha4.HasRows) {
                        while (linha4.Read()) {
                            txbCodFornecedor.Text = Convert.ToString(linha4["Codigo"]);
                            codFornecedorCadastro = Convert.ToString(linha4["Codigo"]);
                            txbFornecedor.Text = linha4["Nome"].ToString();
                            nomeFornecedorCadastro = linha4["Nome"].ToString();
                        }
                    } else {
                        // With no supplier saved, the import stops and the form is cleared before
                        // any item is processed.
                        MessageBox.Show("Deve ser lançado um Fornecedor para continuar");
                        limpatela();
                        return;
                    }
                }
                conn.desconectar();

                // Tela para vincular o produto para o mesmo codigo usar a proxima
                if (txbCodFornecedor.Text != "") {
                    // Opened only when a supplier code was resolved, so the user can link supplier
                    // product codes before the items are generated.
                    ListaVinculoFornecedor f2 = new ListaVinculoFornecedor(txbCodFornecedor.Text, txbFornecedor.Text);
                    f2.ShowDialog();
                }

                // qtdPos ends equal to the item count, e.g. a note with 3 items gives qtdPos = 3.
                // It is passed to every item.
                int detIndex = notaFiscal.NFe.InfNFe.dets.Count;
                decimal qtdPos = 0;
                for (int iii = 0; iii < detIndex; iii++) {
                    qtdPos++;
                }
                // Note-level ST, IPI and other-expense totals are read once and passed unchanged
                // to every item.
                string vst = notaFiscal.NFe.InfNFe.total.ICMSTot.vST;
                string vipi = notaFiscal.NFe.InfNFe.total.ICMSTot.vIPI;
                string vOutro = notaFiscal.NFe.InfNFe.total.ICMSTot.vOutro;
                // The payables list is rebuilt for each import. cobr is optional, so a note
                // without billing yields no installments.
                listaPagarXML.Clear();
                if (notaFiscal.NFe.InfNFe.cobr != null)
                    for (int i = 0; i < notaFiscal.NFe.InfNFe.cobr.dup.Count; i++) {
                        parametros.contasPagar rec = new parametros.contasPagar();

                        // Installments are 1-based and carry the total count, e.g. 3 duplicates
                        // give parcela "1", "2", "3", each with totalParcela "3".
                        int numeroParcela = i + 1;

                        rec.numeroDuplicata = notaFiscal.NFe.InfNFe.cobr.dup[i].nDup;
                        rec.vencimento = notaFiscal.NFe.InfNFe.cobr.dup[i].dVenc;
                        rec.valor = notaFiscal.NFe.InfNFe.cobr.dup[i].vDup;
                        rec.parcela = numeroParcela.ToString();
                        rec.observacao = "ENTRADA DE MERCADORIA: " + notaFiscal.NFe.InfNFe.ide.nNF;
                        rec.totalParcela = notaFiscal.NFe.InfNFe.cobr.dup.Count.ToString();

                        listaPagarXML.Add(rec);
                    }

                // Cadastro produto e insere apenas aqui que que NF-e

                string Cod = "", CEAN = "", DescItemNFe = "", NCMItemNFe = "", UCom = "", CFOPItemNFe = "", QtdItemNFe = "",
                       CUnitItemNFe = "", VST = "0", PIPI = "", CESTItemNFe = "", nItem = "", VDF = "0", VstItemNFe = "0";

                decimal pBCIPI = 0, VIPISI = 0;

                // ZERAR VARIAVEIS DE CALCULO DE VALORES
                descontoimportaxml = "0";
                // Both calculation fields are reset here, and each item then overwrites them with
                // its own vDesc and vOutro.
                outrasdespesasimportaxml = "0";
                // FIM ZERAR VARIAVEIS DE CALCULO DE VALORES

                //cabecalho
                txbChaveXML.Text = notaFiscal.ProtNFe.InfProt.chNFe;
                // The key and the note number are locked once filled, so the user cannot edit
                // values taken from the XML.
                txbChaveXML.Enabled = false;
                txbNumeroNota.Text = notaFiscal.NFe.InfNFe.ide.nNF;
                txbNumeroNota.Enabled = false;
                txbSerie.Text = serie;

                // itens

                //detalhes da nota
                for (int i = 0; i < detIndex; i++) {
                    // Items are processed only while continuaimportando stays true.
                    if (continuaimportando) {
                        // Dados referente ao imposto do produto
                        VST = "0";
                        // Per-item tax values are reset so an item without IPI or ST does not
                        // inherit the previous item's values.
                        VDF = "0";
                        pBCIPI = 0;
                        VIPISI = 0;
                        PIPI = "0";

                        if (notaFiscal.NFe.InfNFe.dets[i].imposto.IPI != null)
                            if (notaFiscal.NFe.InfNFe.dets[i].imposto.IPI.IPITrib != null)
                                if (notaFiscal.NFe.InfNFe.dets[i].imposto.IPI.IPITrib.vIPI != null) {
                                    // IPI values are taken only when vIPI is greater than zero.
                                    // PIPI receives the same vIPI text that is parsed into VIPISI.
                                    if (decimal.Parse(notaFiscal.NFe.InfNFe.dets[i].imposto.IPI.IPITrib.vIPI) > 0) {
                                        pBCIPI = decimal.Parse(notaFiscal.NFe.InfNFe.dets[i].imposto.IPI.IPITrib.vBC, System.Globalization.CultureInfo.InvariantCulture);
                                        VIPISI = decimal.Parse(notaFiscal.NFe.InfNFe.dets[i].imposto.IPI.IPITrib.vIPI, System.Globalization.CultureInfo.InvariantCulture);
                                        PIPI = notaFiscal.NFe.InfNFe.dets[i].imposto.IPI.IPITrib.vIPI;
                                    }
                                }

                        // VstItemNFe holds the item's product total vProd.
                        VstItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.vProd;
                        nItem = notaFiscal.NFe.InfNFe.dets[i].nItem;
                        Cod = notaFiscal.NFe.InfNFe.dets[i].prod.cProd;
                        CEAN = notaFiscal.NFe.InfNFe.dets[i].prod.cEAN;
                        DescItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.xProd;
                        NCMItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.NCM;
                        UCom = notaFiscal.NFe.InfNFe.dets[i].prod.uCom;
                        CESTItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.CEST;
                        CFOPItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.CFOP;
                        QtdItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.qCom;
                        CUnitItemNFe = notaFiscal.NFe.InfNFe.dets[i].prod.vUnCom;
                        // vDesc and vOutro are optional per item, so these fields can become null
                        // for items that omit them.
                        descontoimportaxml = notaFiscal.NFe.InfNFe.dets[i].prod.vDesc;
                        outrasdespesasimportaxml = notaFiscal.NFe.InfNFe.dets[i].prod.vOutro;

                        // ST and FCP-ST come only from the ICMS10 or ICMS70 groups; if both were
                        // present, ICMS70 would win.
                        if (notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS.ICMS10 != null) {
                            VST = notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS.ICMS10.vICMSST;
                            VDF = notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS.ICMS10.vFCPST;
                        }
                        if (notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS.ICMS70 != null) {
                            VST = notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS.ICMS70.vICMSST;
                            VDF = notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS.ICMS70.vFCPST;
                        }

                        decimal vBC = 0, vICMS = 0;

                        // The chain takes the first group present in the order 10, 00, 20, 30, 40,
                        // 60, 70, SN102. Missing values count as "0" and are parsed with the
                        // invariant culture, so "12.50" gives 12.50. ICMS60 fills vICMS from
                        // vICMSST. SN102 gives zero values and a CSOSN in csttd. Any other group
                        // leaves 0 and an empty code.
                        var icmstd = notaFiscal.NFe.InfNFe.dets[i].imposto.ICMS;
                        string csttd = "";
                        if (icmstd.ICMS10 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS10.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS10.vICMS ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS10.CST ?? "";
                        } else if (icmstd.ICMS00 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS00.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS00.vICMS ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS00.CST ?? "";
                        } else if (icmstd.ICMS20 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS20.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS20.vICMS ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS20.CST ?? "";
                        } else if (icmstd.ICMS30 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS30.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS30.vICMS ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS30.CST ?? "";
                        } else if (icmstd.ICMS40 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS40.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS40.vICMS ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS40.CST ?? "";
                        } else if (icmstd.ICMS60 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS60.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS60.vICMSST ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS60.CST ?? "";
                        } else if (icmstd.ICMS70 != null) {
                            vBC = Convert.ToDecimal(icmstd.ICMS70.vBC ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            vICMS = Convert.ToDecimal(icmstd.ICMS70.vICMS ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                            csttd = icmstd.ICMS70.CST ?? "";
                        } else if (icmstd.ICMSSN102 != null) {
                            vBC = 0;
                            vICMS = 0;
                            csttd = icmstd.ICMSSN102.CSOSN ?? "";
                        }

                        // Apostrophes are removed from the description before it is passed on.
                        DescItemNFe = DescItemNFe.Replace("'", "");
                        // Each item is handed off with the note totals, the resolved supplier and
                        // its own taxes. NCMItemNFe is passed in two argument positions.
                        geraprodutosNovo(CUnitItemNFe, QtdItemNFe, descontoimportaxml, UCom, DescItemNFe, Cod, CEAN, NCMItemNFe,
                                   codFornecedorCadastro, nomeFornecedorCadastro, outrasdespesasimportaxml, CFOPItemNFe, vst, qtdPos, NCMItemNFe, vipi, vOutro, VST, PIPI, pBCIPI, VIPISI, vBC, vICMS, csttd, VstItemNFe, VDF);

                    }
                } // fim for i
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }

        }

        private void txbDesconto_Leave(object sender, EventArgs e) {
            // Leaving the discount field triggers a recalculation of the form's values.
            calculaValores();
        }

        private void EntradaMercadoria_FormClosing(object sender, FormClosingEventArgs e) {
            // Compares the DialogResult name in upper case with "YES". Answering No cancels the
            // close.
            if (MessageBox.Show("Confirma Saída da Entrada de Mercadoria?", "Entrada de Mercadoria", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES") {
            } else {
                e.Cancel = true;
            }
        }

        private void txbCustoTotal_Leave(object sender, EventArgs e) {
            try {
                // Only FormatException is caught here; any other exception from the calculation
                // propagates to the caller.
                calculaCustoUnitario();
            } catch (FormatException Ex) {
                MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void calculaCustoUnitario() {
            // Empty fields default to quantity 1 and cost "0,00". The "0,00" default and
            // decimal.Parse rely on a culture that uses a comma as the decimal separator, e.g.
            // 10,00 over 4 gives 2,50.
            if (txbQuantidade.Text == "") txbQuantidade.Text = "1";
            if (txbCustoTotal.Text == "") txbCustoTotal.Text = "0,00";

            decimal Qtd, CustoTotal;

            Qtd = decimal.Parse(txbQuantidade.Text);
            CustoTotal = decimal.Parse(txbCustoTotal.Text);

            // A zero or negative quantity leaves the unit cost unchanged, which also avoids a
            // division by zero.
            if (Qtd > 0) {
                decimal cusUni = CustoTotal / Qtd;
                txbPrecoCusto.Text = cusUni.ToString("N2");
            }
        }

        protected override void Dispose(bool disposing) {
            // Releases the designer components only on an explicit dispose, then delegates to the
            // base Form.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
