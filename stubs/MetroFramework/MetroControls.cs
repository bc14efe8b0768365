// Stand-in for the MetroFramework UI library (namespace MetroFramework.Controls): each Metro
// control is the matching Windows Forms control; the style settings the forms make are kept as
// plain properties.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; } = true;
    }

    public class MetroComboBox : ComboBox
    {
        public bool UseSelectable { get; set; } = true;
    }

    public class MetroGrid : DataGridView
    {
    }

    public class MetroLabel : Label
    {
        private MetroLabelSize fontSize = MetroLabelSize.Medium;

        public MetroLabel()
        {
            Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>Medium is the 14-pixel label text the forms size their labels for.</summary>
        public MetroLabelSize FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            }
        }

        /// <summary>The forms set it together with their ForeColor, which the label draws in.</summary>
        public bool UseCustomForeColor { get; set; }
    }

    public class MetroTabControl : TabControl
    {
        public bool UseSelectable { get; set; } = true;
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; } = true;
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; } = 10;
        public bool VerticalScrollbarBarColor { get; set; } = true;
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; } = 10;
    }

    public class MetroTextBox : TextBox
    {
        private readonly MetroTextButton customButton = new MetroTextButton();

        /// <summary>The button that sits at the box's right edge; the forms keep it hidden.</summary>
        public MetroTextButton CustomButton
        {
            get { return customButton; }
        }

        public bool UseSelectable { get; set; } = true;
        public Color WaterMarkColor { get; set; } = Color.Gray;
        public Font WaterMarkFont { get; set; }

        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; }
            public MetroThemeStyle Theme { get; set; }
            public bool UseSelectable { get; set; } = true;
        }
    }
}
