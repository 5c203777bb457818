namespace PELTERA.XSection
{
    partial class MemberForm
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
            this.dataGridView1 = new XSDataGridView();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.編集ToolStripMenuItem,
            this.rowIndexToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 14;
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
            this.編集ToolStripMenuItem.Text = "編集";
            // 
            // 切り取りToolStripMenuItem1
            // 
            this.切り取りToolStripMenuItem1.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.切り取りToolStripMenuItem1.Text = "切り取り";
            this.切り取りToolStripMenuItem1.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem1
            // 
            this.コピーToolStripMenuItem1.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.コピーToolStripMenuItem1.Text = "コピー";
            this.コピーToolStripMenuItem1.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem1
            // 
            this.貼り付けToolStripMenuItem1.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.貼り付けToolStripMenuItem1.Text = "貼り付け";
            this.貼り付けToolStripMenuItem1.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator";
            // 
            // 行挿入ToolStripMenuItem1
            // 
            this.行挿入ToolStripMenuItem1.Name = "行挿入ToolStripMenuItem";
            this.行挿入ToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.行挿入ToolStripMenuItem1.Text = "行挿入";
            this.行挿入ToolStripMenuItem1.Click += new System.EventHandler(this.行挿入ToolStripMenuItem_Click);
            // 
            // 行追加ToolStripMenuItem1
            // 
            this.行追加ToolStripMenuItem1.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.行追加ToolStripMenuItem1.Text = "行追加";
            this.行追加ToolStripMenuItem1.Click += new System.EventHandler(this.行追加ToolStripMenuItem_Click);
            // 
            // 行削除ToolStripMenuItem1
            // 
            this.行削除ToolStripMenuItem1.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.行削除ToolStripMenuItem1.Text = "行削除";
            this.行削除ToolStripMenuItem1.Click += new System.EventHandler(this.行削除ToolStripMenuItem_Click);
            // 
            // rowIndexToolStripMenuItem
            // 
            this.rowIndexToolStripMenuItem.ForeColor = System.Drawing.Color.Gray;
            this.rowIndexToolStripMenuItem.Name = "rowIndexToolStripMenuItem";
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
            // 
            // 切り取りToolStripMenuItem2
            // 
            this.切り取りToolStripMenuItem2.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem2.Text = "切り取り";
            this.切り取りToolStripMenuItem2.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem2
            // 
            this.コピーToolStripMenuItem2.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem2.Text = "コピー";
            this.コピーToolStripMenuItem2.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem2
            // 
            this.貼り付けToolStripMenuItem2.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem2.Text = "貼り付け";
            this.貼り付けToolStripMenuItem2.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator";
            // 
            // 行挿入ToolStripMenuItem2
            // 
            this.行挿入ToolStripMenuItem2.Name = "行挿入ToolStripMenuItem";
            this.行挿入ToolStripMenuItem2.Text = "行挿入";
            this.行挿入ToolStripMenuItem2.Click += new System.EventHandler(this.行挿入ToolStripMenuItem_Click);
            // 
            // 行追加ToolStripMenuItem2
            // 
            this.行追加ToolStripMenuItem2.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem2.Text = "行追加";
            this.行追加ToolStripMenuItem2.Click += new System.EventHandler(this.行追加ToolStripMenuItem_Click);
            // 
            // 行削除ToolStripMenuItem2
            // 
            this.行削除ToolStripMenuItem2.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem2.Text = "行削除";
            this.行削除ToolStripMenuItem2.Click += new System.EventHandler(this.行削除ToolStripMenuItem_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(1013, 318);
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
            this.okButton.Location = new System.Drawing.Point(916, 318);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 16;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(12, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(1076, 285);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // MemberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 353);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dataGridView1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MemberForm";
            this.Text = "断面算定 骨組部材別設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MemberForm_FormClosing);
            this.Load += new System.EventHandler(this.MemberForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private XSDataGridView dataGridView1;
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
    }
}
