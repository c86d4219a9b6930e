namespace MelroLix
{
    partial class ComparisonTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.TableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.PreviousValueText = new System.Windows.Forms.Label();
            this.PastValueText = new System.Windows.Forms.Label();
            this.PreviousTitle = new System.Windows.Forms.Label();
            this.PastTitle = new System.Windows.Forms.Label();
            this.TableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayout
            // 
            this.TableLayout.ColumnCount = 2;
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayout.Controls.Add(this.PreviousValueText, 0, 0);
            this.TableLayout.Controls.Add(this.PastValueText, 1, 0);
            this.TableLayout.Controls.Add(this.PreviousTitle, 0, 1);
            this.TableLayout.Controls.Add(this.PastTitle, 1, 1);
            this.TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayout.Location = new System.Drawing.Point(0, 0);
            this.TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayout.Name = "TableLayout";
            this.TableLayout.RowCount = 2;
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TableLayout.Size = new System.Drawing.Size(211, 52);
            this.TableLayout.TabIndex = 0;
            // 
            // PreviousValueText
            // 
            this.PreviousValueText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PreviousValueText.AutoSize = true;
            this.PreviousValueText.Location = new System.Drawing.Point(41, 11);
            this.PreviousValueText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.PreviousValueText.Name = "PreviousValueText";
            this.PreviousValueText.Size = new System.Drawing.Size(23, 12);
            this.PreviousValueText.TabIndex = 0;
            this.PreviousValueText.Text = "###";
            // 
            // PastValueText
            // 
            this.PastValueText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PastValueText.AutoSize = true;
            this.PastValueText.Location = new System.Drawing.Point(146, 11);
            this.PastValueText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.PastValueText.Name = "PastValueText";
            this.PastValueText.Size = new System.Drawing.Size(23, 12);
            this.PastValueText.TabIndex = 0;
            this.PastValueText.Text = "###";
            // 
            // PreviousTitle
            // 
            this.PreviousTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PreviousTitle.AutoSize = true;
            this.PreviousTitle.Location = new System.Drawing.Point(38, 29);
            this.PreviousTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.PreviousTitle.Name = "PreviousTitle";
            this.PreviousTitle.Size = new System.Drawing.Size(29, 12);
            this.PreviousTitle.TabIndex = 0;
            this.PreviousTitle.Text = "Title";
            // 
            // PastTitle
            // 
            this.PastTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PastTitle.AutoSize = true;
            this.PastTitle.Location = new System.Drawing.Point(143, 29);
            this.PastTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.PastTitle.Name = "PastTitle";
            this.PastTitle.Size = new System.Drawing.Size(29, 12);
            this.PastTitle.TabIndex = 0;
            this.PastTitle.Text = "Title";
            this.PastTitle.FontChanged += new System.EventHandler(this.PastTitle_FontChanged);
            // 
            // ComparisonTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableLayout);
            this.Name = "ComparisonTable";
            this.Size = new System.Drawing.Size(211, 52);
            this.TableLayout.ResumeLayout(false);
            this.TableLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TableLayout;
        private System.Windows.Forms.Label PreviousValueText;
        private System.Windows.Forms.Label PastValueText;
        private System.Windows.Forms.Label PreviousTitle;
        private System.Windows.Forms.Label PastTitle;
    }
}
