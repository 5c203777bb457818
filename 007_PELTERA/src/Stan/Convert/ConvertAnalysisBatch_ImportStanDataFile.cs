/*
 * Builds a StanModel from the file at the base path plus the DAT extension: Run creates a model,
 * gives it to the v11 reader, then replaces model with what the reader returns.
 */
using System;
using System.IO;
using PELTERA.Stan.Convert;

namespace PELTERA.Stan.Convert
{
    public class ConvertAnalysisBatch_ImportStanDataFile
    {
        public bool Run(ref string errorMessage, ref StanModel model, string stanDataFilePath)
        {
            bool _rtn = false;
            try
            {
                string _FileName = stanDataFilePath + Common.DAT_EXT;

                if (!System.IO.File.Exists(_FileName))
                {
                    errorMessage = "ファイルが存在しません。 " + stanDataFilePath;
                    return false;
                }

                model = new StanModel();
                StanDataFileReader_v11 _fileReader = new StanDataFileReader_v11(model);
                model = _fileReader.ReadFile(_FileName);

                // errorMessage never reaches the reader, so this test sees only what the caller
                // passed in; a non-empty value on entry makes Run return false even after a good
                // read.
                if (errorMessage.Length > 0)
                {
                    _rtn = false;
                }
                else
                {
                    _rtn = true;
                }
            }
            catch (Exception ex)
            {
                errorMessage = errorMessage + ex.ToString();
                _rtn = false;
            }
            return _rtn;
        }
    }
}
