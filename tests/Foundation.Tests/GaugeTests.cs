/*
 * Renders LinearGauge and CircularGauge controls to bitmaps and checks that the pointer or the
 * coloured scale lands on the pixel the value predicts. Draw paints the control at its own size.
 * IsColor compares pixels with a tolerance so that antialiased edges still count as a match.
 */
using System;
using System.Drawing;
using Renmevik.Controls;
using Xunit;

namespace Foundation.Tests
{
    public class GaugeTests
    {
        static Bitmap Draw(System.Windows.Forms.Control gauge)
        {
            var bitmap = new Bitmap(gauge.Width, gauge.Height);
            gauge.DrawToBitmap(bitmap, new Rectangle(0, 0, gauge.Width, gauge.Height));
            return bitmap;
        }

        /// <summary>
        /// Each channel may differ by up to 39, so a pixel of (20, 30, 230) counts as blue.
        /// </summary>
        static bool IsColor(Color pixel, Color expected) =>
            Math.Abs(pixel.R - expected.R) < 40 && Math.Abs(pixel.G - expected.G) < 40 && Math.Abs(pixel.B - expected.B) < 40;

        [Theory]
        [InlineData(50, 50)]
        [InlineData(150, 100)] // beyond Maximum the pointer stops at the end of the scale
        public void LinearGaugePointerStandsWhereTheValuePutsIt(double value, double shownAt)
        {
            var gauge = new LinearGauge { Width = 404, Height = 40, Value = value, PointerColor = Color.Blue };
            using (var bitmap = Draw(gauge))
            {
                // Above the gauge area (y < 4) only the pointer is drawn.
                int x = -1;
                for (int i = 0; i < bitmap.Width && x < 0; i++)
                    if (IsColor(bitmap.GetPixel(i, 1), Color.Blue)) x = i;
                // Pixels per unit, taking the scale as 0..100 across 400 of the 404 pixels. A
                // value of 50 gives 200, so x must lie in 199..202; a value of 150 is held at 100,
                // so x must lie in 399..402.
                float tick = (404 - 4) / 100f;
                Assert.InRange(x, (int)(shownAt * tick) - 1, (int)(shownAt * tick) + 2);
            }
        }

        [Fact]
        public void CircularGaugePointerStandsWhereTheValuePutsIt()
        {
            var gauge = new CircularGauge { Width = 300, Height = 300, Value = 25 };
            gauge.Scales.Add(new Scale { Start = 0, End = 100, BackColor = Color.Red });
            using (var bitmap = Draw(gauge))
            {
                // 0..100 over 280 degrees from 130: the value 25 points at 200 degrees.
                Func<double, Color> ringAt = angle =>
                {
                    // Samples 144 pixels out from the centre (150, 150). Because y grows downward,
                    // the point at 200 degrees is about (15, 101).
                    double radians = angle * Math.PI / 180, r = 130 + 14;
                    return bitmap.GetPixel((int)Math.Round(150 + r * Math.Cos(radians)), (int)Math.Round(150 + r * Math.Sin(radians)));
                };
                Assert.True(IsColor(ringAt(200), Color.Red), ringAt(200).ToString());
                // 340 degrees is where a value of 75 would point (130 + 75 × 2.8).
                Assert.False(IsColor(ringAt(340), Color.Red), ringAt(340).ToString());
            }
        }
    }
}
