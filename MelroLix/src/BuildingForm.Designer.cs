namespace MelroLix
{
    partial class BuildingForm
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
            this.Edit = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.ItemTable = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeopleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RatePlanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.SearchBar.Controls.Add(this.Edit);
            // 
            // Edit
            // 
            this.Edit.Name = "Edit";
            this.Edit.Size = new System.Drawing.Size(80, 27);
            this.Edit.TabIndex = 3;
            this.Edit.Text = Translation.Edit;
            this.Edit.UseVisualStyleBackColor = true;
            this.Edit.Click += new System.EventHandler(this.Edit_Click);
            this.SearchBar.Controls.Add(this.Delete);
            // 
            // Delete
            // 
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(80, 27);
            this.Delete.TabIndex = 4;
            this.Delete.Text = Translation.Delete;
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "BuildingName";
            this.NameColumn.HeaderText = "BuildingName";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // AddressColumn
            // 
            this.AddressColumn.DataPropertyName = "Address";
            this.AddressColumn.HeaderText = "Address";
            this.AddressColumn.Name = "AddressColumn";
            this.AddressColumn.ReadOnly = true;
            // 
            // AreaColumn
            // 
            this.AreaColumn.DataPropertyName = "TotalFloorArea";
            this.AreaColumn.HeaderText = Translation.GrossFloorArea;
            this.AreaColumn.Name = "AreaColumn";
            this.AreaColumn.ReadOnly = true;
            // 
            // PeopleColumn
            // 
            this.PeopleColumn.DataPropertyName = "People";
            this.PeopleColumn.HeaderText = "People";
            this.PeopleColumn.Name = "PeopleColumn";
            this.PeopleColumn.ReadOnly = true;
            // 
            // RatePlanColumn
            // 
            this.RatePlanColumn.DataPropertyName = "PowerRatePlanName";
            this.RatePlanColumn.HeaderText = Translation.RatePlan;
            this.RatePlanColumn.Name = "RatePlanColumn";
            this.RatePlanColumn.ReadOnly = true;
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
            this.ItemTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.NameColumn, this.AddressColumn, this.AreaColumn, this.PeopleColumn, this.RatePlanColumn });
            this.ItemTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ItemTable_CellDoubleClick);
            // 
            // BuildingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.ItemTable);
            this.Controls.Add(this.SearchBar);
            this.Name = "BuildingForm";
            this.Shown += new System.EventHandler(this.BuildingForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ItemTable)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel SearchBar;
        private System.Windows.Forms.TextBox SearchWord;
        private System.Windows.Forms.Button Search;
        private System.Windows.Forms.Button CreateNew;
        private System.Windows.Forms.Button Edit;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.DataGridView ItemTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeopleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn RatePlanColumn;
    }
}
