using System.Drawing;
using System.Windows.Forms;

internal class ThermometerControl : Control
{
    public float Minimum { get => minimum; set { minimum = value; Invalidate(); } }
    public float Maximum { get => maximum; set { maximum = value; Invalidate(); } }
    /// <summary>
    /// Clamped to the current Minimum..Maximum; changing those later does not re-clamp a stored
    /// value, so OnPaint clamps the fraction again.
    /// </summary>
    public float Value { get => value; set { this.value = System.Math.Max(minimum, System.Math.Min(maximum, value)); Invalidate(); } }

    float minimum = 0;
    float maximum = 10000;
    float value = 0;

    // green threshold as fraction of maximum (0..1) e.g. 0.8 => 80%
    public float GreenThreshold { get; set; } = 0.8f;
    // yellow threshold as fraction (0..1) e.g. 0.5 => yellow if value/max >= 0.5
    public float YellowThreshold { get; set; } = 0.5f;

    // colors
    public Color ColorLow { get; set; } = Color.OrangeRed;
    public Color ColorMid { get; set; } = Color.Gold;
    public Color ColorHigh { get; set; } = Color.SeaGreen;
    public Color BorderColor { get; set; } = Color.DimGray;

    public ThermometerControl()
    {
        // Double buffering with all painting in WM_PAINT avoids flicker; ResizeRedraw repaints the
        // whole control on every size change.
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        Width = 120;
        Height = 300;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        var g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        // layout: bulb at bottom, tube above the bulb
        int padding = 10;
        // Bulb diameter is the smaller of the padded width and a quarter of the height, e.g.
        // 120x300 gives min(100, 75) = 75.
        int bulbSize = System.Math.Min(Width - 2 * padding, Height / 4); // bulb diameter
        Rectangle bulbRect = new Rectangle((Width - bulbSize) / 2, Height - bulbSize - padding, bulbSize, bulbSize);

        int tubeWidth = bulbSize; // same width as bulb for visual
        // The tube runs from the top padding down to the bulb's top edge, so the two shapes meet
        // without a gap.
        Rectangle tubeRect = new Rectangle((Width - tubeWidth) / 2, padding, tubeWidth, bulbRect.Top - padding);

        // draw background (tube + bulb)
        using (var bgBrush = new SolidBrush(Color.White))
        using (var pen = new Pen(BorderColor, 2f))
        {
            g.FillRectangle(bgBrush, tubeRect);
            g.DrawRectangle(pen, tubeRect);

            g.FillEllipse(bgBrush, bulbRect);
            g.DrawEllipse(pen, bulbRect);
        }

        // compute fill height based on value within min..max
        float fraction = 0f;
        // With Maximum not above Minimum the fraction stays 0, avoiding a division by zero or a
        // negative range.
        if (maximum > minimum) fraction = (value - minimum) / (maximum - minimum);
        fraction = System.Math.Max(0f, System.Math.Min(1f, fraction));

        // choose fill color by thresholds
        Color fillColor;
        // Thresholds are checked from highest down, so GreenThreshold must stay above
        // YellowThreshold for the middle colour to appear.
        if (fraction >= GreenThreshold) fillColor = ColorHigh;
        else if (fraction >= YellowThreshold) fillColor = ColorMid;
        else fillColor = ColorLow;

        // internal fill area (leave 1px inside border)
        int fillHeight = (int)(tubeRect.Height * fraction);
        // Anchored at the tube bottom and inset 1px on each side so the fill grows upward inside
        // the border.
        Rectangle fillRect = new Rectangle(tubeRect.X + 1, tubeRect.Bottom - fillHeight, tubeRect.Width - 2, fillHeight);

        using (var fillBrush = new SolidBrush(fillColor))
        {
            // draw fill from bottom up
            if (fillRect.Height > 0)
                g.FillRectangle(fillBrush, fillRect);

            // fill bulb only when value is above minimum
            if (fraction > 0)
            {
                // draw bulb fill
                g.FillEllipse(fillBrush, bulbRect);

                // highlight: small white semi-opaque circle to simulate shine
                using (var highlightBrush = new SolidBrush(Color.FromArgb(70, Color.White)))
                {
                    var hlRect = new Rectangle(bulbRect.X + bulbRect.Width / 4, bulbRect.Y + bulbRect.Height / 4, bulbRect.Width / 2, bulbRect.Height / 2);
                    g.FillEllipse(highlightBrush, hlRect);
                }
            }
        }

        // draw border again over fill
        using (var pen = new Pen(BorderColor, 2f))
        {
            // The border is redrawn because the fill painted over the inner half of the 2px pen.
            g.DrawRectangle(pen, tubeRect);
            g.DrawEllipse(pen, bulbRect);
        }

        // draw tick labels
        int tickCount = 5; // ticks from min..max
        using (var tickFont = new Font(FontFamily.GenericSansSerif, 6f, FontStyle.Bold))
        {
            for (int i = 0; i <= tickCount; i++)
            {
                float tickFraction = (float)i / tickCount;
                int y = tubeRect.Bottom - (int)(tubeRect.Height * tickFraction);
                // Labels are kept 6px inside the tube ends so the top and bottom ones are not cut
                // off.
                y = System.Math.Max(y, tubeRect.Y + 6);
                y = System.Math.Min(y, tubeRect.Bottom - 6);

                // Tick labels scale from zero to Maximum and ignore Minimum, so they only line up
                // with the fill when Minimum is 0.
                string label = string.Format("{0:N0}", maximum * i / tickCount);
                var labelSize = g.MeasureString(label, tickFont);
                // labels centered over the tube
                g.DrawString(label, tickFont, Brushes.Black, tubeRect.X + (tubeRect.Width - labelSize.Width) / 2, y - labelSize.Height / 2);
            }

            // value label under bulb
            string valLabel = string.Format("{0:C} / {1:C}", Value, Maximum);
            var valSize = g.MeasureString(valLabel, tickFont);
            // Drawn in black just below the bulb, pulled up where needed so it stays inside the
            // control's bottom edge, since only 10px of padding sit below the bulb.
            g.DrawString(valLabel, tickFont, Brushes.Black, (Width - valSize.Width) / 2, System.Math.Min(bulbRect.Bottom + 4, Height - valSize.Height));
        }
    }
}
