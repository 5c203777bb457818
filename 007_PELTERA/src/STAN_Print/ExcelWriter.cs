/*
 * Serves as the base for classes that open an Excel file hidden and later close it. openExcel
 * opens the path through the wrapper, and on failure shows a message, quits Excel and returns
 * false. closeExcelFile saves the workbook at nWBookIndex only when objWkBook has been set, which
 * this class never does itself. It then quits Excel, releases the COM objects and forces a garbage
 * collection.
 */
using PELTERA.Stan.Wrapper;
using System;

namespace PELTERA.STAN_Print
{
  /// <summary>
  /// Excelファイル出力
  /// </summary>
  public class ExcelWriter
  {
    #region 初期化
    protected string FilePath { get; set; }
    protected object objXls;
    protected object objWkBook;
    /// <summary>
    /// 対象シートのブックインデックス
    /// </summary>
    protected int nWBookIndex = 1;

    protected ExcelWrapper excel = new ExcelWrapper();
   

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="filePath"></param>
    public ExcelWriter(string filePath)
    {
      FilePath = filePath;
      
    }

    #endregion

    /// <summary>
    /// Excelを開く
    /// </summary>
    /// <returns></returns>
    protected bool openExcel()
    {
      return openExcel(FilePath);
    }

    /// <summary>
    /// Excelを開く
    /// </summary>
    /// <param name="strExcelPath"></param>
    /// <returns></returns>
    protected bool openExcel(string strExcelPath)
    {

      try
      {
        // Excelインスタンスを生成
        excel.Visible = false;
        // The application object is kept so closeExcelFile knows to quit Excel and release it.
        objXls = excel.XlsApplication;

        // ファイル開く
        excel.Open(strExcelPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

        
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show("Excelファイルのオープンに失敗しました。\n" + ex.Message);
        // Excel is shut down on failure, so a failed open leaves no hidden Excel running.
        excel.Quit();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Excelファイルを閉じる
    /// </summary>
    protected void closeExcelFile()
    {
      // objWkBook is never assigned in this class, so saving happens only if a subclass sets it.
      if (objWkBook != null)
      {
        // エクセルファイル保存
        excel.Save(nWBookIndex);

        // ワークブック解放
        ExcelWrapper.ReleaseComObject(objWkBook);
      }

      if (objXls != null)
      {
        // Excel.Apprication解放
        excel.Quit();
        ExcelWrapper.ReleaseComObject(objXls);
      }
      // Collecting right after the release lets the runtime finalize leftover COM wrappers so the
      // Excel process can exit.
      excel.Dispose();

      // ガベージコレクト
      GC.Collect();
    }


  }
}
