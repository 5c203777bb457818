namespace PELTERA.XSection
{
    using System;
    using System.IO;
    using System.Linq;
    static class MR_PS_OUT_flexureFileManager
    {
        /// <summary>
        /// Shows a message and returns null when the file is absent.
        /// </summary>
        static public MR_PS_OUT_flexureFile ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
                return null;
            }

            return getMR_W_PS_OUTFile(filePath);
        }

        static MR_PS_OUT_flexureFile getMR_W_PS_OUTFile(string filePath)
        {
            MR_PS_OUT_flexureFile mr_ps_out_flexureFile = new MR_PS_OUT_flexureFile();
            mr_ps_out_flexureFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();

            // The message uses the one-based row and column of the field that failed.
            Action<int, int> showErrorMsg = (i, j) =>
                UIUtil.ShowMessageBox(Common.M_W_PS_OUT_FILE_EXP + "の読み込みに失敗した行があります。この行はスキップします。{0}行目, {1}列目",
                i + 1,
                j + 1);

            // Data starts after a fixed number of header rows.
            for (int i = MR_PS_OUT_flexureFile.HEADER_ROW_COUNT; i < mr_ps_out_flexureFile.FileLines.Count; i++)
            {
                int j = 0;
                try
                {
                    var items = mr_ps_out_flexureFile.FileLines[i].Split(Common.COMMA_CHAR).Select(x => x.Trim()).ToList();

                    if (items.Count == 0 || (items.Count == 1 && items[0].Length == 0))
                        continue;

                    // A wrong column count aborts the whole file with null; a bad value inside a
                    // row only skips that row.
                    if (items.Count != MR_PS_OUT_flexureData.COLCOUNT)
                    {
                        UIUtil.ShowMessageBox("データの個数が{0}ではありません。データが間違っています 行番号: {1} データの個数:{2}", MR_PS_OUT_flexureData.COLCOUNT, i + 1, items.Count);
                        return null;
                    }

                    var data = new MR_PS_OUT_flexureData();

                    // The field order must match the file's columns; j moves one column per field,
                    // so an inserted field shifts every later one.
                    data.CrossSectionCaseNo        = int.Parse(                                           items[j]);
                    data.CalculationCaseNo         = int.Parse(                                         items[++j]);
                    data.LoadCase                  = Util.EnumParseFromStr<LoadCaseType              >( items[++j]);
                    data.AllowableStress           = Util.EnumParseFromStr<AllowableStressType       >(items[++j]);
                    data.MemberNo                  = int.Parse(                                         items[++j]);
                    // Most numeric fields use double.Parse, so an empty or non-numeric cell drops
                    // the whole row.
                    data.FlexureReduceLimitValue    = double.Parse(                                       items[++j]);
                    data.FlexureLimitRatio_Floor   = double.Parse(                                       items[++j]);
                    data.FlexureLimitRatio_Roof    = double.Parse(                                       items[++j]);
                    data.FlexureEnlargeFactor      = double.Parse(                                       items[++j]);
                    data.SectionID                 = items[++j];
                    data.MaterialNo                = int.Parse(                                         items[++j]);
                    data.VerificationAngle         = Util.EnumParseFromStr<VerificationAngleType     >( items[++j]);
                    data.IsRewriteProportion       = MR_W_loadcase_edgeFileManager.GetIsRewriteProportionType(items[++j]);
                    data.B                         = double.Parse(                                       items[++j]);
                    data.D                         = double.Parse(                                       items[++j]);
                    data.ReduceFactor_I            = double.Parse(                                       items[++j]);
                    // bool.Parse accepts only "True" or "False", in any case, with the cell
                    // already trimmed.
                    data.IsConsiderFlexureReduceRatio= bool.Parse(                                         items[++j]);
                    data.Site                      = Util.EnumParseFromStr<SiteType                  >( items[++j]);
                    data.IsSingleElement           = bool.Parse(                                         items[++j]);
                    // These two may be blank and are read as null.
                    data.SingleElementNo           = Util.ParseIntOrNull(                                items[++j]);
                    data.ReferenceSettingNo        = Util.ParseIntOrNull(                                items[++j]);
                    data.E                         = double.Parse(                                       items[++j]);
                    data.I                         = double.Parse(                                       items[++j]);
                    data.L                         = double.Parse(                                       items[++j]);
                    data.ML                        = double.Parse(                                       items[++j]);
                    data.MLR                       = double.Parse(                                       items[++j]);
                    data.MO                        = double.Parse(                                       items[++j]);
                    data.MR                        = double.Parse(                                       items[++j]);
                    data.QLR                       = double.Parse(                                       items[++j]);
                    data.W                         = double.Parse(                                       items[++j]);
                    data.δ                        = double.Parse(                                       items[++j]);
                    mr_ps_out_flexureFile.Datas.Add(data);
                }
                catch
                {
                    showErrorMsg(i, j);
                }
            }
            return mr_ps_out_flexureFile;
        }
    }

   
}
