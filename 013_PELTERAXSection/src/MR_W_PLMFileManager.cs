/*
 * Builds the lines of a .plm table that gives, for each member and truss of the dat model, the
 * largest combined-stress ratio and the largest shear ratio under long-term, X short-term and Y
 * short-term cases. ConvertFile walks the dat members first and then the trusses. For each one it
 * filters the wood output records by number and element type and hands them to setMR_plmFileData,
 * which raises values in rows obtained from getPlmData. Members of a single-element group also
 * feed a second list, reNoDatas, whose rows replace the representative member's row at print time,
 * while the other members of the group print "*". Numbers without output records print "#".
 */
using System.Collections.Generic;
using System;
using System.Linq;
using PELTERA.Stan;

namespace PELTERA.XSection
{
    /// <summary>
    /// .plmファイルの内容を作成する一連のメソッドを持つ
    /// </summary>
    static class MR_W_PLMFileManager
    {
        /// <summary>
        /// .outファイルを.plm用に変換する
        /// </summary>
        /// <param name="mr_w_ps_outFile">変換するoutFile</param>
        /// <returns>変換した.plmファイル</returns>
        public static PLMFile ConvertFile(MR_PS_OUTFile_Wood mr_w_ps_outFile, MR_inputFile mr_inputFile, DatFile datFile)
        {
            PLMFile mr_plmFile = new PLMFile();

            // reNoDatas collects one aggregated row per single-element group, keyed by the
            // representative member number; only the member loop fills it, because trusses pass
            // null.
            List<PLMData> reNoDatas = new List<PLMData>();
            foreach (StanModel_Member member in datFile.Members)
            {
                setMR_plmFileData(
                    mr_w_ps_outFile.Datas.Where(x => x.要素種別 == MemberTrussType.MEMBER && x.部材番号 == member.部材番号),
                    mr_plmFile, mr_inputFile, member.部材番号, MemberTrussType.MEMBER, reNoDatas);
            }

            foreach (StanModel_Truss truss in datFile.Trusses)
            {
                setMR_plmFileData(
                    mr_w_ps_outFile.Datas.Where(x => x.要素種別 == MemberTrussType.TRUSS && x.部材番号 == truss.部材番号),
                    mr_plmFile, mr_inputFile, truss.部材番号, MemberTrussType.TRUSS, null);
            }


            // Rows print in the order in which they were first added to Datas, so members come
            // before trusses.
            for (int i = 0; i < mr_plmFile.Datas.Count; i++)
            {
                // Each line is the number right-aligned in 5 characters followed by six values; a
                // value with a marker string prints the marker, otherwise it goes through
                // formatOutputDouble, so 0.5 becomes "   0.5000".
                PLMData mr_plmData = mr_plmFile.Datas[i];
                // When a group row exists for this number and type, it is printed instead of the
                // member's own row, so the representative member shows the maxima over every
                // member of its group.
                PLMData reNoData = reNoDatas.Find(x => x.MenberTrussType == mr_plmData.MenberTrussType && x.No == mr_plmData.No);
                if (reNoData != null)
                {
                    mr_plmData = reNoData;
                }
                // plmファイルに保存する
                mr_plmFile.FileLines.Add(string.Join(
                                    Common.COMMA,
                                    string.Format("{0,5}", mr_plmData.No),
                                    string.IsNullOrEmpty(mr_plmData.LongM_str) ? formatOutputDouble(mr_plmData.LongM) : mr_plmData.LongM_str,
                                    string.IsNullOrEmpty(mr_plmData.LongQ_str) ? formatOutputDouble(mr_plmData.LongQ) : mr_plmData.LongQ_str,
                                    string.IsNullOrEmpty(mr_plmData.ShortX_M_str) ? formatOutputDouble(mr_plmData.ShortX_M) : mr_plmData.ShortX_M_str,
                                    string.IsNullOrEmpty(mr_plmData.ShortX_Q_str) ? formatOutputDouble(mr_plmData.ShortX_Q) : mr_plmData.ShortX_Q_str,
                                    string.IsNullOrEmpty(mr_plmData.ShortY_M_str) ? formatOutputDouble(mr_plmData.ShortY_M) : mr_plmData.ShortY_M_str,
                                    string.IsNullOrEmpty(mr_plmData.ShortY_Q_str) ? formatOutputDouble(mr_plmData.ShortY_Q) : mr_plmData.ShortY_Q_str
                                    ));
            }
            return mr_plmFile;
        }

        /// <summary>
        /// Finds or creates a row for the pair of number and element type. An existing row is
        /// returned by reference, so callers update it in place. A new row starts with all six
        /// values at 0 and is appended, which fixes its output position. Because of the 0 start,
        /// negative ratios never show.
        /// </summary>
        private static PLMData getPlmData(List<PLMData> plmDatas, MR_PS_OUTData_Wood mr_w_ps_outData, int 部材番号)
        {
            PLMData result;
            if (plmDatas.Any(x => x.No == 部材番号 && x.MenberTrussType == mr_w_ps_outData.要素種別))
            {
                result = plmDatas.Find(x => x.No == 部材番号 && x.MenberTrussType == mr_w_ps_outData.要素種別);
            }
            else
            {
                result = new PLMData();
                result.No = 部材番号;
                result.MenberTrussType = mr_w_ps_outData.要素種別;
                result.LongM = 0;
                result.LongQ = 0;
                result.ShortX_M = 0;
                result.ShortX_Q = 0;
                result.ShortY_M = 0;
                result.ShortY_Q = 0;
                plmDatas.Add(result);
            }

            return result;
        }
        private static void setMR_plmFileData(IEnumerable<MR_PS_OUTData_Wood> mr_w_ps_outDatas, PLMFile mr_plmFile, MR_inputFile mr_inputFile, int 部材番号, MemberTrussType memberTrussType, List<PLMData> reNoDatas)
        {
            if (mr_w_ps_outDatas.Count() >= 1)  //解析の出力結果に対象の部材番号のデータがない場合の対応
            {
                foreach (MR_PS_OUTData_Wood mr_w_ps_outData in mr_w_ps_outDatas)
                {
                    // The lookup uses the record's own number, which equals 部材番号 because of the
                    // filter applied in ConvertFile.
                    PLMData mr_plmData = getPlmData(mr_plmFile.Datas, mr_w_ps_outData, mr_w_ps_outData.部材番号);
                    // singleData stays a detached empty row unless the member belongs to a group,
                    // and it is only updated when mr_singleElement is set.
                    PLMData singleData = new PLMData();
                    MR_SingleElement mr_singleElement = null;
                    if (memberTrussType == MemberTrussType.MEMBER && reNoDatas != null)
                    {
                        // The first group whose member list contains this number is used; group
                        // handling only runs for members, since trusses pass a null list.
                        mr_singleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(mr_w_ps_outData.部材番号));

                        if (mr_singleElement != null)
                        {
                            // Null entries are dropped and the middle entry becomes the
                            // representative: [3, 4, 5] gives index 1, member 4, and [1, 2, 3, 4]
                            // gives index 2, member 3; the list is never empty because it contains
                            // this member's number.
                            List<int> members = mr_singleElement.部材番号list.FindAll(x => x != null).ConvertAll(x => (int)x);
                            int memberIndex = members.Count / 2;
                            int reno = members[memberIndex];
                            // Every other member of the group has all six values in its own row
                            // replaced by "*" when printed.
                            if (mr_w_ps_outData.部材番号 != reno)
                            {
                                mr_plmData.LongM_str = "*";
                                mr_plmData.LongQ_str = "*";
                                mr_plmData.ShortX_M_str = "*";
                                mr_plmData.ShortX_Q_str = "*";
                                mr_plmData.ShortY_M_str = "*";
                                mr_plmData.ShortY_Q_str = "*";
                            }


                            // The group row is keyed by the representative number, so every member
                            // of the group raises the same row in reNoDatas.
                            singleData = getPlmData(reNoDatas, mr_w_ps_outData, reno);
                        }
                    }

                    double αc, αs;
                    // Members use the larger of the combined bending-axial ratios αcb and αtb, and
                    // trusses the larger of the plain axial ratios αc and αt; for example αcb 0.62
                    // with αtb 0.41 gives 0.62.
                    if (memberTrussType == MemberTrussType.MEMBER)
                    {
                        αc = Math.Max(mr_w_ps_outData.αcb, mr_w_ps_outData.αtb);
                    }
                    else
                    {
                        αc = Math.Max(mr_w_ps_outData.αc, mr_w_ps_outData.αt);
                    }
                    αs = mr_w_ps_outData.αs;

                    MR_AnalysisCase mr_analysisCase = mr_inputFile.MR_AnalysisCases
                        .Find(x => x.CalculationCaseNo == mr_w_ps_outData.CalculationCaseNo);

                    // A record whose calculation case is not among the input's analysis cases adds
                    // nothing to any row.
                    if (mr_analysisCase != null)
                    {
                        // Plus and minus short-term cases in one direction share a column pair, so
                        // the row keeps the larger ratio of both; any other case type throws.
                        switch (mr_analysisCase.AnalysisCaseType)
                        {
                            case AnalysisCaseType.Long:
                                if (mr_plmData.LongM < αc)
                                {
                                    mr_plmData.LongM = αc;
                                }
                                if (mr_plmData.LongQ < αs)
                                {
                                    mr_plmData.LongQ = αs;
                                }
                                break;
                            case AnalysisCaseType.ShortXPlus:
                            case AnalysisCaseType.ShortXMinus:
                                if (mr_plmData.ShortX_M < αc)
                                {
                                    mr_plmData.ShortX_M = αc;
                                }
                                if (mr_plmData.ShortX_Q < αs)
                                {
                                    mr_plmData.ShortX_Q = αs;
                                }
                                break;
                            case AnalysisCaseType.ShortYPlus:
                            case AnalysisCaseType.ShortYMinus:
                                if (mr_plmData.ShortY_M < αc)
                                {
                                    mr_plmData.ShortY_M = αc;
                                }
                                if (mr_plmData.ShortY_Q < αs)
                                {
                                    mr_plmData.ShortY_Q = αs;
                                }
                                break;
                            default:
                                throw new Exception("規定外のデータです。");
                        }

                        // The same maxima are raised on the group row, so the representative ends
                        // with the largest ratios over all members of its group.
                        if (mr_singleElement != null)
                        {
                            switch (mr_analysisCase.AnalysisCaseType)
                            {
                                case AnalysisCaseType.Long:
                                    if (singleData.LongM < αc)
                                    {
                                        singleData.LongM = αc;
                                    }
                                    if (singleData.LongQ < αs)
                                    {
                                        singleData.LongQ = αs;
                                    }
                                    break;
                                case AnalysisCaseType.ShortXPlus:
                                case AnalysisCaseType.ShortXMinus:
                                    if (singleData.ShortX_M < αc)
                                    {
                                        singleData.ShortX_M = αc;
                                    }
                                    if (singleData.ShortX_Q < αs)
                                    {
                                        singleData.ShortX_Q = αs;
                                    }
                                    break;
                                case AnalysisCaseType.ShortYPlus:
                                case AnalysisCaseType.ShortYMinus:
                                    if (singleData.ShortY_M < αc)
                                    {
                                        singleData.ShortY_M = αc;
                                    }
                                    if (singleData.ShortY_Q < αs)
                                    {
                                        singleData.ShortY_Q = αs;
                                    }

                                    break;
                                default:
                                    throw new Exception("規定外のデータです。");
                            }
                        }
                    }
                }
            }
            else
            {
                // A number with no output record gets a fresh row marked "#" in every column; it
                // is appended directly, without getPlmData, so it never merges with another row of
                // the same number.
                PLMData newData = new PLMData();
                newData.No = 部材番号;
                newData.MenberTrussType = memberTrussType;
                newData.LongM_str = "#";
                newData.LongQ_str = "#";
                newData.ShortX_M_str = "#";
                newData.ShortX_Q_str = "#";
                newData.ShortY_M_str = "#";
                newData.ShortY_Q_str = "#";
                mr_plmFile.Datas.Add(newData);
            }
        }

        /// <summary>
        /// A null value prints as an empty field; otherwise it is fixed to four decimals and
        /// right-aligned in nine characters, so 1.23456 gives "   1.2346".
        /// </summary>
        private static string formatOutputDouble(double? val)
        {
            if (val == null)
            {
                return string.Empty;
            }
            return string.Format("{0,9:f4}", (double)val);
        }
    }
}
