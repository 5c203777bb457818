/*
 * Reads the main PLM file for a base path into plmFile, with no burn-file step and no exception
 * handling, so an exception from ReadFile reaches the caller. A missing file or a null from
 * ReadFile sets errorMessage and returns false.
 */
using System;
using System.IO;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// Stan振り分け計算のPlmファイルの取込述語クラス
    /// </summary>
    public static class ConvertAnalysisBatch_ImportStanPlmFile
    {
        /// <summary>
        /// Plmファイルの取込実行メソッド
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="plmFile"></param>
        /// <param name="stanDataFilePath"></param>
        /// <returns></returns>
        public static bool Execute(ref string errorMessage, ref PLMFile plmFile, string stanDataFilePath)
        {
            string _FileName = stanDataFilePath + Common.PLM_EXT;

            if (!File.Exists(_FileName))
            {
                errorMessage = "ファイルが存在しません。 ファイルパス: " + stanDataFilePath;
                return false;
            }

            plmFile = MR_PLMFileManager.ReadFile(_FileName);

            if (plmFile == null)
            {
                errorMessage = "Stan検定結果ファイルの読み込みに失敗しました";
                return false;
            }

            return true;
            
        }
    }

}
