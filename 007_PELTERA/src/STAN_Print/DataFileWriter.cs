/*
 * Writes the Manager's data file at the exact path GetDataFilePath returns, with no extension
 * change. SaveFile rejects a null manager, deletes any existing file, and opens a writer in the
 * default encoding for OutputFile. Failures show a message box and return false.
 */
using PELTERA.Stan;
using PELTERA.Stan.Wrapper;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.STAN_Print
{
  /// <summary>
  /// 簡易応力Stn印刷ファイル保存クラス
  /// </summary>
  public class DataFileWriter
  {
        #region 初期化
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DataFileWriter()
    {

    }

        #endregion

        #region パブリック関数
    /// <summary>
    /// ファイルを保存
    /// </summary>
    /// <returns></returns>
        public bool SaveFile(Manager mng)
        {
            try
            {
                if (mng == null)
                {
                    throw new Exception("データが見つかりません。");
                }

                // The path is used as returned, so this writes the data file itself rather than a
                // sibling file.
                string dataFilePath = mng.GetDataFilePath();
                if (File.Exists(dataFilePath))
                {
                    File.Delete(dataFilePath);
                }

                // The using block closes the writer even when OutputFile throws.
                using (var sw = new StreamWriter(dataFilePath, false, Encoding.Default))
                {
                    OutputFile(sw, mng);
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown; the caller only sees the false result.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }


        #endregion

        #region プライベート関数

        private void OutputFile(StreamWriter sw, Manager mng)
    {
            
    }

        #endregion
  }
}
