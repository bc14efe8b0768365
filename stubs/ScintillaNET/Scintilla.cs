// Stand-in for the ScintillaNET editor control (native SciLexer, Windows only): Scintilla is a
// RichTextBox with the editing calls the SQL query window makes. The lexer, styles, margins,
// keywords and wrap mode keep the values they are given and colour nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public class Scintilla : RichTextBox
    {
        private readonly Dictionary<int, Style> styles = new Dictionary<int, Style>();
        private readonly Dictionary<int, Margin> margins = new Dictionary<int, Margin>();
        private readonly Dictionary<int, string> keywords = new Dictionary<int, string>();
        private ListBox listaAutoC;
        private int tamanhoAutoC;
        private char? caractereDigitado;

        public Scintilla()
        {
            AcceptsTab = true;
            DetectUrls = false;
            Lines = new LineCollection(this);
            Styles = new StyleCollection(styles);
            Margins = new MarginCollection(margins);
        }

        public event EventHandler<CharAddedEventArgs> CharAdded;
        public event EventHandler<UpdateUIEventArgs> UpdateUI;

        public Lexer Lexer { get; set; }
        public WrapMode WrapMode { get; set; }
        public StyleCollection Styles { get; }
        public MarginCollection Margins { get; }
        public new LineCollection Lines { get; }

        public void SetKeywords(int set, string keywords)
        {
            this.keywords[set] = keywords;
        }

        /// <summary>The caret's position in the text.</summary>
        public int CurrentPosition
        {
            // With a selection this is its start wherever the caret sits; Scintilla gives the end
            // the caret is on, which after a forward selection is the far end.
            get { return SelectionStart; }
        }

        public int SelectionEnd
        {
            get { return SelectionStart + SelectionLength; }
        }

        public int CurrentLine
        {
            get { return LineFromPosition(CurrentPosition); }
        }

        public int LineFromPosition(int position)
        {
            return GetLineFromCharIndex(position);
        }

        /// <summary>Zero-based column of a position, a tab counting up to the next multiple of 8.</summary>
        public int GetColumn(int position)
        {
            int inicio = GetFirstCharIndexFromLine(LineFromPosition(position));
            string texto = Text;
            int coluna = 0;
            for (int i = inicio; i < position && i < texto.Length; i++)
                coluna = texto[i] == '\t' ? (coluna / 8 + 1) * 8 : coluna + 1;
            return coluna;
        }

        public void GotoPosition(int position)
        {
            Select(position, 0);
            ScrollToCaret();
        }

        /// <summary>Inserts text at a position; the caret stays where it was in the old text.</summary>
        public void InsertText(int position, string text)
        {
            int inicio = SelectionStart, tamanho = SelectionLength;
            // A position of -1 gets no special meaning here, whereas Scintilla takes -1 as the
            // caret's position.
            Select(position, 0);
            SelectedText = text;
            if (position < inicio)
                inicio += text.Length;
            Select(inicio, tamanho);
        }

        public void DeleteRange(int position, int length)
        {
            int inicio = SelectionStart, tamanho = SelectionLength;
            Select(position, length);
            SelectedText = "";
            if (position < inicio)
                inicio = Math.Max(position, inicio - length);
            Select(inicio, tamanho);
        }

        public int AutoCMaxHeight { get; set; } = 5;
        public bool AutoCIgnoreCase { get; set; }
        public bool AutoCAutoHide { get; set; } = true;

        /// <summary>
        /// Opens a list of the space-separated words under the caret; Enter, Tab or a double click
        /// puts the chosen word in place of the lengthEntered characters typed before the caret.
        /// </summary>
        public void AutoCShow(int lengthEntered, string itemList)
        {
            if (listaAutoC == null)
            {
                listaAutoC = new ListBox { Visible = false, IntegralHeight = false };
                listaAutoC.DoubleClick += (s, e) => CompletarAutoC();
            }
            // The list sits on the form, over the editor, so that it can reach past the editor's edge.
            Control dono = FindForm() ?? Parent ?? this;
            if (listaAutoC.Parent != dono)
                dono.Controls.Add(listaAutoC);
            tamanhoAutoC = lengthEntered;
            int inicioDigitado = Math.Max(0, CurrentPosition - lengthEntered);
            string digitado = Text.Substring(inicioDigitado, CurrentPosition - inicioDigitado);
            listaAutoC.BeginUpdate();
            listaAutoC.Items.Clear();
            foreach (string item in itemList.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                listaAutoC.Items.Add(item);
            listaAutoC.EndUpdate();
            if (listaAutoC.Items.Count == 0)
                return;
            StringComparison comparacao = AutoCIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            listaAutoC.SelectedIndex = 0;
            for (int i = 0; i < listaAutoC.Items.Count; i++)
                if (((string)listaAutoC.Items[i]).StartsWith(digitado, comparacao)) { listaAutoC.SelectedIndex = i; break; }
            Point ponto = dono.PointToClient(PointToScreen(GetPositionFromCharIndex(inicioDigitado)));
            // The list is a fixed 220 pixels wide, where Scintilla sizes its list to the longest
            // item.
            listaAutoC.Bounds = new Rectangle(ponto.X, ponto.Y + Font.Height + 2, 220,
                Math.Min(listaAutoC.Items.Count, AutoCMaxHeight) * listaAutoC.ItemHeight + 4);
            listaAutoC.Visible = true;
            listaAutoC.BringToFront();
        }

        private void CompletarAutoC()
        {
            if (listaAutoC.SelectedItem is string escolhido)
            {
                int inicio = CurrentPosition - tamanhoAutoC;
                Select(inicio, tamanhoAutoC);
                SelectedText = escolhido;
            }
            listaAutoC.Visible = false;
            Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (listaAutoC != null && listaAutoC.Visible)
            {
                switch (e.KeyCode)
                {
                    case Keys.Down:
                        if (listaAutoC.SelectedIndex < listaAutoC.Items.Count - 1) listaAutoC.SelectedIndex++;
                        e.SuppressKeyPress = e.Handled = true;
                        return;
                    case Keys.Up:
                        if (listaAutoC.SelectedIndex > 0) listaAutoC.SelectedIndex--;
                        e.SuppressKeyPress = e.Handled = true;
                        return;
                    case Keys.Enter:
                    case Keys.Tab:
                        CompletarAutoC();
                        e.SuppressKeyPress = e.Handled = true;
                        return;
                    case Keys.Escape:
                        listaAutoC.Visible = false;
                        e.SuppressKeyPress = e.Handled = true;
                        return;
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar))
                caractereDigitado = e.KeyChar;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (caractereDigitado.HasValue)
            {
                char c = caractereDigitado.Value;
                caractereDigitado = null;
                // Any typed character hides the list here, whereas Scintilla keeps it open and
                // moves the selection while the typed text still matches an entry, hiding it only
                // when nothing matches.
                if (listaAutoC != null && AutoCAutoHide)
                    listaAutoC.Visible = false;
                CharAdded?.Invoke(this, new CharAddedEventArgs(c));
            }
            // The event arguments carry no change flags, unlike ScintillaNET's UpdateUIEventArgs,
            // which say what changed.
            UpdateUI?.Invoke(this, new UpdateUIEventArgs());
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateUI?.Invoke(this, new UpdateUIEventArgs());
        }
    }

    public class CharAddedEventArgs : EventArgs
    {
        public CharAddedEventArgs(int ch)
        {
            Char = ch;
        }

        public int Char { get; }
    }

    public class UpdateUIEventArgs : EventArgs
    {
    }

    public class Line
    {
        private readonly Scintilla editor;
        private readonly int index;

        internal Line(Scintilla editor, int index)
        {
            this.editor = editor;
            this.index = index;
        }

        /// <summary>Position of the line's first character.</summary>
        public int Position
        {
            get { return editor.GetFirstCharIndexFromLine(index); }
        }

        /// <summary>The line's text with its line break.</summary>
        public string Text
        {
            get
            {
                string texto = editor.Text;
                int inicio = Math.Min(Position, texto.Length);
                int fim = texto.IndexOf('\n', inicio);
                return fim < 0 ? texto.Substring(inicio) : texto.Substring(inicio, fim + 1 - inicio);
            }
        }
    }

    public class LineCollection
    {
        private readonly Scintilla editor;

        internal LineCollection(Scintilla editor)
        {
            this.editor = editor;
        }

        public Line this[int index]
        {
            get { return new Line(editor, index); }
        }
    }
}
