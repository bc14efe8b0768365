// Stands in for BarcodeLib: draws a Code 128 or EAN-13 bar code as an image. The bars are encoded by
// ZXing.Net and painted in the fore and back colours given; the label under the bars, when asked
// for, is the encoded text.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
    public enum TYPE { UNSPECIFIED, CODE128, EAN13 }

    public enum AlignmentPositions { CENTER, LEFT, RIGHT }

    public enum LabelPositions { TOPLEFT, TOPCENTER, TOPRIGHT, BOTTOMLEFT, BOTTOMCENTER, BOTTOMRIGHT }

    public class Barcode
    {
        public bool IncludeLabel { get; set; }
        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;
        public LabelPositions LabelPosition { get; set; } = LabelPositions.BOTTOMCENTER;
        public int Width { get; set; } = 300;
        public int Height { get; set; } = 150;
        public string RawData { get; private set; }

        public Image Encode(TYPE type, string data, Color foreColor, Color backColor, int width, int height)
        {
            Width = width;
            Height = height;
            return Encode(type, data, foreColor, backColor);
        }

        public Image Encode(TYPE type, string data, Color foreColor, Color backColor)
        {
            if (string.IsNullOrEmpty(data))
                throw new ArgumentException("EENCODE-1: Input data not allowed to be blank.");
            RawData = data;
            BarcodeFormat format = type == TYPE.EAN13 ? BarcodeFormat.EAN_13 : BarcodeFormat.CODE_128;
            // Only Code 128 and EAN-13 are drawn, and UNSPECIFIED throws here. The other
            // symbologies that BarcodeLib itself encodes cannot be asked for.
            if (type != TYPE.CODE128 && type != TYPE.EAN13)
                throw new NotSupportedException("Unsupported encoding type " + type);

            // Width 1 asks ZXing for the narrowest matrix: one column per module, quiet zone included.
            BitMatrix matrix = new MultiFormatWriter().encode(data, format, 1, 1,
                new System.Collections.Generic.Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } });

            var bmp = new Bitmap(Width, Height);
            using (var g = Graphics.FromImage(bmp))
            using (var fore = new SolidBrush(foreColor))
            {
                g.Clear(backColor);
                Font font = null;
                int labelHeight = 0;
                if (IncludeLabel)
                {
                    font = new Font(FontFamily.GenericMonospace, Math.Max(6f, Height / 10f));
                    labelHeight = (int)Math.Ceiling(g.MeasureString(data, font).Height);
                }
                int barTop = IncludeLabel && LabelPosition <= LabelPositions.TOPRIGHT ? labelHeight : 0;
                int barHeight = Math.Max(1, Height - labelHeight);
                int modules = matrix.Width;
                int moduleWidth = Math.Max(1, Width / modules);
                int drawn = modules * moduleWidth;
                int left = Alignment == AlignmentPositions.LEFT ? 0 : Alignment == AlignmentPositions.RIGHT ? Width - drawn : (Width - drawn) / 2;
                for (int x = 0; x < modules; x++)
                    if (matrix[x, 0])
                        g.FillRectangle(fore, left + x * moduleWidth, barTop, moduleWidth, barHeight);
                if (font != null)
                {
                    var fmt = new StringFormat { Alignment = LabelPosition == LabelPositions.TOPLEFT || LabelPosition == LabelPositions.BOTTOMLEFT ? StringAlignment.Near : LabelPosition == LabelPositions.TOPRIGHT || LabelPosition == LabelPositions.BOTTOMRIGHT ? StringAlignment.Far : StringAlignment.Center };
                    int labelTop = barTop == 0 ? barHeight : 0;
                    g.DrawString(data, font, fore, new RectangleF(0, labelTop, Width, labelHeight), fmt);
                    font.Dispose();
                }
            }
            return bmp;
        }
    }
}
