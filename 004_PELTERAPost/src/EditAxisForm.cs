/*
 * Edits the axis items of one AxisType in a grid dialog, while the caller's full list holds items
 * of every type. SetAxes must run before the form loads, because FormAxis_Load binds whatever
 * m_EditAxes holds at that moment. Load also rebuilds the grid columns: File axes get a file path
 * and a direction column in place of the coordinate and range columns. Row add and delete,
 * per-cell validation and a Ctrl+V range check all act on the same m_EditAxes list and the
 * current-row index kept by CellEnter. Closing with OK is blocked while two items share a name,
 * and GetAxes then hands the edited list back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PELTERA.Post
{
    public class EditAxisForm : Form
    {
        BindingSource m_BindingSource;
        List<AxisItem> m_Axes;
        List<AxisItem> m_EditAxes;
        AxisType m_AxisType;
        int m_CurrentRow;
        int m_CurrentColumn;
        int m_UnitSystem;

        public EditAxisForm(AxisType axisType, int unitSystem)
        {
            m_AxisType = axisType;
            m_UnitSystem = unitSystem;
            InitializeComponent();
            // Taken after InitializeComponent, so the designed size becomes the smallest size the
            // user can shrink the window to.
            MinimumSize = Size;
        }

        /// <summary>
        /// Both lists are cleared and refilled on every call, so calling it again replaces the
        /// earlier content. The edit list holds the same AxisItem objects as the caller's list, not
        /// copies, so grid edits to existing rows write straight into the caller's items.
        /// </summary>
        public void SetAxes(List<AxisItem> axes)
        {
            if (m_Axes == null)
                m_Axes = new List<AxisItem>();

            if (m_EditAxes == null)
                m_EditAxes = new List<AxisItem>();

            m_Axes.Clear();
            m_EditAxes.Clear();
            // 編集するAxisだけBindingSourceへ引き渡す
            foreach (AxisItem axis in axes)
            {
                m_Axes.Add(axis);
                if (axis.Type == m_AxisType)
                    m_EditAxes.Add(axis);
            }
        }

        /// <summary>
        /// Returns the live list the grid is bound to, so rows added, removed or renumbered in the
        /// dialog are all reflected in it.
        /// </summary>
        public List<AxisItem> GetAxes()
        {
            return m_EditAxes;
        }

        private void FormAxis_Paint(object sender, PaintEventArgs e)
        {
        }

        private void FormAxis_Load(object sender, EventArgs e)
        {

            // -1 means no cell has been entered yet: Add then appends at the end and Delete does
            // nothing, until CellEnter sets real indices.
            m_CurrentColumn = -1;
            m_CurrentRow = -1;

            // With automatic columns off, the grid shows only the columns set up here and in the
            // designer, not every AxisItem property.
            dataGridView1.AutoGenerateColumns = false;
            // デザイナからCreateしたColumnは消す
            dataGridView1.Columns.RemoveAt(3);
            // PaperSize列追加

            DataGridViewTextBoxColumn paperSizeCol = new DataGridViewTextBoxColumn();
            // The designer's column 3 is a combo box; this text column takes its place so a paper
            // size can be typed as a number and checked in CellValidating.
            paperSizeCol.Width = 110;
            paperSizeCol.FillWeight = 110;
            paperSizeCol.Name = "PaperSize";
            paperSizeCol.HeaderText = "用紙サイズ・向き";
            paperSizeCol.DefaultCellStyle.Format = "D";
            paperSizeCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            paperSizeCol.DataPropertyName = "PaperSize";
            // Inserting at the same index 3 keeps the order Name, Coord, ConsiderRange, PaperSize,
            // which the index-based renaming below depends on.
            dataGridView1.Columns.Insert(3, paperSizeCol);

            // These names are the keys that CellValidating and the paste check switch on, and each
            // DataPropertyName binds the column to the AxisItem property of the same name.
            dataGridView1.Columns[0].Name = "Name";
            dataGridView1.Columns[0].DataPropertyName = "Name";
            dataGridView1.Columns[1].Name = "Coord";
            dataGridView1.Columns[1].DataPropertyName = "Coord";
            dataGridView1.Columns[2].Name = "ConsiderRange";
            dataGridView1.Columns[2].DataPropertyName = "ConsiderRange";
            dataGridView1.Columns[3].Name = "PaperSize";
            dataGridView1.Columns[3].DataPropertyName = "PaperSize";

            String lastLabel = getUnitSystem(m_UnitSystem);
            // File axes have no coordinate column. An unlisted unit system gives an empty label, and
            // the header is then left as designed.
            if (lastLabel != "" && m_AxisType != AxisType.File)
                dataGridView1.Columns[1].HeaderText = "座標 (" + lastLabel + ")";
            label2.Visible = true;
            if (m_AxisType == AxisType.File)
            {
                label1.Visible = true;
                // Index 2 is removed before index 1 because removing 1 first would shift
                // ConsiderRange down to 1. The File layout ends up as Name, FilePath, Dir,
                // PaperSize.
                dataGridView1.Columns.RemoveAt(2);
                dataGridView1.Columns.RemoveAt(1);
                var fileCol = new DataGridViewTextBoxColumn();
                fileCol.Width = 210;
                fileCol.FillWeight = 210;
                fileCol.Name = "FilePath";
                fileCol.HeaderText = "部材ファイル";
                fileCol.DataPropertyName = "FilePath";
                dataGridView1.Columns.Insert(1, fileCol);
                DataGridViewTextBoxColumn dirCol = new DataGridViewTextBoxColumn();
                dirCol.Width = 70;
                dirCol.FillWeight = 70;
                dirCol.Name = "Dir";
                dirCol.DefaultCellStyle.Format = "D";
                dirCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dirCol.HeaderText = "方向";
                dirCol.DataPropertyName = "Dir";
                dataGridView1.Columns.Insert(2, dirCol);
            }

            // The binding source is made only once and is pointed at the current edit list on each
            // load.
            if (m_BindingSource == null)
                m_BindingSource = new BindingSource();

            m_BindingSource.DataSource = m_EditAxes;
            dataGridView1.DataSource = m_BindingSource;
        }

        private void FormAxis_Shown(object sender, EventArgs e)
        {
        }

        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            // With no current row the new item goes at the end. Otherwise it goes just below the
            // current row: with 5 rows and row 2 current, it is inserted at index 3.
            if (m_CurrentRow < 0)
            {
                // 末尾に追加
                var axis = new AxisItem();
                axis.Number = 0;
                axis.Type = m_AxisType;
                axis.IsPrint = 0;
                m_EditAxes.Add(axis);
            }
            else
            {
                var axis = new AxisItem();
                axis.Number = 0;
                axis.Type = m_AxisType;
                axis.IsPrint = 0;
                m_EditAxes.Insert(m_CurrentRow + 1, axis);
            }

            // Number is the 1-based position in the list and is rewritten after every change, so
            // the 6 rows in that example get 1 to 6 with no gaps.
            int i = 1;
            foreach (AxisItem axis in m_EditAxes)
                axis.Number = i++;

            // A plain List raises no change events, so the source is reassigned and reset to make
            // the grid pick up the new row.
            BindingSource bs = dataGridView1.DataSource as BindingSource;
            bs.DataSource = m_EditAxes;
            bs.ResetBindings(false);
        }


        private void buttonDelRow_Click(object sender, EventArgs e)
        {
            if (m_CurrentRow < 0)
                return;

            // The current grid row index is used as a list index, which holds because the grid is
            // bound directly to m_EditAxes in the same order.
            m_EditAxes.RemoveAt(m_CurrentRow);

            // Once the list is empty the index goes back to -1, so the next Add appends and the
            // next Delete returns early.
            if (!m_EditAxes.Any())
                m_CurrentRow = -1;

            int i = 1;
            foreach(AxisItem axis in m_EditAxes)
            {
                axis.Number = i++;
            }

            BindingSource bs = dataGridView1.DataSource as BindingSource;
            bs.DataSource = m_EditAxes;
            bs.ResetBindings(false);

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            string columnName = dataGridView1.Columns[e.ColumnIndex].Name;
            // Only the file path column reacts to a click. All other columns are edited by typing.
            if (columnName == "FilePath")
            {
                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.Title = "部材ファイル";
                    // The cell's current path, if any, is preselected in the dialog. A cell that
                    // is not a string gives null here.
                    string fp = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    fileDialog.FileName = fp;
                    fileDialog.Filter = "部材ファイル(*.mem)|*.mem|全てのファイル(*.*)|*.*";

                    if (fileDialog.ShowDialog() != DialogResult.OK)
                        return;

                    var filePath = fileDialog.FileName;
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = filePath;
                    // The tooltip shows the full path, which the 210-pixel column may cut off.
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = filePath;
                    return;
                }
            }
        }

        // 名称に重複がないかをチェックする
        private void FormAxis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked. Cancel or the window close box leaves the dialog
            // without any name check.
            if (DialogResult != DialogResult.OK)
                return;

            // Names are compared exactly as stored. Example: names A, B, A give one group "A" with
            // a count of 2, so one message is shown and the dialog stays open.
            var dupNames = m_EditAxes.GroupBy(p => p.Name)
                         .Where(g => g.Count() > 1)
                         .Select(g => g.Key);
            if (dupNames.Count() == 0)
            {
                e.Cancel = false;
                return;
            }

            foreach (var s in dupNames)
            {
                MessageBox.Show(string.Format("名称('{0}')が重複しています。", s));
            }
            // Cancelling the close keeps the dialog open, so the user can correct the names and
            // press OK again.
            e.Cancel = true;
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string colName = dataGridView1.Columns[e.ColumnIndex].Name;
            // Mono hands the parsed value here (a PaperSizeType for "2"), .NET the typed text:
            // an enum is turned back into its number so both read the same.
            string strNewValue = e.FormattedValue is Enum ? ((Enum)e.FormattedValue).ToString("D") : e.FormattedValue.ToString();
            // Setting e.Cancel keeps the input focus in the cell until the value passes. Name and
            // FilePath accept any text, and a case with no matching column name checks nothing.
            switch (colName)
            {
                case "Name":
                    break;
                case "Coord":
                    double d;
                    // Any text that double.TryParse reads with the current culture is accepted,
                    // and no range is enforced.
                    if (double.TryParse(strNewValue, out d))
                    {
                    }
                    else
                    {
                        MessageBox.Show("数値を入力してください。");
                        e.Cancel = true;
                    }
                    break;
                case "IsPrint":
                    int i;
                    if (int.TryParse(strNewValue, out i))
                    {
                        // Only 0 or 1 passes: "2" parses but is rejected, and "abc" fails the
                        // parse and gets the numeric message.
                        if (i < 0 || 1 < i)
                        {
                            MessageBox.Show(string.Format("{0}（印刷する）か{1}（印刷しない）を入力してください。", 0, 1));
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("数値を入力してください。");
                        e.Cancel = true;
                    }
                    break;
                case "ConsiderRange":
                    int j;
                    if (int.TryParse(strNewValue, out j))
                    {
                        if (j < 0 || 1 < j)
                        {
                            MessageBox.Show(string.Format("{0}（範囲考慮しない）か{1}（範囲考慮する）を入力してください。", 0, 1));
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("数値を入力してください。");
                        e.Cancel = true;
                    }
                    break;
                case "PaperSize":
                    int k;
                    if (int.TryParse(strNewValue, out k))
                    {
                        // A number passes only if it equals the value of some defined
                        // PaperSizeType member, so the accepted set follows the enum.
                        Array values = Enum.GetValues(typeof(PaperSizeType));
                        bool isPaperSizeType = false;

                        foreach (PaperSizeType value in values)
                        {
                            if (k == (int)value)
                            {
                                isPaperSizeType = true;
                                break;
                            }
                        }
                        if (!isPaperSizeType)
                        {
                            MessageBox.Show(string.Format("下表「用紙サイズ・向き」の数字を入力してください。入力された値{0}は表内にありません。", k));
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("数値を入力してください。");
                        e.Cancel = true;
                    }
                    break;
                case "FilePath":
                    break;
                case "Dir":
                    int k1;
                    if (int.TryParse(strNewValue, out k1))
                    {
                        // 0, 1 and 2 are the direction codes that label1 lists for X, Y and Z.
                        if (k1 < 0 || 2 < k1)
                        {
                            MessageBox.Show(string.Format("{0}～{1}を入力してください。", 0, 2));
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("数値を入力してください。");
                        e.Cancel = true;
                    }
                    break;
                case "Angle":
                    double angle;
                    if (double.TryParse(strNewValue, out angle))
                    {
                        // Both ends pass, so 0 and 360 are each accepted, although the message
                        // says below 360.
                        if (angle < 0.0 || 360.0 < angle)
                        {
                            MessageBox.Show(string.Format("{0:F0}以上{1:F0}未満を入力してください。", 0.0, 360.0));
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("数値を入力してください。");
                        e.Cancel = true;
                    }
                    break;
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            m_CurrentColumn = e.ColumnIndex;
            m_CurrentRow = e.RowIndex;
        }

        // ペースト確認
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Vが押されたとき
            Keys ek = keyData & Keys.KeyCode;
            // The message code, the Control flag and the V key code must all match. Other key
            // messages and other keys go to the base handler below.
            if (msg.Msg == 0x0100 && (keyData & Keys.Control) == Keys.Control
                && ek == Keys.V)
            {
                // The selected cells are checked first, and any collected warnings are shown in a
                // single message box.
                String v = cellValidatingForPaste();
                if (!String.IsNullOrEmpty(v))
                {
                    MessageBox.Show(v);
                }
                // キャンセル
                return true;
            }
            // 他のキーが押された場合
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // オーバーライドなど不可のため苦肉の直接書き
        string cellValidatingForPaste()
        {
            int left, right, top, bottom;
            // Gets the bounds of the selected cells. The loops below treat them as a rectangle
            // with inclusive ends.
            dataGridView1.GetSelectedCellsRange(out left, out right, out top, out bottom);

            List<String> warning = new List<string>();

            for (int rowIdx = top; rowIdx <= bottom; ++rowIdx)
            {
                for (int colIdx = left; colIdx <= right; ++colIdx)
                {
                    string colName = dataGridView1.Columns[colIdx].Name;
                    // The pasted text for each cell comes from the grid's own paste buffer, not
                    // from the cell's current value.
                    string strNewValue = dataGridView1.GetPasteTmpValue(colIdx, rowIdx);

                    switch (colName)
                    {
                        case "Name":
                            break;
                        // Coord is not range checked on paste, and neither are Name and FilePath.
                        case "Coord":
                            break;
                        case "IsPrint":
                            int i;
                            if (int.TryParse(strNewValue, out i) && i >= 0 && 1 >= i)
                            {
                            }
                            else
                            {
                                // The reported row number is 1-based, and the cell is reset to 0
                                // so an invalid pasted value does not stay in it.
                                warning.Add(string.Format("{0}行目 印刷: ", rowIdx + 1) + string.Format("{0}（印刷する）か{1}（印刷しない）を入力してください。", 0, 1));
                                dataGridView1[colIdx, rowIdx].Value = 0;
                            }
                            break;
                        case "ConsiderRange":
                            int j;
                            if (int.TryParse(strNewValue, out j) && j >= 0 && 1 >= j)
                            {
                            }
                            else
                            {
                                warning.Add(string.Format("{0}行目 範囲考慮: ", rowIdx + 1) + string.Format("{0}（範囲考慮しない）か{1}（範囲考慮する）を入力してください。", 0, 1));
                                dataGridView1[colIdx, rowIdx].Value = 0;
                            }
                            break;
                        case "PaperSize":
                            int k;
                            // Here paper size is checked as a range from 0 to 5 rather than
                            // against the PaperSizeType values used when a cell is typed.
                            if (int.TryParse(strNewValue, out k) && k >= 0 && 5 >= k)
                            {
                            }
                            else
                            {
                                warning.Add(string.Format("{0}行目 サイズ: ", rowIdx + 1) + string.Format("{0}～{1}を入力してください。", 0, 5));
                                dataGridView1[colIdx, rowIdx].Value = 0;
                            }
                            break;
                        case "Dir":
                            int k1;
                            if (int.TryParse(strNewValue, out k1) && k1 >= 0 && 2 >= k1)
                            {
                            }
                            else
                            {
                                warning.Add(string.Format("{0}行目 方向: ", rowIdx + 1) + string.Format("{0}～{1}を入力してください。", 0, 2));
                                dataGridView1[colIdx, rowIdx].Value = 0;
                            }
                            break;
                        case "Angle":
                            double angle;
                            if (double.TryParse(strNewValue, out angle) && angle >= 0.0 && 360.0 >= angle)
                            {
                            }
                            else
                            {
                                warning.Add(string.Format("{0}行目 角度: ", rowIdx + 1) + string.Format("{0:F0}以上{1:F0}未満を入力してください。", 0.0, 360.0));
                                dataGridView1[colIdx, rowIdx].Value = 0;
                            }

                            break;
                    }
                }
            }

            // The list is cut once it reaches 10 entries. Example: 12 warnings keep the first 10
            // plus the note, 11 lines in all. Exactly 10 warnings also get the note.
            if (10 <= warning.Count)
            {
                warning = warning.GetRange(0,10);
                warning.Add("\n警告数が10個を超えました。10個以上の警告は省略しています。");
            }

            // An empty string means every checked cell passed, and ProcessCmdKey then shows no
            // message.
            return String.Join("\n", warning);
        }

        /// <summary>
        /// Maps the unit system to a unit label for the coordinate header. Values outside 1 to 12
        /// return an empty string.
        /// </summary>
        private String getUnitSystem(int type)
        {
            String ret = "";
            switch (type)
            {
                // Several codes share a label, for example 1, 2, 6 and 10 all give "m".
                case 1:
                    ret = "m";
                    break;
                case 2:
                    ret = "m";
                    break;
                case 3:
                    ret = "cm";
                    break;
                case 4:
                    ret = "無単位";
                    break;
                case 5:
                    ret = "cm";
                    break;
                case 6:
                    ret = "m";
                    break;
                case 7:
                    ret = "cm";
                    break;
                case 8:
                    ret = "cm";
                    break;
                case 9:
                    ret = "mm";
                    break;
                case 10:
                    ret = "m";
                    break;
                case 11:
                    ret = "cm";
                    break;
                case 12:
                    ret = "cm";
                    break;
            }

            return ret;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer's component container before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The grid starts with four columns, and FormAxis_Load
        /// replaces some of them. Buttons carry DialogResult values, so OK and Cancel close the
        /// dialog without click handlers of their own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAxisForm));
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDelRow = new System.Windows.Forms.Button();
            this.dataGridView1 = new XSDataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCoord = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPaperSize = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddRow.Location = new System.Drawing.Point(429, 262);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(75, 23);
            this.buttonAddRow.TabIndex = 103;
            this.buttonAddRow.Text = "行追加";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(429, 494);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 102;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(348, 494);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 101;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(340, 262);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 52);
            this.label1.TabIndex = 8;
            this.label1.Text = "方向\r\n0：X\r\n1：Y\r\n2：Z";
            this.label1.Visible = false;
            // 
            // buttonDelRow
            // 
            this.buttonDelRow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelRow.Location = new System.Drawing.Point(429, 291);
            this.buttonDelRow.Name = "buttonDelRow";
            this.buttonDelRow.Size = new System.Drawing.Size(75, 23);
            this.buttonDelRow.TabIndex = 103;
            this.buttonDelRow.Text = "行削除";
            this.buttonDelRow.UseVisualStyleBackColor = true;
            this.buttonDelRow.Click += new System.EventHandler(this.buttonDelRow_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnCoord,
            this.ColumnRange,
            this.ColumnPaperSize});
            this.dataGridView1.EnableContextMenuStripCopy = true;
            this.dataGridView1.EnableContextMenuStripNewRowAndDeleteRow = false;
            this.dataGridView1.EnableContextMenuStripPaste = true;
            this.dataGridView1.IsAutoAddRowForPaste = false;
            this.dataGridView1.Location = new System.Drawing.Point(13, 11);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(506, 245);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            // 
            // ColumnName
            // 
            this.ColumnName.Frozen = true;
            this.ColumnName.HeaderText = "通り";
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnCoord
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "F6";
            this.ColumnCoord.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnCoord.HeaderText = "座標";
            this.ColumnCoord.Name = "ColumnCoord";
            // 
            // ColumnRange
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "D";
            this.ColumnRange.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnRange.FillWeight = 80F;
            this.ColumnRange.HeaderText = "範囲考慮";
            this.ColumnRange.Name = "ColumnRange";
            this.ColumnRange.Width = 80;
            // 
            // ColumnPaperSize
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "D";
            this.ColumnPaperSize.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnPaperSize.FillWeight = 70F;
            this.ColumnPaperSize.HeaderText = "用紙サイズ・向き";
            this.ColumnPaperSize.Name = "ColumnPaperSize";
            this.ColumnPaperSize.Width = 70;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(13, 279);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(303, 238);
            this.pictureBox1.TabIndex = 104;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(16, 262);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 105;
            this.label2.Text = "用紙サイズ・向き";
            this.label2.Visible = false;
            // 
            // EditAxisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 528);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelRow);
            this.Controls.Add(this.buttonAddRow);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "EditAxisForm";
            this.Text = "通り定義、用紙サイズ・向き";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAxis_FormClosing);
            this.Load += new System.EventHandler(this.FormAxis_Load);
            this.Shown += new System.EventHandler(this.FormAxis_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonAddRow;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// The grid type provides GetSelectedCellsRange and GetPasteTmpValue, which the paste check
        /// uses, and the paste settings made in InitializeComponent.
        /// </summary>
        private XSDataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonDelRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCoord;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRange;
        /// <summary>
        /// This designer combo column is removed on Load and replaced by a plain text column with
        /// the same header.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnPaperSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
    }
}
