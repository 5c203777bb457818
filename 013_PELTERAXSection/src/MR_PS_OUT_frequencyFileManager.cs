/*
 * Reads the frequency result file into MR_PS_OUT_frequencyFile by the same steps as the other
 * result reader. It checks that the file exists, keeps every line, skips HEADER_ROW_COUNT header
 * lines, splits and trims each line on commas and maps the columns by position. A line with a bad
 * value is reported and skipped, and a wrong column count makes the whole read return null.
 */
namespace PELTERA.XSection
{
    using System;
    using System.IO;
    using System.Linq;
    static class MR_PS_OUT_frequencyFileManager
    {
        static public MR_PS_OUT_frequencyFile ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
                return null;
            }

            // Both a missing file and a wrong column count give the caller null.
            return getMR_W_PS_OUTFile(filePath);
        }

        static MR_PS_OUT_frequencyFile getMR_W_PS_OUTFile(string filePath)
        {
            MR_PS_OUT_frequencyFile mr_ps_out_frequencyFile = new MR_PS_OUT_frequencyFile();
            mr_ps_out_frequencyFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();

            Action<int, int> showErrorMsg = (i, j) =>
                UIUtil.ShowMessageBox(Common.M_W_PS_OUT_FILE_EXP + "の読み込みに失敗した行があります。この行はスキップします。{0}行目, {1}列目",
                i + 1,
                j + 1);

            // Rows are appended in file order, with no check for repeated keys.
            for (int i = MR_PS_OUT_frequencyFile.HEADER_ROW_COUNT; i < mr_ps_out_frequencyFile.FileLines.Count; i++)
            {
                int j = 0;
                try
                {
                    var items = mr_ps_out_frequencyFile.FileLines[i].Split(Common.COMMA_CHAR).Select(x => x.Trim()).ToList();

                    // An empty line splits into one empty item and is skipped without a message.
                    if (items.Count == 0 || (items.Count == 1 && items[0].Length == 0))
                        continue;

                    if (items.Count != MR_PS_OUT_frequencyData.COLCOUNT)
                    {
                        UIUtil.ShowMessageBox("データの個数が{0}ではありません。データが間違っています 行番号: {1} データの個数:{2}", MR_PS_OUT_frequencyData.COLCOUNT, i + 1, items.Count);
                        // Returning here drops any rows already parsed, not just this line.
                        return null;
                    }

                    var data = new MR_PS_OUT_frequencyData();

                    // Strict parsers dominate this record: int.Parse, double.Parse and bool.Parse
                    // throw on blank or malformed text, so any such column skips the whole line,
                    // and only F goes through ParseDoubleOrZero. The assignment order must match
                    // the file's column order.
                    data.CrossSectionCaseNo             = int.Parse(items[j]);
                    data.CalculationCaseNo              = int.Parse(items[++j]);
                    data.MemberNo                       = int.Parse(items[++j]);
                    data.CrossSectionElement                = Util.EnumParseFromStr<CrossSectionElementType>        (items[++j]);
                    data.MemberTruss                    = Util.EnumParseFromStr<MemberTrussType>        (items[++j]);
                    data.SectionID                      = items[++j];
                    data.MaterialNo                     = int.Parse(items[++j]);
                    data.LoadCase                       = Util.EnumParseFromStr<LoadCaseType>           (items[++j]);
                    data.VerificationAngle              = Util.EnumParseFromStr<VerificationAngleType>  (items[++j]);
                    // The rewrite-proportion column is parsed by MR_W_loadcase_edgeFileManager's
                    // helper rather than by a rule in this class.
                    data.IsRewriteProportion            = MR_W_loadcase_edgeFileManager.GetIsRewriteProportionType(items[++j]);
                    // bool.Parse accepts "True" or "False" in any letter case, with surrounding
                    // spaces.
                    data.IsConsiderFrequencyReduceRatio = bool.Parse(items[++j]);
                    data.ReduceFactor_I                 = double.Parse(items[++j]);
                    data.IsSingleElement                = bool.Parse (items[++j]);
                    data.SingleElementNo                = Util.ParseIntOrNull(items[++j]);
                    data.ReferenceSettingNo             = Util.ParseIntOrNull(items[++j]);
                    data.B                              = double.Parse(items[++j]);
                    data.D                              = double.Parse(items[++j]);
                    data.FrequencyLimitValue             = double.Parse(items[++j]);
                    data.E                              = double.Parse(items[++j]);
                    data.F                              = Util.ParseDoubleOrZero(items[++j]);
                    data.G                              = double.Parse(items[++j]);
                    data.I                              = double.Parse(items[++j]);
                    data.L                              = double.Parse(items[++j]);
                    data.QL                             = double.Parse(items[++j]);
                    data.QR                             = double.Parse(items[++j]);
                    data.T                              = double.Parse(items[++j]);
                    data.W                              = double.Parse(items[++j]);
                    mr_ps_out_frequencyFile.Datas.Add(data);
                }
                catch
                {
                    // The message's row and column are one-based. For example, a bad B value, the
                    // sixteenth column, leaves j at 15, and the message reports column 16.
                    showErrorMsg(i, j);
                }
            }
            return mr_ps_out_frequencyFile;
        }
    }
}
