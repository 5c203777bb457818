/*
 * Reads the PLT file for a base path and copies its contents into result through
 * SetNrResultPltFile, which also uses the StanModel built from the data file. Run returns false
 * for a missing file, for any exception, or when Exec reports a count above zero.
 */
using System;
using System.IO;

namespace PELTERA.Stan.Convert
{

    /// <summary>
    /// Stan振り分け計算のPltファイルの取込実行クラス
    /// </summary>
    public class ConvertAnalysisBatch_ImportStanPltFile
    {

        public bool Run(ref string errorMessage, ref NrResult result, string stanDataFilePath , StanModel model)
        {
  
            bool _rtn = false;
            try
            {

 
                PltFile pltFile = new PltFile();

                string _FileName = stanDataFilePath + Common.PLT_EXT;

                if (!System.IO.File.Exists(_FileName))
                {
                    errorMessage = "ファイルが存在しません。 " + stanDataFilePath;
                    return false;
                }

                PltFileReader _fileReader = new PltFileReader(pltFile);
                // ReadFile's return replaces the PltFile passed to the reader's constructor.
                pltFile = _fileReader.ReadFile(_FileName);
                _rtn = true;

                SetNrResultPltFile _setter = new SetNrResultPltFile(pltFile, model);
                if(_setter.Exec(ref errorMessage, ref result) > 0)
                {
                    _rtn = false;
                }

            }
            catch (Exception)
            {
                _rtn = false;
            }
            return _rtn;
        }
    }
}
