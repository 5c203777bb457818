/*
 * Holds a wood result .lst file as a list of string lists, which the constructor creates empty so
 * rows can be added without a null check.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 断面検定結果(荷重ケース別木造集計用)(.lstファイル)に該当するクラスです。
    /// </summary>
    public class MR_LSTFile_Wood
    {
        /// <summary>
        /// データ保持用多次元配列
        /// </summary>
        public List<List<string>> CsvDatas { get; set; }
        public MR_LSTFile_Wood()
        {
            CsvDatas = new List<List<string>>();
        }
    }
}
