/*
 * Paints the Score large and centred in a fixed 120-pixel column on the left, and one line with
 * Level and the sensor counts to its right, starting at x 130.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// The overall air-quality score and level with the number of sensors in each state.
    /// </summary>
    internal class AirOverviewHeader : Control
    {
        public AirLevel Level { get; set; }
        public int Score { get; set; }
        public int TotalCount { get; set; }
        public int NormalCount { get; set; }
        public int CautionCount { get; set; }
        public int BadCount { get; set; }
        public int OfflineCount { get; set; }

        public AirOverviewHeader()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The 20-point bold font is built and disposed on each paint.
            using (var scoreFont = new Font(Font.FontFamily, 20F, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, Score.ToString(), scoreFont, new Rectangle(0, 0, 120, Height), ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            // Level prints as its enum name, so counts of 12, 9, 2, 1 and 0 give the level name
            // followed by "/ 12   9   2   1   0".
            string counts = string.Format("{0} / {1}   {2}   {3}   {4}   {5}", Level, TotalCount, NormalCount, CautionCount, BadCount, OfflineCount);
            // Width is clamped to 0, so a control narrower than 130 pixels gets an empty rectangle
            // instead of a negative one.
            TextRenderer.DrawText(e.Graphics, counts, Font, new Rectangle(130, 0, System.Math.Max(0, Width - 130), Height), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
