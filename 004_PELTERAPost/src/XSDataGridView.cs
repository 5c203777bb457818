/*
 * Extends DataGridView with spreadsheet-style clipboard handling, a right-click menu, and
 * Delete-key clearing. Paste reads clipboard text as tab-separated columns and newline-separated
 * rows, then picks one of four strategies by comparing that shape with the bounding box of the
 * selected cells. Every write a paste or clear makes goes through setCellValue, which keeps the
 * old and new text per cell in a shared dictionary that callers can query afterwards. Menu items
 * and their handlers are wired once in the constructor, so the flags they depend on are read only
 * at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PELTERA.Post {
	public class XSDataGridView : DataGridView {
		private System.Windows.Forms.ContextMenuStrip contextMenuStripForGridView;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaste;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInsertRow;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddRow;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelRow;
		private System.ComponentModel.IContainer components;

		public bool IsAutoAddRowForPaste {
			get;
			set;
		}
		public bool EnableContextMenuStripNewRowAndDeleteRow {
			get;
			set;
		}

		public bool EnableContextMenuStripCopy {
			get;
			set;
		}
		public bool EnableContextMenuStripPaste {
			get;
			set;
		}

		/// <summary>
		/// The two Enable flags are set before CustomInitializeComponent because that method reads
		/// them to decide which items go into the menu. Changing any flag after construction does
		/// not rebuild the menu or rewire handlers.
		/// </summary>
		public XSDataGridView() {
			this.InitializeComponent();
			this.EnableContextMenuStripCopy = true;
			this.EnableContextMenuStripPaste = true;
			this.CustomInitializeComponent();

			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

			this.ContextMenuItemRename();
			this.ContextMenuItemLinktoEventHandler();

			this.m_pasteTmpValueDic = new Dictionary<ColRow, PasteTmpValue>();
		}

		/// <summary>
		/// Reads IsAutoAddRowForPaste once, at construction, to relabel the paste item.
		/// </summary>
		private void ContextMenuItemRename() {
			if (this.IsAutoAddRowForPaste) {
				this.toolStripMenuItemPaste.Text = "貼り付け・行自動追加(&P)";
			}
		}

		private void ContextMenuItemLinktoEventHandler() {
			this.toolStripMenuItemCopy.Click += new EventHandler(this.DoCopy);
			this.toolStripMenuItemPaste.Click += new EventHandler(this.DoPaste);
			if (this.AllowUserToAddRows && this.AllowUserToDeleteRows) {
				this.toolStripMenuItemInsertRow.Click += new EventHandler(this.DoInsertRow);
				this.toolStripMenuItemAddRow.Click += new EventHandler(this.DoAddRow);
				this.toolStripMenuItemDelRow.Click += new EventHandler(this.DoDeleteRow);
			}
		}

		public void DoCopy(object sender, EventArgs e) {
			var content = this.GetClipboardContent();
			if (content != null) {
				Clipboard.SetDataObject(content);
			}
		}

		public void DoPaste(object sender, EventArgs e) {
			this.Paste();
		}

		/// <summary>
		/// With no current row, this appends a row at the end. With the first row current, the new
		/// row goes below it at index 1. Otherwise it goes at the current index, which pushes the
		/// current row down.
		/// </summary>
		public void DoInsertRow(object sender, EventArgs e) {
			int idx = this.GetCurrentRowIdx();
			if (idx < 0) {
				this.DoAddRow(null, null);
				return;
			}
			if (idx == 0) {
				this.Rows.Insert(1, 1);
				return;
			}
			this.Rows.Insert(idx, 1);
		}

		public void DoAddRow(object sender, EventArgs e) {
			this.Rows.Add();
		}

		/// <summary>
		/// The new-row placeholder is never removed. When only one row exists, its cells are
		/// emptied instead of removing the row.
		/// </summary>
		public void DoDeleteRow(object sender, EventArgs e) {
			int idx = this.GetCurrentRowIdx();
			if (idx < 0) {
				return;
			}
			if (this.Rows[idx].IsNewRow) {
				return;
			}
			if (idx == 0 && this.Rows.Count == 1) {
				for (int col = 0; col < this.Rows[idx].Cells.Count; col++) {
					this[col, idx].Value = null;
				}
				return;
			}
			this.Rows.RemoveAt(idx);
		}
		/// <summary>
		/// A single selected cell is cleared only while the grid itself has focus. A multi-cell
		/// selection is always cleared, skipping hidden and read-only cells.
		/// </summary>
		public void DeleteSelectedCellsValue() {
			int minCol, maxCol, minRow, maxRow;
			this.GetSelectedCellsRange(out minCol, out maxCol, out minRow, out maxRow);

			// The range is a bounding box, so the Selected test keeps unselected cells inside it
			// untouched.
			if ((minCol != maxCol) || (minRow != maxRow) || this.Focused) {
				for (int r = minRow; r <= maxRow; r++) {
					for (int c = minCol; c <= maxCol; c++) {
						if ((this[c, r] != null) &&
							this[c, r].Visible &&
							this[c, r].Selected &&
							!this[c, r].ReadOnly) {
							this.setCellValue(c, r, string.Empty);
						}
					}
				}
			}
		}

		/// <summary>
		/// With nothing selected, min stays at count - 1 and max at -1, so loops from min to max do
		/// not run.
		/// </summary>
		public void GetSelectedCellsRange(out int minColumn, out int maxColumn, out int minRow, out int maxRow) {
			minColumn = this.ColumnCount - 1;
			maxColumn = -1;
			minRow = this.RowCount - 1;
			maxRow = -1;
			foreach (DataGridViewCell cell in this.SelectedCells) {
				if (cell.ColumnIndex < minColumn) {
					minColumn = cell.ColumnIndex;
				}
				if (cell.ColumnIndex > maxColumn) {
					maxColumn = cell.ColumnIndex;
				}
				if (cell.RowIndex < minRow) {
					minRow = cell.RowIndex;
				}
				if (cell.RowIndex > maxRow) {
					maxRow = cell.RowIndex;
				}
			}
		}

		/// <summary>
		/// Uses the current cell, or 0,0 when there is none. With several cells selected, it moves
		/// to the smallest row and smallest column among them, which may not be a single selected
		/// cell.
		/// </summary>
		private void GetPasteBaseRowColumn(out int currRow, out int currCol) {
			if (this.CurrentCell == null) {
				currRow = 0;
				currCol = 0;
			}
			else {
				currRow = this.CurrentCell.RowIndex;
				currCol = this.CurrentCell.ColumnIndex;
			}
			if (this.SelectedCells.Count == 1) {
				return;
			}
			foreach (DataGridViewCell cell in this.SelectedCells) {
				if (cell.RowIndex < currRow) {
					currRow = cell.RowIndex;
				}
				if (cell.ColumnIndex < currCol) {
					currCol = cell.ColumnIndex;
				}
			}
		}

		/// <summary>
		/// Worked case: clipboard "a\tb\r\nc\td" with 2 columns by 4 rows selected. That gives two
		/// lines, each 2 wide, and 4 % 2 == 0, so PasteMultiRow_cyclic fills rows 1 and 3 with a,b
		/// and rows 2 and 4 with c,d.
		/// </summary>
		public void Paste() {
			string str = Clipboard.GetText();
			if (string.IsNullOrEmpty(str)) {
				return;
			}
			// Trailing newlines are stripped so a copied block ending in a line break does not
			// yield an extra empty row.
			str = str.TrimEnd('\r', '\n');
			var rows = new List<string>(str.Split(new string[] { Environment.NewLine }, StringSplitOptions.None));

			//選択したセルの範囲
			int minCol;
			int maxCol;
			int minRow;
			int maxRow;
			this.GetSelectedCellsRange(out minCol, out maxCol, out minRow, out maxRow);
			//非表示の列数
			int invisibleCount = 0;
			// Counts hidden columns from minCol up to but not including maxCol, judged by the
			// cells of row 0. The shape tests below subtract this from the selection width.
			for (int i = minCol; i < maxCol; i++) {
				if (!this[i, 0].Visible) {
					invisibleCount++;
				}
			}

			// A single value with no tab fills every cell of the selection. A single line whose
			// width matches, or a one-column selection, repeats that line on each selected row.
			// Any other shape falls to PasteMultiRow.
			if (rows.Count == 1) {
				if (!rows[0].Contains("\t")) {
					this.PasteSingleCell(rows[0], minCol, maxCol, minRow, maxRow);
				}
				else {
					if ((minCol == maxCol) || ((maxCol - minCol + 1 - invisibleCount) == rows[0].Split('\t').Length)) {
						this.PasteSingleRow(rows[0], minCol, minRow, maxRow);
					}
					else {
						this.PasteMultiRow(rows);
					}
				}
			}
			else {
				if ((minCol == maxCol) || ((maxCol - minCol + 1 - invisibleCount) == rows[0].Split('\t').Length)) {
					// Tiling is used only when the selected row count is a whole multiple of the
					// clipboard line count; otherwise PasteMultiRow writes the block once.
					if ((maxRow - minRow + 1) % rows.Count == 0) {
						this.PasteMultiRow_cyclic(rows, minCol, minRow, maxRow);
						return;
					}
				}
				this.PasteMultiRow(rows);
			}
		}
		/// <summary>
		/// Writes the block once, starting at the base cell from GetPasteBaseRowColumn, and
		/// reselects the cells it reaches. Lines that go past the last row are dropped.
		/// </summary>
		private void PasteMultiRow(List<string> list) {
			int relCount = 0;
			//初期値をセットするための対象カラム（表示列）を取得する
			int currRow = 0;
			int currCol = 0;
			this.GetPasteBaseRowColumn(out currRow, out currCol);
			this.ClearSelection();
			if (string.IsNullOrEmpty(list[list.Count - 1])) {
				list.RemoveAt(list.Count - 1);
			}
			// Example: RowCount 5, currRow 3 and 4 lines give 4 + 3 - 5 = 2 added rows.
			if (this.IsAutoAddRowForPaste && ((list.Count + currRow) > (this.RowCount - 1))) {
				var rows = list.Count + currRow - this.RowCount;
				for (var i = 0; i < rows; i++) {
					this.Rows.Add();
				}
			}
			foreach (string str in list) {
				int col = currCol;
				if ((currRow + relCount) > (this.RowCount - 1)) {
					//行がなくなったらおしまい
					return;
				}
				// A row whose cell in the starting column is hidden is skipped, and the same line
				// moves down to the next row.
				while ((currRow + relCount) <= (this.RowCount - 1)) {
					if (!this[col, currRow + relCount].Visible) {
						relCount++;
						if ((currRow + relCount) > (this.RowCount - 1)) {
							//行がなくなったらおしまい
							return;
						}
						continue;
					}
					int row = currRow + relCount;
					if (row > (this.RowCount - 1)) {
						//行がなくなったらおしまい
						return;
					}
					foreach (string cellStr in str.Split(new string[] { "\t" }, StringSplitOptions.None)) {
						// Each value goes to the next visible column at or right of col. Values
						// past the last visible column are discarded.
						col = this.GetVisibleColumn(col, row);
						if (col < 0) {
							//列がなくなったらおしまい
							break;
						}

						// Read-only cells are still selected so the highlight covers the whole
						// pasted area, but their values are not written.
						this[col, row].Selected = true;

						if (this[col, row] != null && !this[col, row].ReadOnly) {
							this.setCellValue(col, row, cellStr);
						}
						col++;
					}
					break;
				}
				relCount++;
			}
		}

		/// <summary>
		/// Row r takes clipboard line (r - minRow) % count, so the lines repeat down the selection.
		/// </summary>
		private void PasteMultiRow_cyclic(List<string> rowList, int minCol, int minRow, int maxRow) {
			for (int r = minRow; r <= maxRow; r++) {
				var rowIdx = (r - minRow) % rowList.Count;
				int col = minCol;
				foreach (string cellStr in rowList[rowIdx].Split('\t')) {
					col = this.GetVisibleColumn(col, r);
					if (col < 0) {
						break;
					}

					if ((this[col, r] != null) && !this[col, r].ReadOnly) {
						this.setCellValue(col, r, cellStr);
					}
					col++;
				}
			}
		}

		private void PasteSingleRow(string singleRowStr, int minCol, int minRow, int maxRow) {

			for (int r = minRow; r <= maxRow; r++) {
				int col = minCol;
				foreach (string cellStr in singleRowStr.Split('\t')) {
					col = this.GetVisibleColumn(col, r);
					if (col < 0) {
						break;
					}

					if ((this[col, r] != null) && !this[col, r].ReadOnly) {
						this.setCellValue(col, r, cellStr);
					}
					col++;
				}
			}
		}

		private void PasteSingleCell(string cellStr, int minCol, int maxCol, int minRow, int maxRow) {
			for (int r = minRow; r <= maxRow; r++) {
				for (int c = minCol; c <= maxCol; c++) {
					if ((this[c, r] != null) &&
						this[c, r].Visible &&
						!this[c, r].ReadOnly) {
						this.setCellValue(c, r, cellStr);
					}
				}
			}
		}
		/// <summary>
		/// Returns the first visible column at or after columnIndex in that row, or -1 when none
		/// remains.
		/// </summary>
		private int GetVisibleColumn(int columnIndex, int rowIndex) {
			var visibleIndex = columnIndex;
			while (visibleIndex < this.ColumnCount) {
				if (this[visibleIndex, rowIndex].Visible) {
					return visibleIndex;
				}
				visibleIndex++;
			}
			return -1;
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete) {
				this.DeleteSelectedCellsValue();
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Acts only on messages with code 0x100. Ctrl+C and Ctrl+V call the same handlers as the
		/// menu items. The message is still passed to the base class afterwards.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			Keys keyCode = keyData & Keys.KeyCode;
			if (msg.Msg == 0x100) {
				if (keyCode == Keys.Delete) {
					this.DeleteSelectedCellsValue();
				}

				if ((keyData & Keys.Control) == Keys.Control) {
					if (keyCode == Keys.C) {
						this.DoCopy(this, null);
					}
					if (keyCode == Keys.V) {
						this.DoPaste(this, null);
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#region コピペ時の一時保存

		Dictionary<ColRow, PasteTmpValue> m_pasteTmpValueDic;

		/// <summary>
		/// Records the cell's previous text (null if it had no value) and the new text before
		/// assigning it. A later write to the same cell replaces the earlier record.
		/// </summary>
		private void setCellValue(int col, int row, string cellStr) {
			var preStrValue = this[col, row].Value == null ? null : this[col, row].Value.ToString();
			m_pasteTmpValueDic[new ColRow(col, row)] = new PasteTmpValue(preStrValue, cellStr);
			this[col, row].Value = cellStr;
		}

		/// <summary>
		/// Returns null both when the cell has no record and when its recorded previous value was
		/// null.
		/// </summary>
		public string GetPastePreValue(int col, int row) {
			var cr = new ColRow(col, row);
			if (m_pasteTmpValueDic.ContainsKey(cr)) {
				var val = m_pasteTmpValueDic[cr];
				return val.PreValue;
			}
			return null;
		}

		public string GetPasteTmpValue(int col, int row) {
			var cr = new ColRow(col, row);
			if (m_pasteTmpValueDic.ContainsKey(cr)) {
				var val = m_pasteTmpValueDic[cr];
				return val.StrValue;
			}
			return null;
		}

		/// <summary>
		/// Dictionary key for a cell position. Two instances are equal when both Col and Row match.
		/// </summary>
		public class ColRow {
			public int Col { get; private set; }
			public int Row { get; private set; }
			public ColRow(int col, int row) {
				this.Col = col;
				this.Row = row;
			}

			public override bool Equals(object obj) {
				if (obj == null || GetType() != obj.GetType()) {
					return false;
				}

				var other = (ColRow)obj;
				return this.Col == other.Col && this.Row == other.Row;
			}

			/// <summary>
			/// Different pairs can share a hash, for example 1,0 and 0,10000, but Equals still
			/// tells them apart.
			/// </summary>
			public override int GetHashCode() {
				return this.Col * 10000 + this.Row;
			}
		}

		public class PasteTmpValue {
			public string PreValue { get; private set; }
			public string StrValue { get; private set; }

			public PasteTmpValue(string preValue, string strValue) {
				this.PreValue = preValue;
				this.StrValue = strValue;
			}
		}
		#endregion

		#region DataError時の対応
		/// <summary>
		/// Combo-box and check-box cells with invalid data are reset to their new-row default. The
		/// base method is never called, so no default error dialog appears for any cell type.
		/// </summary>
		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) {
			if (this[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell) {
				var cell = (this[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell);
				cell.Value = cell.DefaultNewRowValue;
				return;
			}
			if (this[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell) {
				var cell = (this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell);
				cell.Value = cell.DefaultNewRowValue;
				return;
			}
		}
		#endregion

		#region 右クリックメニュー作成
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.contextMenuStripForGridView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemInsertRow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddRow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemDelRow = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripForGridView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStripForGridView.Name = "contextMenuStrip";
			this.contextMenuStripForGridView.Size = new System.Drawing.Size(194, 114);
			// 
			// toolStripMenuItemAddRow
			// 
			this.toolStripMenuItemAddRow.Name = "toolStripMenuItemAddRow";
			this.toolStripMenuItemAddRow.Size = new System.Drawing.Size(193, 22);
			this.toolStripMenuItemAddRow.Text = "行新規(&N)";
			// 
			// toolStripMenuItemInsert
			// 
			this.toolStripMenuItemInsertRow.Name = "toolStripMenuItemInsert";
			this.toolStripMenuItemInsertRow.Size = new System.Drawing.Size(167, 22);
			this.toolStripMenuItemInsertRow.Text = "行挿入(&I)";
			// 
			// toolStripMenuItemDelRow
			// 
			this.toolStripMenuItemDelRow.Name = "toolStripMenuItemDelRow";
			this.toolStripMenuItemDelRow.Size = new System.Drawing.Size(193, 22);
			this.toolStripMenuItemDelRow.Text = "行削除(&D)";
			// 
			// toolStripMenuItemCopy
			// 
			this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
			this.toolStripMenuItemCopy.Size = new System.Drawing.Size(193, 22);
			this.toolStripMenuItemCopy.Text = "コピー(&C)";
			// 
			// toolStripMenuItemPaste
			// 
			this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
			this.toolStripMenuItemPaste.Size = new System.Drawing.Size(193, 22);
			this.toolStripMenuItemPaste.Text = "貼り付け(&V)";
			// 
			// spreadsheetDataGridView
			// 
			this.ContextMenuStrip = this.contextMenuStripForGridView;
			this.RowTemplate.Height = 21;
			this.contextMenuStripForGridView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Add, insert and delete items join the menu only if adding rows, deleting rows and
		/// EnableContextMenuStripNewRowAndDeleteRow are all true when the constructor runs.
		/// </summary>
		private void CustomInitializeComponent() {
			if (this.AllowUserToAddRows && this.AllowUserToDeleteRows && this.EnableContextMenuStripNewRowAndDeleteRow) {
				this.contextMenuStripForGridView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.toolStripMenuItemAddRow,
					this.toolStripMenuItemInsertRow,
					this.toolStripMenuItemDelRow });
			}
			if (this.EnableContextMenuStripCopy) {
				this.contextMenuStripForGridView.Items.Add(this.toolStripMenuItemCopy);
			}
			if (this.EnableContextMenuStripPaste) {
				this.contextMenuStripForGridView.Items.Add(this.toolStripMenuItemPaste);
			}
		}

		/// <summary>
		/// Returns -1 when there is no current row. DoInsertRow and DoDeleteRow rely on that.
		/// </summary>
		public int GetCurrentRowIdx() {
			if (this.CurrentRow == null) {
				return -1;
			}
			return this.CurrentRow.Index;
		}
		#endregion
	}
}
