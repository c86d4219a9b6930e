using System.Windows.Forms;

namespace MelroLix
{
    partial class SqlEditorForm : Form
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlEditorForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.NewQuery = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Run = new System.Windows.Forms.ToolStripButton();
            this.Tips = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.SqlServer = new System.Windows.Forms.ToolStripStatusLabel();
            this.Database = new System.Windows.Forms.ToolStripStatusLabel();
            this.Duration = new System.Windows.Forms.ToolStripStatusLabel();
            this.Result = new System.Windows.Forms.ToolStripStatusLabel();
            this.TabImageList = new System.Windows.Forms.ImageList(this.components);
            this.Splitter = new System.Windows.Forms.SplitContainer();
            this.Editor = new System.Windows.Forms.RichTextBox();
            this.ResultTab = new System.Windows.Forms.TabControl();
            this.QueryResultPage = new System.Windows.Forms.TabPage();
            this.QueryResultView = new System.Windows.Forms.DataGridView();
            this.MessagePage = new System.Windows.Forms.TabPage();
            this.ResultMessage = new System.Windows.Forms.RichTextBox();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter)).BeginInit();
            this.Splitter.Panel1.SuspendLayout();
            this.Splitter.Panel2.SuspendLayout();
            this.Splitter.SuspendLayout();
            this.ResultTab.SuspendLayout();
            this.QueryResultPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultView)).BeginInit();
            this.MessagePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewQuery,
            this.toolStripSeparator1,
            this.Run,
            this.Tips});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // NewQuery
            // 
            this.NewQuery.Image = global::MelroLix.Properties.Resources.NewQuery_16x;
            this.NewQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewQuery.Name = "NewQuery";
            this.NewQuery.Size = new System.Drawing.Size(67, 22);
            this.NewQuery.Text = "새 쿼리";
            this.NewQuery.Click += new System.EventHandler(this.NewQuery_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // Run
            // 
            this.Run.Image = global::MelroLix.Properties.Resources.StartWithoutDebug_16x;
            this.Run.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(76, 22);
            this.Run.Text = "실행 (F5)";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // Tips
            // 
            this.Tips.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Tips.Image = global::MelroLix.Properties.Resources.StatusInformation_16x;
            this.Tips.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tips.Name = "Tips";
            this.Tips.Size = new System.Drawing.Size(107, 22);
            this.Tips.Text = "쿼리 작성 요령";
            this.Tips.Click += new System.EventHandler(this.Tips_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusText,
            this.SqlServer,
            this.Database,
            this.Duration,
            this.Result});
            this.statusStrip1.Location = new System.Drawing.Point(0, 538);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(800, 24);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusText
            // 
            this.StatusText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusText.Name = "StatusText";
            this.StatusText.Size = new System.Drawing.Size(565, 19);
            this.StatusText.Spring = true;
            this.StatusText.Text = "준비";
            this.StatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SqlServer
            // 
            this.SqlServer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.SqlServer.Margin = new System.Windows.Forms.Padding(0, 3, 3, 2);
            this.SqlServer.Name = "SqlServer";
            this.SqlServer.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.SqlServer.Size = new System.Drawing.Size(47, 19);
            this.SqlServer.Text = "Server";
            // 
            // Database
            // 
            this.Database.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.Database.Margin = new System.Windows.Forms.Padding(0, 3, 3, 2);
            this.Database.Name = "Database";
            this.Database.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.Database.Size = new System.Drawing.Size(63, 19);
            this.Database.Text = "Database";
            this.Database.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Duration
            // 
            this.Duration.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.Duration.Margin = new System.Windows.Forms.Padding(0, 3, 3, 2);
            this.Duration.Name = "Duration";
            this.Duration.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.Duration.Size = new System.Drawing.Size(62, 19);
            this.Duration.Text = "00:00:00";
            this.Duration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Result
            // 
            this.Result.Name = "Result";
            this.Result.Size = new System.Drawing.Size(39, 19);
            this.Result.Text = "Result";
            // 
            // TabImageList
            // 
            this.TabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TabImageList.ImageStream")));
            this.TabImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.TabImageList.Images.SetKeyName(0, "Table_16x.png");
            this.TabImageList.Images.SetKeyName(1, "ServerReport_16x.png");
            // 
            // Splitter
            // 
            this.Splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Splitter.Location = new System.Drawing.Point(0, 25);
            this.Splitter.Name = "Splitter";
            this.Splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // Splitter.Panel1
            // 
            this.Splitter.Panel1.Controls.Add(this.Editor);
            // 
            // Splitter.Panel2
            // 
            this.Splitter.Panel2.Controls.Add(this.ResultTab);
            this.Splitter.Size = new System.Drawing.Size(800, 513);
            this.Splitter.SplitterDistance = 331;
            this.Splitter.SplitterWidth = 5;
            this.Splitter.TabIndex = 5;
            // 
            // Editor
            // 
            this.Editor.AcceptsTab = true;
            this.Editor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Editor.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Editor.Location = new System.Drawing.Point(0, 0);
            this.Editor.Name = "Editor";
            this.Editor.Size = new System.Drawing.Size(800, 331);
            this.Editor.TabIndex = 0;
            this.Editor.Text = "";
            this.Editor.TextChanged += new System.EventHandler(this.Editor_TextChanged);
            this.Editor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Editor_KeyDown);
            // 
            // ResultTab
            // 
            this.ResultTab.Controls.Add(this.QueryResultPage);
            this.ResultTab.Controls.Add(this.MessagePage);
            this.ResultTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultTab.ImageList = this.TabImageList;
            this.ResultTab.Location = new System.Drawing.Point(0, 0);
            this.ResultTab.Name = "ResultTab";
            this.ResultTab.SelectedIndex = 0;
            this.ResultTab.Size = new System.Drawing.Size(800, 177);
            this.ResultTab.TabIndex = 0;
            // 
            // QueryResultPage
            // 
            this.QueryResultPage.Controls.Add(this.QueryResultView);
            this.QueryResultPage.ImageIndex = 0;
            this.QueryResultPage.Location = new System.Drawing.Point(4, 24);
            this.QueryResultPage.Name = "QueryResultPage";
            this.QueryResultPage.Padding = new System.Windows.Forms.Padding(3);
            this.QueryResultPage.Size = new System.Drawing.Size(792, 149);
            this.QueryResultPage.TabIndex = 0;
            this.QueryResultPage.Text = "결과";
            this.QueryResultPage.UseVisualStyleBackColor = true;
            // 
            // QueryResultView
            // 
            this.QueryResultView.AllowUserToAddRows = false;
            this.QueryResultView.AllowUserToDeleteRows = false;
            this.QueryResultView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.QueryResultView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.QueryResultView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.QueryResultView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.QueryResultView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QueryResultView.Location = new System.Drawing.Point(3, 3);
            this.QueryResultView.MultiSelect = false;
            this.QueryResultView.Name = "QueryResultView";
            this.QueryResultView.ReadOnly = true;
            this.QueryResultView.RowTemplate.Height = 23;
            this.QueryResultView.Size = new System.Drawing.Size(786, 143);
            this.QueryResultView.TabIndex = 1;
            // 
            // MessagePage
            // 
            this.MessagePage.Controls.Add(this.ResultMessage);
            this.MessagePage.ImageIndex = 1;
            this.MessagePage.Location = new System.Drawing.Point(4, 24);
            this.MessagePage.Name = "MessagePage";
            this.MessagePage.Padding = new System.Windows.Forms.Padding(3);
            this.MessagePage.Size = new System.Drawing.Size(792, 149);
            this.MessagePage.TabIndex = 1;
            this.MessagePage.Text = "메시지";
            this.MessagePage.UseVisualStyleBackColor = true;
            // 
            // ResultMessage
            // 
            this.ResultMessage.AcceptsTab = true;
            this.ResultMessage.BackColor = System.Drawing.SystemColors.Window;
            this.ResultMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ResultMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultMessage.Location = new System.Drawing.Point(3, 3);
            this.ResultMessage.Name = "ResultMessage";
            this.ResultMessage.ReadOnly = true;
            this.ResultMessage.Size = new System.Drawing.Size(786, 143);
            this.ResultMessage.TabIndex = 0;
            this.ResultMessage.Text = "";
            // 
            // SqlEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 562);
            this.Controls.Add(this.Splitter);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SqlEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "쿼리 편집기";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SqlEditorForm_FormClosing);
            this.Shown += new System.EventHandler(this.SqlEditorForm_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.Splitter.Panel1.ResumeLayout(false);
            this.Splitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter)).EndInit();
            this.Splitter.ResumeLayout(false);
            this.ResultTab.ResumeLayout(false);
            this.QueryResultPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultView)).EndInit();
            this.MessagePage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ToolStripButton NewQuery;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Run;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel StatusText;
        private ToolStripStatusLabel SqlServer;
        private ToolStripStatusLabel Database;
        private ToolStripStatusLabel Duration;
        private ToolStripStatusLabel Result;
        private ImageList TabImageList;
        private ToolStripButton Tips;
        private SplitContainer Splitter;
        private RichTextBox Editor;
        private TabControl ResultTab;
        private TabPage QueryResultPage;
        private DataGridView QueryResultView;
        private TabPage MessagePage;
        private RichTextBox ResultMessage;


    }
}
