/*
 * Shows a borderless, topmost busy popup with a message above a spinning ring of dots. Open is the
 * only way to create it: it centres the popup on the owner, or on the screen when there is no
 * usable owner, shows it modeless and paints it at once. The spinner redraws on a Windows Forms
 * timer, so it only moves while the UI thread processes messages. The caller closes or disposes
 * the returned form when the work ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// 시간이 걸리는 작업 중 화면 중앙에 표시하는 로딩 팝업.
    /// 테두리 없는 폼에 움직이는 점 12개 스피너를 돌린다.
    /// </summary>
    internal class WaitMessageForm : Form
    {
        private readonly Label _message;
        private readonly SpinnerControl _spinner;

        private WaitMessageForm(string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Width = 460;
            Height = 190;
            BackColor = Color.White;
            Opacity = 0.92;
            UseWaitCursor = true;

            var frame = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                Padding = new Padding(1)
            };

            var inner = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.FromArgb(245, 245, 245),
                Padding = new Padding(24)
            };

            _message = new Label
            {
                Dock = DockStyle.Top,
                AutoSize = false,
                Height = 80,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("맑은 고딕", 14, FontStyle.Bold, GraphicsUnit.Point),
                ForeColor = Color.FromArgb(40, 40, 40),
                Text = message,
                UseWaitCursor = true,
            };
            var initialFont = _message.Font;
            _message.Font = new Font("Malgun Gothic", 14, FontStyle.Bold, GraphicsUnit.Point);
            initialFont.Dispose();

            _spinner = new SpinnerControl
            {
                Dock = DockStyle.Fill,
                UseWaitCursor = true
            };

            // The Fill spinner is added before the Top label because docking lays out the
            // later-added control first. The label takes the top 80 pixels and the spinner fills
            // what remains below it.
            inner.Controls.Add(_spinner);
            inner.Controls.Add(_message);
            frame.Controls.Add(inner);
            Controls.Add(frame);
        }

        public static WaitMessageForm Open(Form owner, string message)
        {
            var form = new WaitMessageForm(message);

            if (owner != null && !owner.IsDisposed)
            {
                var rect = owner.Bounds;
                // Centres on the owner's bounds. For example, a 1000-pixel-wide owner at left 100
                // puts the 460-pixel popup at 100 + (1000 - 460) / 2 = 370.
                form.Location = new Point(
                    rect.Left + (rect.Width - form.Width) / 2,
                    rect.Top + (rect.Height - form.Height) / 2);
                form.Show(owner);
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Show();
            }
            // Paints the popup immediately, before control returns to the caller, instead of
            // waiting for the message loop.
            form.Refresh();
            return form;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var messageFont = _message?.Font;
                _message?.Dispose();
                messageFont?.Dispose();
                _spinner?.Dispose();
            }
            base.Dispose(disposing);
        }

        private class SpinnerControl : Control
        {
            private readonly Timer _timer;
            private int _step;

            public SpinnerControl()
            {
                DoubleBuffered = true;
                _timer = new Timer { Interval = 80 };
                _timer.Tick += Timer_Tick;
                _timer.Start();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                int radius = Math.Min(Width, Height) / 4;
                int centerX = Width / 2;
                int centerY = Height / 2;
                const int dotCount = 12;

                for (int i = 0; i < dotCount; i++)
                {
                    double angle = (2 * Math.PI * i / dotCount);
                    // Alpha runs from 50 up to 50 + 11 * 17 = 237 around the ring. As _step grows,
                    // the brightest dot (where (i + _step) % 12 is 11) moves to the next lower
                    // index, which is counter-clockwise on screen.
                    int alpha = 50 + ((i + _step) % dotCount) * 17;
                    int size = 6;

                    // Half the dot size is subtracted so each 6-pixel dot is centred on its point.
                    float x = centerX + (float)(Math.Cos(angle) * radius) - size / 2f;
                    float y = centerY + (float)(Math.Sin(angle) * radius) - size / 2f;

                    using (var brush = new SolidBrush(Color.FromArgb(alpha, 0, 120, 215)))
                    {
                        e.Graphics.FillEllipse(brush, x, y, size, size);
                    }
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Stops and unhooks the timer so no tick invalidates a disposed control.
                    _timer.Stop();
                    _timer.Tick -= Timer_Tick;
                    _timer.Dispose();
                }
                base.Dispose(disposing);
            }

            private void Timer_Tick(object sender, EventArgs e)
            {
                _step = (_step + 1) % 12;
                Invalidate();
            }
        }
    }
}
