/*
 * Serves as the abstract base for writers that each fill one worksheet of an already open workbook
 * through ExcelWrapper. A subclass implements Do, usually calling startExportSheet to select its
 * sheet, writing cells through exportSetValue or the copy and paste helpers, and finishing with
 * endExportSheet. When buffered, cell values go into an ExportWriter and reach the sheet on
 * flushes at page breaks and at the end; otherwise they are written to the sheet directly.
 * copyRange or copyRow capture the copied values, which pasteAll then replays into the buffer, so
 * a copy must come before a buffered pasteAll. The shape helpers measure a shape's position
 * against a row's column-A cell and recreate it at the same offset on another row.
 */
using PELTERA.Stan.Wrapper;
using System;
using static PELTERA.Stan.Wrapper.ExcelWrapper;

namespace PELTERA.STAN_Print
{
    /// <summary>
    /// Excelを操作するクラスが継承するクラス
    /// </summary>
    abstract class ExcelSheetWriter
    {
    /// <summary>
    /// Null means unbuffered; every helper that uses it checks for null and falls back to writing
    /// the sheet directly.
    /// </summary>
    protected ExportWriter export;
    /// <summary>
    /// 対象シートのシートオブジェクト
    /// </summary>
    protected object objSheet;

    /// <summary>
    /// 対象シートのブックオブジェクト
    /// </summary>
    protected object objWkBook;

    /// <summary>
    /// ヘッダー行
    /// </summary>
    protected int rowHeader;

    /// <summary>
    /// ヘッダー行数
    /// </summary>
    protected int rowHeaderCount;

    /// <summary>
    /// シートの開始行
    /// </summary>
    protected int rowStart;

    /// <summary>
    /// シートの最終行
    /// </summary>
    protected int rowEnd;

    /// <summary>
    /// 線の行
    /// </summary>
    protected int rowLine;

    /// <summary>
    /// シートの開始列
    /// </summary>
    protected int colStart;

        /// <summary>
        /// シートの最終列
        /// </summary>
        protected int colEnd;

    /// <summary>
    /// 列数
    /// </summary>
    protected int columnCount;

        /// <summary>
        /// 高さ
        /// </summary>
    protected double pageHeight;

        /// <summary>
        /// オブジェクトセル列
        /// </summary>
        object[,] objValues;

        /// <summary>
        /// 処理を実行する
        /// </summary>
        public abstract void Do();

        #region 定数

        /// <summary>
        /// Excelの列番号定数（A列）
        /// </summary>
        protected int COLUMN_A = 1;

        /// <summary>
        /// Excelの列番号定数（B列）
        /// </summary>
        protected int COLUMN_B = 2;

    /// <summary>
    /// Excelの列番号定数（C列）
    /// </summary>
    protected int COLUMN_C = 3;

    /// <summary>
    /// Excelの列番号定数（D列）
    /// </summary>
    protected int COLUMN_D = 4;

    /// <summary>
    /// Excelの列番号定数（E列）
    /// </summary>
    protected int COLUMN_E = 5;

    /// <summary>
    /// Excelの列番号定数（F列）
    /// </summary>
    protected int COLUMN_F = 6;

    /// <summary>
    /// Excelの列番号定数（G列）
    /// </summary>
    protected int COLUMN_G = 7;

    /// <summary>
    /// Excelの列番号定数（H列）
    /// </summary>
    protected int COLUMN_H = 8;

    /// <summary>
    /// Excelの列番号定数（I列）
    /// </summary>
    protected int COLUMN_I = 9;

    /// <summary>
    /// Excelの列番号定数（J列）
    /// </summary>
    protected int COLUMN_J = 10;

    /// <summary>
    /// Excelの列番号定数（K列）
    /// </summary>
    protected int COLUMN_K = 11;

    /// <summary>
    /// Excelの列番号定数（L列）
    /// </summary>
    protected int COLUMN_L = 12;

    /// <summary>
    /// Excelの列番号定数（M列）
    /// </summary>
    protected int COLUMN_M = 13;

    /// <summary>
    /// Excelの列番号定数（N列）
    /// </summary>
    protected int COLUMN_N = 14;

    /// <summary>
    /// Excelの列番号定数（O列）
    /// </summary>
    protected int COLUMN_O = 15;

    /// <summary>
    /// Excelの列番号定数（P列）
    /// </summary>
    protected int COLUMN_P = 16;

    /// <summary>
    /// Excelの列番号定数（Q列）
    /// </summary>
    protected int COLUMN_Q = 17;

    /// <summary>
    /// Excelの列番号定数（R列）
    /// </summary>
    protected int COLUMN_R = 18;

    /// <summary>
    /// Excelの列番号定数（S列）
    /// </summary>
    protected int COLUMN_S = 19;

    /// <summary>
    /// Excelの列番号定数（T列）
    /// </summary>
    protected int COLUMN_T = 20;

    /// <summary>
    /// Excelの列番号定数（U列）
    /// </summary>
    protected int COLUMN_U = 21;

    /// <summary>
    /// Excelの列番号定数（V列）
    /// </summary>
    protected int COLUMN_V = 22;

    /// <summary>
    /// Excelの列番号定数（W列）
    /// </summary>
    protected int COLUMN_W = 23;

    /// <summary>
    /// Excelの列番号定数（X列）
    /// </summary>
    protected int COLUMN_X = 24;

    /// <summary>
    /// Excelの列番号定数（Y列）
    /// </summary>
    protected int COLUMN_Y = 25;

    /// <summary>
    /// Excelの列番号定数（Z列）
    /// </summary>
    protected int COLUMN_Z = 26;

    /// <summary>
    /// xlContinuous
    /// </summary>
    public readonly int xlContinuous = 1;

    /// <summary>
    /// xlDash（破線）
    /// </summary>
    public readonly int xlDash = -4115;

    /// <summary>
    /// xlDot（点線）
    /// </summary>
    public readonly int xlDot = -4118;

    /// <summary>
    /// xlLineStyleNone
    /// </summary>
    public readonly int xlLIneStyleNOde = -4142;

    #endregion

    #region 初期化

    /// <summary>
    /// Excelラッパー
    /// </summary>
    protected ExcelWrapper excel = new ExcelWrapper();

    /// <summary>
    /// シート名
    /// </summary>
    protected string sheetName=string.Empty;

    /// <summary>
    /// The passed wrapper replaces the one from the field initializer, so this writer works through
    /// the caller's wrapper on the given workbook.
    /// </summary>
    public ExcelSheetWriter(ExcelWrapper excel, object wkBook)
    {
      this.excel = excel;
      objWkBook = wkBook;
    }

    #endregion

    /// <summary>
    /// シートを削除
    /// </summary>
    public void DeleteSheet()
    {
      // The sheet is looked up by the sheetName field, which a subclass must set before calling
      // this.
      object objSheets = excel.GetSheets(objWkBook);

      objSheet = excel.GetSheet(objSheets, sheetName);
      // A workbook cannot be left without sheets, so when this is the only one a new sheet is
      // added before deleting it.
      if (excel.GetCount(objSheets) == 1)
      {
        excel.AddSheet(objSheets);
      }
      // Alerts are switched off only around the delete so Excel's confirmation dialog does not
      // block the call.
      excel.DisplayAlerts = false;
      excel.DeleteSheet(objSheet);
      excel.DisplayAlerts = true;
    }

    /// <summary>
    /// データ出力を開始
    /// </summary>
    /// <param name="sheetName"></param>
    protected void startExportSheet(string sheetName, int nRows=200, int nCols=30, bool bufferd=true)
    {
      // シート選択（名称取得）
      objSheet = excel.GetSheet(excel.GetSheets(objWkBook), sheetName);
            // With buffering, values are collected in an ExportWriter sized nRows by nCols (200 by
            // 30 by default) for this sheet.
            if (bufferd)
            {
                export = new ExportWriter(objSheet, nRows, nCols,1,1);
            }
            else
            {
                // Clearing the field matters because it still points at the previous sheet's
                // buffer; without this, unbuffered writes would go into that old buffer.
                export = null;
            }
      excel.SelectObj(objSheet);
    }

    /// <summary>
    /// データ出力を終了する
    /// </summary>
    /// <param name="password"></param>
    protected void endExportSheet(string password)
    {
      // 先頭のセルを選択する
            if (export != null)
            {
                // Buffered values are flushed before A1 is selected and before protection is
                // applied, so they reach the sheet first.
                export.ExportSheetData();
            }

            // A range from A1 to A1 selects just the top-left cell.
            object objRange = excel.GetRange(objSheet, excel.GetCell(excel.GetCells(objSheet), 1, 1), excel.GetCell(excel.GetCells(objSheet), 1, 1));
      excel.SelectRange(objRange);
      ExcelWrapper.ReleaseComObject(objRange);

      // 表示倍率を１００％に。
      excel.Zoom = 100;

      // シートを保護する
      if (!string.IsNullOrWhiteSpace(password))
      {
        // A null, empty or whitespace-only password leaves the sheet unprotected.
        excel.SheetProtect(objSheet, password);
      }
    }

    /// <summary>
    /// 範囲をコピーする（rowStartからrowEndまで）
    /// </summary>
    /// <param name="rowStart"></param>
    /// <param name="rowEnd"></param>
    /// <param name="columnStart"></param>
    /// <param name="columnEnd"></param>
    protected void copyRange(int rowStart, int rowEnd, int columnStart, int columnEnd)
    {
      
      // 範囲を取得する
      object objRangeStart = excel.GetCell(excel.GetCells(objSheet), rowStart, columnStart);
      // The block is copied to the clipboard and its values are kept in objValues for a later
      // pasteAll.
      object objrangeEnd = excel.GetCell(excel.GetCells(objSheet), rowEnd, columnEnd);
      object objRange = excel.GetRange(objSheet, objRangeStart, objrangeEnd);

      excel.CopyRange(objRange);
      object objVales = excel.GetRangeArray(objRange);
            objValues = (object[,])objVales;

      ExcelWrapper.ReleaseComObject(objRange);
    }

    /// <summary>
    /// 対象行をコピーする。
    /// </summary>
    /// <param name="row"></param>
    /// <param name="columnStart"></param>
    /// <param name="columnEnd"></param>
    protected void copyRow(int row, int columnStart, int columnEnd)
    {
      // 範囲を取得する
      object objRangeStart = excel.GetCell(excel.GetCells(objSheet), row, columnStart);
      // Same as copyRange for one row, except the row is also selected.
      object objrangeEnd = excel.GetCell(excel.GetCells(objSheet), row, columnEnd);
      object objRange = excel.GetRange(objSheet, objRangeStart, objrangeEnd);
      excel.SelectObj(objRange);

      excel.CopyRange(objRange);
      object objValues = excel.GetRangeArray(objRange);
            // The local of the same name shadows the field, so this.objValues is needed to store
            // the result.
            this.objValues = (object[,])objValues;

      ExcelWrapper.ReleaseComObject(objRange);
    }

    /// <summary>
    /// すべて貼り付け
    /// </summary>
    /// <param name="row"></param>
    /// <param name="column"></param>
    protected void pasteAll(int row, int column)
    {
      // Pasting at a single cell lets the paste extend to the size of what was copied.
      object objRangeStart = excel.GetCell(excel.GetCells(objSheet), row, column);
      object objrangeEnd = excel.GetCell(excel.GetCells(objSheet), row, column);
      object objPasteRange = excel.GetRange(objSheet, objRangeStart, objrangeEnd);
      

      excel.PasteRange(objPasteRange, XlPasteType.xlPasteAll);

            // The pasted values are also written into the buffer at the same offsets. rRow and
            // cColumn turn the array bounds into zero-based offsets, so a 2 by 3 copy pasted at
            // row 10, column 4 fills rows 10 to 11 and columns 4 to 6 whatever the array's lower
            // bounds are. This needs objValues from an earlier copy.
            if (export != null && objValues.Rank == 2)
            {
                int rRow = 0;
                for (int r = objValues.GetLowerBound(0); r <= objValues.GetUpperBound(0); r++)
                {
                    int cColumn = 0;
                    for (int c = objValues.GetLowerBound(1); c <= objValues.GetUpperBound(1); c++)
                    {
                        object value = objValues.GetValue(r, c);
                        // Empty source cells are skipped, so the buffer keeps whatever it already
                        // held for those cells.
                        if (value != null)
                        {
                            export.SetValue(row + rRow, column + cColumn, value.ToString());
                        }
                        cColumn++;
                    }
                    rRow++;
                }
            }

            ExcelWrapper.ReleaseComObject(objPasteRange);
    }

    /// <summary>
    /// 書式を貼り付け
    /// </summary>
    /// <param name="row"></param>
    /// <param name="column"></param>
    protected void pasteFormats(int row, int column)
    {
      // Only formats are pasted, so the buffer is not touched.
      object objRangePaste = excel.GetRange(objSheet, excel.GetCell(excel.GetCells(objSheet), row, column), excel.GetCell(excel.GetCells(objSheet), row, column));

      excel.PasteRange(objRangePaste, XlPasteType.xlPasteFormats);

      ExcelWrapper.ReleaseComObject(objRangePaste);
    }

    /// <summary>
    /// ページ制限の処理
    /// </summary>
    /// <param name="rowStart"></param>
    /// <param name="rowEnd"></param>
    /// <returns></returns>
    private bool isOverPage(int rowStart, int rowEnd)
    {
      // objRangeのＡ列の高さを比較する
      object objRange = excel.GetRange(objSheet, excel.GetCell(excel.GetCells(objSheet), rowStart, 1), excel.GetCell(excel.GetCells(objSheet), rowEnd, 1));
      // The height of the column-A range equals the total height of rows rowStart to rowEnd.
      double height = excel.GetHeightRange(objRange);
      ExcelWrapper.ReleaseComObject(objRange);

      // Only a strictly larger height counts as overflow; for example, with pageHeight 700, rows
      // totalling 700 fit and 720 do not.
      if (pageHeight < height)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 対象行に改ページを挿入する
    /// </summary>
    /// <param name="row"></param>
    protected void insertPageBreak(int row)
    {
      // The break is inserted at column A of the given row.
      object objRange = excel.GetRange(objSheet, excel.GetCell(excel.GetCells(objSheet), row, 1), excel.GetCell(excel.GetCells(objSheet), row, 1));
      // 改ページ挿入
      excel.InsertPageBreak(objSheet, objRange);
      ExcelWrapper.ReleaseComObject(objRange);
        // バッファの保存処理を追加
        if (export != null)
        {
            // The buffer is flushed up to the row before the break, so a break at row 51 flushes
            // through row 50.
            export.ExportSheetData(row - 1);
        }
    }

    /// <summary>
    /// ヘッダーの下に空行挿入
    /// </summary>
    private void insertEmptyHeaderRows()
    {
        if (export != null)
        {
            // Header padding goes only into the buffer; unbuffered this does nothing.
            export.InsertEmptyRows(1, rowHeaderCount);
        }
    }


      /// <summary>
      /// 図形と基準のセルとの間のオフセットを返します。
      /// </summary>
      /// <param name="name"></param>
      /// <param name="row"></param>
      /// <param name="offsetX"></param>
      /// <param name="offsetY"></param>
    public void GetShapeOffset(string name, int row, out float offsetX, out float offsetY)
    {

      // The start and end cell are the same, so the base range is the single cell in column A of
      // the row.
      object objRangeBase = excel.GetCell(excel.GetCells(objSheet), row, COLUMN_A);
      object objRangeBase1 = excel.GetCell(excel.GetCells(objSheet), row, COLUMN_A);
      object objRangeBase2 = excel.GetRange(objSheet, objRangeBase, objRangeBase1);
      float topBase = Convert.ToSingle(excel.GetTopRange(objRangeBase2));
      float leftBase = Convert.ToSingle(excel.GetLeftRange(objRangeBase2));

      object objShapes = excel.GetShapes(objSheet);
      // The shape is found by name among the sheet's shapes.
      object objRangeOld = excel.GetRangeByObjectName(objShapes, name);

      float topOld = Convert.ToSingle(excel.GetTopRange(objRangeOld));
      float leftOld = Convert.ToSingle(excel.GetLeftRange(objRangeOld));

      // For example, a shape top of 130 against a cell top of 100 gives offsetY 30; CopyShape adds
      // these offsets back at another row.
      offsetY = topOld - topBase;
      offsetX = leftOld - leftBase;

      ExcelWrapper.ReleaseComObject(objRangeOld);
      ExcelWrapper.ReleaseComObject(objShapes);
      ExcelWrapper.ReleaseComObject(objRangeBase2);
    }


    /// <summary>
    /// 図形をコピーする
    /// </summary>
    public void CopyShape(string name, int row, float offsetX, float offsetY)
    {
      //基準のセルを作成する
      object objRangeBase = excel.GetCell(excel.GetCells(objSheet), row, COLUMN_A);
      object objRangeBase1 = excel.GetCell(excel.GetCells(objSheet), row, COLUMN_A);
      object objRangeBase2 = excel.GetRange(objSheet, objRangeBase, objRangeBase1);
      float topBase = Convert.ToSingle(excel.GetTopRange(objRangeBase2));
      float leftBase = Convert.ToSingle(excel.GetLeftRange(objRangeBase2));

      object objShapes = excel.GetShapes(objSheet);
      object objRangeOld = excel.GetRangeByObjectName(objShapes, name);

      float topOld = Convert.ToSingle(excel.GetTopRange(objRangeOld));
      float leftOld = Convert.ToSingle(excel.GetLeftRange(objRangeOld));

      // The target position is the new row's column-A cell shifted by the measured offsets.
      float top = topBase + offsetY;
      float left = leftBase + offsetX;

      // The shape is duplicated only when the target differs from its current position, so using
      // the original row adds no overlapping copy.
      if (topOld != top || leftOld != left)
      {
        // The duplicate is moved to the target; the named original stays where it was.
        object objNewRange = excel.Duplicate(objRangeOld);
        excel.SetTop(objNewRange, top);
        excel.SetLeft(objNewRange, left);
        ExcelWrapper.ReleaseComObject(objNewRange);
	  }
      ExcelWrapper.ReleaseComObject(objRangeOld);
      ExcelWrapper.ReleaseComObject(objShapes);
      ExcelWrapper.ReleaseComObject(objRangeBase2);
    }

    /// <summary>
    /// 指定した名前の図形を削除する
    /// </summary>
    /// <param name="name"></param>
    public void DeleteShape(string name)
    {
      object objShapes = excel.GetShapes(objSheet);
      object objRangeOld = excel.GetRangeByObjectName(objShapes, name);
      // The shape is found by name and deleted.
      excel.DeleteRange(objRangeOld);
      ExcelWrapper.ReleaseComObject(objRangeOld);
      ExcelWrapper.ReleaseComObject(objShapes);
    }


    /// <summary>
    /// 枠線を設定
    /// </summary>
    public void SetBorders(int rowStart, int colStart, int rowEnd, int colEnd, int xlLineStyle)
    {

      object objRangeStart = excel.GetCell(excel.GetCells(objSheet), rowStart, colStart);
      object objrangeEnd = excel.GetCell(excel.GetCells(objSheet), rowEnd, colEnd);
      object objRange = excel.GetRange(objSheet, objRangeStart, objrangeEnd);

      // The line style is one of the xl constants above, such as xlContinuous or xlDash, applied
      // to the rectangle from (rowStart, colStart) to (rowEnd, colEnd).
      excel.SetBorders(objSheet, objRange, xlLineStyle);

      ExcelWrapper.ReleaseComObject(objRange);
    }

    /// <summary>
    /// 値設定
    /// </summary>
    /// <param name="row">値設定用の行</param>
    /// <param name="column">値設定用の列</param>
    /// <param name="value">設定する値</param>
    public void exportSetValue(int row, int column, string value)
    {
            // When buffered, the method returns right after buffering, so the cell is not also
            // written directly; the value appears when the buffer is flushed.
            if (export != null)
            {
                export.SetValue(row, column, value);
                return;
            }
            excel.SetCellValue(objSheet, row, column, value);
    }
  }
}
