namespace PELTERA.XSection
{
    partial class TrussForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrussForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.切り取りToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.行挿入ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.行追加ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.行削除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rowIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.切り取りToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.行挿入ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.行追加ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.行削除ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.dataGridView_Wood = new XSDataGridView();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Wood)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.編集ToolStripMenuItem,
            this.rowIndexToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(687, 24);
            this.menuStrip1.TabIndex = 14;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.切り取りToolStripMenuItem1,
            this.コピーToolStripMenuItem1,
            this.貼り付けToolStripMenuItem1,
            this.toolStripSeparator1,
            this.行挿入ToolStripMenuItem1,
            this.行追加ToolStripMenuItem1,
            this.行削除ToolStripMenuItem1});
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.編集ToolStripMenuItem.Text = "編集";
            // 
            // 切り取りToolStripMenuItem1
            // 
            this.切り取りToolStripMenuItem1.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.切り取りToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.切り取りToolStripMenuItem1.Text = "切り取り";
            this.切り取りToolStripMenuItem1.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem1
            // 
            this.コピーToolStripMenuItem1.Name = "コピーToolStripMenuItem1";
            this.コピーToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.コピーToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.コピーToolStripMenuItem1.Text = "コピー";
            this.コピーToolStripMenuItem1.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem1
            // 
            this.貼り付けToolStripMenuItem1.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.貼り付けToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.貼り付けToolStripMenuItem1.Text = "貼り付け";
            this.貼り付けToolStripMenuItem1.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // 行挿入ToolStripMenuItem1
            // 
            this.行挿入ToolStripMenuItem1.Name = "行挿入ToolStripMenuItem";
            this.行挿入ToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.行挿入ToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.行挿入ToolStripMenuItem1.Text = "行挿入";
            this.行挿入ToolStripMenuItem1.Click += new System.EventHandler(this.行挿入ToolStripMenuItem_Click);
            // 
            // 行追加ToolStripMenuItem1
            // 
            this.行追加ToolStripMenuItem1.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.行追加ToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.行追加ToolStripMenuItem1.Text = "行追加";
            this.行追加ToolStripMenuItem1.Click += new System.EventHandler(this.行追加ToolStripMenuItem_Click);
            // 
            // 行削除ToolStripMenuItem1
            // 
            this.行削除ToolStripMenuItem1.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.行削除ToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.行削除ToolStripMenuItem1.Text = "行削除";
            this.行削除ToolStripMenuItem1.Click += new System.EventHandler(this.行削除ToolStripMenuItem_Click);
            // 
            // rowIndexToolStripMenuItem
            // 
            this.rowIndexToolStripMenuItem.ForeColor = System.Drawing.Color.Gray;
            this.rowIndexToolStripMenuItem.Name = "rowIndexToolStripMenuItem";
            this.rowIndexToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.rowIndexToolStripMenuItem.Text = "L=1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.切り取りToolStripMenuItem2,
            this.コピーToolStripMenuItem2,
            this.貼り付けToolStripMenuItem2,
            this.toolStripSeparator2,
            this.行挿入ToolStripMenuItem2,
            this.行追加ToolStripMenuItem2,
            this.行削除ToolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 164);
            // 
            // 切り取りToolStripMenuItem2
            // 
            this.切り取りToolStripMenuItem2.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.切り取りToolStripMenuItem2.Text = "切り取り";
            this.切り取りToolStripMenuItem2.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem2
            // 
            this.コピーToolStripMenuItem2.Name = "コピーToolStripMenuItem2";
            this.コピーToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.コピーToolStripMenuItem2.Text = "コピー";
            this.コピーToolStripMenuItem2.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem2
            // 
            this.貼り付けToolStripMenuItem2.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.貼り付けToolStripMenuItem2.Text = "貼り付け";
            this.貼り付けToolStripMenuItem2.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // 行挿入ToolStripMenuItem2
            // 
            this.行挿入ToolStripMenuItem2.Name = "行挿入ToolStripMenuItem";
            this.行挿入ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.行挿入ToolStripMenuItem2.Text = "行挿入";
            this.行挿入ToolStripMenuItem2.Click += new System.EventHandler(this.行挿入ToolStripMenuItem_Click);
            // 
            // 行追加ToolStripMenuItem2
            // 
            this.行追加ToolStripMenuItem2.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.行追加ToolStripMenuItem2.Text = "行追加";
            this.行追加ToolStripMenuItem2.Click += new System.EventHandler(this.行追加ToolStripMenuItem_Click);
            // 
            // 行削除ToolStripMenuItem2
            // 
            this.行削除ToolStripMenuItem2.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.行削除ToolStripMenuItem2.Text = "行削除";
            this.行削除ToolStripMenuItem2.Click += new System.EventHandler(this.行削除ToolStripMenuItem_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(600, 318);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 17;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(503, 318);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 16;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Wood
            // 
            this.dataGridView_Wood.AllowUserToAddRows = false;
            this.dataGridView_Wood.AllowUserToDeleteRows = false;
            this.dataGridView_Wood.AllowUserToResizeRows = false;
            this.dataGridView_Wood.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Wood.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Wood.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column9,
            this.Column51,
            this.Column53,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column7,
            this.Column8,
            this.Column10,
            this.Column11});
            this.dataGridView_Wood.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView_Wood.IsAutoAddRowForPaste = false;
            this.dataGridView_Wood.Location = new System.Drawing.Point(12, 27);
            this.dataGridView_Wood.Name = "dataGridView_Wood";
            this.dataGridView_Wood.ReadOnly = true;
            this.dataGridView_Wood.RowHeadersVisible = false;
            this.dataGridView_Wood.RowTemplate.Height = 21;
            this.dataGridView_Wood.Size = new System.Drawing.Size(663, 285);
            this.dataGridView_Wood.TabIndex = 13;
            this.dataGridView_Wood.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Wood_CellEnter);
            this.dataGridView_Wood.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Wood_CellValueChanged);
            // 
            // Column9
            // 
            this.Column9.HeaderText = "部材番号";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 60;
            // 
            // Column51
            // 
            this.Column51.HeaderText = "断面記号";
            this.Column51.Name = "Column51";
            this.Column51.ReadOnly = true;
            this.Column51.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column51.Width = 60;
            // 
            // Column53
            // 
            this.Column53.HeaderText = "材料番号";
            this.Column53.Name = "Column53";
            this.Column53.ReadOnly = true;
            this.Column53.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column53.Width = 60;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "システム係数";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 70;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "含水率影響係数";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 60;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "低減係数(A)";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 60;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "燃え代X(mm)";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 60;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "燃え代Y(mm)";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 60;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "座屈長倍率X";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 60;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "座屈長倍率Y";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 60;
            // 
            // TrussForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(687, 353);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dataGridView_Wood);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TrussForm";
            this.Text = "【STAN/3D-M 断面算定】トラス部材別設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrussForm_FormClosing);
            this.Load += new System.EventHandler(this.TrussForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Wood)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private XSDataGridView dataGridView_Wood;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem rowIndexToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem2;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 行挿入ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 行追加ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 行削除ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 行挿入ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 行追加ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 行削除ToolStripMenuItem2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column51;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column53;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
    }
}
