/*
 * Buffers a rectangular block of a worksheet in memory, so that cells can be filled by row and
 * column and then written back in one range operation through GetRangeValue and SetRangeValue
 * inherited from ExcelWrapper. The constructor reads the block once. SetValue and SetValueRelative
 * then edit only the buffer, and nothing reaches the sheet until ExportSheetData runs. The
 * overload that takes a row flushes the buffer up to that row and slides the window down, so a
 * long table can pass through a buffer of fixed size.
 */
using PELTERA.Stan.Wrapper;

namespace PELTERA.STAN_Print
{
    public class ExportWriter : ExcelWrapper
    {
        public ExportWriter(object sheet, int nRow, int nCol, int nRowTop = 1, int nColTop = 1)
        {
            m_sheet = sheet;
            nTop[0] = nRowTop;
            nTop[1] = nColTop;
            nSheetTop[0] = nSheetTop[1] = 0;
            // The range runs from the top-left cell to (nRow, nCol); for example, tops of 1 with
            // nRow 50 and nCol 28 give "A1:AB50". The buffer size is then taken from what was read
            // back.
            m_range = GetStringColumn(nColTop) + (nRowTop).ToString() + ":" + GetStringColumn(nCol) + (nRow).ToString();
            ImportSheetData();

            nSize[0] = m_sheetData.GetLength(0);
            nSize[1] = m_sheetData.GetLength(1);
        }
        public void SetSheetTop(int nRow = 0, int nCol = 0)
        {
            nSheetTop[0] = nRow;
            nSheetTop[1] = nCol;
        }

        public string GetStringColumn(int nCol)
        {
            string s = "";
            // 入力値の調整
            nCol--;
            // After the shift to a zero-based index, the value splits into a leading letter and a
            // final letter: 28 becomes 27, temp is 1, and the result is "A" + "B" = "AB". A result
            // never has more than two letters.
            int temp = (nCol / 26);
            if (temp > 0)
            {
                s = m_strClm[temp - 1];//1段目が１文字なら文字と減少
            }
            s = s + m_strClm[nCol - 26 * temp];
            return s;
        }

        public void ImportSheetData()
        {
            GetRangeValue(m_sheet, m_range, ref m_sheetData);
        }

        public void ExportSheetData()
        {
            SetRangeValue(m_sheet, m_range, m_sheetData);
        }

        public void SetValueRelative(int row, int column, object value)
        {
            // Relative coordinates count from the current sheet top, so they index the buffer as
            // they are; SetValue subtracts the sheet top, taking absolute sheet coordinates.
            // 検査
            if (row < 1 || row > nSize[0] || column < 1 || column > nSize[1])
            {
                System.Windows.Forms.MessageBox.Show("SetValueのインデックスエラー：" + row + "," + column + "; " + value);
            }

            m_sheetData[row, column] = value;
        }
        public void SetValue(int row, int column, object value)
        {
            // Turns sheet rows into buffer rows: after a flush up to sheet row 30, sheet row 35
            // lands in buffer row 5.
            row -= nSheetTop[0];
            column -= nSheetTop[1];
            // 検査
            if (row < 1 || row > nSize[0] || column < 1 || column > nSize[1])
            {
                System.Windows.Forms.MessageBox.Show("SetValueのインデックスエラー：" + row + "," + column + "; " + value);
            }

            m_sheetData[row, column] = value;
        }

        // row行までExportしたら保存
        public void ExportSheetData(int row)
        {
            int nRow = nSize[0];
            int nCol = nSize[1];
            // With 100 buffered rows, a sheet top of 0 and row 30, rows 1-30 are written out. Rows
            // 31-100 then move to buffer rows 1-70, and the range becomes A31 down to row 130.
            int idx = row - nSheetTop[0]; // シートでの行位置
            if (nRow < idx)
                return;
            // sheetDataの行を再調整
            object[,] copy = (object[,])m_sheetData.Clone();

            clearData(m_sheetData);
            copyData(copy, 1, m_sheetData, 1, idx);//これより上を使用
            // Only rows 1..idx hold data during this export; every row below them is null in the
            // buffer.
            ExportSheetData();

            clearData(m_sheetData);
            // The unflushed rows move to the top, and the rest of the buffer stays null for new
            // rows. The new range always starts at column A.
            copyData(copy, idx + 1, m_sheetData, 1, nRow - idx);//これより下を新たに使用
            // シートトップの位置を現在行へ変更
            SetSheetTop(row, 0);
            // シートレンジ変更
            m_range = GetStringColumn(1) + (row + 1).ToString() + ":" + GetStringColumn(nCol) + (row + nRow).ToString();
        }

        public void InsertEmptyRows(int row, int rowCount)
        {
            int nRow = nSize[0];
            int nCol = nSize[1];
            // Returns with the buffer unchanged when the shifted block would run past the buffer's
            // last row.
            if (nRow < row + rowCount)
                return;

            // sheetDataの行を再調整
            object[,] copy = (object[,])m_sheetData.Clone();

            clearData(m_sheetData);
            copyData(copy, 1, m_sheetData, 1, row - 1);//これより上を使用
            // With 10 rows, row 4 and rowCount 2: rows 1-3 stay, old rows 4-8 move to 6-10, rows
            // 4-5 become empty and old rows 9-10 are dropped. The sheet itself is untouched until
            // ExportSheetData.
            copyData(copy, row, m_sheetData, row + rowCount, nRow - (row + rowCount - 1));//これより後
        }

        /// 操作用プライベート変数&メソッド
        private object[,] m_sheetData;

        // Range名
        private string m_range;

        /// シート上左上の座標(startRow, startCol)、m_stanにおける表の左上位置
        /// 例）　シート上左上の座標(2, 0)、m_stanにおける表の左上位置(5,0)とする。
        /// 　　　この時nTop={5, 0}となり、
        /// 　　　シート上に(2,A)に値を追加したいときは、m_range(2:A)、
        /// 　　　sheetDataは(7+nTop.J_SEKIKI-2, 1)として値を設定しなければいけない。

        private int[] nTop = new int[2];        // 表上左上の座標
        private int[] nSize = new int[2];       // 表サイズ
        /// <summary>
        /// Holds the sheet row and column already flushed. SetValue subtracts it, and
        /// ExportSheetData(row) moves it.
        /// </summary>
        private int[] nSheetTop = new int[2];   // シートでの上左上位置
        private static string[] m_strClm = {"A", "B" ,"C", "D", "E", "F", "G"
                                            ,"H", "I", "J", "K", "L", "M", "N"
                                            ,"O", "P", "Q", "R", "S", "T"
                                            ,"U", "V", "W", "X", "Y", "Z" };
        private object m_sheet;

        private void clearData(object[,] data)
        {
            for (var i = data.GetLowerBound(0); i <= data.GetUpperBound(0); ++i)
            {
                for (var j = data.GetLowerBound(1); j <= data.GetUpperBound(1); ++j)
                {
                    data.SetValue(null, i, j);
                }
            }
        }

        private void copyData(object[,] dataSrc, int rowSrc, object[,] dataDst, int rowDst, int rowCount)
        {
            // Returns without copying anything when either row span would pass its array's end; no
            // error is raised.
            if (rowSrc + rowCount - 1 > dataSrc.GetUpperBound(0))
                return;
            if (rowDst + rowCount - 1 > dataDst.GetUpperBound(0))
                return;

            int n = 0;
            for (var i = (dataSrc.GetLowerBound(0) + rowSrc - 1); i <= dataSrc.GetUpperBound(0); ++i)
            {
                if (n >= rowCount)
                    break;
                for (var j = dataSrc.GetLowerBound(1); j <= dataSrc.GetUpperBound(1); ++j)
                {
                    object val = dataSrc.GetValue(i, j);
                    // Columns keep the same index in both arrays, so the source and destination
                    // need matching column bounds.
                    dataDst.SetValue(val, rowDst + n, j);
                }
                ++n;
            }
        }
    }
}
