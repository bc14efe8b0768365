// Stand-in for the ScintillaNET editor control: lexer, style, margin and wrap settings. They keep
// the values the code gives them and change nothing on screen.
using System.Collections.Generic;
using System.Drawing;

namespace ScintillaNET
{
    public enum Lexer
    {
        Sql
    }

    public enum WrapMode
    {
        None
    }

    public enum MarginType
    {
        Number
    }

    public class Style
    {
        public const int Default = 32;

        public string Font { get; set; }
        public int Size { get; set; }
        public bool Bold { get; set; }
        public Color ForeColor { get; set; }

        /// <summary>Style numbers of the SQL lexer.</summary>
        public static class Sql
        {
            public const int Comment = 1;
            public const int CommentLine = 2;
            public const int Number = 4;
            public const int Word = 5;
            public const int String = 6;
            public const int Operator = 10;
        }
    }

    public class StyleCollection
    {
        private readonly Dictionary<int, Style> styles;

        internal StyleCollection(Dictionary<int, Style> styles)
        {
            this.styles = styles;
        }

        public Style this[int index]
        {
            get
            {
                // Any index gets its own stored style here, while ScintillaNET clamps the index
                // into its style range and keeps the values in the control.
                if (!styles.TryGetValue(index, out Style style))
                    styles[index] = style = new Style();
                return style;
            }
        }
    }

    public class Margin
    {
        public int Width { get; set; }
        public MarginType Type { get; set; }
        public bool Sensitive { get; set; }
        public uint Mask { get; set; }
    }

    public class MarginCollection
    {
        private readonly Dictionary<int, Margin> margins;

        internal MarginCollection(Dictionary<int, Margin> margins)
        {
            this.margins = margins;
        }

        public Margin this[int index]
        {
            get
            {
                // Any index gets a margin here, while ScintillaNET clamps the index to its margin
                // count.
                if (!margins.TryGetValue(index, out Margin margin))
                    margins[index] = margin = new Margin();
                return margin;
            }
        }
    }
}
