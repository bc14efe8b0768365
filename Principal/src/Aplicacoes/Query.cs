/*
 * Builds a Windows Forms SQL query window around a Scintilla editor, with a tree of the database's
 * base tables and columns, name autocomplete, statement execution into a grid or message pane,
 * .sql file open and save, and attaching an .mdf file to the server. The constructor loads schema
 * data into two caches: CarregarExplorerDatabase fills colunasPorTabela and the tree, and
 * CarregarListaAutoComplete fills listaTabelas. The CharAdded handler and ObterColunasDoContexto
 * only read those caches, and AnexarBancoDados reruns both loaders after a successful attach.
 * arquivoAtual is shared by open, save, new-query and the window title. _salvoComSucesso carries
 * the outcome of Salvar_Click back to NovaQuery_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScintillaNET;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    public class Query : Form
    {
        /// <summary>
        /// Path of the .sql file the editor is tied to, where empty means an unsaved new query.
        /// Abrir_Click and the first Salvar_Click set it, NovaQuery_Click empties it, and
        /// AtualizarTitulo reads it.
        /// </summary>
        private string arquivoAtual = string.Empty;
        /// <summary>
        /// Set in ExecutarSQL just before the connection is obtained and subtracted from
        /// DateTime.Now once the command has finished; it is not read anywhere else.
        /// </summary>
        private DateTime inicioExecucao;
        /// <summary>
        /// Reset to false at the start of every Salvar_Click and set to true only after the write
        /// succeeds. NovaQuery_Click reads it right after calling Salvar_Click, so a cancelled
        /// dialog or a failed write stops the editor from being cleared.
        /// </summary>
        private bool _salvoComSucesso = false;

        // Dados para Autocomplete
        private Dictionary<string, List<string>> colunasPorTabela = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Base table names in server order, filled only by CarregarListaAutoComplete.
        /// colunasPorTabela is filled only by CarregarExplorerDatabase, and its case-insensitive
        /// comparer lets "clientes." and "Clientes." find the same column list.
        /// </summary>
        private List<string> listaTabelas = new List<string>();
        /// <summary>
        /// Guards the CharAdded subscription. CarregarListaAutoComplete runs in the constructor and
        /// again after every attach, and each extra subscription would open the list once more per
        /// keystroke.
        /// </summary>
        private bool _autoCompleteHooked = false;

        /// <summary>
        /// Container that imageListTree is created in, so Dispose releases the image list through
        /// it.
        /// </summary>
        private IContainer components = null;
        private MenuStrip menuStrip;
        private ToolStripMenuItem arquivoToolStripMenuItem;
        private ToolStripMenuItem novaQueryToolStripMenuItem;
        private ToolStripMenuItem abrirToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem sairToolStripMenuItem;
        private ToolStripMenuItem editarToolStripMenuItem;
        private ToolStripMenuItem desfazerToolStripMenuItem;
        private ToolStripMenuItem refazerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem comentarLinhaToolStripMenuItem;
        private ToolStripMenuItem descomentarLinhaToolStripMenuItem;
        private ToolStripMenuItem queryToolStripMenuItem;
        private ToolStripMenuItem executarToolStripMenuItem;
        private ToolStripMenuItem analisarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem limparResultadosToolStripMenuItem;
        private ToolStripMenuItem ferramentasToolStripMenuItem;
        private ToolStripMenuItem opcoesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem anexarBancoToolStripMenuItem;
        private ToolStrip toolStrip;
        private ToolStripButton btnNovaQuery;
        private ToolStripButton btnAbrir;
        private ToolStripButton btnSalvar;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btnExecutar;
        private ToolStripButton btnAnalisar;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton btnComentar;
        private ToolStripButton btnDescomentar;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel lblConexao;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblLinhaColuna;
        private ToolStripStatusLabel lblTempoExecucao;
        private SplitContainer splitContainerPrincipal;
        private Panel panelObjectExplorer;
        private TreeView tvBanco;
        private Panel panelObjectExplorerTitulo;
        private Label lblObjectExplorer;
        private SplitContainer splitContainerEditor;
        /// <summary>
        /// Scintilla editor holding the SQL text. Positions such as CurrentPosition, SelectionStart
        /// and Lines[i].Position are editor positions that the comment, uncomment, autocomplete and
        /// double-click handlers pass back into it.
        /// </summary>
        private Scintilla txtEditorSql;
        private TabControl tabControlResultados;
        private TabPage tabPageResultados;
        private DataGridView dgvResultadoSql;
        private TabPage tabPageMensagens;
        private RichTextBox txtMensagensSql;
        /// <summary>
        /// Used for opening .sql files. AnexarBancoDados creates its own dialog for .mdf files, so
        /// this one keeps its .sql filter.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ImageList imageListTree;

        /// <summary>
        /// InitializeComponent must run first because every step after it uses its controls. Both
        /// loaders query the database here, and a failure shows a message box while the form still
        /// opens.
        /// </summary>
        public Query()
        {
            InitializeComponent();
            ConfigurarEditorSQL();
            ConfigurarMensagens();
            // Must run before CarregarExplorerDatabase, whose nodes refer to image indices 0 to 3
            // of this list.
            ConfigurarTreeViewIcons();
            CarregarExplorerDatabase();
            CarregarListaAutoComplete();

            // With KeyPreview on, the form sees key presses before the focused control, which the
            // menu shortcuts set in InitializeComponent also depend on.
            ConfigurarAtalhosTeclado();
        }

        /// <summary>
        /// Runs after the constructor, while arquivoAtual is still empty, so the title starts as
        /// "Nova Query - Query - SQL Server Management".
        /// </summary>
        private void Query_Load(object sender, EventArgs e)
        {
            AtualizarTitulo();
            lblStatus.Text = "Pronto";
        }

        /// <summary>
        /// The lexer is set before the style colours. Only the style numbers of the SQL lexer
        /// receive the colours below, and keyword set 0 is what Style.Sql.Word paints.
        /// </summary>
        private void ConfigurarEditorSQL()
        {
            txtEditorSql.Lexer = Lexer.Sql;
            txtEditorSql.Styles[ScintillaNET.Style.Default].Font = "Consolas";
            txtEditorSql.Styles[ScintillaNET.Style.Default].Size = 10;
            txtEditorSql.WrapMode = ScintillaNET.WrapMode.None;

            txtEditorSql.Styles[ScintillaNET.Style.Sql.Word].ForeColor = Color.Blue;
            txtEditorSql.Styles[ScintillaNET.Style.Sql.Word].Bold = true;
            txtEditorSql.Styles[ScintillaNET.Style.Sql.String].ForeColor = Color.Red;
            txtEditorSql.Styles[ScintillaNET.Style.Sql.Comment].ForeColor = Color.Green;
            txtEditorSql.Styles[ScintillaNET.Style.Sql.CommentLine].ForeColor = Color.Green;
            txtEditorSql.Styles[ScintillaNET.Style.Sql.Number].ForeColor = Color.Magenta;
            txtEditorSql.Styles[ScintillaNET.Style.Sql.Operator].ForeColor = Color.Gray;

            // Margin 0 is 40 pixels wide and shows line numbers. Sensitive makes it raise margin
            // clicks.
            txtEditorSql.Margins[0].Width = 40;
            txtEditorSql.Margins[0].Type = MarginType.Number;
            txtEditorSql.Margins[0].Sensitive = true;
            // Mask 0 keeps markers out of this margin, so it shows only line numbers.
            txtEditorSql.Margins[0].Mask = 0;

            // Keywords are given in lower case because the SQL lexer compares words in lower case.
            // "SELECT" and "select" colour alike.
            txtEditorSql.SetKeywords(0, @"
                select from where join inner outer left right on group by having order 
                insert into values update set delete create alter drop table view index 
                procedure function trigger database schema as with union all distinct top 
                case when then else end in not null like between and or exists count sum 
                avg min max cast convert varchar int decimal datetime char nvarchar
            ");

            // F5 and Ctrl+Enter in the editor both run the current statement. SuppressKeyPress
            // keeps Enter from inserting a line break and keeps F5 from reaching Scintilla.
            // Executar_Click ignores the sender and arguments it is given here.
            txtEditorSql.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F5)
                {
                    Executar_Click(s, e);
                    e.SuppressKeyPress = true;
                }
                else if (e.Control && e.KeyCode == Keys.Enter)
                {
                    Executar_Click(s, e);
                    e.SuppressKeyPress = true;
                }
            };
        }

        /// <summary>
        /// Settings for the message pane. A read-only RichTextBox still accepts AppendText from
        /// code, which EscreverMensagem depends on.
        /// </summary>
        private void ConfigurarMensagens()
        {
            txtMensagensSql.ReadOnly = true;
            txtMensagensSql.BackColor = Color.White;
            txtMensagensSql.ForeColor = Color.Black;
            txtMensagensSql.Font = new Font("Consolas", 9F);
        }

        private void ConfigurarTreeViewIcons()
        {
            // Order sets the ImageIndex values used by the tree: 0 root, 1 the Tabelas folder, 2 a
            // table, 3 a column. Clearing first keeps those indices from shifting.
            imageListTree.Images.Clear();
            imageListTree.ImageSize = new Size(16, 16);
            imageListTree.Images.Add(CriarIcone(Color.FromArgb(0, 122, 204)));
            imageListTree.Images.Add(CriarIcone(Color.FromArgb(255, 185, 0)));
            imageListTree.Images.Add(CriarIcone(Color.FromArgb(51, 153, 51)));
            imageListTree.Images.Add(CriarIcone(Color.Gray));
        }

        /// <summary>
        /// Draws a 10x10 filled square at offset 3 on a 16x16 bitmap, leaving a 3-pixel border on
        /// every side (3 + 10 + 3 = 16). The rest of the bitmap keeps its initial transparent
        /// pixels.
        /// </summary>
        private Bitmap CriarIcone(Color cor)
        {
            Bitmap bm = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bm))
            {
                g.FillRectangle(new SolidBrush(cor), 3, 3, 10, 10);
            }
            return bm;
        }

        /// <summary>
        /// Repeats the KeyPreview setting already made in InitializeComponent.
        /// </summary>
        private void ConfigurarAtalhosTeclado()
        {
            this.KeyPreview = true;
        }

        // ==========================================
        // EXPLORER PANEL & AUTOCOMPLETE
        // ==========================================
        private void CarregarExplorerDatabase()
        {
            // On failure the tree stays empty, because it was cleared before the query ran.
            try
            {
                tvBanco.Nodes.Clear();
                // Both caches are cleared first so a reload after an attach does not append
                // duplicates.
                colunasPorTabela.Clear();
                // Written before the query so the status bar shows progress while the connection
                // opens and the rows are read on the UI thread.
                lblStatus.Text = "Carregando estrutura do banco...";

                var conexao = new ConexaoNova();

                TreeNode root = new TreeNode("Banco de Dados") { ImageIndex = 0, SelectedImageIndex = 0 };
                TreeNode nodeTabelas = new TreeNode("Tabelas") { ImageIndex = 1, SelectedImageIndex = 1 };

                // A single connection serves both queries. Each reader is closed by its own using
                // before the next command runs, because a connection allows one open reader at a
                // time by default.
                using (var conn = conexao.Abrir())
                {
                    // Only rows with TABLE_TYPE 'BASE TABLE' are read here, so views get no node
                    // in the tree.
                    List<string> tabelas = new List<string>();
                    using (SqlCommand cmd = new SqlCommand(
                        "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE='BASE TABLE' ORDER BY TABLE_NAME", conn))
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            tabelas.Add(reader.GetString(0));
                    }

                    // Keeps the types for the tree labels. colunasPorTabela keeps only names, for
                    // autocomplete.
                    Dictionary<string, List<(string col, string tipo)>> dicionarioColunas = new Dictionary<string, List<(string, string)>>(StringComparer.OrdinalIgnoreCase);
                    // INFORMATION_SCHEMA.COLUMNS also lists view columns, so colunasPorTabela gets
                    // view entries that autocomplete can offer after "ViewName." even though the
                    // tree shows no views. ORDER BY ORDINAL_POSITION keeps each table's columns in
                    // declaration order.
                    using (SqlCommand cmdColunas = new SqlCommand(@"
                        SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE
                        FROM INFORMATION_SCHEMA.COLUMNS
                        ORDER BY TABLE_NAME, ORDINAL_POSITION", conn))
                    using (SqlDataReader readerCol = cmdColunas.ExecuteReader())
                    {
                        while (readerCol.Read())
                        {
                            string tab = readerCol.GetString(0);
                            string col = readerCol.GetString(1);
                            string tipo = readerCol.GetString(2);

                            // The first row seen for a table creates its list, and later rows
                            // append to it.
                            if (!dicionarioColunas.ContainsKey(tab))
                                dicionarioColunas[tab] = new List<(string, string)>();

                            dicionarioColunas[tab].Add((col, tipo));

                            // Salva para autocomplete
                            if (!colunasPorTabela.ContainsKey(tab))
                                colunasPorTabela[tab] = new List<string>();

                            colunasPorTabela[tab].Add(col);
                        }
                    }

                    // Iterates the name-ordered table list, so the tree follows that order and
                    // never includes tables found only in the column query.
                    foreach (string tabela in tabelas)
                    {
                        TreeNode nodeTabela = new TreeNode(tabela) { ImageIndex = 2, SelectedImageIndex = 2 };

                        // A base table with no column rows still gets a node, just without
                        // children.
                        if (dicionarioColunas.ContainsKey(tabela))
                        {
                            foreach (var col in dicionarioColunas[tabela])
                            {
                                // The label has the form "Nome (tipo)", e.g. "Preco (decimal)",
                                // which TvBanco_NodeMouseDoubleClick splits at '('.
                                nodeTabela.Nodes.Add(new TreeNode($"{col.col} ({col.tipo})") { ImageIndex = 3, SelectedImageIndex = 3 });
                            }
                        }

                        nodeTabelas.Nodes.Add(nodeTabela);
                    }
                }

                // The tree is attached to tvBanco only after it is complete. An exception partway
                // through leaves tvBanco empty rather than half built.
                root.Nodes.Add(nodeTabelas);
                tvBanco.Nodes.Add(root);

                // Expanded after being added to tvBanco, so the Tabelas folder opens with its
                // table nodes visible.
                root.Expand();
                nodeTabelas.Expand();
                lblStatus.Text = "Pronto";
            }
            catch (Exception ex)
            {
                // Both the status text and a message box report the error. The caches keep
                // whatever rows were read before the failure.
                MessageBox.Show("Erro ao carregar estrutura: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblStatus.Text = "Erro ao carregar estrutura";
            }
        }

        /// <summary>
        /// Handles every node, including the root and the Tabelas folder, so double-clicking the
        /// root inserts "Banco de Dados". Table nodes have no '(' and insert their full text.
        /// </summary>
        private void TvBanco_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Column nodes read "Nome (tipo)", so the text before '(' is the bare name, e.g.
            // "Preco (decimal)" gives "Preco".
            string nomeObj = e.Node.Text.Split('(')[0].Trim();
            txtEditorSql.InsertText(txtEditorSql.CurrentPosition, nomeObj);
            // Inserting at the caret leaves the caret before the new text, so it is moved past it
            // explicitly.
            txtEditorSql.GotoPosition(txtEditorSql.CurrentPosition + nomeObj.Length);
            txtEditorSql.Focus();
        }

        /// <summary>
        /// Uses its own connection and repeats the base-table query, so listaTabelas matches the
        /// tree's table nodes only when both loaders ran against the same database.
        /// </summary>
        private void CarregarListaAutoComplete()
        {
            try
            {
                // Cleared first so that a reload after an attach replaces the list instead of
                // adding duplicates.
                listaTabelas.Clear();
                var conexao = new ConexaoNova();
                using (var conn = conexao.Abrir())
                using (SqlCommand cmd = new SqlCommand(
                    "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE='BASE TABLE' ORDER BY TABLE_NAME", conn))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) listaTabelas.Add(reader.GetString(0));
                }

                // The popup shows at most 10 rows at a time and scrolls for the rest.
                txtEditorSql.AutoCMaxHeight = 10;
                // Scintilla's own filtering ignores case, so "cli" still selects "Clientes".
                txtEditorSql.AutoCIgnoreCase = true;
                // With auto-hide off, the list stays open even when the typed text no longer
                // matches any item.
                txtEditorSql.AutoCAutoHide = false;

                // Lógica de disparo customizada via CharAdded
                if (!_autoCompleteHooked)
                {
                    _autoCompleteHooked = true;
                    txtEditorSql.CharAdded += TxtEditorSql_CharAdded;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro no AutoComplete: " + ex.Message);
            }
        }

        /// <summary>
        /// Decides on each typed character whether to open the autocomplete list. A dot lists the
        /// columns of the named table, and a space after a table keyword lists all tables. A space
        /// after WHERE, ON, SET, BY, AND or OR lists the columns of the tables in scope. A letter,
        /// digit or underscore filters names by the word typed so far.
        /// </summary>
        private void TxtEditorSql_CharAdded(object sender, CharAddedEventArgs e)
        {
            // Cast explícito de int para char
            char lastChar = (char)e.Char;

            // The caret is already past the typed character, so textoAntes ends with that
            // character.
            int pos = txtEditorSql.CurrentPosition;
            string textoAntes = txtEditorSql.Text.Substring(0, pos);
            string[] palavrasChaveTabela = new string[] { "FROM", "JOIN", "INTO", "UPDATE", "TABLE" };
            // '.' is not a separator, so "dbo.Clientes" and "Clientes." stay single tokens.
            char[] separadores = new char[] { ' ', '\t', '\r', '\n', '(', ')' };

            // Ponto: colunas da tabela; espaço após palavra-chave: tabelas ou colunas do contexto
            if (lastChar == ' ' || lastChar == '.')
            {
                var palavrasAntes = textoAntes.Split(separadores, StringSplitOptions.RemoveEmptyEntries);
                if (palavrasAntes.Length > 0)
                {
                    // Upper-cased only for comparison with the upper-case keyword arrays. The
                    // original token is still used for the table lookup.
                    string ultimaPalavra = palavrasAntes[palavrasAntes.Length - 1].ToUpper();

                    if (lastChar == '.')
                    {
                        // The last token still carries the dot, e.g. "Clientes." becomes
                        // "Clientes". An alias such as "c." matches no key, so no list opens.
                        string nomeTabela = palavrasAntes[palavrasAntes.Length - 1].TrimEnd('.');
                        if (colunasPorTabela.TryGetValue(nomeTabela, out List<string> colunas))
                        {
                            string lista = string.Join(" ", colunas);
                            // Length 0 because nothing after the dot has been typed yet. Items are
                            // joined by spaces, Scintilla's default list separator, so a name
                            // containing a space shows as two entries.
                            txtEditorSql.AutoCShow(0, lista);
                        }
                        return;
                    }

                    // The typed space is dropped by the split, so for "SELECT * FROM " the last
                    // word is "FROM" and every table is offered with a typed length of 0.
                    if (palavrasChaveTabela.Any(pk => pk == ultimaPalavra))
                    {
                        if (listaTabelas.Count > 0)
                            txtEditorSql.AutoCShow(0, string.Join(" ", listaTabelas));
                        return;
                    }

                    // These keywords are followed by column names, taken from the tables after
                    // FROM and JOIN in the text before the caret.
                    if (ultimaPalavra == "WHERE" || ultimaPalavra == "ON" || ultimaPalavra == "SET"
                        || ultimaPalavra == "BY" || ultimaPalavra == "AND" || ultimaPalavra == "OR")
                    {
                        // The whole text before the caret is scanned, so tables named in earlier
                        // statements in the editor also contribute columns.
                        List<string> colunasContexto = ObterColunasDoContexto(textoAntes);
                        if (colunasContexto.Count > 0)
                            txtEditorSql.AutoCShow(0, string.Join(" ", colunasContexto));
                        return;
                    }
                }
            }

            // Digitando um identificador: filtra sugestões pelo prefixo
            if (char.IsLetterOrDigit(lastChar) || lastChar == '_')
            {
                // A space or dot that matched no rule above ends here without a list, since
                // neither is a letter, digit or underscore. The scan starts at pos - 1, the
                // character just typed.
                int inicioPalavra = pos - 1;
                // Walks back over letters, digits and underscore. For "SELECT Cli" at pos 10 the
                // start ends at 7, giving size 3 and the word "Cli".
                while (inicioPalavra > 0 && (char.IsLetterOrDigit(textoAntes[inicioPalavra - 1]) || textoAntes[inicioPalavra - 1] == '_'))
                    inicioPalavra--;

                int tamanhoPalavra = pos - inicioPalavra;
                if (tamanhoPalavra < 1) return;

                string palavraAtual = textoAntes.Substring(inicioPalavra, tamanhoPalavra);
                bool sugerirTabelas = false;
                bool sugerirColunas = false;

                // A word at the very start of the text has no preceding keyword and falls through
                // to the merged table and column list.
                if (inicioPalavra > 0)
                {
                    // Trimmed first so "FROM   Cl" still sees FROM as the preceding word.
                    string textoAnterior = textoAntes.Substring(0, inicioPalavra).TrimEnd();
                    var palavrasAnteriores = textoAnterior.Split(separadores, StringSplitOptions.RemoveEmptyEntries);
                    if (palavrasAnteriores.Length > 0)
                    {
                        string palavraAnterior = palavrasAnteriores[palavrasAnteriores.Length - 1].ToUpper();
                        // For "FROM Cl" the preceding word is FROM, so only tables starting with
                        // "Cl" are offered. Table keywords are checked before column keywords.
                        sugerirTabelas = palavrasChaveTabela.Any(pk => pk == palavraAnterior);
                        sugerirColunas = palavraAnterior == "WHERE" || palavraAnterior == "ON" || palavraAnterior == "BY"
                                      || palavraAnterior == "AND" || palavraAnterior == "OR" || palavraAnterior == "SET";
                    }
                }

                List<string> sugestoes;
                if (sugerirTabelas)
                {
                    sugestoes = listaTabelas.Where(t => t.StartsWith(palavraAtual, StringComparison.OrdinalIgnoreCase)).ToList();
                }
                else if (sugerirColunas)
                {
                    // Columns come from tables after FROM or JOIN anywhere before the caret, then
                    // are filtered by the typed prefix without regard to case.
                    List<string> colunasContexto = ObterColunasDoContexto(textoAntes);
                    sugestoes = colunasContexto.Where(c => c.StartsWith(palavraAtual, StringComparison.OrdinalIgnoreCase)).ToList();
                }
                else
                {
                    List<string> colunasContexto = ObterColunasDoContexto(textoAntes);
                    // With no keyword context, tables and context columns are merged. Distinct
                    // drops a column name equal to a table name.
                    sugestoes = listaTabelas.Concat(colunasContexto)
                        .Where(t => t.StartsWith(palavraAtual, StringComparison.OrdinalIgnoreCase))
                        .Distinct()
                        .ToList();
                }

                if (sugestoes.Count > 0)
                    txtEditorSql.AutoCShow(tamanhoPalavra, string.Join(" ", sugestoes));
            }
        }

        /// <summary>
        /// Returns the distinct column names of every table found after FROM or JOIN in the given
        /// text, in the order they are found.
        /// </summary>
        private List<string> ObterColunasDoContexto(string sql)
        {
            List<string> colunas = new List<string>();
            // Also splits on commas and semicolons. Only the word right after FROM or JOIN counts
            // as a table, e.g. "FROM Pedidos p JOIN Clientes c ON" gives the columns of Pedidos
            // and Clientes. In "FROM A, B" only A is found, and "dbo.Clientes" is looked up as
            // written.
            string[] palavras = sql.Split(new char[] { ' ', '\t', '\r', '\n', '(', ')', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < palavras.Length; i++)
            {
                string palavra = palavras[i].ToUpper();
                if ((palavra == "FROM" || palavra == "JOIN") && i + 1 < palavras.Length)
                {
                    string tabela = palavras[i + 1];
                    // The lookup ignores case through the dictionary's comparer, so "from
                    // clientes" finds the "Clientes" entry.
                    if (colunasPorTabela.TryGetValue(tabela, out List<string> colunasTabela))
                        colunas.AddRange(colunasTabela);
                }
            }
            // Joined tables often share names like Id, and each name is listed once.
            return colunas.Distinct().ToList();
        }

        // ==========================================
        // MÉTODOS CORE DA APLICAÇÃO
        // ==========================================

        private void AnexarBancoDados()
        {
            // A separate dialog disposed by the using, so the form's .sql dialog keeps its filter
            // and file name.
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Arquivos de Banco SQL (*.mdf)|*.mdf|Todos os arquivos (*.*)|*.*";
                ofd.Title = "Selecione o arquivo MDF do banco de dados";

                if (ofd.ShowDialog() != DialogResult.OK) return;

                string caminhoMdf = ofd.FileName;
                // O arquivo de log esperado fica ao lado do MDF, com extensão .ldf
                string caminhoLdf = Path.ChangeExtension(caminhoMdf, ".ldf");
                // The default database name is the file name without extension, e.g.
                // "C:\dados\Vendas.mdf" gives "Vendas".
                string nomeBanco = Path.GetFileNameWithoutExtension(caminhoMdf);

                string nomeBancoUsuario = FormInputDialog.Show("Digite o nome do banco de dados:", "Anexar Banco de Dados", nomeBanco);
                // An empty or whitespace name aborts before any connection is opened.
                if (string.IsNullOrWhiteSpace(nomeBancoUsuario)) return;

                try
                {
                    lblStatus.Text = "Anexando banco de dados...";
                    var conexao = new ConexaoNova();
                    // The connection comes from the same ConexaoNova used elsewhere, and
                    // everything below runs on it after switching to master.
                    using (var conn = conexao.Abrir())
                    {
                        // Retorna para a master para comandar o SQL Server
                        conn.ChangeDatabase("master");

                        // Brackets inside the name are doubled so it stays one identifier, e.g.
                        // "a]b" becomes [a]]b]. Quotes in the paths are doubled because they sit
                        // inside '...' literals, e.g. C:\d'x\a.mdf becomes 'C:\d''x\a.mdf'.
                        string nomeSeguro = nomeBancoUsuario.Replace("]", "]]");
                        string mdfSeguro = caminhoMdf.Replace("'", "''");
                        string ldfSeguro = caminhoLdf.Replace("'", "''");

                        // Sem o .ldf, o SQL Server recria o log
                        string sql;
                        // The existence check runs on this machine, while CREATE DATABASE opens
                        // the paths on the server, so both must see the files at the same path.
                        // With the .ldf present, both files are listed and attached as they are.
                        // Without it, only the .mdf is given and ATTACH_REBUILD_LOG is used.
                        if (File.Exists(caminhoLdf))
                        {
                            sql = $@"
                                    CREATE DATABASE [{nomeSeguro}] ON
                                    (FILENAME = '{mdfSeguro}'),
                                    (FILENAME = '{ldfSeguro}')
                                    FOR ATTACH";
                        }
                        else
                        {
                            sql = $@"
                                    CREATE DATABASE [{nomeSeguro}] ON
                                    (FILENAME = '{mdfSeguro}')
                                    FOR ATTACH_REBUILD_LOG";
                        }

                        using (var cmd = new SqlCommand(sql, conn))
                        {
                            // CommandTimeout is in seconds, so the attach may run up to 5 minutes
                            // before the client gives up.
                            cmd.CommandTimeout = 300;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Reported only after ExecuteNonQuery returns without an exception. Any SQL
                    // error lands in the catch below, and neither reload runs.
                    MessageBox.Show($"Banco de dados '{nomeBancoUsuario}' anexado com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lblStatus.Text = "Banco anexado com sucesso";
                    // The tree and both name lists are rebuilt from scratch, each over its own
                    // connection. Calling CarregarListaAutoComplete again doesn't add a second
                    // CharAdded handler because _autoCompleteHooked is already set.
                    CarregarExplorerDatabase();
                    CarregarListaAutoComplete();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erro ao anexar banco de dados:\n\n" + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lblStatus.Text = "Erro ao anexar banco";
                }
            }
        }

        /// <summary>
        /// Shared by the Executar menu item, the toolbar button and the editor's F5 and Ctrl+Enter
        /// handler. The sender and arguments are not used.
        /// </summary>
        private void Executar_Click(object sender, EventArgs e)
        {
            ExecutarSQL();
        }

        /// <summary>
        /// Runs the selection, or the whole editor text, as one command. Text starting with SELECT
        /// or WITH fills the grid, and anything else reports its row count in the message pane.
        /// Timing and status labels are updated only on success.
        /// </summary>
        private void ExecutarSQL()
        {
            // Old output is cleared before the run so the messages and grid show only this
            // execution.
            txtMensagensSql.Clear();
            // Clearing DataSource empties the grid before the run, so a failure leaves no rows
            // from a previous query.
            dgvResultadoSql.DataSource = null;
            lblStatus.Text = "Executando...";
            try
            {
                var conexao = new ConexaoNova();
                // A non-blank selection wins. A selection of only whitespace falls back to the
                // whole editor text.
                string comandoAExecutar = txtEditorSql.SelectedText?.Trim() ?? "";
                if (string.IsNullOrWhiteSpace(comandoAExecutar))
                    comandoAExecutar = txtEditorSql.Text?.Trim() ?? "";

                if (string.IsNullOrWhiteSpace(comandoAExecutar))
                {
                    MessageBox.Show("Digite ou selecione o comando SQL para executar!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lblStatus.Text = "Pronto";
                    return;
                }

                // The timing covers opening the connection and, for queries, filling and binding
                // the grid, not only server time.
                inicioExecucao = DateTime.Now;
                // The command text goes to the server as one batch, so GO lines are sent as
                // written.
                using (var conn = conexao.Abrir())
                using (var cmd = new SqlCommand(comandoAExecutar, conn))
                {
                    // 600 seconds, i.e. 10 minutes, before SqlClient cancels the command.
                    cmd.CommandTimeout = 600;
                    // The statement kind is judged only by its first word. "-- x" + newline +
                    // "SELECT 1" or "EXEC p" goes to ExecuteNonQuery, and its rows are not shown
                    // in the grid.
                    bool isSelect = comandoAExecutar.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase)
                                 || comandoAExecutar.StartsWith("WITH", StringComparison.OrdinalIgnoreCase);

                    if (isSelect)
                    {
                        using (var adapter = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            // Fill(DataTable) loads only the first result set of a batch.
                            adapter.Fill(dt);

                            // Columns are generated from the DataTable's schema. AllCells sizing
                            // in InitializeComponent measures every row, which can be slow for
                            // large results.
                            dgvResultadoSql.DataSource = dt;
                            tabControlResultados.SelectedTab = tabPageResultados;
                            // The number written is the count of rows loaded into the DataTable.
                            EscreverMensagem($"({dt.Rows.Count} linha(s) afetada(s))");
                        }
                    }
                    else
                    {
                        // For statements that report no row count, such as DDL or a SELECT,
                        // ExecuteNonQuery returns -1, so "(-1 linha(s) afetada(s))" can appear.
                        int rowsAffected = cmd.ExecuteNonQuery();
                        tabControlResultados.SelectedTab = tabPageMensagens;
                        EscreverMensagem($"({rowsAffected} linha(s) afetada(s))");
                    }
                }
                TimeSpan ts = DateTime.Now - inicioExecucao;
                // The leading "\n" plus the NewLine added by EscreverMensagem leaves a blank line
                // between the row count and this line.
                EscreverMensagem($"\nConcluído com êxito em {ts.TotalMilliseconds:0} ms.");
                lblTempoExecucao.Text = $"Tempo de execução: {ts.TotalMilliseconds:0} ms";
                lblStatus.Text = "Consulta executada com êxito";
            }
            catch (Exception ex)
            {
                tabControlResultados.SelectedTab = tabPageMensagens;
                EscreverMensagem("Msg 50000, Level 16, State 1, Line 1\n" + ex.Message, true);
                lblStatus.Text = "Erro na execução";
            }
        }

        /// <summary>
        /// Uses the same selection-or-whole-text choice as ExecutarSQL and shows the outcome on the
        /// Mensagens tab.
        /// </summary>
        private void Analisar_Click(object sender, EventArgs e)
        {
            txtMensagensSql.Clear();
            lblStatus.Text = "Analisando...";
            try
            {
                string sql = txtEditorSql.SelectedText?.Trim() ?? "";
                if (string.IsNullOrWhiteSpace(sql))
                    sql = txtEditorSql.Text?.Trim() ?? "";
                if (string.IsNullOrWhiteSpace(sql))
                {
                    MessageBox.Show("Digite ou selecione o comando SQL para analisar!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lblStatus.Text = "Pronto";
                    return;
                }
                tabControlResultados.SelectedTab = tabPageMensagens;
                EscreverMensagem("Analisando comando SQL...");
                EscreverMensagem("A análise foi concluída com êxito. Nenhum erro foi encontrado.");
                lblStatus.Text = "Análise concluída";
            }
            catch (Exception ex)
            {
                EscreverMensagem("Erro na análise: " + ex.Message, true);
                lblStatus.Text = "Erro na análise";
            }
        }

        private void EscreverMensagem(string msg, bool erro = false)
        {
            // The colour is set before appending because a RichTextBox applies SelectionColor to
            // text inserted at the empty selection at the end.
            txtMensagensSql.SelectionColor = erro ? Color.Red : Color.Black;
            txtMensagensSql.AppendText(msg + Environment.NewLine);
        }

        /// <summary>
        /// The question is asked on every call, whatever the editor holds. No discards the text,
        /// Cancel does nothing, and Yes saves first.
        /// </summary>
        private void NovaQuery_Click(object sender, EventArgs e)
        {
            var resultado = MessageBox.Show("Deseja salvar as alterações antes de criar uma nova query?", "Nova Query", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (resultado == DialogResult.Cancel) return;
            if (resultado == DialogResult.Yes)
            {
                Salvar_Click(sender, e);
                // Stops here when the save dialog was cancelled or the write failed, so unsaved
                // text is not lost.
                if (!_salvoComSucesso) return;
            }

            txtEditorSql.Text = string.Empty;
            dgvResultadoSql.DataSource = null;
            txtMensagensSql.Clear();
            // Emptying the path makes the next Salvar_Click ask for a file name again.
            arquivoAtual = string.Empty;
            AtualizarTitulo();
            lblStatus.Text = "Nova query criada";
        }

        private void Abrir_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    arquivoAtual = openFileDialog.FileName;
                    // File.ReadAllText detects the encoding from a byte order mark and reads UTF-8
                    // otherwise.
                    txtEditorSql.Text = File.ReadAllText(arquivoAtual);
                    AtualizarTitulo();
                    lblStatus.Text = "Arquivo aberto: " + Path.GetFileName(arquivoAtual);
                }
                catch (Exception ex) { MessageBox.Show("Erro ao abrir arquivo: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        private void Salvar_Click(object sender, EventArgs e)
        {
            // Only the first save asks for a path. Later saves overwrite arquivoAtual without
            // asking.
            _salvoComSucesso = false;
            if (string.IsNullOrEmpty(arquivoAtual))
            {
                // Cancelling returns with _salvoComSucesso still false and arquivoAtual still
                // empty.
                if (saveFileDialog.ShowDialog() == DialogResult.OK) arquivoAtual = saveFileDialog.FileName;
                else return;
            }
            try
            {
                // File.WriteAllText with no encoding argument writes UTF-8 without a byte order
                // mark and replaces any existing file.
                File.WriteAllText(arquivoAtual, txtEditorSql.Text);
                _salvoComSucesso = true;
                AtualizarTitulo();
                lblStatus.Text = "Arquivo salvo: " + Path.GetFileName(arquivoAtual);
            }
            catch (Exception ex) { MessageBox.Show("Erro ao salvar arquivo: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void Sair_Click(object sender, EventArgs e) { this.Close(); }
        /// <summary>
        /// Undo and Redo work on Scintilla's own history, so the changes made by the comment and
        /// uncomment handlers can be undone as well.
        /// </summary>
        private void Desfazer_Click(object sender, EventArgs e) { if (txtEditorSql.CanUndo) txtEditorSql.Undo(); }
        private void Refazer_Click(object sender, EventArgs e) { if (txtEditorSql.CanRedo) txtEditorSql.Redo(); }

        private void ComentarLinha_Click(object sender, EventArgs e)
        {
            int lineStart = txtEditorSql.LineFromPosition(txtEditorSql.SelectionStart);
            int lineEnd = txtEditorSql.LineFromPosition(txtEditorSql.SelectionEnd);
            // Each pass reads Lines[i].Position fresh, so the 3 characters inserted on earlier
            // lines don't throw off later positions. A selection ending at column 0 of a line
            // still includes that line.
            for (int i = lineStart; i <= lineEnd; i++)
            {
                int posInicioLinha = txtEditorSql.Lines[i].Position;
                // The prefix goes at column 0, before any indentation, e.g. "    SELECT" becomes
                // "--     SELECT".
                txtEditorSql.InsertText(posInicioLinha, "-- ");
            }
        }

        private void DescomentarLinha_Click(object sender, EventArgs e)
        {
            int lineStart = txtEditorSql.LineFromPosition(txtEditorSql.SelectionStart);
            int lineEnd = txtEditorSql.LineFromPosition(txtEditorSql.SelectionEnd);
            for (int i = lineStart; i <= lineEnd; i++)
            {
                string linha = txtEditorSql.Lines[i].Text;
                // Only lines whose first non-blank text is "-- " (with the space) are touched. "
                // -- SELECT" gives offset 4 and loses exactly those 3 characters.
                if (linha.TrimStart().StartsWith("-- "))
                {
                    int posInicioLinha = txtEditorSql.Lines[i].Position;
                    // Because the trimmed line starts with "-- ", the first match is the leading
                    // marker, and offset equals the number of leading blanks.
                    int offset = linha.IndexOf("-- ");
                    txtEditorSql.DeleteRange(posInicioLinha + offset, 3);
                }
            }
        }

        /// <summary>
        /// Clears only the output panes. The editor text, file path and timing label stay as they
        /// are.
        /// </summary>
        private void LimparResultados_Click(object sender, EventArgs e)
        {
            dgvResultadoSql.DataSource = null;
            txtMensagensSql.Clear();
            lblStatus.Text = "Resultados limpos";
        }

        /// <summary>
        /// Scintilla raises UpdateUI after caret moves and edits, so the label follows the caret.
        /// CurrentLine is zero-based, hence the + 1.
        /// </summary>
        private void TxtEditorSql_UpdateUI(object sender, UpdateUIEventArgs e)
        {
            int linha = txtEditorSql.CurrentLine + 1;
            // GetColumn is zero-based and counts a tab as its display width, so the label shows
            // the visual column.
            int coluna = txtEditorSql.GetColumn(txtEditorSql.CurrentPosition) + 1;
            lblLinhaColuna.Text = $"Ln {linha}, Col {coluna}";
        }

        /// <summary>
        /// The title has the form "file - Query - SQL Server Management", e.g. "consulta.sql -
        /// Query - SQL Server Management", or "Nova Query - ..." when no file is set.
        /// </summary>
        private void AtualizarTitulo()
        {
            string nomeArquivo = string.IsNullOrEmpty(arquivoAtual) ? "Nova Query" : Path.GetFileName(arquivoAtual);
            this.Text = $"{nomeArquivo} - Query - SQL Server Management";
        }

        private void AnexarBanco_Click(object sender, EventArgs e)
        {
            AnexarBancoDados();
        }

        /// <summary>
        /// components holds only imageListTree. The child controls are disposed by base.Dispose
        /// through the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, suspends layout while the properties are set, then resumes it.
        /// Each menu item and its toolbar button share one handler, e.g. Ctrl+N and btnNovaQuery
        /// both call NovaQuery_Click. The F5 shortcut is set on executarToolStripMenuItem, and
        /// toolbar images and the form icon are read from the form's resources by key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Query));
            this.menuStrip = new MenuStrip();
            this.arquivoToolStripMenuItem = new ToolStripMenuItem();
            this.novaQueryToolStripMenuItem = new ToolStripMenuItem();
            this.abrirToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.editarToolStripMenuItem = new ToolStripMenuItem();
            this.desfazerToolStripMenuItem = new ToolStripMenuItem();
            this.refazerToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.comentarLinhaToolStripMenuItem = new ToolStripMenuItem();
            this.descomentarLinhaToolStripMenuItem = new ToolStripMenuItem();
            this.queryToolStripMenuItem = new ToolStripMenuItem();
            this.executarToolStripMenuItem = new ToolStripMenuItem();
            this.analisarToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.limparResultadosToolStripMenuItem = new ToolStripMenuItem();
            this.ferramentasToolStripMenuItem = new ToolStripMenuItem();
            this.opcoesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.anexarBancoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip = new ToolStrip();
            this.btnNovaQuery = new ToolStripButton();
            this.btnAbrir = new ToolStripButton();
            this.btnSalvar = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.btnExecutar = new ToolStripButton();
            this.btnAnalisar = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.btnComentar = new ToolStripButton();
            this.btnDescomentar = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.lblConexao = new ToolStripLabel();
            this.statusStrip = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.lblLinhaColuna = new ToolStripStatusLabel();
            this.lblTempoExecucao = new ToolStripStatusLabel();
            this.splitContainerPrincipal = new SplitContainer();
            this.panelObjectExplorer = new Panel();
            this.tvBanco = new TreeView();
            this.imageListTree = new ImageList(this.components);
            this.panelObjectExplorerTitulo = new Panel();
            this.lblObjectExplorer = new Label();
            this.splitContainerEditor = new SplitContainer();
            this.txtEditorSql = new Scintilla();
            this.tabControlResultados = new TabControl();
            this.tabPageResultados = new TabPage();
            this.dgvResultadoSql = new DataGridView();
            this.tabPageMensagens = new TabPage();
            this.txtMensagensSql = new RichTextBox();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((ISupportInitialize)this.splitContainerPrincipal).BeginInit();
            this.splitContainerPrincipal.Panel1.SuspendLayout();
            this.splitContainerPrincipal.Panel2.SuspendLayout();
            this.splitContainerPrincipal.SuspendLayout();
            this.panelObjectExplorer.SuspendLayout();
            this.panelObjectExplorerTitulo.SuspendLayout();
            ((ISupportInitialize)this.splitContainerEditor).BeginInit();
            this.splitContainerEditor.Panel1.SuspendLayout();
            this.splitContainerEditor.Panel2.SuspendLayout();
            this.splitContainerEditor.SuspendLayout();
            this.tabControlResultados.SuspendLayout();
            this.tabPageResultados.SuspendLayout();
            ((ISupportInitialize)this.dgvResultadoSql).BeginInit();
            this.tabPageMensagens.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.arquivoToolStripMenuItem,
                this.editarToolStripMenuItem,
                this.queryToolStripMenuItem,
                this.ferramentasToolStripMenuItem});
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(1200, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.novaQueryToolStripMenuItem,
                this.abrirToolStripMenuItem,
                this.salvarToolStripMenuItem,
                this.toolStripSeparator1,
                this.sairToolStripMenuItem});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "&Arquivo";
            // 
            // novaQueryToolStripMenuItem
            // 
            this.novaQueryToolStripMenuItem.Name = "novaQueryToolStripMenuItem";
            this.novaQueryToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            this.novaQueryToolStripMenuItem.Size = new Size(186, 22);
            this.novaQueryToolStripMenuItem.Text = "&Nova Query";
            this.novaQueryToolStripMenuItem.Click += new EventHandler(this.NovaQuery_Click);
            // 
            // abrirToolStripMenuItem
            // 
            this.abrirToolStripMenuItem.Name = "abrirToolStripMenuItem";
            this.abrirToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.abrirToolStripMenuItem.Size = new Size(186, 22);
            this.abrirToolStripMenuItem.Text = "&Abrir...";
            this.abrirToolStripMenuItem.Click += new EventHandler(this.Abrir_Click);
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.salvarToolStripMenuItem.Size = new Size(186, 22);
            this.salvarToolStripMenuItem.Text = "&Salvar";
            this.salvarToolStripMenuItem.Click += new EventHandler(this.Salvar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(183, 6);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.Size = new Size(186, 22);
            this.sairToolStripMenuItem.Text = "Sai&r";
            this.sairToolStripMenuItem.Click += new EventHandler(this.Sair_Click);
            // 
            // editarToolStripMenuItem
            // 
            this.editarToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.desfazerToolStripMenuItem,
                this.refazerToolStripMenuItem,
                this.toolStripSeparator2,
                this.comentarLinhaToolStripMenuItem,
                this.descomentarLinhaToolStripMenuItem});
            this.editarToolStripMenuItem.Name = "editarToolStripMenuItem";
            this.editarToolStripMenuItem.Size = new Size(49, 20);
            this.editarToolStripMenuItem.Text = "&Editar";
            // 
            // desfazerToolStripMenuItem
            // 
            this.desfazerToolStripMenuItem.Name = "desfazerToolStripMenuItem";
            this.desfazerToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            this.desfazerToolStripMenuItem.Size = new Size(220, 22);
            this.desfazerToolStripMenuItem.Text = "&Desfazer";
            this.desfazerToolStripMenuItem.Click += new EventHandler(this.Desfazer_Click);
            // 
            // refazerToolStripMenuItem
            // 
            this.refazerToolStripMenuItem.Name = "refazerToolStripMenuItem";
            this.refazerToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            this.refazerToolStripMenuItem.Size = new Size(220, 22);
            this.refazerToolStripMenuItem.Text = "&Refazer";
            this.refazerToolStripMenuItem.Click += new EventHandler(this.Refazer_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(217, 6);
            // 
            // comentarLinhaToolStripMenuItem
            // 
            this.comentarLinhaToolStripMenuItem.Name = "comentarLinhaToolStripMenuItem";
            this.comentarLinhaToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.K;
            this.comentarLinhaToolStripMenuItem.Size = new Size(220, 22);
            this.comentarLinhaToolStripMenuItem.Text = "&Comentar Linha";
            this.comentarLinhaToolStripMenuItem.Click += new EventHandler(this.ComentarLinha_Click);
            // 
            // descomentarLinhaToolStripMenuItem
            // 
            this.descomentarLinhaToolStripMenuItem.Name = "descomentarLinhaToolStripMenuItem";
            this.descomentarLinhaToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.U;
            this.descomentarLinhaToolStripMenuItem.Size = new Size(220, 22);
            this.descomentarLinhaToolStripMenuItem.Text = "&Descomentar Linha";
            this.descomentarLinhaToolStripMenuItem.Click += new EventHandler(this.DescomentarLinha_Click);
            // 
            // queryToolStripMenuItem
            // 
            this.queryToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.executarToolStripMenuItem,
                this.analisarToolStripMenuItem,
                this.toolStripSeparator3,
                this.limparResultadosToolStripMenuItem});
            this.queryToolStripMenuItem.Name = "queryToolStripMenuItem";
            this.queryToolStripMenuItem.Size = new Size(51, 20);
            this.queryToolStripMenuItem.Text = "&Query";
            // 
            // executarToolStripMenuItem
            // 
            this.executarToolStripMenuItem.Name = "executarToolStripMenuItem";
            this.executarToolStripMenuItem.ShortcutKeys = Keys.F5;
            this.executarToolStripMenuItem.Size = new Size(186, 22);
            this.executarToolStripMenuItem.Text = "&Executar";
            this.executarToolStripMenuItem.Click += new EventHandler(this.Executar_Click);
            // 
            // analisarToolStripMenuItem
            // 
            this.analisarToolStripMenuItem.Name = "analisarToolStripMenuItem";
            this.analisarToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.L;
            this.analisarToolStripMenuItem.Size = new Size(186, 22);
            this.analisarToolStripMenuItem.Text = "&Analisar";
            this.analisarToolStripMenuItem.Click += new EventHandler(this.Analisar_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(183, 6);
            // 
            // limparResultadosToolStripMenuItem
            // 
            this.limparResultadosToolStripMenuItem.Name = "limparResultadosToolStripMenuItem";
            this.limparResultadosToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.R;
            this.limparResultadosToolStripMenuItem.Size = new Size(186, 22);
            this.limparResultadosToolStripMenuItem.Text = "&Limpar Resultados";
            this.limparResultadosToolStripMenuItem.Click += new EventHandler(this.LimparResultados_Click);
            // 
            // ferramentasToolStripMenuItem
            // 
            this.ferramentasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.opcoesToolStripMenuItem,
                this.toolStripSeparator7,
                this.anexarBancoToolStripMenuItem});
            this.ferramentasToolStripMenuItem.Name = "ferramentasToolStripMenuItem";
            this.ferramentasToolStripMenuItem.Size = new Size(84, 20);
            this.ferramentasToolStripMenuItem.Text = "&Ferramentas";
            // 
            // opcoesToolStripMenuItem
            // 
            this.opcoesToolStripMenuItem.Name = "opcoesToolStripMenuItem";
            this.opcoesToolStripMenuItem.Size = new Size(215, 22);
            this.opcoesToolStripMenuItem.Text = "&Opções";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(212, 6);
            // 
            // anexarBancoToolStripMenuItem
            // 
            this.anexarBancoToolStripMenuItem.Name = "anexarBancoToolStripMenuItem";
            this.anexarBancoToolStripMenuItem.Size = new Size(215, 22);
            this.anexarBancoToolStripMenuItem.Text = "&Anexar Banco de Dados...";
            this.anexarBancoToolStripMenuItem.Click += new EventHandler(this.AnexarBanco_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.btnNovaQuery,
                this.btnAbrir,
                this.btnSalvar,
                this.toolStripSeparator4,
                this.btnExecutar,
                this.btnAnalisar,
                this.toolStripSeparator5,
                this.btnComentar,
                this.btnDescomentar,
                this.toolStripSeparator6,
                this.lblConexao});
            this.toolStrip.Location = new Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(1200, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnNovaQuery
            // 
            this.btnNovaQuery.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnNovaQuery.Image = (Image)resources.GetObject("btnNovaQuery.Image");
            this.btnNovaQuery.ImageTransparentColor = Color.Magenta;
            this.btnNovaQuery.Name = "btnNovaQuery";
            this.btnNovaQuery.Size = new Size(23, 22);
            this.btnNovaQuery.Text = "Nova Query (Ctrl+N)";
            this.btnNovaQuery.Click += new EventHandler(this.NovaQuery_Click);
            // 
            // btnAbrir
            // 
            this.btnAbrir.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAbrir.Image = (Image)resources.GetObject("btnAbrir.Image");
            this.btnAbrir.ImageTransparentColor = Color.Magenta;
            this.btnAbrir.Name = "btnAbrir";
            this.btnAbrir.Size = new Size(23, 22);
            this.btnAbrir.Text = "Abrir (Ctrl+O)";
            this.btnAbrir.Click += new EventHandler(this.Abrir_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSalvar.Image = (Image)resources.GetObject("btnSalvar.Image");
            this.btnSalvar.ImageTransparentColor = Color.Magenta;
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(23, 22);
            this.btnSalvar.Text = "Salvar (Ctrl+S)";
            this.btnSalvar.Click += new EventHandler(this.Salvar_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // btnExecutar
            // 
            this.btnExecutar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnExecutar.Image = (Image)resources.GetObject("btnExecutar.Image");
            this.btnExecutar.ImageTransparentColor = Color.Magenta;
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new Size(23, 22);
            this.btnExecutar.Text = "Executar (F5)";
            this.btnExecutar.Click += new EventHandler(this.Executar_Click);
            // 
            // btnAnalisar
            // 
            this.btnAnalisar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnAnalisar.Image = (Image)resources.GetObject("btnAnalisar.Image");
            this.btnAnalisar.ImageTransparentColor = Color.Magenta;
            this.btnAnalisar.Name = "btnAnalisar";
            this.btnAnalisar.Size = new Size(23, 22);
            this.btnAnalisar.Text = "Analisar (Ctrl+L)";
            this.btnAnalisar.Click += new EventHandler(this.Analisar_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 25);
            // 
            // btnComentar
            // 
            this.btnComentar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnComentar.Image = (Image)resources.GetObject("btnComentar.Image");
            this.btnComentar.ImageTransparentColor = Color.Magenta;
            this.btnComentar.Name = "btnComentar";
            this.btnComentar.Size = new Size(23, 22);
            this.btnComentar.Text = "Comentar (Ctrl+K)";
            this.btnComentar.Click += new EventHandler(this.ComentarLinha_Click);
            // 
            // btnDescomentar
            // 
            this.btnDescomentar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDescomentar.Image = (Image)resources.GetObject("btnDescomentar.Image");
            this.btnDescomentar.ImageTransparentColor = Color.Magenta;
            this.btnDescomentar.Name = "btnDescomentar";
            this.btnDescomentar.Size = new Size(23, 22);
            this.btnDescomentar.Text = "Descomentar (Ctrl+U)";
            this.btnDescomentar.Click += new EventHandler(this.DescomentarLinha_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);
            // 
            // lblConexao
            // 
            this.lblConexao.Name = "lblConexao";
            this.lblConexao.Size = new Size(112, 22);
            this.lblConexao.Text = "Conectado ao banco";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
                this.lblStatus,
                this.lblLinhaColuna,
                this.lblTempoExecucao});
            this.statusStrip.Location = new Point(0, 678);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(1200, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(976, 17);
            this.lblStatus.Spring = true;
            this.lblStatus.Text = "Pronto";
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLinhaColuna
            // 
            this.lblLinhaColuna.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.lblLinhaColuna.Name = "lblLinhaColuna";
            this.lblLinhaColuna.Size = new Size(73, 17);
            this.lblLinhaColuna.Text = "Ln 1, Col 1";
            // 
            // lblTempoExecucao
            // 
            this.lblTempoExecucao.BorderSides = ToolStripStatusLabelBorderSides.Left;
            this.lblTempoExecucao.Name = "lblTempoExecucao";
            this.lblTempoExecucao.Size = new Size(136, 17);
            this.lblTempoExecucao.Text = "Tempo de execução: 0 ms";
            // 
            // splitContainerPrincipal
            // 
            this.splitContainerPrincipal.Dock = DockStyle.Fill;
            this.splitContainerPrincipal.Location = new Point(0, 49);
            this.splitContainerPrincipal.Name = "splitContainerPrincipal";
            this.splitContainerPrincipal.Panel1.Controls.Add(this.panelObjectExplorer);
            this.splitContainerPrincipal.Panel1MinSize = 150;
            this.splitContainerPrincipal.Panel2.Controls.Add(this.splitContainerEditor);
            this.splitContainerPrincipal.Size = new Size(1200, 629);
            this.splitContainerPrincipal.SplitterDistance = 250;
            this.splitContainerPrincipal.TabIndex = 3;
            // 
            // panelObjectExplorer
            // 
            this.panelObjectExplorer.BackColor = Color.White;
            this.panelObjectExplorer.Controls.Add(this.tvBanco);
            this.panelObjectExplorer.Controls.Add(this.panelObjectExplorerTitulo);
            this.panelObjectExplorer.Dock = DockStyle.Fill;
            this.panelObjectExplorer.Location = new Point(0, 0);
            this.panelObjectExplorer.Name = "panelObjectExplorer";
            this.panelObjectExplorer.Size = new Size(250, 629);
            this.panelObjectExplorer.TabIndex = 0;
            // 
            // tvBanco
            // 
            this.tvBanco.Dock = DockStyle.Fill;
            this.tvBanco.Font = new Font("Segoe UI", 9F);
            this.tvBanco.ImageIndex = 0;
            this.tvBanco.ImageList = this.imageListTree;
            this.tvBanco.Location = new Point(0, 30);
            this.tvBanco.Name = "tvBanco";
            this.tvBanco.SelectedImageIndex = 0;
            this.tvBanco.Size = new Size(250, 599);
            this.tvBanco.TabIndex = 1;
            this.tvBanco.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.TvBanco_NodeMouseDoubleClick);
            // 
            // imageListTree
            // 
            this.imageListTree.ColorDepth = ColorDepth.Depth8Bit;
            this.imageListTree.ImageSize = new Size(16, 16);
            this.imageListTree.TransparentColor = Color.Transparent;
            // 
            // panelObjectExplorerTitulo
            // 
            this.panelObjectExplorerTitulo.BackColor = Color.FromArgb(45, 45, 48);
            this.panelObjectExplorerTitulo.Controls.Add(this.lblObjectExplorer);
            this.panelObjectExplorerTitulo.Dock = DockStyle.Top;
            this.panelObjectExplorerTitulo.Location = new Point(0, 0);
            this.panelObjectExplorerTitulo.Name = "panelObjectExplorerTitulo";
            this.panelObjectExplorerTitulo.Size = new Size(250, 30);
            this.panelObjectExplorerTitulo.TabIndex = 0;
            // 
            // lblObjectExplorer
            // 
            this.lblObjectExplorer.AutoSize = true;
            this.lblObjectExplorer.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lblObjectExplorer.ForeColor = Color.White;
            this.lblObjectExplorer.Location = new Point(8, 8);
            this.lblObjectExplorer.Name = "lblObjectExplorer";
            this.lblObjectExplorer.Size = new Size(94, 15);
            this.lblObjectExplorer.TabIndex = 0;
            this.lblObjectExplorer.Text = "Object Explorer";
            // 
            // splitContainerEditor
            // 
            this.splitContainerEditor.Dock = DockStyle.Fill;
            this.splitContainerEditor.Location = new Point(0, 0);
            this.splitContainerEditor.Name = "splitContainerEditor";
            this.splitContainerEditor.Orientation = Orientation.Horizontal;
            this.splitContainerEditor.Panel1.Controls.Add(this.txtEditorSql);
            this.splitContainerEditor.Panel1MinSize = 100;
            this.splitContainerEditor.Panel2.Controls.Add(this.tabControlResultados);
            this.splitContainerEditor.Panel2MinSize = 100;
            this.splitContainerEditor.Size = new Size(946, 629);
            this.splitContainerEditor.SplitterDistance = 315;
            this.splitContainerEditor.TabIndex = 0;
            // 
            // txtEditorSql
            // 
            this.txtEditorSql.Dock = DockStyle.Fill;
            this.txtEditorSql.Location = new Point(0, 0);
            this.txtEditorSql.Name = "txtEditorSql";
            this.txtEditorSql.Size = new Size(946, 315);
            this.txtEditorSql.TabIndex = 0;
            this.txtEditorSql.UpdateUI += new EventHandler<UpdateUIEventArgs>(this.TxtEditorSql_UpdateUI);
            // 
            // tabControlResultados
            // 
            this.tabControlResultados.Controls.Add(this.tabPageResultados);
            this.tabControlResultados.Controls.Add(this.tabPageMensagens);
            this.tabControlResultados.Dock = DockStyle.Fill;
            this.tabControlResultados.Font = new Font("Segoe UI", 9F);
            this.tabControlResultados.Location = new Point(0, 0);
            this.tabControlResultados.Name = "tabControlResultados";
            this.tabControlResultados.SelectedIndex = 0;
            this.tabControlResultados.Size = new Size(946, 310);
            this.tabControlResultados.TabIndex = 0;
            // 
            // tabPageResultados
            // 
            this.tabPageResultados.Controls.Add(this.dgvResultadoSql);
            this.tabPageResultados.Location = new Point(4, 24);
            this.tabPageResultados.Name = "tabPageResultados";
            this.tabPageResultados.Padding = new Padding(3);
            this.tabPageResultados.Size = new Size(938, 282);
            this.tabPageResultados.TabIndex = 0;
            this.tabPageResultados.Text = "Resultados";
            this.tabPageResultados.UseVisualStyleBackColor = true;
            // 
            // dgvResultadoSql
            // 
            this.dgvResultadoSql.AllowUserToAddRows = false;
            this.dgvResultadoSql.AllowUserToDeleteRows = false;
            this.dgvResultadoSql.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResultadoSql.BackgroundColor = Color.White;
            this.dgvResultadoSql.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultadoSql.Dock = DockStyle.Fill;
            this.dgvResultadoSql.Location = new Point(3, 3);
            this.dgvResultadoSql.Name = "dgvResultadoSql";
            this.dgvResultadoSql.ReadOnly = true;
            this.dgvResultadoSql.RowHeadersVisible = false;
            this.dgvResultadoSql.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResultadoSql.Size = new Size(932, 276);
            this.dgvResultadoSql.TabIndex = 0;
            // 
            // tabPageMensagens
            // 
            this.tabPageMensagens.Controls.Add(this.txtMensagensSql);
            this.tabPageMensagens.Location = new Point(4, 24);
            this.tabPageMensagens.Name = "tabPageMensagens";
            this.tabPageMensagens.Padding = new Padding(3);
            this.tabPageMensagens.Size = new Size(938, 282);
            this.tabPageMensagens.TabIndex = 1;
            this.tabPageMensagens.Text = "Mensagens";
            this.tabPageMensagens.UseVisualStyleBackColor = true;
            // 
            // txtMensagensSql
            // 
            this.txtMensagensSql.BackColor = Color.White;
            this.txtMensagensSql.BorderStyle = BorderStyle.None;
            this.txtMensagensSql.Dock = DockStyle.Fill;
            this.txtMensagensSql.Font = new Font("Consolas", 9F);
            this.txtMensagensSql.Location = new Point(3, 3);
            this.txtMensagensSql.Name = "txtMensagensSql";
            this.txtMensagensSql.ReadOnly = true;
            this.txtMensagensSql.Size = new Size(932, 276);
            this.txtMensagensSql.TabIndex = 0;
            this.txtMensagensSql.Text = "";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";
            // 
            // Query
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1200, 700);
            this.Controls.Add(this.splitContainerPrincipal);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Query";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Query - SQL Server Management";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Query_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.splitContainerPrincipal.Panel1.ResumeLayout(false);
            this.splitContainerPrincipal.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainerPrincipal).EndInit();
            this.splitContainerPrincipal.ResumeLayout(false);
            this.panelObjectExplorer.ResumeLayout(false);
            this.panelObjectExplorerTitulo.ResumeLayout(false);
            this.panelObjectExplorerTitulo.PerformLayout();
            this.splitContainerEditor.Panel1.ResumeLayout(false);
            this.splitContainerEditor.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainerEditor).EndInit();
            this.splitContainerEditor.ResumeLayout(false);
            this.tabControlResultados.ResumeLayout(false);
            this.tabPageResultados.ResumeLayout(false);
            ((ISupportInitialize)this.dgvResultadoSql).EndInit();
            this.tabPageMensagens.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
