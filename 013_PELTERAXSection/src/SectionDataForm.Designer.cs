namespace PELTERA.XSection
{
    partial class SectionDataForm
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
            this.Column_SectionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ElementType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_IsRewrite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_B = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_D = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ScaleEffect = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_System = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Moisture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ReduceA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ReduceI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ReduceZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_BurnX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_BurnY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Site = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Wood)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(787, 326);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(690, 326);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // dataGridView_Wood
            // 
            this.dataGridView_Wood.AllowUserToResizeRows = false;
            this.dataGridView_Wood.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Wood.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Wood.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Wood.ColumnHeadersHeight = 36;
            this.dataGridView_Wood.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_SectionName,
            this.Column_ElementType,
            this.Column_IsRewrite,
            this.Column_B,
            this.Column_D,
            this.Column_ScaleEffect,
            this.Column_System,
            this.Column_Moisture,
            this.Column_ReduceA,
            this.Column_ReduceI,
            this.Column_ReduceZ,
            this.Column_BurnX,
            this.Column_BurnY,
            this.Column_Site});
            this.dataGridView_Wood.IsAutoAddRowForPaste = false;
            this.dataGridView_Wood.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_Wood.Name = "dataGridView_Wood";
            this.dataGridView_Wood.RowTemplate.Height = 21;
            this.dataGridView_Wood.Size = new System.Drawing.Size(850, 302);
            this.dataGridView_Wood.TabIndex = 0;
            // 
            // Column_SectionName
            // 
            this.Column_SectionName.HeaderText = "断面記号";
            this.Column_SectionName.Name = "SectionName";
            this.Column_SectionName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_SectionName.Width = 60;
            // 
            // Column_ElementType
            // 
            this.Column_ElementType.HeaderText = "部材種別 (7:梁 8:柱)";
            this.Column_ElementType.Name = "ElementType";
            this.Column_ElementType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ElementType.Width = 60;
            // 
            // Column_IsRewrite
            // 
            this.Column_IsRewrite.HeaderText = "寸法 (0:解析時 1:再定義)";
            this.Column_IsRewrite.Name = "IsRewrite";
            this.Column_IsRewrite.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_IsRewrite.Width = 70;
            // 
            // Column_B
            // 
            this.Column_B.HeaderText = "B(mm)";
            this.Column_B.Name = "B";
            this.Column_B.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_B.Width = 50;
            // 
            // Column_D
            // 
            this.Column_D.HeaderText = "D(mm)";
            this.Column_D.Name = "D";
            this.Column_D.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_D.Width = 50;
            // 
            // Column_ScaleEffect
            // 
            this.Column_ScaleEffect.HeaderText = "寸法効果係数";
            this.Column_ScaleEffect.Name = "ScaleEffect";
            this.Column_ScaleEffect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ScaleEffect.Width = 60;
            // 
            // Column_System
            // 
            this.Column_System.HeaderText = "システム係数";
            this.Column_System.Name = "System";
            this.Column_System.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_System.Width = 60;
            // 
            // Column_Moisture
            // 
            this.Column_Moisture.HeaderText = "含水率影響係数";
            this.Column_Moisture.Name = "Moisture";
            this.Column_Moisture.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Moisture.Width = 60;
            // 
            // Column_ReduceA
            // 
            this.Column_ReduceA.HeaderText = "低減係数(A)";
            this.Column_ReduceA.Name = "ReduceA";
            this.Column_ReduceA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ReduceA.Width = 60;
            // 
            // Column_ReduceI
            // 
            this.Column_ReduceI.HeaderText = "低減係数(I)";
            this.Column_ReduceI.Name = "ReduceI";
            this.Column_ReduceI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ReduceI.Width = 60;
            // 
            // Column_ReduceZ
            // 
            this.Column_ReduceZ.HeaderText = "低減係数(Z)";
            this.Column_ReduceZ.Name = "ReduceZ";
            this.Column_ReduceZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_ReduceZ.Width = 60;
            // 
            // Column_BurnX
            // 
            this.Column_BurnX.HeaderText = "燃え代X(mm)";
            this.Column_BurnX.Name = "BurnX";
            this.Column_BurnX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_BurnX.Width = 60;
            // 
            // Column_BurnY
            // 
            this.Column_BurnY.HeaderText = "燃え代Y(mm)";
            this.Column_BurnY.Name = "BurnY";
            this.Column_BurnY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_BurnY.Width = 60;
            // 
            // Column_Site
            // 
            this.Column_Site.HeaderText = "用途";
            this.Column_Site.Name = "Site";
            this.Column_Site.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column_Site.Width = 60;
            // 
            // SectionDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 361);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dataGridView_Wood);
            this.Name = "SectionDataForm";
            this.Text = "【STAN/3D-M 断面算定】断面別設定";
            this.Load += new System.EventHandler(this.SectionDataForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Wood)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XSDataGridView dataGridView_Wood;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_SectionName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ElementType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_IsRewrite;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_B;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_D;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ScaleEffect;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_System;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Moisture;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ReduceA;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ReduceI;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ReduceZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_BurnX;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_BurnY;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Site;
    }
}
