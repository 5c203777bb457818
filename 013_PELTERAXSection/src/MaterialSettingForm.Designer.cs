namespace PELTERA.XSection
{
    partial class MaterialSettingForm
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
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.dataGridView_Wood = new XSDataGridView();
            this.Column_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Fc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Ft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Fb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Fs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_E = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Wood)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(389, 226);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(292, 226);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // dataGridView_Wood
            // 
            this.dataGridView_Wood.AllowUserToAddRows = false;
            this.dataGridView_Wood.AllowUserToDeleteRows = false;
            this.dataGridView_Wood.AllowUserToResizeRows = false;
            this.dataGridView_Wood.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Wood.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Wood.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Wood.ColumnHeadersHeight = 36;
            this.dataGridView_Wood.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_No,
            this.Column_Fc,
            this.Column_Ft,
            this.Column_Fb,
            this.Column_Fs,
            this.Column_E});
            this.dataGridView_Wood.IsAutoAddRowForPaste = false;
            this.dataGridView_Wood.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_Wood.Name = "dataGridView_Wood";
            this.dataGridView_Wood.RowHeadersVisible = false;
            this.dataGridView_Wood.RowTemplate.Height = 21;
            this.dataGridView_Wood.Size = new System.Drawing.Size(452, 202);
            this.dataGridView_Wood.TabIndex = 0;
            // 
            // Column_No
            // 
            this.Column_No.HeaderText = "材料番号";
            this.Column_No.Name = "No";
            this.Column_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_No.Width = 60;
            // 
            // Column_Fc
            // 
            this.Column_Fc.HeaderText = "Fc(N/mm2)";
            this.Column_Fc.Name = "Fc";
            this.Column_Fc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Fc.Width = 70;
            // 
            // Column_Ft
            // 
            this.Column_Ft.HeaderText = "Ft(N/mm2)";
            this.Column_Ft.Name = "Ft";
            this.Column_Ft.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Ft.Width = 70;
            // 
            // Column_Fb
            // 
            this.Column_Fb.HeaderText = "Fb(N/mm2)";
            this.Column_Fb.Name = "Fb";
            this.Column_Fb.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Fb.Width = 70;
            // 
            // Column_Fs
            // 
            this.Column_Fs.HeaderText = "Fs(N/mm2)";
            this.Column_Fs.Name = "Fs";
            this.Column_Fs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Fs.Width = 70;
            // 
            // Column_E
            // 
            this.Column_E.HeaderText = "E(N/mm2) (0:.datの値)";
            this.Column_E.Name = "E";
            this.Column_E.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_E.Width = 80;
            // 
            // MaterialSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 261);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dataGridView_Wood);
            this.Name = "MaterialSettingForm";
            this.Text = "【STAN/3D-M 断面算定】材料条件指定";
            this.Load += new System.EventHandler(this.MaterialSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Wood)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XSDataGridView dataGridView_Wood;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Fc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Ft;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Fb;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Fs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_E;
    }
}
