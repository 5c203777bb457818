namespace PELTERA.XSection
{
    partial class SectionCalcSettingForm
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
            this.dataGridView_Case = new XSDataGridView();
            this.CrossSectionCaseNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalculationCaseNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_AnalysisCaseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_SnowStressAdoption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnableAllowableStress = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EnableFlexure = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EnableFrequency = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EnableBurnMargin = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridView_Control = new XSDataGridView();
            this.ControlItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ControlValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Case)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Control)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(517, 566);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(420, 566);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // dataGridView_Case
            // 
            this.dataGridView_Case.AllowUserToResizeRows = false;
            this.dataGridView_Case.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Case.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Case.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Case.ColumnHeadersHeight = 36;
            this.dataGridView_Case.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CrossSectionCaseNo,
            this.CalculationCaseNo,
            this.Column_AnalysisCaseType,
            this.Column_SnowStressAdoption,
            this.EnableAllowableStress,
            this.EnableFlexure,
            this.EnableFrequency,
            this.EnableBurnMargin});
            this.dataGridView_Case.IsAutoAddRowForPaste = false;
            this.dataGridView_Case.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_Case.Name = "dataGridView_Case";
            this.dataGridView_Case.RowTemplate.Height = 21;
            this.dataGridView_Case.Size = new System.Drawing.Size(580, 180);
            this.dataGridView_Case.TabIndex = 0;
            // 
            // CrossSectionCaseNo
            // 
            this.CrossSectionCaseNo.HeaderText = "断面算定ケース番号";
            this.CrossSectionCaseNo.Name = "CrossSectionCaseNo";
            this.CrossSectionCaseNo.Width = 70;
            // 
            // CalculationCaseNo
            // 
            this.CalculationCaseNo.HeaderText = "計算ケース番号";
            this.CalculationCaseNo.Name = "CalculationCaseNo";
            this.CalculationCaseNo.Width = 70;
            // 
            // AnalysisCaseType
            // 
            this.Column_AnalysisCaseType.HeaderText = "ケース種別";
            this.Column_AnalysisCaseType.Name = "AnalysisCaseType";
            // 
            // SnowStressAdoption
            // 
            this.Column_SnowStressAdoption.HeaderText = "応力";
            this.Column_SnowStressAdoption.Name = "SnowStressAdoption";
            // 
            // EnableAllowableStress
            // 
            this.EnableAllowableStress.HeaderText = "許容応力度検定";
            this.EnableAllowableStress.Name = "EnableAllowableStress";
            this.EnableAllowableStress.Width = 70;
            // 
            // EnableFlexure
            // 
            this.EnableFlexure.HeaderText = "たわみ検定";
            this.EnableFlexure.Name = "EnableFlexure";
            this.EnableFlexure.Width = 70;
            // 
            // EnableFrequency
            // 
            this.EnableFrequency.HeaderText = "振動検定";
            this.EnableFrequency.Name = "EnableFrequency";
            this.EnableFrequency.Width = 70;
            // 
            // EnableBurnMargin
            // 
            this.EnableBurnMargin.HeaderText = "燃えしろ検定";
            this.EnableBurnMargin.Name = "EnableBurnMargin";
            this.EnableBurnMargin.Width = 70;
            // 
            // dataGridView_Control
            // 
            this.dataGridView_Control.AllowUserToAddRows = false;
            this.dataGridView_Control.AllowUserToDeleteRows = false;
            this.dataGridView_Control.AllowUserToResizeRows = false;
            this.dataGridView_Control.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Control.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Control.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ControlItem,
            this.ControlValue});
            this.dataGridView_Control.IsAutoAddRowForPaste = false;
            this.dataGridView_Control.Location = new System.Drawing.Point(12, 204);
            this.dataGridView_Control.Name = "dataGridView_Control";
            this.dataGridView_Control.RowHeadersVisible = false;
            this.dataGridView_Control.RowTemplate.Height = 21;
            this.dataGridView_Control.Size = new System.Drawing.Size(580, 352);
            this.dataGridView_Control.TabIndex = 1;
            // 
            // ControlItem
            // 
            this.ControlItem.HeaderText = "木質 制御";
            this.ControlItem.Name = "ControlItem";
            this.ControlItem.ReadOnly = true;
            this.ControlItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ControlItem.Width = 260;
            // 
            // ControlValue
            // 
            this.ControlValue.HeaderText = "値";
            this.ControlValue.Name = "ControlValue";
            this.ControlValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ControlValue.Width = 120;
            // 
            // SectionCalcSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 601);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dataGridView_Control);
            this.Controls.Add(this.dataGridView_Case);
            this.Name = "SectionCalcSettingForm";
            this.Text = "【STAN/3D-M 断面算定】断面算定条件設定";
            this.Load += new System.EventHandler(this.SectionCalcSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Case)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Control)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XSDataGridView dataGridView_Case;
        private XSDataGridView dataGridView_Control;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn CrossSectionCaseNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalculationCaseNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_AnalysisCaseType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_SnowStressAdoption;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableAllowableStress;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableFlexure;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableFrequency;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableBurnMargin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ControlItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ControlValue;
    }
}
