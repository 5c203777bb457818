/*
 * Converts between a comma-separated, Shift_JIS text file and an in-memory MR_inputFile model of
 * steel and wood section-check input. Reading walks the lines in order. A line with a single field
 * that matches a command name selects the current section, and each multi-field line is handed to
 * getDatFile_nest, which parses it into that section's object or list. Some wood and
 * single-element rows have layouts that depend on the version parsed earlier in the same file.
 * WriteFile rebuilds every line from the model in a fixed section order that the reader can
 * consume. MakeMR_inputFile chains a header rename, a read, a filter and a write to derive such a
 * file from a .dat file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    /// <summary>
    /// Has no state of its own beyond the two version constants; every parsing step writes into the
    /// MR_inputFile that is passed down the call chain and returned back up.
    /// </summary>
    public static class MR_inputFileManager
    {
        /// <summary>
        /// The reader compares the parsed file version against these two values to choose between
        /// the older and the newer field layout for wood, single-element and analysis-case rows.
        /// </summary>
        public static readonly MR_VersionNo VERSION_115 = new MR_VersionNo(11, 5, 0, 0);
        public static readonly MR_VersionNo VERSION_116 = new MR_VersionNo(11, 6, 0, 0);

        /// <summary>
        /// Returns null after showing a message when the path does not exist; otherwise returns the
        /// result of getDatFile, which is also null if any line fails to parse.
        /// </summary>
        public static MR_inputFile ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
                return null;
            }

            return getDatFile(filePath);
        }
        /// <summary>
        /// Each element becomes its ToString text, joined with Common.COMMASPACE; a null becomes an
        /// empty field, so a nullable with no value (for example Case2 == null) leaves an empty
        /// slot between two separators. Enums passed without a cast are written by name, not by
        /// number.
        /// </summary>
        private static string Join(string sep, params object[] objects) => string.Join(Common.COMMASPACE, objects.Select(o => o == null ? "" : o));

        /// <summary>
        /// Regenerates the whole file from the model. Headers are written as single-field lines and
        /// data rows in the same field order that getDatFile_nest reads them, so a written file can
        /// be read back. The written lines also stay in FileLines.
        /// </summary>
        public static void WriteFile(string filePath, MR_inputFile mr_inputFile)
        {
            // Any lines loaded by getDatFile are discarded here, so the output depends only on the
            // model's current fields.
            mr_inputFile.FileLines.Clear();

            // バージョン
            var MR_VersionNo = new MR_VersionNo();
            // The version row comes from a newly constructed MR_VersionNo, not from
            // mr_inputFile.MR_VersionNo. The row must have exactly two fields, a name and a dotted
            // version string, to pass the reader's Version checks.
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.Version.GetStr());
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_VersionNo.Name, MR_VersionNo.ToVersionStr()));

            // MR_Control
            var MR_Control = mr_inputFile.MR_Control;
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Control.GetStr());
            // The six MR_Control rows written here match cases 1 through 6 of the reader's
            // multiLineCount switch, in that order; adding or reordering a row shifts every later
            // row to the wrong case. Enums are cast to int because the reader uses
            // EnumParseFromIntStr.
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, (int)MR_Control.AnalysisCaseSetType, MR_Control.Case1, MR_Control.Case2, MR_Control.Case3, MR_Control.Case4, MR_Control.Case5));
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, (int)MR_Control.CalcType, (int)MR_Control.長期荷重時端部応力採用位置, (int)MR_Control.水平荷重時端部応力採用位置, MR_Control.OutputTopSectionElem, MR_Control.Prop11));
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Control.Prop12, MR_Control.Prop13, MR_Control.Prop14, MR_Control.Prop15, MR_Control.Prop16));
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Control.Prop17, MR_Control.Prop18, MR_Control.Prop19, MR_Control.Prop20, MR_Control.Prop21, MR_Control.Prop22));
            // The fifth row has nine fields: the beam web, bolt-hole and web-loss options plus
            // bolt diameter, reduction ratio, stiffener type and spacing.
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, (int)MR_Control.S梁_ウェブ曲げ耐力の考慮, MR_Control.Prop24, (int)MR_Control.S梁_ボルト穴欠損考慮, (int)MR_Control.S梁_ウェブ欠損考慮, MR_Control.S梁_ボルト径, MR_Control.S梁_ウェブ低減率, (int)MR_Control.S梁_横補剛種別, MR_Control.S梁_横補剛間隔の最大, MR_Control.Prop31));
            // The sixth row ends with the two flange widths as fields 8 and 9 (0-based), giving 10
            // fields, which is the count the reader's case 6 checks before it reads them back.
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, (int)MR_Control.S柱_ウェブ曲げ耐力の考慮, MR_Control.Prop33, (int)MR_Control.S柱_ボルト穴欠損考慮, (int)MR_Control.S柱_ウェブ欠損考慮, MR_Control.S柱_ボルト径, MR_Control.S柱_ウェブ低減率, MR_Control.S柱_X軸回り用座屈長倍率, MR_Control.S柱_Y軸回り用座屈長倍率, MR_Control.S梁_ボルト本数判定用フランジ幅, MR_Control.S柱_ボルト本数判定用フランジ幅));

            // MR_Material
            var MR_Material = mr_inputFile.MR_Material;
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Material.GetStr());
            // One row of 16 fields; the four steel-type enums are written as integers and read
            // back with SteelType.Noset as the fallback.
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Material.Prop1, MR_Material.Prop2, MR_Material.Prop3, MR_Material.Prop4, MR_Material.Prop5, MR_Material.Prop6, MR_Material.Prop7, MR_Material.Prop8, MR_Material.Prop9, MR_Material.Prop10, MR_Material.Prop11, (int)MR_Material.梁フランジ鋼材種別, (int)MR_Material.梁ウェブ鋼材種別, (int)MR_Material.柱フランジ鋼材種別, (int)MR_Material.柱ウェブ鋼材種別, MR_Material.Prop16));

            // MR_Sections
            for (var i = 0; i < mr_inputFile.MR_Sections.Count; i++)
            {
                var MR_Section = mr_inputFile.MR_Sections[i];
                // The MR_Section header is written only with the first section, so an empty
                // section list produces neither a header nor rows, unlike the later sections,
                // whose headers are written even when their lists are empty.
                if (i == 0)
                    mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Section.GetStr());

                // 昔の断面特性：フランジ鋼材種別、ウェブ鋼材種別、断面形状、TensionElement に空白があった場合に
                // エラーが起こらないように、空白項目は既定値を入力しておく
                var フランジ鋼材種別 = Common.EMPTY;
                var ウェブ鋼材種別 = Common.EMPTY;
                var 断面形状 = Common.EMPTY;
                var TensionElement = Common.EMPTY;
                int num;
                // Each nullable enum is turned into its integer text only when it has a value;
                // otherwise the empty default stays, so the field is empty rather than missing and
                // column positions are kept.
                if (MR_Section.フランジ鋼材種別 != null) { num = (int)MR_Section.フランジ鋼材種別; フランジ鋼材種別 = num.ToString(); }
                if (MR_Section.ウェブ鋼材種別 != null) { num = (int)MR_Section.ウェブ鋼材種別; ウェブ鋼材種別 = num.ToString(); }
                if (MR_Section.断面形状 != null) { num = (int)MR_Section.断面形状; 断面形状 = num.ToString(); }
                if (MR_Section.TensionElement != null) { num = (int)MR_Section.TensionElement; TensionElement = num.ToString(); }

                // Writes exactly 50 fields in reader order. Nullable numbers go through
                // ToStrOrEmpty, and the four pre-converted enum strings fill their fixed slots
                // (20–22 and 45, counting from 1).
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Section.断面ID, (int)MR_Section.部材種別, MR_Section.Prop3, MR_Section.Prop4.ToStrOrEmpty(), MR_Section.Prop5.ToStrOrEmpty(), MR_Section.Prop6.ToStrOrEmpty(),
                    MR_Section.Prop7.ToStrOrEmpty(), MR_Section.Prop8, MR_Section.Prop9.ToStrOrEmpty(), MR_Section.Prop10.ToStrOrEmpty(), MR_Section.Prop11.ToStrOrEmpty(), MR_Section.Prop12,
                    MR_Section.Prop13.ToStrOrEmpty(), MR_Section.Prop14.ToStrOrEmpty(), MR_Section.Prop15.ToStrOrEmpty(), MR_Section.Prop16.ToStrOrEmpty(), MR_Section.Prop17, MR_Section.Prop18.ToStrOrEmpty(),
                    MR_Section.Prop19.ToStrOrEmpty(), フランジ鋼材種別, ウェブ鋼材種別, 断面形状, MR_Section.HX.ToStrOrEmpty(), MR_Section.BX.ToStrOrEmpty(),
                    MR_Section.TwX.ToStrOrEmpty(), MR_Section.TfX.ToStrOrEmpty(), MR_Section.RX.ToStrOrEmpty(), MR_Section.Prop28.ToStrOrEmpty(), MR_Section.Prop29.ToStrOrEmpty(), MR_Section.Prop30,
                    MR_Section.Prop31.ToStrOrEmpty(), MR_Section.Prop32.ToStrOrEmpty(), MR_Section.Prop33.ToStrOrEmpty(), MR_Section.Prop34.ToStrOrEmpty(), MR_Section.Prop35.ToStrOrEmpty(), MR_Section.Prop36.ToStrOrEmpty(),
                    MR_Section.Prop37.ToStrOrEmpty(), MR_Section.直接入力_A.ToStrOrEmpty(), MR_Section.直接入力_ZX.ToStrOrEmpty(), MR_Section.直接入力_ZY.ToStrOrEmpty(), MR_Section.直接入力_AsX.ToStrOrEmpty(), MR_Section.直接入力_AsY.ToStrOrEmpty(), MR_Section.直接入力_iX.ToStrOrEmpty(), MR_Section.直接入力_iY.ToStrOrEmpty(),
                    TensionElement, MR_Section.Prop46.ToStrOrEmpty(), MR_Section.Prop47.ToStrOrEmpty(), MR_Section.Prop48.ToStrOrEmpty(), MR_Section.Prop49.ToStrOrEmpty(), MR_Section.Prop50.ToStrOrEmpty()));
            }

            // MR_AnalysisCase
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_AnalysisCase.GetStr());
            // Each analysis case is one three-field row: section case number, calculation case
            // number and the case type as an integer.
            for (var i = 0; i < mr_inputFile.MR_AnalysisCases.Count; i++)
            {
                var MR_AnalysisCase = mr_inputFile.MR_AnalysisCases[i];
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_AnalysisCase.CrossSectionCaseNo, MR_AnalysisCase.CalculationCaseNo, (int)MR_AnalysisCase.AnalysisCaseType));
            }

            // MR_AnalysisCase_Wood
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_AnalysisCase_Wood.GetStr());
            for (var i = 0; i < mr_inputFile.MR_AnalysisCases_Wood.Count; i++)
            {
                var MR_AnalysisCase_Wood = mr_inputFile.MR_AnalysisCases_Wood[i];
                // Booleans are written as 0 or 1 by Convert.ToInt32, which is what
                // BoolParseFromIntStr reads back; the result is six fields, the count the reader
                // requires for version 11.6.
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_AnalysisCase_Wood.CrossSectionCaseNo, (int)MR_AnalysisCase_Wood.SnowStressAdoption,
                    System.Convert.ToInt32(MR_AnalysisCase_Wood.EnableAllowableStressVerification),
                    System.Convert.ToInt32(MR_AnalysisCase_Wood.EnableFlexureVerification),
                    System.Convert.ToInt32(MR_AnalysisCase_Wood.EnableFrequencyVerification),
                    System.Convert.ToInt32(MR_AnalysisCase_Wood.EnableBurnMarginVerification)));
            }

            // MR_Control_Wood
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Control_Wood.GetStr());
            var MR_Control_Wood = mr_inputFile.MR_Control_Wood;
            // Writes 16 fields, matching the 16 values the reader parses for version 11.6.
            mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Control_Wood.OutputTopSectionElem, MR_Control_Wood.BurnMarginX, MR_Control_Wood.BurnMarginY, MR_Control_Wood.IsConsiderFlexureReduceRatio, MR_Control_Wood.IsConsiderFrequencyReduceRatio, MR_Control_Wood.FlexureReduceLimitValue,
                MR_Control_Wood.FlexureLimitRatio_Floor_Long, MR_Control_Wood.FlexureLimitRatio_Floor_SnowShort, MR_Control_Wood.FlexureLimitRatio_Floor_SnowLong,
                MR_Control_Wood.FlexureLimitRatio_Roof_Long, MR_Control_Wood.FlexureLimitRatio_Roof_SnowShort, MR_Control_Wood.FlexureLimitRatio_Roof_SnowLong,
                MR_Control_Wood.IsConsiderLateralBuckling, MR_Control_Wood.FlexureEnlargeNomalFactor, MR_Control_Wood.FlexureEnlargeSnowFactor, MR_Control_Wood.FrequencyLimitValue));

            // MR_Sections_Wood
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Section_Wood.GetStr());
            for (var i = 0; i < mr_inputFile.MR_Sections_Wood.Count; i++)
            {
                var MR_Section_Wood = mr_inputFile.MR_Sections_Wood[i];
                // The element type, proportion flag and Site enums are passed as objects, so Join
                // writes their names, and the reader parses them with EnumParseFromStr, which
                // takes names. The row has 14 fields, the 11.6 count.
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Section_Wood.断面記号, MR_Section_Wood.部材種別, MR_Section_Wood.IsRewriteProportion,
                    MR_Section_Wood.B, MR_Section_Wood.D, MR_Section_Wood.ScaleEffectFactor, MR_Section_Wood.SystemFactor, MR_Section_Wood.MoistureContentEffectFactor,
                    MR_Section_Wood.ReduceFactor_A, MR_Section_Wood.ReduceFactor_I, MR_Section_Wood.ReduceFactor_Z, MR_Section_Wood.BurnMargin_X, MR_Section_Wood.BurnMargin_Y,
                    MR_Section_Wood.Site));
            }

            // MR_Material_Wood
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Material_Wood.GetStr());
            // Six fields per material, including Eyy, which is the 11.6 layout.
            for (var i = 0; i < mr_inputFile.MR_Material_Wood.Count; i++)
            {
                var MR_Material_Wood = mr_inputFile.MR_Material_Wood[i];
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Material_Wood.材料番号, MR_Material_Wood.Fc, MR_Material_Wood.Ft, MR_Material_Wood.Fb, MR_Material_Wood.Fs, MR_Material_Wood.Eyy));
            }

            // MR_SingleElements

            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_SingleElement.GetStr());
            for (var i = 0; i < mr_inputFile.MR_SingleElements.Count; i++)
            {
                var mr_singleElement = mr_inputFile.MR_SingleElements[i];
                // A null member list is treated like an empty one, and such entries are left out
                // of the file entirely.
                var createCount = (mr_singleElement.部材番号list == null) ? 0 : mr_singleElement.部材番号list.Count;
                if (createCount == 0)
                    // 部材配列需要データが無い場合は登録しない
                    continue;

                // 固定長でデータを作成する
                // 単一部材需要番号, 部材番号，部材番号，部材番号，部材番号，部材番号，部材番号，部材番号，部材番号，部材番号，
                var 部材番号_joinStr = string.Join(Common.COMMASPACE, Enumerable.Range(0, 10).Select(index => (index < mr_singleElement.部材番号list.Count) ? (mr_singleElement.部材番号list[index].HasValue ? mr_singleElement.部材番号list[index].ToString() : "") : ""));

                // The member numbers are pre-joined into one string padded or cut to exactly 10
                // slots, so the row always has 12 fields. For example, number 3 with list [5,
                // null, 7] and reference 2 gives "3, 5, , 7, , , , , , , , 2". A list longer than
                // 10 loses its extra entries.
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, mr_singleElement.SingleElementNumber, 部材番号_joinStr, mr_singleElement.ReferenceSettingNum));
            }

            // MR_Members_Wood
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Member_Wood.GetStr());
            for (var i = 0; i < mr_inputFile.MR_Members_Wood.Count; i++)
            {
                var MR_Member_Wood = mr_inputFile.MR_Members_Wood[i];
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Member_Wood.MemberNumber,
                    MR_Member_Wood.ScaleEffectFactor, MR_Member_Wood.SystemFactor,
                    MR_Member_Wood.MoistureContentEffectFactor, MR_Member_Wood.ReduceFactor_A,
                    MR_Member_Wood.ReduceFactor_I, MR_Member_Wood.ReduceFactor_Z,
                    MR_Member_Wood.BurnMargin_X, MR_Member_Wood.BurnMargin_Y,
                    MR_Member_Wood.BucklingLengthMagnification_X, MR_Member_Wood.BucklingLengthMagnification_Y,
                    MR_Member_Wood.LateralBucklingLength_X, MR_Member_Wood.LateralBucklingLength_Y,
                    MR_Member_Wood.ValidLateralBucklingLengthFactor_X, MR_Member_Wood.ValidLateralBucklingLengthFactor_Y,
                    MR_Member_Wood.Site));
            }

            // MR_Trusses_Wood
            mr_inputFile.FileLines.Add(MR_inputFile.CommandType.MR_Truss_Wood.GetStr());
            for (var i = 0; i < mr_inputFile.MR_Trusses_Wood.Count; i++)
            {
                var MR_Truss_Wood = mr_inputFile.MR_Trusses_Wood[i];
                mr_inputFile.FileLines.Add(Join(Common.COMMASPACE, MR_Truss_Wood.TrussNumber,
                    MR_Truss_Wood.SystemFactor,
                    MR_Truss_Wood.MoistureContentEffectFactor, MR_Truss_Wood.ReduceFactor_A,
                    MR_Truss_Wood.BurnMargin_X, MR_Truss_Wood.BurnMargin_Y,
                    MR_Truss_Wood.BucklingLengthMagnification_X, MR_Truss_Wood.BucklingLengthMagnification_Y));
            }

            // Lines are written in Shift_JIS, the same encoding getDatFile reads with.
            File.WriteAllLines(filePath, mr_inputFile.FileLines, Common.SHIFT_JIS);
        }

        /// <summary>
        /// Parses by line with a small state machine. commandType remembers the last recognised
        /// header and applies to every following data line until another single-field line appears.
        /// FileLines keeps the raw text of the file.
        /// </summary>
        private static MR_inputFile getDatFile(string filePath)
        {
            var mr_inputFile = new MR_inputFile();
            mr_inputFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();

            // multiLineCount counts the data rows seen under the current header; only the
            // MR_Control case uses it, to tell its six rows apart.
            var commandType = MR_inputFile.CommandType.NOSET;
            var multiLineCount = 0;

            for (var lineIndex = 0; lineIndex < mr_inputFile.FileLines.Count; lineIndex++)
            {
                var line = mr_inputFile.FileLines[lineIndex];
                // Fields are trimmed, so " 11 " parses as 11. A blank line splits into one empty
                // field and is therefore handled as a single-field line below.
                List<string> lineArr = line.Split(Common.COMMA_CHAR).Select(x => x.Trim()).ToList();
                if (lineArr.Count == 0)
                    continue;

                // Any line with one field is treated as a header. If the text is not a known
                // command name, for example a blank line, commandType becomes NOSET and the
                // following data lines are ignored until the next valid header.
                if (lineArr.Count == 1)
                {
                    //コマンドを表す文字列は一個なので、何らかの動作を表すコマンド有
                    //コマンド一致判定
                    var commandIndex = Array.IndexOf(MR_inputFile.COMMAND_TYPE_STR, lineArr[0]);
                    if (commandIndex != -1)
                    {
                        // The index into COMMAND_TYPE_STR is cast straight to CommandType, so that
                        // array must list names in the same order as the enum values.
                        commandType = (MR_inputFile.CommandType)commandIndex;
                        multiLineCount = 0;
                    }
                    else
                    {
                        commandType = MR_inputFile.CommandType.NOSET;
                    }
                    continue;
                }

                //nest型データの解析
                mr_inputFile = getDatFile_nest(commandType, mr_inputFile, lineArr, ref multiLineCount, lineIndex);
                if (mr_inputFile == null)
                    return null;
            }

            return mr_inputFile;
        }

        /// <summary>
        /// Parses one data line under the given command into mr_inputFile and returns it, or
        /// returns null after showing a message. i is the current field index; each field after the
        /// first is read with ++i, so when an exception occurs i points at the field being parsed.
        /// A missing field raises an index exception, which is caught the same way.
        /// </summary>
        private static MR_inputFile getDatFile_nest(MR_inputFile.CommandType commandType, MR_inputFile mr_inputFile, List<string> lineArr, ref int multiLineCount, int lineIndex)
        {
            //index用カウンター
            var i = 0;
            //parse失敗時にどの行で失敗したかわかるように
            try
            {
                //以下、配列内要素のparse&代入作業なので、無駄に長くなります。ごめんなさい。
                switch (commandType)
                {
                    // Data lines before the first header or after an unrecognised one are skipped
                    // without error.
                    case MR_inputFile.CommandType.NOSET:
                        break;
                    case MR_inputFile.CommandType.Version:
                        // A version row with the wrong field count or shape is ignored without
                        // error, which leaves MR_VersionNo as constructed and makes the later
                        // version-dependent rows fall into their other-version branches.
                        if (lineArr.Count != 2)
                            break;

                        var versionSplit = lineArr[1].Split(new char[] { '.', ',' });
                        if (versionSplit.Length != 4)
                            break;

                        // The version must come before any version-dependent section, because
                        // those branches compare MR_VersionNo at the moment each of their rows is
                        // parsed.
                        mr_inputFile.MR_VersionNo.Name = lineArr[0];
                        mr_inputFile.MR_VersionNo.Major = int.Parse(versionSplit[0]);
                        mr_inputFile.MR_VersionNo.Minor = int.Parse(versionSplit[1]);
                        mr_inputFile.MR_VersionNo.Build = int.Parse(versionSplit[2]);
                        mr_inputFile.MR_VersionNo.Revision = int.Parse(versionSplit[3]);
                        break;
                    case MR_inputFile.CommandType.MR_Control:
                        // The counter is reset to 0 when the header is recognised, so the first
                        // data row becomes 1 and selects case 1.
                        multiLineCount++;
                        switch (multiLineCount)
                        {
                            case 1:
                                // Row 1: the case-set type and up to five case numbers; only Case1
                                // is required, and the other four parse to null when empty or
                                // invalid.
                                mr_inputFile.MR_Control.AnalysisCaseSetType = Util.EnumParseFromIntStr<AnalysisCaseSetType>(lineArr[i]);
                                mr_inputFile.MR_Control.Case1 = int.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Case2 = Util.ParseIntOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.Case3 = Util.ParseIntOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.Case4 = Util.ParseIntOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.Case5 = Util.ParseIntOrNull(lineArr[++i]);
                                break;
                            case 2:
                                mr_inputFile.MR_Control.CalcType = Util.EnumParseFromIntStr<CalcType>(lineArr[i]);
                                mr_inputFile.MR_Control.長期荷重時端部応力採用位置 = Util.EnumParseFromIntStr<EdgeStressType>(lineArr[++i]);
                                mr_inputFile.MR_Control.水平荷重時端部応力採用位置 = Util.EnumParseFromIntStr<EdgeStressType>(lineArr[++i]);
                                // An unparsable output count falls back to 30 instead of failing.
                                mr_inputFile.MR_Control.OutputTopSectionElem = Util.ParseIntOrDefault(lineArr[++i], 30);
                                mr_inputFile.MR_Control.Prop11 = int.Parse(lineArr[++i]);
                                break;
                            case 3:
                                mr_inputFile.MR_Control.Prop12 = int.Parse(lineArr[i]);
                                mr_inputFile.MR_Control.Prop13 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop14 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop15 = Util.ParseDoubleOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop16 = Util.ParseIntOrNull(lineArr[++i]);
                                break;
                            case 4:
                                mr_inputFile.MR_Control.Prop17 = int.Parse(lineArr[i]);
                                mr_inputFile.MR_Control.Prop18 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop19 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop20 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop21 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop22 = Util.ParseDoubleOrNull(lineArr[++i]);
                                break;
                            case 5:
                                mr_inputFile.MR_Control.S梁_ウェブ曲げ耐力の考慮 = Util.EnumParseFromIntStr<STANEnableType>(lineArr[i]);
                                mr_inputFile.MR_Control.Prop24 = int.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.S梁_ボルト穴欠損考慮 = Util.EnumParseFromIntStr<STANEnableType>(lineArr[++i]);
                                mr_inputFile.MR_Control.S梁_ウェブ欠損考慮 = Util.EnumParseFromIntStr<STANEnableType>(lineArr[++i]);
                                mr_inputFile.MR_Control.S梁_ボルト径 = Util.ParseIntOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.S梁_ウェブ低減率 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.S梁_横補剛種別 = Util.EnumParseFromIntStr<TransverseStiffenerType>(lineArr[++i], TransverseStiffenerType.拘束なし);
                                mr_inputFile.MR_Control.S梁_横補剛間隔の最大 = Util.ParseDoubleOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.Prop31 = Util.ParseIntOrNull(lineArr[++i]);
                                break;
                            case 6:
                                mr_inputFile.MR_Control.S柱_ウェブ曲げ耐力の考慮 = Util.EnumParseFromIntStr<STANEnableType>(lineArr[i]);
                                mr_inputFile.MR_Control.Prop33 = int.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.S柱_ボルト穴欠損考慮 = Util.EnumParseFromIntStr<STANEnableType>(lineArr[++i]);
                                mr_inputFile.MR_Control.S柱_ウェブ欠損考慮 = Util.EnumParseFromIntStr<STANEnableType>(lineArr[++i]);
                                mr_inputFile.MR_Control.S柱_ボルト径 = Util.ParseIntOrNull(lineArr[++i]);
                                mr_inputFile.MR_Control.S柱_ウェブ低減率 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.S柱_X軸回り用座屈長倍率 = double.Parse(lineArr[++i]);
                                mr_inputFile.MR_Control.S柱_Y軸回り用座屈長倍率 = double.Parse(lineArr[++i]);

                                // Each branch below overwrites both widths: with 10 or 11 fields,
                                // fields 8 and 9 are parsed with 0 as the fallback; with any other
                                // count, for example 8 or 9 fields, both become 0.
                                mr_inputFile.MR_Control.S梁_ボルト本数判定用フランジ幅 = 400;
                                mr_inputFile.MR_Control.S柱_ボルト本数判定用フランジ幅 = 400;

                                // 11.6では、補剛比のデータが入ってないので、柱梁用の翼板幅データの条件を考慮する
                                if (lineArr.Count == 10)
                                {
                                    mr_inputFile.MR_Control.S梁_ボルト本数判定用フランジ幅 = Util.ParseDoubleOrDefault(lineArr[8], 0);
                                    mr_inputFile.MR_Control.S柱_ボルト本数判定用フランジ幅 = Util.ParseDoubleOrDefault(lineArr[9], 0);
                                }
                                else if (lineArr.Count == 11)
                                {
                                    mr_inputFile.MR_Control.S梁_ボルト本数判定用フランジ幅 = Util.ParseDoubleOrDefault(lineArr[8], 0);
                                    mr_inputFile.MR_Control.S柱_ボルト本数判定用フランジ幅 = Util.ParseDoubleOrDefault(lineArr[9], 0);
                                }
                                else
                                {
                                    // 11.6で "-1" で非連携の書き出しをしてしまう不具合があったので、データは 0 とする
                                    mr_inputFile.MR_Control.S梁_ボルト本数判定用フランジ幅 = 0;
                                    mr_inputFile.MR_Control.S柱_ボルト本数判定用フランジ幅 = 0;
                                }
                                break;
                            default:
                                // A seventh data row under MR_Control sets the result to null. The
                                // break leaves the switch normally, so the null is returned at the
                                // end of the method and getDatFile stops.
                                UIUtil.ShowMessageBox("規定されていない動作です");
                                mr_inputFile = null;
                                break;
                        }
                        break;
                    case MR_inputFile.CommandType.MR_Material:
                        mr_inputFile.MR_Material.Prop1 = Util.ParseIntOrNull(lineArr[i]);
                        mr_inputFile.MR_Material.Prop2 = Util.ParseDoubleOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop3 = Util.ParseDoubleOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop4 = Util.ParseIntOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop5 = Util.ParseDoubleOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop6 = Util.ParseIntOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop7 = Util.ParseDoubleOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop8 = Util.ParseIntOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop9 = Util.ParseDoubleOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop10 = Util.ParseIntOrNull(lineArr[++i]);
                        mr_inputFile.MR_Material.Prop11 = Util.ParseDoubleOrNull(lineArr[++i]);
                        // The four steel types fall back to SteelType.Noset when the field is
                        // empty or invalid, so old files without them still load.
                        mr_inputFile.MR_Material.梁フランジ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++i], SteelType.Noset);
                        mr_inputFile.MR_Material.梁ウェブ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++i], SteelType.Noset);
                        mr_inputFile.MR_Material.柱フランジ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++i], SteelType.Noset);
                        mr_inputFile.MR_Material.柱ウェブ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++i], SteelType.Noset);
                        mr_inputFile.MR_Material.Prop16 = Util.ParseDoubleOrNull(lineArr[++i]);
                        break;
                    case MR_inputFile.CommandType.MR_Section:
                        // Reads 50 fields at indexes 0 through 49; fewer fields raise an index
                        // exception and abort the read, while extra fields are ignored. One
                        // section object is created for each data row.
                        var section = new StanModel_M_Section();
                        section.断面ID = lineArr[i];
                        section.部材種別 = Util.EnumParseFromIntStr<CrossSectionElementType>(lineArr[++i]);
                        section.Prop3 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop4 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop5 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop6 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop7 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop8 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop9 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop10 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop11 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop12 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop13 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop14 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop15 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop16 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop17 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop18 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop19 = Util.ParseDoubleOrNull(lineArr[++i]);
                        // In sections, a steel type that cannot be parsed falls back to
                        // SteelType.共通. The shape (断面形状) and the tension element
                        // (TensionElement) may be null, and WriteFile writes a null there as an
                        // empty field.
                        section.フランジ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++i], SteelType.共通);
                        section.ウェブ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++i], SteelType.共通);
                        section.断面形状 = Util.EnumParseOrNullFromIntStr<mr_input_SectionProportionType>(lineArr[++i]);
                        section.HX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.BX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.TwX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.TfX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.RX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop28 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop29 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop30 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop31 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop32 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop33 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop34 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop35 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop36 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop37 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_A = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_ZX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_ZY = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_AsX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_AsY = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_iX = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.直接入力_iY = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.TensionElement = Util.EnumParseOrNullFromIntStr<TensionElementType>(lineArr[++i]);
                        section.Prop46 = Util.ParseIntOrNull(lineArr[++i]);
                        section.Prop47 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop48 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop49 = Util.ParseDoubleOrNull(lineArr[++i]);
                        section.Prop50 = Util.ParseDoubleOrNull(lineArr[++i]);

                        // Sections are kept in file order, which is the order WriteFile writes
                        // them back.
                        mr_inputFile.MR_Sections.Add(section);
                        break;
                    case MR_inputFile.CommandType.MR_SingleElement:
                        var mr_singleElement = new MR_SingleElement();

                        // In 11.5 a row holds only ten member numbers, with no row number, and the
                        // count must be exactly 10.
                        if (mr_inputFile.MR_VersionNo == VERSION_115 && lineArr.Count == 10)//11.5の時
                        {
                            var 部材番号list = lineArr.Select(x => Util.ParseIntOrNull(x)).ToList();
                            // Numbers are assigned from the row position: the third 11.5 row gets
                            // SingleElementNumber 3.
                            mr_singleElement.SingleElementNumber = mr_inputFile.MR_SingleElements.Count + 1;
                            mr_singleElement.部材番号list = 部材番号list;
                        }
                        else if (mr_inputFile.MR_VersionNo == VERSION_116)//11.6の時
                        {
                            // In 11.6, field 0 is the row number and fields 1 through 10 are the
                            // members. GetRange needs at least 11 fields, or it throws and the
                            // read fails through the catch.
                            var 部材番号list = lineArr.GetRange(1, 10).Select(x => Util.ParseIntOrNull(x)).ToList();
                            mr_singleElement.SingleElementNumber = int.Parse(lineArr[0]);
                            mr_singleElement.部材番号list = 部材番号list;
                            // Field 11 is optional; if it is missing or empty, ReferenceSettingNum
                            // keeps its default.
                            if (lineArr.Count == 12 && !string.IsNullOrEmpty(lineArr[11]))
                                mr_singleElement.ReferenceSettingNum = int.Parse(lineArr[11]);
                        }
                        else
                        {
                            // Any other version, or an 11.5 row without exactly 10 fields, aborts
                            // the whole read.
                            UIUtil.ShowMessageBox("MR-SINGLE-ELEMENT 規定外のデータです");
                            mr_inputFile = null;
                            return null;
                        }
                        mr_inputFile.MR_SingleElements.Add(mr_singleElement);
                        break;
                    case MR_inputFile.CommandType.MR_AnalysisCase:
                        var mr_analysisCase = new MR_AnalysisCase();
                        mr_analysisCase.CrossSectionCaseNo = int.Parse(lineArr[i]);
                        mr_analysisCase.CalculationCaseNo = int.Parse(lineArr[++i]);
                        mr_analysisCase.AnalysisCaseType = Util.EnumParseFromIntStr<AnalysisCaseType>(lineArr[++i]);
                        mr_inputFile.MR_AnalysisCases.Add(mr_analysisCase);
                        break;
                    case MR_inputFile.CommandType.MR_AnalysisCase_Wood:
                        var mr_analysisCase_Wood = new MR_AnalysisCase_Wood();
                        // The 11.5 layout has two fields and leaves the four verification flags at
                        // their defaults; 11.6 needs exactly six fields.
                        if (mr_inputFile.MR_VersionNo == VERSION_115 && lineArr.Count == 2)
                        {
                            mr_analysisCase_Wood.CrossSectionCaseNo = int.Parse(lineArr[i]);
                            mr_analysisCase_Wood.SnowStressAdoption = Util.EnumParseFromIntStr<SnowStressAdoption>(lineArr[++i]);
                        }
                        else if (mr_inputFile.MR_VersionNo == VERSION_116 && lineArr.Count == 6)
                        {
                            mr_analysisCase_Wood.CrossSectionCaseNo = int.Parse(lineArr[i]);
                            mr_analysisCase_Wood.SnowStressAdoption = Util.EnumParseFromIntStr<SnowStressAdoption>(lineArr[++i]);
                            // Flags are stored in the file as integers; WriteFile writes them back
                            // with Convert.ToInt32.
                            mr_analysisCase_Wood.EnableAllowableStressVerification = Util.BoolParseFromIntStr(lineArr[++i]);
                            mr_analysisCase_Wood.EnableFlexureVerification = Util.BoolParseFromIntStr(lineArr[++i]);
                            mr_analysisCase_Wood.EnableFrequencyVerification = Util.BoolParseFromIntStr(lineArr[++i]);
                            mr_analysisCase_Wood.EnableBurnMarginVerification = Util.BoolParseFromIntStr(lineArr[++i]);
                        }
                        else
                        {
                            // A field count that does not match the file's version aborts the
                            // read.
                            UIUtil.ShowMessageBox("MR-ANALYSISCASE-WOOD 規定外のデータです");
                            mr_inputFile = null;
                            return null;
                        }
                        mr_inputFile.MR_AnalysisCases_Wood.Add(mr_analysisCase_Wood);
                        break;
                    case MR_inputFile.CommandType.MR_Control_Wood:
                        // For 11.5 only the first field is read.
                        if (mr_inputFile.MR_VersionNo == VERSION_115)
                        {
                            //長さが 1
                            mr_inputFile.MR_Control_Wood.OutputTopSectionElem = int.Parse(lineArr[i]);
                        }
                        else if (mr_inputFile.MR_VersionNo == VERSION_116)
                        {
                            mr_inputFile.MR_Control_Wood.OutputTopSectionElem = int.Parse(lineArr[i]);
                            mr_inputFile.MR_Control_Wood.BurnMarginX = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.BurnMarginY = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.IsConsiderFlexureReduceRatio = Util.ParseIntOrZero(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.IsConsiderFrequencyReduceRatio = Util.ParseIntOrZero(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureReduceLimitValue = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Floor_Long = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Floor_SnowShort = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Floor_SnowLong = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Roof_Long = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Roof_SnowShort = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Roof_SnowLong = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.IsConsiderLateralBuckling = Util.ParseIntOrZero(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureEnlargeNomalFactor = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FlexureEnlargeSnowFactor = double.Parse(lineArr[++i]);
                            mr_inputFile.MR_Control_Wood.FrequencyLimitValue = double.Parse(lineArr[++i]);
                        }
                        else
                        {
                            // Any other version discards what has been parsed into this object and
                            // keeps a default MR_Control_Wood.
                            mr_inputFile.MR_Control_Wood = new MR_Control_Wood();
                        }

                        break;
                    case MR_inputFile.CommandType.MR_Section_Wood:
                        var mr_section_Wood = new MR_Section_Wood();
                        // An 11.5 row has seven fields and is converted to the 11.6 model.
                        // SystemFactor, MoistureContentEffectFactor and Site are not in the row
                        // and keep their defaults.
                        if (mr_inputFile.MR_VersionNo == VERSION_115 && lineArr.Count == 7)
                        {
                            mr_section_Wood.断面記号 = lineArr[i];
                            mr_section_Wood.部材種別 = Util.EnumParseFromStr<CrossSectionElementType>(lineArr[++i]);
                            mr_section_Wood.IsRewriteProportion = Util.EnumParseFromStr<IsRewriteProportionType>(lineArr[++i]);
                            mr_section_Wood.B = double.Parse(lineArr[++i]);
                            mr_section_Wood.D = double.Parse(lineArr[++i]);

                            // 11.6の改修で以下が追加されたため、以下項目について旧バージョンから変換を行う
                            // ・BurnMargin_X = 旧値 × 2.0
                            // ・BurnMargin_Y = 旧値 × 2.0
                            // ・ReduceFactor_A = 1 - η
                            // ・ReduceFactor_I = 1 - η
                            // ・ReduceFactor_Z = 1 - η
                            mr_section_Wood.ScaleEffectFactor = 1;
                            var η = double.Parse(lineArr[++i]);
                            var ReduceFactor = 1.0 - η;
                            mr_section_Wood.ReduceFactor_A = ReduceFactor;
                            mr_section_Wood.ReduceFactor_I = ReduceFactor;
                            mr_section_Wood.ReduceFactor_Z = ReduceFactor;
                            // Field 6 is doubled into both burn margins; for example, 25 gives
                            // BurnMargin_X = BurnMargin_Y = 50.
                            var BurnMargin = double.Parse(lineArr[++i]) * 2.0;
                            mr_section_Wood.BurnMargin_X = BurnMargin;
                            mr_section_Wood.BurnMargin_Y = BurnMargin;
                        }
                        else if (mr_inputFile.MR_VersionNo == VERSION_116 && lineArr.Count == 14)
                        {
                            // An 11.6 row is read directly as 14 fields, in the same order
                            // WriteFile produces.
                            mr_section_Wood.断面記号 = lineArr[i];
                            mr_section_Wood.部材種別 = Util.EnumParseFromStr<CrossSectionElementType>(lineArr[++i]);
                            mr_section_Wood.IsRewriteProportion = Util.EnumParseFromStr<IsRewriteProportionType>(lineArr[++i]);
                            mr_section_Wood.B = double.Parse(lineArr[++i]);
                            mr_section_Wood.D = double.Parse(lineArr[++i]);
                            mr_section_Wood.ScaleEffectFactor = double.Parse(lineArr[++i]);
                            mr_section_Wood.SystemFactor = double.Parse(lineArr[++i]);
                            mr_section_Wood.MoistureContentEffectFactor = double.Parse(lineArr[++i]);
                            mr_section_Wood.ReduceFactor_A = double.Parse(lineArr[++i]);
                            mr_section_Wood.ReduceFactor_I = double.Parse(lineArr[++i]);
                            mr_section_Wood.ReduceFactor_Z = double.Parse(lineArr[++i]);
                            mr_section_Wood.BurnMargin_X = double.Parse(lineArr[++i]);
                            mr_section_Wood.BurnMargin_Y = double.Parse(lineArr[++i]);
                            // Site is read by enum name, matching the name text WriteFile
                            // produces.
                            mr_section_Wood.Site = Util.EnumParseFromStr<SiteType>(lineArr[++i]);
                        }
                        else
                        {
                            // Any other version or field count aborts the read.
                            UIUtil.ShowMessageBox("MR-SECTION-WOOD 規定外のデータです");
                            mr_inputFile = null;
                            return null;
                        }

                        mr_inputFile.MR_Sections_Wood.Add(mr_section_Wood);
                        break;
                    case MR_inputFile.CommandType.MR_Material_Wood:
                        var mr_material_Wood = new MR_Material_Wood();
                        // 11.5 rows have five fields and no Eyy; 11.6 rows add Eyy as a sixth
                        // field.
                        if (mr_inputFile.MR_VersionNo == VERSION_115 && lineArr.Count == 5)
                        {
                            mr_material_Wood.材料番号 = int.Parse(lineArr[i]);
                            mr_material_Wood.Fc = double.Parse(lineArr[++i]);
                            mr_material_Wood.Ft = double.Parse(lineArr[++i]);
                            mr_material_Wood.Fb = double.Parse(lineArr[++i]);
                            mr_material_Wood.Fs = double.Parse(lineArr[++i]);
                        }
                        else if (mr_inputFile.MR_VersionNo == VERSION_116 && lineArr.Count == 6)
                        {
                            mr_material_Wood.材料番号 = int.Parse(lineArr[i]);
                            mr_material_Wood.Fc = double.Parse(lineArr[++i]);
                            mr_material_Wood.Ft = double.Parse(lineArr[++i]);
                            mr_material_Wood.Fb = double.Parse(lineArr[++i]);
                            mr_material_Wood.Fs = double.Parse(lineArr[++i]);
                            mr_material_Wood.Eyy = double.Parse(lineArr[++i]);
                        }
                        // The material is added even when neither branch matched, in which case it
                        // keeps all of its default values instead of aborting.
                        mr_inputFile.MR_Material_Wood.Add(mr_material_Wood);
                        break;
                    case MR_inputFile.CommandType.MR_Member_Wood:
                        var mr_member_Wood = new MR_Member_Wood();
                        // Member rows are read the same way in every version: 16 fields, the last
                        // being Site by name.
                        mr_member_Wood.MemberNumber = int.Parse(lineArr[i]);
                        mr_member_Wood.ScaleEffectFactor = double.Parse(lineArr[++i]);
                        mr_member_Wood.SystemFactor = double.Parse(lineArr[++i]);
                        mr_member_Wood.MoistureContentEffectFactor = double.Parse(lineArr[++i]);
                        mr_member_Wood.ReduceFactor_A = double.Parse(lineArr[++i]);
                        mr_member_Wood.ReduceFactor_I = double.Parse(lineArr[++i]);
                        mr_member_Wood.ReduceFactor_Z = double.Parse(lineArr[++i]);
                        mr_member_Wood.BurnMargin_X = double.Parse(lineArr[++i]);
                        mr_member_Wood.BurnMargin_Y = double.Parse(lineArr[++i]);
                        mr_member_Wood.BucklingLengthMagnification_X = double.Parse(lineArr[++i]);
                        mr_member_Wood.BucklingLengthMagnification_Y = double.Parse(lineArr[++i]);
                        mr_member_Wood.LateralBucklingLength_X = double.Parse(lineArr[++i]);
                        mr_member_Wood.LateralBucklingLength_Y = double.Parse(lineArr[++i]);
                        mr_member_Wood.ValidLateralBucklingLengthFactor_X = double.Parse(lineArr[++i]);
                        mr_member_Wood.ValidLateralBucklingLengthFactor_Y = double.Parse(lineArr[++i]);
                        mr_member_Wood.Site = Util.EnumParseFromStr<SiteType>(lineArr[++i]);
                        mr_inputFile.MR_Members_Wood.Add(mr_member_Wood);
                        break;
                    case MR_inputFile.CommandType.MR_Truss_Wood:
                        var mr_Truss_Wood = new MR_Truss_Wood();
                        // Truss rows have eight fields in every version, with no scale factor or
                        // I/Z reduction factors.
                        mr_Truss_Wood.TrussNumber = int.Parse(lineArr[i]);
                        mr_Truss_Wood.SystemFactor = double.Parse(lineArr[++i]);
                        mr_Truss_Wood.MoistureContentEffectFactor = double.Parse(lineArr[++i]);
                        mr_Truss_Wood.ReduceFactor_A = double.Parse(lineArr[++i]);
                        mr_Truss_Wood.BurnMargin_X = double.Parse(lineArr[++i]);
                        mr_Truss_Wood.BurnMargin_Y = double.Parse(lineArr[++i]);
                        mr_Truss_Wood.BucklingLengthMagnification_X = double.Parse(lineArr[++i]);
                        mr_Truss_Wood.BucklingLengthMagnification_Y = double.Parse(lineArr[++i]);
                        mr_inputFile.MR_Trusses_Wood.Add(mr_Truss_Wood);
                        break;
                    default:
                        // Any command with no case here, for example one added to CommandType
                        // without a parser, aborts the read.
                        UIUtil.ShowMessageBox("規定されていない動作です");
                        mr_inputFile = null;
                        return null;
                }
            }
            catch
            {
                // Both positions are 1-based; for example, a bad Case1 value at lineArr[1] leaves
                // i = 1 and reports column 2 of the line after lineIndex.
                UIUtil.ShowMessageBox("{0}読み込みエラー: {1}行, {2}列", Common.M_INPUT_FILE_EXP, lineIndex + 1, i + 1);
                mr_inputFile = null;
                return null;
            }

            // The same object that was passed in is returned, so all rows parsed so far accumulate
            // in it.
            return mr_inputFile;
        }

        // STAN の .dat ファイルから mr_inputファイルを作成
        // 戻り値：作成できたか否か
        public static bool MakeMR_inputFile(string datFilePath, string mr_inputFilePath)
        {
            // datファイルをコピーして mr_inputファイルを作成
            File.Copy(datFilePath, mr_inputFilePath);

            // M-系のコマンドを MR-系に変換
            var lines = File.ReadAllLines(mr_inputFilePath, Common.SHIFT_JIS).ToList();
            // File.Copy above throws if mr_inputFilePath already exists. Only lines that exactly
            // equal one of the three M- header names are renamed to their MR- forms so that
            // COMMAND_TYPE_STR can match them; data lines and any other headers stay as they were.
            for (var i = 0; i < lines.Count; i++)
            {
                switch (lines[i])
                {
                    case "M-CONTROL": lines[i] = "MR-CONTROL"; break;
                    case "M-MATERIAL": lines[i] = "MR-MATERIAL"; break;
                    case "M-SECTION": lines[i] = "MR-SECTION"; break;
                }
            }
            // The renamed text is saved first because ReadFile reads from disk, not from this
            // list.
            File.WriteAllLines(mr_inputFilePath, lines, Common.SHIFT_JIS);

            // mr_inputファイルを読み込み、MR-SECTION の内容を梁・柱のみに絞込、mr_inputファイルを上書き
            var mr_inputFile = MR_inputFileManager.ReadFile(mr_inputFilePath);
            // If the copied file cannot be parsed, it is deleted, so a failed conversion leaves no
            // partial file at the destination.
            if (mr_inputFile == null)
            {
                File.Delete(mr_inputFilePath);
                return false;
            }
            // Keeps only S_Girder and S_Column sections; every other element type is removed
            // before writing.
            mr_inputFile.MR_Sections.RemoveAll(x => x.部材種別 != CrossSectionElementType.S_Girder && x.部材種別 != CrossSectionElementType.S_Column);
            // WriteFile rewrites the whole file from the model, including the version row and
            // empty headers for the wood sections, so the result is the model's layout rather than
            // the copied text.
            MR_inputFileManager.WriteFile(mr_inputFilePath, mr_inputFile);

            // True means the file was parsed, filtered and written again.
            return true;
        }
    }
}
