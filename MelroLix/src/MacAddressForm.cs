/*
 * Fills a read-only dialog with one block per interface whose type is exactly Ethernet. Each block
 * holds the interface's name, its MAC as colon-separated pairs and each IPv4 address, followed by
 * a blank line. The text is built once in the constructor, so adapters that change while the
 * dialog is open are not shown.
 */
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MelroLix
{
    public class MacAddressForm : Form
    {
        private IContainer components;
        private RichTextBox Prompter;
        private Button OK;

        public MacAddressForm()
        {
            InitializeComponent();

            StringBuilder builder = new StringBuilder();

            // 각 NIC들의 맥어드레스를 추출한다.
            foreach(var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if(nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    // The pattern puts a colon after every two characters except the final pair,
                    // e.g. 001A2B3C4D5E becomes 00:1A:2B:3C:4D:5E.
                    string macString = Regex.Replace(nic.GetPhysicalAddress().ToString(), ".{2}(?!$)", "$0:");
                    builder.AppendLine(nic.Name ?? "");
                    builder.AppendLine("물리적 주소:\t" + macString);
                    foreach(UnicastIPAddressInformation ipInfo in nic.GetIPProperties().UnicastAddresses)
                    {
                        // IPv6 entries are skipped.
                        if(ipInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            builder.AppendLine(string.Format("IPv4 주소:\t{0}", ipInfo.Address));
                        }
                    }
                    builder.AppendLine();
                }
            }

            Prompter.Text = builder.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Prompter = new RichTextBox();
            this.OK = new Button();
            this.SuspendLayout();

            this.Prompter.BackColor = Color.Black;
            this.Prompter.Font = new Font("Consolas", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Prompter.ForeColor = Color.White;
            this.Prompter.Location = new Point(12, 12);
            this.Prompter.Name = "Prompter";
            this.Prompter.ReadOnly = true;
            this.Prompter.Size = new Size(384, 296);
            this.Prompter.TabIndex = 0;
            this.Prompter.Text = "";

            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(321, 314);
            this.OK.Name = "OK";
            this.OK.Size = new Size(75, 23);
            this.OK.TabIndex = 1;
            this.OK.Text = "확인";
            this.OK.UseVisualStyleBackColor = true;

            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(408, 349);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Prompter);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, 129);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "MacAddressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MAC주소 보기";
            this.ResumeLayout(false);
        }
    }
}
