namespace MelroLix
{
    partial class MeterGroupForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The command bar on top and the list filling the page.
        /// </summary>
        private void InitializeComponent()
        {
            this.SearchBar = new System.Windows.Forms.FlowLayoutPanel();
            this.SearchWord = new System.Windows.Forms.TextBox();
            this.Search = new System.Windows.Forms.Button();
            this.CreateNew = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.Members = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.Buildings = new System.Windows.Forms.ComboBox();
            this.GroupName = new System.Windows.Forms.TextBox();
            this.Description = new System.Windows.Forms.TextBox();
            this.EditBar = new System.Windows.Forms.FlowLayoutPanel();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).BeginInit();
            this.SuspendLayout();
            // 
            // SearchBar
            // 
            this.SearchBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchBar.Height = 40;
            this.SearchBar.Name = "SearchBar";
            this.SearchBar.Padding = new System.Windows.Forms.Padding(6);
            this.SearchBar.Controls.Add(this.SearchWord);
            // 
            // SearchWord
            // 
            this.SearchWord.Name = "SearchWord";
            this.SearchWord.Size = new System.Drawing.Size(160, 23);
            this.SearchWord.TabIndex = 0;
            this.SearchBar.Controls.Add(this.Search);
            // 
            // Search
            // 
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(80, 27);
            this.Search.TabIndex = 1;
            this.Search.Text = Translation.Refresh;
            this.Search.UseVisualStyleBackColor = true;
            this.Search.Click += new System.EventHandler(this.Search_Click);
            this.SearchBar.Controls.Add(this.CreateNew);
            // 
            // CreateNew
            // 
            this.CreateNew.Name = "CreateNew";
            this.CreateNew.Size = new System.Drawing.Size(80, 27);
            this.CreateNew.TabIndex = 2;
            this.CreateNew.Text = Translation.CreateNew;
            this.CreateNew.UseVisualStyleBackColor = true;
            this.CreateNew.Click += new System.EventHandler(this.CreateNew_Click);
            this.SearchBar.Controls.Add(this.Save);
            // 
            // Save
            // 
            this.Save.Name = "Save";
            this.Save.Size = new System.Drawing.Size(80, 27);
            this.Save.TabIndex = 3;
            this.Save.Text = Translation.SaveChanges;
            this.Save.UseVisualStyleBackColor = true;
            this.Save.Click += new System.EventHandler(this.Save_Click);
            this.SearchBar.Controls.Add(this.Members);
            // 
            // Members
            // 
            this.Members.Name = "Members";
            this.Members.Size = new System.Drawing.Size(80, 27);
            this.Members.TabIndex = 4;
            this.Members.Text = Translation.Meter;
            this.Members.UseVisualStyleBackColor = true;
            this.Members.Click += new System.EventHandler(this.Members_Click);
            this.SearchBar.Controls.Add(this.Delete);
            // 
            // Delete
            // 
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(80, 27);
            this.Delete.TabIndex = 5;
            this.Delete.Text = Translation.Delete;
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // EditBar
            // 
            this.EditBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.EditBar.Height = 36;
            this.EditBar.Name = "EditBar";
            this.EditBar.Padding = new System.Windows.Forms.Padding(6);
            this.EditBar.Controls.Add(this.Buildings);
            // 
            // Buildings
            // 
            this.Buildings.Name = "Buildings";
            this.Buildings.Size = new System.Drawing.Size(180, 23);
            this.Buildings.TabIndex = 0;
            this.Buildings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Buildings.DisplayMember = "BuildingName";
            this.Buildings.ValueMember = "BuildingId";
            this.EditBar.Controls.Add(this.GroupName);
            // 
            // GroupName
            // 
            this.GroupName.Name = "GroupName";
            this.GroupName.Size = new System.Drawing.Size(200, 23);
            this.GroupName.TabIndex = 1;
            this.EditBar.Controls.Add(this.Description);
            // 
            // Description
            // 
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(300, 23);
            this.Description.TabIndex = 2;
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "MeterGroupName";
            this.NameColumn.HeaderText = "MeterGroupName";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.DataPropertyName = "Description";
            this.DescriptionColumn.HeaderText = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            // 
            // ItemTable
            // 
            this.ItemTable.AllowUserToAddRows = false;
            this.ItemTable.AllowUserToDeleteRows = false;
            this.ItemTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ItemTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemTable.Name = "ItemTable";
            this.ItemTable.ReadOnly = true;
            this.ItemTable.RowHeadersVisible = false;
            this.ItemTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ItemTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.NameColumn, this.DescriptionColumn });
            // 
            // MeterGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.ItemTable);
            this.Controls.Add(this.EditBar);
            this.Controls.Add(this.SearchBar);
            this.Name = "MeterGroupForm";
            this.Shown += new System.EventHandler(this.MeterGroupForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel SearchBar;
        private System.Windows.Forms.FlowLayoutPanel EditBar;
        private System.Windows.Forms.TextBox SearchWord;
        private System.Windows.Forms.Button Search;
        private System.Windows.Forms.Button CreateNew;
        private System.Windows.Forms.Button Save;
        private System.Windows.Forms.Button Members;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.ComboBox Buildings;
        private System.Windows.Forms.TextBox GroupName;
        private System.Windows.Forms.TextBox Description;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescriptionColumn;
    }
}
