/*
 * A DataGridView that adds spreadsheet-style copy, delete and paste of tab- and newline-separated
 * text. Paste chooses a method from the shape of the clipboard text and the current selection: a
 * cyclic repeat, a block pasted from an anchor cell, one row repeated down the selection, or a
 * single value filled into a range. Every write goes through setCellValue. It also filters
 * CellValueChanged: OnCellBeginEdit records the cell and its starting text so an edit that leaves
 * the value unchanged raises no event. A cell in the new row is held back and raised from
 * OnCellLeave once its row has been committed. On a data error, combo-box and check-box cells are
 * reset to their new-row default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    /// <summary>
    /// MRスプシの入力用DataGridView
    /// </summary>
    public class XSDataGridView : DataGridView
    {
        /// <summary>
        /// ペーストする際に、行が足りなかったら追加するか?
        /// デフォルトfalse
        /// </summary>
        public bool IsAutoAddRowForPaste { get; set; }

        /// <summary>
        /// 編集中のセルと編集前の値(Monoは値が変わらなくても編集の終わりにCellValueChangedを出すので比べる)
        /// </summary>
        private DataGridViewCell editingCell;
        /// <summary>
        /// This holds the starting value converted by ToStrOrEmpty, so the later comparison is
        /// between two strings.
        /// </summary>
        private string valueAtEditStart;

        /// <summary>
        /// 新しい行で編集したセル(Monoは値が入る前にCellValueChangedを出すので、行が確定してから出し直す)
        /// </summary>
        private DataGridViewCell newRowCell;

        /// <summary>
        /// 選択したセルをクリップボードにコピーする。選択が無ければ何もしない
        /// </summary>
        public void DoCopy()
        {
            // GetClipboardContent uses the grid's own copy format, so the copied text follows the
            // clipboard settings of this DataGridView.
            var content = GetClipboardContent();
            if (content != null)
            {
                // The clipboard is only replaced when there is something to copy, so copying with
                // nothing selected keeps the previous clipboard contents.
                Clipboard.SetDataObject(content);
            }
        }

        /// <summary>
        /// 選択したセルの値を削除する。
        /// マルチ選択したセルも全て対象になる
        /// </summary>
        public void DeleteSelectedCellsValue()
        {
            // The bounding rectangle is computed first, and selected cells are then found inside
            // it by testing Selected on each cell.
            GetSelectedCellsRange(out int minColumn, out int maxColumn, out int minRow, out int maxRow);
            // A single selected cell is cleared only while the grid has focus. A multi-cell
            // selection is cleared whether or not the grid is focused.
            if (minColumn != maxColumn || minRow != maxRow || Focused == true)
            {
                // The loop covers the bounding rectangle and clears only the selected cells in it.
                // Hidden and read-only cells are skipped.
                for (int r = minRow; r <= maxRow; r++)
                {
                    for (int c = minColumn; c <= maxColumn; c++)
                    {
                        if (this[c, r] != null && this[c, r].Visible && this[c, r].Selected && !this[c, r].ReadOnly)
                        {
                            // Each cleared cell gets Common.EMPTY through setCellValue, so the
                            // grid raises a value-changed event for each cell.
                            setCellValue(c, r, Common.EMPTY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 選択されているセルを囲む範囲 (minColumn～maxColumn、minRow～maxRow) を取得する
        /// </summary>
        private void GetSelectedCellsRange(out int minColumn, out int maxColumn, out int minRow, out int maxRow)
        {
            // The minimums start at the last index and the maximums at -1. With an empty selection
            // the result stays inverted, for example minColumn 4 and maxColumn -1 in a five-column
            // grid, so loops running from min to max do nothing.
            minColumn = this.ColumnCount - 1;
            maxColumn = -1;
            minRow = this.RowCount - 1;
            maxRow = -1;
            // Example: selected cells at (1,2) and (3,5) give columns 1 to 3 and rows 2 to 5, and
            // every cell in that rectangle is visited even if it is not selected.
            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.ColumnIndex < minColumn)
                {
                    minColumn = cell.ColumnIndex;
                }
                if (cell.ColumnIndex > maxColumn)
                {
                    maxColumn = cell.ColumnIndex;
                }
                if (cell.RowIndex < minRow)
                {
                    minRow = cell.RowIndex;
                }
                if (cell.RowIndex > maxRow)
                {
                    maxRow = cell.RowIndex;
                }
            }
        }

        /// <summary>
        /// ペースト処理に起点になる行、列を取得する
        /// </summary>
        /// <param name="currRow">起点の行番号</param>
        /// <param name="currCol">起点の列番号</param>
        private void GetPasteBaseRowColumn(out int currRow, out int currCol)
        {
            //現在のセルが最小値だとする
            if (this.CurrentCell == null)
            {
                // With no current cell the anchor starts at the top-left cell of the grid.
                currRow = 0;
                currCol = 0;
            }
            else
            {
                currRow = this.CurrentCell.RowIndex;
                currCol = this.CurrentCell.ColumnIndex;
            }

            //起点となるセルが１つの場合は返却
            if (this.SelectedCells.Count == 1)
            {
                // With exactly one selected cell the current cell is the anchor as it is. With a
                // larger selection the anchor moves to the smallest row and smallest column found
                // among the selected cells and the current cell.
                return;
            }

            foreach (DataGridViewCell cell in this.SelectedCells)
            {
                if (cell.RowIndex < currRow)
                {
                    currRow = cell.RowIndex;
                }
                if (cell.ColumnIndex < currCol)
                {
                    currCol = cell.ColumnIndex;
                }
            }
        }

        /// <summary>
        /// ペースト処理
        /// </summary>
        public void Paste()
        {
            //クリップボードの値取得
            string str = Clipboard.GetText();
            //クリップボードの値が無かったら処理は行わない
            if (string.IsNullOrEmpty(str))
            {
                // An empty clipboard does nothing and leaves the selection unchanged.
                return;
            }

            //文字列の一番下の改行 "\r\n" を除去する
            str = str.TrimEnd(new char[] { '\r', '\n' });
            //コピー時の行の区切り文字 (Environment.NewLine) で文字列を分割
            List<string> rowList = new List<string>(str.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None));

            //選択している任意セルは一番最小のセルを起点となるようにする
            this.GetSelectedCellsRange(out int minCol, out int maxCol, out int minRow, out int maxRow);

            //見えなくなっているセル数
            int invisibleCount = 0;
            // The loop counts hidden columns from minCol up to, but not including, maxCol, and it
            // checks visibility in row 0. Example: with columns 1 to 4 selected and column 2
            // hidden, the width is 4-1+1-1 = 3, so a row of three tab-separated values matches the
            // selection.
            for (int c = minCol; c < maxCol; c++)
            {
                if (this[c, 0].Visible == false)
                {
                    invisibleCount++;
                }
            }

            //・行数が１以上の場合
            if (rowList.Count != 1)
            {
                //選択している行が１行なら置いた時に改行して貼り付ける
                if ((minCol == maxCol) || (maxCol - minCol + 1 - invisibleCount == rowList[0].Split(new char[] { '\t' }).Length))
                {
                    //貼り付ける文字数 % 選択文字列行数 == 0 ならcyclicに貼り付ける
                    if ((maxRow - minRow + 1) % rowList.Count == 0)
                    {
                        // The cyclic paste is chosen when the number of selected rows is a
                        // multiple of the clipboard row count. Example: 6 selected rows and 2
                        // clipboard rows repeat the two rows three times.
                        this.PasteMultiRow_cyclic(rowList, minCol, minRow, maxRow);
                    }
                    else
                    {
                        // Otherwise the block is pasted once from the anchor cell and may run past
                        // the selection.
                        this.PasteMultiRow(rowList);
                    }
                }
                //選択している行が１行出ない場合、コピペ元が含む行数分貼り付けていく
                else
                {
                    this.PasteMultiRow(rowList);
                }
            }
            //行数が１の場合
            else
            {
                //もしタブで区切られているならccopy-pasteで値をいれていく
                if (rowList[0].Contains("\t"))
                {
                    //タブで区切った時の要素数がDataGridViewの選択の幅と同じなら
                    if ((minCol == maxCol) || (maxCol - minCol + 1 - invisibleCount == rowList[0].Split(new char[] { '\t' }).Length))
                    {
                        // A single tab-separated row that fits the selection width, or any such
                        // row when only one column is selected, is written onto every row of the
                        // selection.
                        PasteSingleRow(rowList[0], minCol, minRow, maxRow);
                    }
                    //選択している行が１行出ない場合、コピペ元が含む行数分貼り付けていく
                    else
                    {
                        // A single row whose width does not match the selection is pasted once
                        // from the anchor cell.
                        this.PasteMultiRow(rowList);
                    }
                }
                //選択している分だけ更新する
                else
                {
                    // A single value with no tab is written into every visible, editable cell of
                    // the bounding rectangle, including cells in that rectangle that are not
                    // selected.
                    PasteSingleCell(rowList[0], minCol, maxCol, minRow, maxRow);
                }
            }
        }

        /// <summary>
        /// Multi Row Paste
        /// </summary>
        /// <param name="list"></param>
        private void PasteMultiRow(List<string> list)
        {
            // The anchor is the top-left of the selection, or the current cell, as
            // GetPasteBaseRowColumn decides. Only the cells that receive values are selected
            // afterwards.
            int currRowIdx = 0;
            int pasteColumn;
            int pasteRow;

            this.GetPasteBaseRowColumn(out pasteRow, out pasteColumn);

            //選択を解除する
            this.ClearSelection();

            //最後の行が NullorEmpty ならremove
            if (string.IsNullOrEmpty(list[list.Count - 1]))
            {
                // An empty last clipboard row is dropped so that it does not consume a grid row.
                list.RemoveAt(list.Count - 1);
            }

            //データを追加する
            if (this.IsAutoAddRowForPaste)
            {
                if (list.Count + pasteRow > this.RowCount - 1)
                {
                    // Example: 3 rows pasted at row 8 of a 10-row grid give 3+8 = 11, which is
                    // more than 9, so 11-10 = 1 row is added before pasting.
                    int toAddNum = list.Count + pasteRow - this.RowCount;
                    for (int i = 0; i < toAddNum; i++)
                    {
                        this.Rows.Add();
                    }
                }
            }

            //1行ずつ処理
            foreach (string rowData in list)
            {
                //何列名に貼り付けるか
                int currColumn = pasteColumn;
                //何行名に貼り付けるか  
                if (pasteRow + currRowIdx > this.RowCount - 1)
                {
                    // When the grid runs out of rows, the remaining clipboard rows are dropped.
                    return;
                }
                // A row whose cell in the anchor column is hidden is skipped, and the clipboard
                // row goes onto the next visible row instead.
                while (this[currColumn, pasteRow + currRowIdx].Visible == false)
                {
                    currRowIdx++;

                    if (pasteRow + currRowIdx > this.RowCount - 1)
                    {
                        return;
                    }
                }

                int currRow = pasteRow + currRowIdx;
                if (currRow > this.RowCount - 1)
                {
                    return;
                }

                //タブで分割
                foreach (string colData in rowData.Split(new string[] { "\t" }, StringSplitOptions.None))
                {
                    // Hidden columns are stepped over. When there is no visible column left to the
                    // right, the rest of this clipboard row is dropped.
                    currColumn = this.GetVisibleColumn(currColumn, currRow);
                    if (currColumn == -1)
                    {
                        break;
                    }

                    //貼り付けたセルを選択状態にする
                    this[currColumn, currRow].Selected = true;

                    //貼り付け
                    if (this[currColumn, currRow] != null && !this[currColumn, currRow].ReadOnly)
                    {
                        // A read-only cell is still selected and still uses up its clipboard
                        // value, so the next value goes into the next column and the values do not
                        // shift left.
                        this.setCellValue(currColumn, currRow, colData);
                    }

                    currColumn++;
                }

                //1行読み込み完了したので加算
                currRowIdx++;
            }
        }

        /// <summary>
        /// Grid row r gets clipboard row (r - minRow) % rowList.Count. Example: with minRow 4 and
        /// two clipboard rows, rows 4, 5, 6 and 7 get clipboard rows 0, 1, 0 and 1.
        /// </summary>
        private void PasteMultiRow_cyclic(List<string> rowList, int minCol, int minRow, int maxRow)
        {
            for (int r = minRow; r <= maxRow; r++)
            {
                int rowListIndex = (r - minRow) % rowList.Count;

                //何列名に貼り付けるか
                int c = minCol;
                string rowData = rowList[rowListIndex];
                //タブで分割
                foreach (string colData in rowData.Split(new char[] { '\t' }))
                {
                    c = this.GetVisibleColumn(c, r);
                    if (c == -1)
                    {
                        break;
                    }

                    //貼り付け
                    if (this[c, r] != null && !this[c, r].ReadOnly)
                    {
                        this.setCellValue(c, r, colData);
                    }

                    c++;
                }
            }
        }

        /// <summary>
        /// The same tab-separated values are written across each row from minRow to maxRow,
        /// starting at minCol and skipping hidden columns. Values beyond the last visible column
        /// are dropped.
        /// </summary>
        private void PasteSingleRow(string singleRowStr, int minCol, int minRow, int maxRow)
        {
            for (int r = minRow; r <= maxRow; r++)
            {
                //何列名に貼り付けるか
                int c = minCol;
                //タブで分割
                foreach (string colData in singleRowStr.Split(new char[] { '\t' }))
                {
                    c = this.GetVisibleColumn(c, r);
                    if (c == -1)
                    {
                        break;
                    }

                    if (this[c, r] != null && !this[c, r].ReadOnly)
                    {
                        this.setCellValue(c, r, colData);
                    }

                    c++;
                }
            }
        }

        /// <summary>
        /// Every cell in the rectangle is written, whether or not it is selected, as long as it is
        /// visible and not read-only.
        /// </summary>
        private void PasteSingleCell(string cellStr, int minCol, int maxCol, int minRow, int maxRow)
        {
            for (int r = minRow; r <= maxRow; r++)
            {
                for (int c = minCol; c <= maxCol; c++)
                {
                    if (this[c, r] != null && this[c, r].Visible && !this[c, r].ReadOnly)
                    {
                        this.setCellValue(c, r, cellStr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns columnIndex itself when that cell is visible in rowIndex, otherwise the nearest
        /// visible column to its right. It returns -1 when the start index or the scan goes past
        /// the last column.
        /// </summary>
        private int GetVisibleColumn(int columnIndex, int rowIndex)
        {
            int i = columnIndex;
            if (this.ColumnCount <= i)
            {
                return -1;
            }
            while (this[i, rowIndex].Visible == false)
            {
                i++;
                if (this.ColumnCount <= i)
                {
                    return -1;
                }
            }
            return i;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            //delキーで選択したセルの値を削除する
            if (e.KeyCode == Keys.Delete)
            {
                // Delete clears the selected cells first, and then the base handling still runs.
                this.DeleteSelectedCellsValue();
            }

            base.OnKeyDown(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // The edited cell and its starting text are recorded so OnCellValueChanged can tell a
            // real change from an edit that ended with the same value.
            editingCell = this[e.ColumnIndex, e.RowIndex];
            valueAtEditStart = editingCell.Value.ToStrOrEmpty();
            base.OnCellBeginEdit(e);
        }

        /// <summary>
        /// 編集で値が変わらなかった時は.NETと同じくCellValueChangedを出さない
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // A change is treated as unchanged only when it concerns the cell being edited and its
            // text equals the starting text. Changes from paste or delete do not happen during an
            // edit of that cell, so they always pass through.
            bool unchanged = e.RowIndex >= 0 && e.ColumnIndex >= 0 && this[e.ColumnIndex, e.RowIndex] == editingCell
                && editingCell.Value.ToStrOrEmpty() == valueAtEditStart;
            // In the new row the value may not be stored yet when this event arrives, so the cell
            // is kept to be raised again from OnCellLeave.
            if (unchanged && editingCell.OwningRow.IsNewRow)
            {
                newRowCell = editingCell;
            }
            // Clearing editingCell here means only the first value-changed event after an edit can
            // be suppressed.
            editingCell = null;
            if (!unchanged)
            {
                base.OnCellValueChanged(e);
            }
        }

        /// <summary>
        /// 新しい行が確定して入力した値が入った時に、そのセルのCellValueChangedを出す
        /// </summary>
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            // The held cell is raised once its row is no longer the new row, using the row and
            // column index the cell has at that moment.
            if (newRowCell != null && newRowCell.RowIndex >= 0 && !newRowCell.OwningRow.IsNewRow)
            {
                DataGridViewCell cell = newRowCell;
                newRowCell = null;
                // This calls the base method directly, so the unchanged-value filter above does
                // not suppress the held-back event.
                base.OnCellValueChanged(new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex));
            }
            base.OnCellLeave(e);
        }

        /// <summary>
        /// This is the single place where paste and delete write values. Each write goes through
        /// the grid's value-changed handling.
        /// </summary>
        private void setCellValue(int col, int row, string cellStr)
        {
            this[col, row].Value = cellStr;
        }

        /// <summary>
        /// データエラー発生時
        /// </summary>
        /// <param name="displayErrorDialogIfNoHandler"></param>
        /// <param name="e"></param>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            //ComboBox、CheckBoxの場合は新規行の既定値に戻す
            if (this[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)
            {
                // The bad value is replaced with the cell's default for a new row. Base
                // OnDataError is not called for any cell type, so the default error dialog does
                // not appear.
                DataGridViewComboBoxCell comboBoxCell = this[e.ColumnIndex, e.RowIndex] as DataGridViewComboBoxCell;
                comboBoxCell.Value = comboBoxCell.DefaultNewRowValue;
            }
            else if (this[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell)
            {
                DataGridViewCheckBoxCell checkBoxCell = this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                checkBoxCell.Value = checkBoxCell.DefaultNewRowValue;
            }
        }
    }

}
