/*
 * Builds one output row per member and truss number from the parsed analysis results and writes
 * the rows as comma-separated text. ConvertFile walks the members and then the trusses of the dat
 * file, handing each number's matching result rows to setMR_plmFileData. That method folds the
 * rows into one accumulating entry per number and type in the PLMFile's Datas list, fetched
 * through getPlmData. A member that belongs to a single-element group also feeds a second list
 * keyed by the group's middle member, and that group entry replaces the representative's row when
 * the lines are formatted. A number with no result rows prints "#" in every column, and a
 * non-representative group member with rows prints "*". WriteFile only saves lines that
 * ConvertFile has already built.
 */
namespace PELTERA.XSection
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using PELTERA.Stan;
    static class MR_PLMFileManager
    {
        /// <summary>
        /// All entries, including group totals that later members still raise, must be complete
        /// before any line is formatted, which is why formatting runs as a separate pass after both
        /// loops.
        /// </summary>
        public static PLMFile ConvertFile(MR_PS_OUTFile mr_ps_outFile, MR_inputFile mr_inputFile, DatFile datFile)
        {
            PLMFile mr_plmFile = new PLMFile();
            var singleElements = new List<PLMData>();
            // A number listed twice in Members finds its existing entry again, so its maxima do
            // not change, but a number with no rows gets a second "#" entry.
            foreach (var member in datFile.Members)
            {
                // Only MEMBER rows with this number are passed, together with the group list, so
                // member rows can join single-element groups.
                setMR_plmFileData(mr_ps_outFile.Datas.Where(x => x.要素種別 == MemberTrussType.MEMBER && x.部材番号 == member.部材番号), mr_plmFile, mr_inputFile, member.部材番号, MemberTrussType.MEMBER, singleElements);
            }

            foreach (var truss in datFile.Trusses)
            {
                // Trusses pass null for the group list, so truss rows are never grouped or starred
                // and keep only their own maxima.
                setMR_plmFileData(mr_ps_outFile.Datas.Where(x => x.要素種別 == MemberTrussType.TRUSS && x.部材番号 == truss.部材番号), mr_plmFile, mr_inputFile, truss.部材番号, MemberTrussType.TRUSS, null);
            }

            for (int i = 0; i < mr_plmFile.Datas.Count; i++)
            {
                var data = mr_plmFile.Datas[i];
                if (data.MenberTrussType == MemberTrussType.MEMBER)
                {
                    // Group entries carry their representative's number, so a row is swapped for a
                    // group total only when its number is some group's representative; other
                    // members keep their own "*" entry.
                    var singleData = singleElements.Find(x => x.MenberTrussType == data.MenberTrussType && x.No == data.No);
                    if (singleData != null)
                    {
                        data = singleData;
                    }
                }
                // Each line is the number right-aligned in five characters, followed by the Long M
                // and Q, then the ShortX and ShortY M and Q. A non-empty marker string ("*" or
                // "#") is printed instead of the number, so LongM 0.5 with no marker prints "
                // 0.5000".
                mr_plmFile.FileLines.Add(string.Join(Common.COMMA,
                    string.Format("{0,5}", data.No),
                    string.IsNullOrEmpty(data.LongM_str) ? formatOutputDouble(data.LongM) : data.LongM_str ,
                    string.IsNullOrEmpty(data.LongQ_str) ? formatOutputDouble(data.LongQ) : data.LongQ_str ,
                    string.IsNullOrEmpty(data.ShortX_M_str) ? formatOutputDouble(data.ShortX_M) : data.ShortX_M_str ,
                    string.IsNullOrEmpty(data.ShortX_Q_str) ? formatOutputDouble(data.ShortX_Q) : data.ShortX_Q_str ,
                    string.IsNullOrEmpty(data.ShortY_M_str) ? formatOutputDouble(data.ShortY_M) : data.ShortY_M_str ,
                    string.IsNullOrEmpty(data.ShortY_Q_str) ? formatOutputDouble(data.ShortY_Q) : data.ShortY_Q_str
));
            }

            return mr_plmFile;
        }

        /// <summary>
        /// Writes ConvertFile's lines with the Common.SHIFT_JIS encoding, overwriting any existing
        /// file at filePath.
        /// </summary>
        public static void WriteFile(string filePath, PLMFile plmFile)
        {
            File.WriteAllLines(filePath, plmFile.FileLines, Common.SHIFT_JIS);
        }

        /// <summary>
        /// Returns the entry for 部材番号 and the row's element type, creating a zeroed one and
        /// appending it to plmDatas when none exists, so repeated calls for the same key hand back
        /// the same object to accumulate into. The number comes from the argument rather than the
        /// row, which lets group totals be keyed by the representative member.
        /// </summary>
        private static PLMData getPlmData(List<PLMData> plmDatas, MR_PS_OUTData mr_ps_outData, int 部材番号)
        {
            PLMData plmData;
            if (plmDatas != null && plmDatas.Any(x => x.No == 部材番号 && x.MenberTrussType == mr_ps_outData.要素種別))
            {
                plmData = plmDatas.Find(x => x.No == 部材番号 && x.MenberTrussType == mr_ps_outData.要素種別);
            }
            else
            {
                plmData = new PLMData();
                plmData.No = 部材番号;
                plmData.MenberTrussType = mr_ps_outData.要素種別;
                plmData.LongM = 0.0;
                plmData.LongQ = 0.0;
                plmData.ShortX_M = 0.0;
                plmData.ShortX_Q = 0.0;
                plmData.ShortY_M = 0.0;
                plmData.ShortY_Q = 0.0;
                // With a null list the new entry is returned but stored nowhere.
                if (plmDatas != null)
                {
                    plmDatas.Add(plmData);
                }
            }
            return plmData;
        }

        /// <summary>
        /// Folds every result row for one number into that number's entry, keeping for each case
        /// group the largest m and q seen. Because entries start at zero, a negative ratio never
        /// shows up, and values only grow.
        /// </summary>
        private static void setMR_plmFileData(IEnumerable<MR_PS_OUTData> mr_ps_outDatas, PLMFile mr_plmFile, MR_inputFile mr_inputFile, int 部材番号, MemberTrussType memberTrussType, List<PLMData> singleElements)
        {
            // When there are no rows for this number, a "#" entry is added instead; the "#"
            // strings are what ConvertFile prints for it.
            if (mr_ps_outDatas.Count() != 0)
            {
                foreach (var mr_ps_outData in mr_ps_outDatas)
                {
                    var plmData = getPlmData(mr_plmFile.Datas, mr_ps_outData, mr_ps_outData.部材番号);
                    var singleData = new PLMData();
                    MR_SingleElement singleElement = null;

                    if (singleElements != null)
                    {
                        // Takes the first single-element group whose number list contains this
                        // member; Contains compares the int against the list's nullable entries.
                        singleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(mr_ps_outData.部材番号));
                        if (singleElement != null)
                        {
                            // The representative is the middle non-null number, and the upper one
                            // for an even count: [5, null, 7, 9] becomes [5, 7, 9], giving index 1
                            // and so 7, while [5, 7, 9, 11] gives index 2 and so 9. The list
                            // cannot be empty here, since it holds this row's own number.
                            var nonnulllist = singleElement.部材番号list.FindAll(x => x.HasValue).ConvertAll(x => x.Value);
                            var index = nonnulllist.Count / 2;
                            var memberTableNo = nonnulllist[index];
                            // A non-representative member prints "*" in every column, though its
                            // own maxima are still accumulated below.
                            if (mr_ps_outData.部材番号 != memberTableNo)
                            {
                                plmData.LongM_str = "*";
                                plmData.LongQ_str = "*";
                                plmData.ShortX_M_str = "*";
                                plmData.ShortX_Q_str = "*";
                                plmData.ShortY_M_str = "*";
                                plmData.ShortY_Q_str = "*";
                            }
                            // The group's shared entry lives in singleElements under the
                            // representative's number, so every member of the group raises the
                            // same maxima.
                            singleData = getPlmData(singleElements, mr_ps_outData, memberTableNo);
                        }
                    }

                    // m and q stay 0.0 for member types other than S_Girder and S_Column, so such
                    // rows add nothing.
                    var m = 0.0;
                    var q = 0.0;
                    if (memberTrussType == MemberTrussType.TRUSS)
                    {
                        m = mr_ps_outData.αc;
                        q = 0.0;
                    }
                    else if (mr_ps_outData.部材種別 == CrossSectionElementType.S_Girder)
                    {
                        m = mr_ps_outData.αb;
                        q = mr_ps_outData.αs;
                    }
                    else if (mr_ps_outData.部材種別 == CrossSectionElementType.S_Column)
                    {
                        // Each column takes the larger of its pair, e.g. αb 0.31 and αcb 0.44 give
                        // m = 0.44.
                        m = Math.Max(mr_ps_outData.αb, mr_ps_outData.αcb);
                        q = Math.Max(mr_ps_outData.αs, mr_ps_outData.αcbs);
                    }

                    // CalculationCaseNo chooses which column pair the ratios update, through a
                    // lookup rebuilt from the control data on every row.
                    var caseType = Util.GetAnalysisCaseTypeDic(mr_inputFile.MR_Control)[mr_ps_outData.CalculationCaseNo];

                    // The plus and minus directions share one column pair, so each pair holds the
                    // worse of both.
                    switch (caseType)
                    {
                        case AnalysisCaseType.Long:
                            if (plmData.LongM < m)
                            {
                                plmData.LongM = m;
                            }
                            if (plmData.LongQ < q)
                            {
                                plmData.LongQ = q;
                            }
                            break;
                        case AnalysisCaseType.ShortXPlus:
                        case AnalysisCaseType.ShortXMinus:
                            if (plmData.ShortX_M < m)
                            {
                                plmData.ShortX_M = m;
                            }
                            if (plmData.ShortX_Q < q)
                            {
                                plmData.ShortX_Q = q;
                            }
                            break;
                        case AnalysisCaseType.ShortYPlus:
                        case AnalysisCaseType.ShortYMinus:
                            if (plmData.ShortY_M < m)
                            {
                                plmData.ShortY_M = m;
                            }
                            if (plmData.ShortY_Q < q)
                            {
                                plmData.ShortY_Q = q;
                            }
                            break;
                        // Any other case type stops the whole conversion with an exception.
                        default: throw new Exception("規定外のデータです。");
                    }

                    // The group entry follows the same max rule as the member's own entry, so it
                    // ends with the maxima over all members of the group.
                    if (singleElement != null)
                    {
                        switch (caseType)
                        {
                            case AnalysisCaseType.Long:
                                if (singleData.LongM < m)
                                {
                                    singleData.LongM = m;
                                }
                                if (singleData.LongQ < q)
                                {
                                    singleData.LongQ = q;
                                }
                                break;
                            case AnalysisCaseType.ShortXPlus:
                            case AnalysisCaseType.ShortXMinus:
                                if (singleData.ShortX_M < m)
                                {
                                    singleData.ShortX_M = m;
                                }
                                if (singleData.ShortX_Q < q)
                                {
                                    singleData.ShortX_Q = q;
                                }
                                break;
                            case AnalysisCaseType.ShortYPlus:
                            case AnalysisCaseType.ShortYMinus:
                                if (singleData.ShortY_M < m)
                                {
                                    singleData.ShortY_M = m;
                                }
                                if (singleData.ShortY_Q < q)
                                {
                                    singleData.ShortY_Q = q;
                                }
                                break;
                            default: throw new Exception("規定外のデータです。");
                        }
                    }
                }
            }
            else
            {
                var plmData = new PLMData();
                plmData.No = 部材番号;
                plmData.MenberTrussType = memberTrussType;
                plmData.LongM_str = "#";
                plmData.LongQ_str = "#";
                plmData.ShortX_M_str = "#";
                plmData.ShortX_Q_str = "#";
                plmData.ShortY_M_str = "#";
                plmData.ShortY_Q_str = "#";

                mr_plmFile.Datas.Add(plmData);
            }
        }

        /// <summary>
        /// Null gives an empty column; otherwise the value is right-aligned in nine characters with
        /// four decimals, so 12.3 becomes "  12.3000".
        /// </summary>
        private static string formatOutputDouble(double? val)
        {
            if (!val.HasValue)
                return string.Empty;
            return string.Format("{0,9:f4}", val.Value);
        }
    }
}
