/*
 * Provides a collapsible title-and-text panel. Clicking the title button flips the read-only text
 * box's visibility, and the VisibleChanged handler then swaps the title icon, darkens the title
 * while open and applies the stored content height. Title color and content height are kept in
 * fields and only reach the child controls at the next visibility change, so setting them alone
 * changes nothing on screen. The control's own background color is mirrored onto the text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MelroLix
{
    /// <summary>
    /// 확장, 축소가 가능한 Ui가 제공되는 User Control
    /// </summary>
    public partial class Expander : UserControl
    {
        /// <summary>
        /// Base title color; the open state shows a shade 20% darker, and the closed state shows it
        /// unchanged.
        /// </summary>
        private Color _TitleBackColor;
        /// <summary>
        /// Applied to Contents only when it becomes visible; the designer height is used until
        /// then.
        /// </summary>
        private int _ContentsHeight;

        /// <summary>
        /// Gets or sets the title background color.
        /// </summary>
        /// <value>The title background color.</value>
        [Category("Appearance"), Description("제목의 배경색을 가져오거나 설정합니다.")]
        public Color TitleBackColor
        {
            get { return _TitleBackColor; }
            set { _TitleBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the title foreground color.
        /// </summary>
        /// <value>The title foreground color.</value>
        [Category("Appearance"), Description("제목의 전경색을 가져오거나 설정합니다.")]
        public Color TitleForeColor
        {
            get { return Toggle.ForeColor; }
            set { Toggle.ForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the font of the text displayed by the title.
        /// </summary>
        /// <value>The title font.</value>
        [Category("Appearance"), Description("제목에 표시되는 텍스트의 글꼴을 가져오거나 설정합니다.")]
        public Font TitleFont
        {
            get { return Toggle.Font; }
            set { Toggle.Font = value; }
        }

        /// <summary>
        /// Gets or sets the current text in the title.
        /// </summary>
        /// <value>The title text.</value>
        [Category("Appearance"), Description("제목의 현재 텍스트를 가져오거나 설정합니다."), Localizable(true)]
        public string TitleText
        {
            get { return Toggle.Text; }
            set { Toggle.Text = value; }
        }

        /// <summary>
        /// Gets or sets the contents height.
        /// </summary>
        /// <value>The contents height.</value>
        [Category("Appearance"), Description("컨텐츠의 높이를 가져오거나 설정합니다."), Localizable(true)]
        public int ContentsHeight
        {
            get { return _ContentsHeight; }
            set { _ContentsHeight = value; }
        }

        /// <summary>
        /// Gets or sets the current text in the contents.
        /// </summary>
        /// <value>The contents text.</value>
        [Category("Appearance"), Description("컨텐츠의 현재 텍스트를 가져오거나 설정합니다."), Localizable(true)]
        public string ContentsText
        {
            get { return Contents.Text; }
            set { Contents.Text = value; }
        }

        /// <summary>
        /// Determines whether the contents are displayed.
        /// </summary>
        /// <value><c>true</c> if this instance is expanded; otherwise, <c>false</c>.</value>
        [Category("Appearance"), Description("컨텐츠가 표시되는지 여부를 결정합니다.")]
        public bool IsExpanded
        {
            // Reads and writes Contents.Visible directly, so setting it runs the same
            // VisibleChanged handler as a click does.
            get { return Contents.Visible; }
            set { Contents.Visible = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Expander"/> class.
        /// </summary>
        public Expander()
        {
            InitializeComponent();
            // Captures the designer's button color as the base, so shading starts from
            // ControlLight unless TitleBackColor is set later.
            _TitleBackColor = Toggle.BackColor;
            // Default open height in pixels when ContentsHeight isn't set.
            _ContentsHeight = 56;

        }

        /// <summary>
        /// Handles the BackColorChanged event of the Expander control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Expander_BackColorChanged(object sender, EventArgs e)
        {
            // Keeps the text area matching the control's background whenever that background
            // changes.
            this.Contents.BackColor = this.BackColor;
        }

        /// <summary>
        /// Handles the Click event of the Toggle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Toggle_Click(object sender, EventArgs e)
        {
            // Only flips visibility; all visual updates happen in Contents_VisibleChanged.
            Contents.Visible = !Contents.Visible;
        }

        /// <summary>
        /// Handles the VisibleChanged event of the Contents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Contents_VisibleChanged(object sender, EventArgs e)
        {
            if (Contents.Visible)
            {
                Toggle.Image = Properties.Resources.ASX_Remove_grey_16x;
                // A factor of -0.2 scales each channel by 0.8, so a channel of 200 becomes 160.
                Toggle.BackColor = ChangeColorBrightness(_TitleBackColor, -0.2);
                Contents.Height = _ContentsHeight;
            }
            else
            {
                Toggle.Image = Properties.Resources.ASX_Add_grey_16x;
                // Closing restores the base color but leaves Contents at its last height.
                Toggle.BackColor = _TitleBackColor;
            }
        }

        /// <summary>
        /// Changes the color brightness.
        /// </summary>
        /// <param name="color">Color.</param>
        /// <param name="correctionFactor">The brightness correction factor. Must be between -1 and 1. 
        /// Negative values produce darker colors. 
        /// </param>
        /// <returns></returns>
        private Color ChangeColorBrightness(Color color, double correctionFactor)
        {
            // Channels are computed as doubles so fractional results survive until the final byte
            // cast; alpha is carried over unchanged.
            double red = color.R;
            double green = color.G;
            double blue = color.B;

            // Negative factors darken: the factor becomes 1 + factor and multiplies each channel.
            if (correctionFactor < 0)
            {
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                // Positive factors move each channel that fraction of the way to 255: 100 with 0.5
                // gives 177.5, which the byte cast truncates to 177.
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            //Re-create color from new R,G and B values. 
            return Color.FromArgb(color.A, (byte)red, (byte)green, (byte)blue);

        }
    }
}
