/*
 * Loads Stan check results from the base path plus the PLM extension into plmFile, then adds data
 * from a burn file if one sits beside it. The main read must succeed first: a missing file or a
 * null from ReadFile sets errorMessage and returns false before setBurnPlmData runs, and that
 * method then fills the same plmFile by reference.
 */
using System;
using System.IO;

namespace PELTERA.Stan.Convert
{
    public class ConvertAnalysisBatch_ImportStanAllPlmFile
    {
        public bool setPlmData(ref string errorMessage, string stanDataFilePath, ref PLMFile plmFile)
        {
            try
            {

                string _FileName = stanDataFilePath + Common.PLM_EXT;
                if (!System.IO.File.Exists(_FileName))
                {
                    errorMessage = "ファイルが存在しません。 " + stanDataFilePath;
                    return false;
                }

                // On null the caller's plmFile is left null too, since it is passed by reference.
                plmFile = MR_PLMFileManager.ReadFile(_FileName);

                if (plmFile == null)
                {
                    errorMessage = "Stan検定結果ファイルの読み込みに失敗しました";
                    return false;
                }

                setBurnPlmData(ref errorMessage, ref plmFile, stanDataFilePath);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool setBurnPlmData(ref string errorMessage, ref PLMFile plmFile, string stanDataFilePath)
        {
            bool _rtn = false;
            try
            {
                string _FileName = stanDataFilePath + "_burn" + Common.PLM_EXT;

                if (!System.IO.File.Exists(_FileName))
                {
                    // A missing burn file is not an error; plmFile keeps only the main file's
                    // data.
                    return true;
                }

                if (!MR_PLMFileManager.Read_BurnFile(_FileName, ref plmFile)) 
                {
                    errorMessage = "Stan検定結果ファイルの読み込みに失敗しました";
                    return false;
                }

                _rtn = true;

            }
            catch (Exception)
            {
                _rtn = false;
            }
            return _rtn;
        }


    }
}
