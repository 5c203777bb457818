/*
 * Reads a comma-separated result file into MR_PS_OUTFile, one MR_PS_OUTData per data line.
 * ReadFile checks that the path exists and then hands off to getMR_PS_OUTFile. That method keeps
 * every raw line, skips the header rows and maps each remaining line's columns by position onto
 * the record's fields. A line that fails to parse is reported and skipped, while a line with the
 * wrong column count aborts the read, so callers must handle a null result.
 */
namespace PELTERA.XSection
{
    using System;
    using System.IO;
    using System.Linq;

    static class MR_PS_OUTFileManager
    {
        /// <summary>
        /// Shows a message and returns null when the file is missing.
        /// </summary>
        static public MR_PS_OUTFile ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
                return null;
            }

            return getMR_PS_OUTFile(filePath);
        }

        static MR_PS_OUTFile getMR_PS_OUTFile(string filePath)
        {
            MR_PS_OUTFile mr_ps_outFile = new MR_PS_OUTFile();
            // Every line, header included, is kept in FileLines, read with the Common.SHIFT_JIS
            // encoding.
            mr_ps_outFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();


            // Converts zero-based row and column indices into the one-based numbers shown to the
            // user.
            Action<int, int> showErrorMsg = (i, j) =>
                UIUtil.ShowMessageBox(Common.M_PS_OUT_FILE_EXP + "の読み込みに失敗した行があります。この行はスキップします。{0}行目, {1}列目",
                i + 1,
                j + 1);

            // Data starts after HEADER_ROW_COUNT lines; Datas keeps file order, and repeated rows
            // are added as they come.
            for (int i = MR_PS_OUTFile.HEADER_ROW_COUNT; i < mr_ps_outFile.FileLines.Count; i++)
            {
                // j holds the index of the column being parsed and is reset for each line, so when
                // a parse throws, the catch can report the failing column.
                int j = 0;
                try
                {
                    var items = mr_ps_outFile.FileLines[i].Split(Common.COMMA_CHAR).Select(x => x.Trim()).ToList();

                    // An empty line splits into one empty item and is skipped without a message.
                    if (items.Count == 0 || (items.Count == 1 && items[0].Length == 0))
                        continue;

                    // A wrong column count is treated as a broken file: after the message the
                    // whole read returns null and rows already parsed are dropped, unlike a parse
                    // error, which skips only its line.
                    if (items.Count != MR_PS_OUTData.COLCOUNT)
                    {
                        UIUtil.ShowMessageBox("データの個数が{0}ではありません。データが間違っています 行番号: {1} データの個数:{2}", MR_PS_OUTData.COLCOUNT, i + 1, items.Count);
                        return null;
                    }

                    var mr_ps_outData = new MR_PS_OUTData();
                    // Columns are read strictly by position with ++j, so the order of these
                    // assignments must match the file's column order and COLCOUNT; a new field has
                    // to be inserted at its column's place.
                    mr_ps_outData.CalculationCaseNo =int.Parse(items[j]);
                    mr_ps_outData.部材番号          =int.Parse(items[++j]);
                    mr_ps_outData.部材種別          = Util.EnumParseFromStr<CrossSectionElementType>(items[++j]);
                    mr_ps_outData.要素種別          = Util.EnumParseFromStr<MemberTrussType>(items[++j]);
                    // 断面ID is kept as the trimmed text, not parsed.
                    mr_ps_outData.断面ID            = items[++j];
                    mr_ps_outData.断面位置          = Util.EnumParseFromStr<SectionPositionType>(items[++j]);
                    mr_ps_outData.荷重種別          = Util.EnumParseFromStr<LoadCaseType>(items[++j]);
                    mr_ps_outData.断面形状          = Util.EnumParseFromStr<dat_SectionProportionType>(items[++j]);
                    mr_ps_outData.検定方向          = Util.EnumParseFromStr<VerificationAngleType>(items[++j]);
                    mr_ps_outData.C                 = Util.ParseDoubleOrDefault(items[++j], 0.0);
                    mr_ps_outData.Iw                = Util.ParseDoubleOrDefault(items[++j], 0.0);
                    mr_ps_outData.J                 = Util.ParseDoubleOrDefault(items[++j], 0.0);
                    // LK uses double.Parse, so a blank or non-numeric LK throws and skips the
                    // line, as a bad case or member number does; the other numeric columns go
                    // through Util helpers instead.
                    mr_ps_outData.LK                = double.Parse (items[++j]);
                    mr_ps_outData.MX                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.MY                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.N                 = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.QX                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.QY                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fbX               = Util.ParseDoubleOrZero   (items[++j]);                 
                    mr_ps_outData.fbY               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fbLX              = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fbLY              = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fbSX              = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fbSY              = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fbNu              = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fc                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fcL               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fcS               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fs                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fsL               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.fsS               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.ft                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.ftL               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.ftS               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.pLambdaB          = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.strongFb          = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.Λ                 = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.αb                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.αc                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.αcb               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.αcbs              = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.αs                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.lambdaB           = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.ν                 = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.σbX               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.σbY               = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.σc                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.τX                = Util.ParseDoubleOrZero   (items[++j]);
                    mr_ps_outData.τY                = Util.ParseDoubleOrZero   (items[++j]);

                    mr_ps_outFile.Datas.Add(mr_ps_outData);
                }
                catch
                {
                    // Any exception skips the line after reporting it. For example, a bad value in
                    // LK, the thirteenth column, leaves j at 12, and the message says column 13.
                    showErrorMsg(i, j);
                }
            }
            return mr_ps_outFile;
        }
    }
}
