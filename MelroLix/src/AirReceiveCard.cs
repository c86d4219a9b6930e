/*
 * Draws a sensor card entirely by hand: the name on the top row, the record count on the second
 * row, and a bar chart of HourlyCounts below them. The count and bars are green, or gray when
 * IsOffline is set. The setters don't redraw, so a change shows at the next paint.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// One sensor's reception over the last 24 hours: its name, the number of records and a bar
    /// per hour.
    /// </summary>
    public class AirReceiveCard : Control
    {
        public string SensorName { get; set; } = string.Empty;
        public int Count { get; set; }
        public bool IsOffline { get; set; }
        public List<int> HourlyCounts { get; set; } = new List<int>();

        public AirReceiveCard()
        {
            // UserPaint with double buffering makes OnPaint the only drawing, without flicker.
            // ResizeRedraw repaints the whole card on resize, so the bars rescale.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color color = IsOffline ? Color.Gray : Color.FromArgb(0, 153, 0);
            TextRenderer.DrawText(e.Graphics, SensorName, Font, new Rectangle(0, 0, Width, 20), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, Count.ToString("N0"), Font, new Rectangle(0, 20, Width, 20), color, TextFormatFlags.HorizontalCenter);

            // A null or empty list draws only the two text rows.
            if (HourlyCounts == null || HourlyCounts.Count == 0)
            {
                return;
            }

            // Starting at 1 keeps the division below valid: all-zero counts give zero-height bars
            // instead of dividing by zero.
            int max = 1;
            foreach (int value in HourlyCounts)
            {
                max = System.Math.Max(max, value);
            }

            // The bar area sits under the two 20-pixel text rows with a 4-pixel gap and 2-pixel
            // side margins.
            var area = new Rectangle(2, 44, Width - 4, Height - 48);
            // For example, a card 100 wide gives an area 96 wide, so 24 counts make bars 4 pixels
            // apart.
            float barWidth = (float)area.Width / HourlyCounts.Count;
            using (var brush = new SolidBrush(color))
            {
                for (int i = 0; i < HourlyCounts.Count; i++)
                {
                    // With the card 60 high the area is 12 high; a count of 5 against a maximum of
                    // 10 draws a bar 6 pixels tall, up from the bottom. Each bar is one pixel
                    // narrower than its slot, but never under 1 pixel.
                    float height = area.Height * HourlyCounts[i] / (float)max;
                    e.Graphics.FillRectangle(brush, area.Left + i * barWidth, area.Bottom - height, System.Math.Max(1, barWidth - 1), height);
                }
            }
        }
    }
}
