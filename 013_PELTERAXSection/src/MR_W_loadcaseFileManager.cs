/*
 * Builds the wood cross-section stress file. It keeps the cross-section cases that are enabled for
 * the requested verification, reads member and truss end forces from the PLT results of each
 * case's calculation case, converts them with factors taken from the DAT control data, and stores
 * one record per output position. Header lines and one comma-joined line per record are then built
 * in FileLines, and WriteFile saves those lines in Shift_JIS. One list of long-term end shears is
 * shared by every case: long cases fill it, and later short cases read it to correct their end
 * moments. Because of this, the order in which cases are processed affects the results.
 */
using static PELTERA.XSection.UnitUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using PELTERA.Stan;

namespace PELTERA.XSection
{
    public static class MR_W_loadcaseFileManager
    {
        /// <summary>
        /// 木造断面用応力ファイルを作成する
        /// </summary>
        public static MR_W_loadcaseFile ConvertFile(DatFile datFile, MR_inputFile mr_inputFile, PltFile pltFile, VerificationType verificationType)
        {
            // 単位組合わせ
            UnitCombination fromUnitCombi, toUnitCombi;
            // Only fromUnitCombi is used afterwards. It describes the units of the DAT and PLT
            // values that are converted below.
            UnitCombination.BuildUnitCombination(datFile.Control, out fromUnitCombi, out toUnitCombi);

            // 力係数
            double datForceFactor;
            // 長さ係数
            double datLengthFactor;
            // 応力度係数
            double stressFactor;

            // UnitCombinationから、MR用の力係数、長さ係数、応力度係数を返す
            UnitCombination.FactorToMR(fromUnitCombi, out datForceFactor, out datLengthFactor, out stressFactor);

            var mr_loadcaseFile = new MR_W_loadcaseFile();
            List<int> analysisCaseNos;
            // Each branch keeps the cross-section case numbers whose flag for the verification
            // type is set, in the order they appear in MR_AnalysisCases_Wood.
            switch (verificationType)
            {
                case VerificationType.AllowableStress:
                    analysisCaseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableAllowableStressVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                case VerificationType.BurnMargin:
                    analysisCaseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableBurnMarginVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                case VerificationType.Flexure:
                    analysisCaseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableFlexureVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                case VerificationType.Frequency:
                    analysisCaseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableFrequencyVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                default:
                    // Any other verification type stops the conversion with an exception.
                    throw new Exception("規定されていないデータです。");
            }

            // Shared by every setAnalysisCaseData call in this conversion. A short case processed
            // before a long case for the same member finds no entry here and uses a long shear of
            // zero.
            var longQs = new List<LongQ>();

            // Only the burn margin check changes how the allowable stress type is chosen.
            var isCalcBurn = verificationType == VerificationType.BurnMargin;
            foreach (var analysisCaseNo in analysisCaseNos)
            {
                setAnalysisCaseData(datFile, pltFile, mr_inputFile, analysisCaseNo, isCalcBurn, datForceFactor, datLengthFactor, mr_loadcaseFile, longQs);
            }
            // The first header row holds the column names and the second holds the units. Both
            // start with a marker cell, and every data line leaves that first cell empty.
            var header = new[] { "!Name", "断面検定ケース", "解析ケース", "荷重種別", "許容応力度種別", "部材番号", "要素種別", "断面位置", "N", "Qx", "Qy", "Mx", "My" };
            var header2 = new[] { "!Type", Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, "(N)", "(N)", "(N)", "(N*mm)", "(N*mm)" };

            mr_loadcaseFile.FileLines.Add(String.Join(Common.COMMA, header));
            mr_loadcaseFile.FileLines.Add(String.Join(Common.COMMA, header2));

            // Lines are written in the order the records were stored, which is case by case, with
            // member positions before trusses within each case. A record whose element type is
            // neither MEMBER nor TRUSS produces no line.
            foreach (var item in mr_loadcaseFile.Datas)
            {
                switch (item.要素種別)
                {
                    case MemberTrussType.MEMBER:
                        {
                            mr_loadcaseFile.FileLines.Add(String.Join(Common.COMMA, new object[] { Common.EMPTY, item.crossSectionCaseNo, item.calculationCaseNo, item.荷重種別, item.許容応力度種別, item.部材番号, item.要素種別, item.断面位置, item.N, item.Qx, item.Qy, item.Mx, item.My }));

                            break;
                        }
                    case MemberTrussType.TRUSS:
                        {
                            // A truss line carries only N, and the cells after it are left empty.
                            mr_loadcaseFile.FileLines.Add(String.Join(Common.COMMA, new object[] { Common.EMPTY, item.crossSectionCaseNo, item.calculationCaseNo, item.荷重種別, item.許容応力度種別, item.部材番号, item.要素種別, item.断面位置, item.N, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY }));

                            break;
                        }
                }
            }

            return mr_loadcaseFile;
        }

        /// <summary>
        /// Appends to loadcaseFile the records for one cross-section case and adds long-term end
        /// shears to longQs. Both First calls throw if either case list has no entry with this
        /// number.
        /// </summary>
        private static void setAnalysisCaseData(DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile, int crossSectionCaseNo, bool isCalcBurn, double datForceFactor, double datLengthFactor, MR_W_loadcaseFile loadcaseFile, List<LongQ> longQs)
        {
            var analysisCase = mr_inputFile.MR_AnalysisCases.First(x => x.CrossSectionCaseNo == crossSectionCaseNo);
            var analysisCase_Wood = mr_inputFile.MR_AnalysisCases_Wood.First(x => x.CrossSectionCaseNo == crossSectionCaseNo);

            // 計算ケース
            var calcCaseNo = analysisCase.CalculationCaseNo;
            // A calculation case with no frame results in the PLT file produces no member records.
            if (pltFile.Frames.ContainsKey(calcCaseNo))
            {
                foreach (var item in pltFile.Frames[calcCaseNo])
                {
                    // 線名称
                    var lineType = PltLineType.NOSET;
                    if (item.Count == PltFileManager.NORMAL_LINE)
                    {
                        lineType = PltLineType.NORMAL;
                    }
                    else if (item.Count == PltFileManager.JOINT_LINE1_ADD_ELEMNO)
                    {
                        lineType = PltLineType.JOINT_J_ONLY;
                    }
                    else if (item.Count == PltFileManager.JOINT_LINE2_ADD_ELEMNO)
                    {
                        lineType = PltLineType.JOINT_IJ;
                    }
                    else
                    {
                        continue;
                    }

                    // 部材番号
                    int no = (int)item[0];
                    // 荷重ファイルから部材情報取得
                    var dat_member = datFile.Members.Find(x => x.部材番号 == no);
                    // フェイス位置指定あり
                    var hasFacePos = Util.HasAnyValue(dat_member.M_FaceIx, dat_member.M_FaceIy, dat_member.M_FaceJx, dat_member.M_FaceJy);
                    // 継手位置指定あり
                    var hasJoint = Util.HasAnyValue(dat_member.M_JointI, dat_member.M_JointJ);

                    // 出力対象断面位置
                    var targetSectionPositionTypes = new List<SectionPositionType>();
                    // I端
                    targetSectionPositionTypes.Add(SectionPositionType.I_Node);
                    if (hasJoint)
                    {
                        if (lineType == PltLineType.JOINT_IJ)
                        {
                            targetSectionPositionTypes.Add(SectionPositionType.I_Joint);
                        }
                    }
                    // 中央
                    targetSectionPositionTypes.Add(SectionPositionType.Center);
                    // J端側の中間点は継手ありの時だけ
                    if (hasJoint)
                    {
                        // A joint-only-at-J line has a single joint block, and it is output as
                        // J_Joint even though it is read from the I-joint columns.
                        if (lineType == PltLineType.JOINT_J_ONLY || lineType == PltLineType.JOINT_IJ)
                        {
                            targetSectionPositionTypes.Add(SectionPositionType.J_Joint);
                        }
                    }

                    // J端
                    targetSectionPositionTypes.Add(SectionPositionType.J_Node);

                    foreach (var 断面位置 in targetSectionPositionTypes)
                    {
                        // レコードデータ
                        var mr_loadcaseData = new MR_W_loadcaseData();

                        // 断面算定ケース番号
                        mr_loadcaseData.crossSectionCaseNo = crossSectionCaseNo;

                        // 解析ケース番号
                        mr_loadcaseData.calculationCaseNo = calcCaseNo;

                        // 荷重種別
                        mr_loadcaseData.荷重種別 = AnalysisCaseType.Long == analysisCase.AnalysisCaseType ? LoadCaseType.L : LoadCaseType.S;

                        // 許容応力度種別
                        mr_loadcaseData.許容応力度種別 = GetAllowableStressType(analysisCase_Wood.SnowStressAdoption, mr_loadcaseData.荷重種別, isCalcBurn);

                        // 部材番号
                        mr_loadcaseData.部材番号 = no;

                        // 断面名称を求める
                        string crossSectionName;

                        // 断面位置
                        mr_loadcaseData.断面位置 = 断面位置;
                        if ((断面位置 != SectionPositionType.I_Node && 断面位置 != SectionPositionType.Center && 断面位置 != SectionPositionType.J_Node) || lineType == PltLineType.NORMAL)
                        {
                            if (断面位置 == SectionPositionType.I_Joint || 断面位置 == SectionPositionType.J_Joint)
                            {
                                if (lineType == PltLineType.JOINT_J_ONLY || lineType == PltLineType.JOINT_IJ)
                                {
                                    crossSectionName = getCrossSectionName_Member(断面位置, dat_member);
                                    // A position is dropped when its section name is not among the
                                    // wood sections, so members with non-wood sections give no
                                    // records.
                                    if (mr_inputFile.MR_Sections_Wood.Find(x => x.断面記号 == crossSectionName) == null)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                crossSectionName = getCrossSectionName_Member(断面位置, dat_member);
                                if (mr_inputFile.MR_Sections_Wood.Find(x => x.断面記号 == crossSectionName) == null)
                                {
                                    continue;
                                }
                            }

                            // PLTから応力を取得
                            double N, Qx, Qy, Mx, My;
                            // Qx is read from the QY column and Qy from the QZ column, while Mx is
                            // read from the MZ column and My from the MY column.
                            switch (断面位置)
                            {
                                case SectionPositionType.I_Node:
                                    N = item[PltFileManager.INDX_I_N] * datForceFactor;
                                    Qx = item[PltFileManager.INDX_I_QY] * datForceFactor;
                                    Qy = item[PltFileManager.INDX_I_QZ] * datForceFactor;
                                    Mx = item[PltFileManager.INDX_I_MZ] * datForceFactor * datLengthFactor;
                                    My = item[PltFileManager.INDX_I_MY] * datForceFactor * datLengthFactor;
                                    break;
                                case SectionPositionType.I_Joint:
                                    N = item[PltFileManager.INDX_I_JOINT_N] * datForceFactor;
                                    Qx = item[PltFileManager.INDX_I_JOINT_QY] * datForceFactor;
                                    Qy = item[PltFileManager.INDX_I_JOINT_QZ] * datForceFactor;
                                    Mx = item[PltFileManager.INDX_I_JOINT_MZ] * datForceFactor * datLengthFactor;
                                    My = item[PltFileManager.INDX_I_JOINT_MY] * datForceFactor * datLengthFactor;
                                    break;
                                // At the centre only the moments are taken, and N and the shears
                                // are set to zero.
                                case SectionPositionType.Center:
                                    N = 0;
                                    Qx = 0;
                                    Qy = 0;
                                    Mx = item[PltFileManager.INDX_MID_MZ] * datForceFactor * datLengthFactor;
                                    My = item[PltFileManager.INDX_MID_MY] * datForceFactor * datLengthFactor;
                                    break;
                                case SectionPositionType.J_Joint:
                                    // PLT(PltLineType.JOINT_J_ONLY)の場合は、中間I継手位置
                                    // PLT(PltLineType.JOINT_IJ)の場合は、中間J継手位置
                                    // それ以外は不正なPLTファイルの可能性アリ。
                                    if (lineType == PltLineType.JOINT_J_ONLY)
                                    {
                                        N = item[PltFileManager.INDX_I_JOINT_N] * datForceFactor;
                                        Qx = item[PltFileManager.INDX_I_JOINT_QY] * datForceFactor;
                                        Qy = item[PltFileManager.INDX_I_JOINT_QZ] * datForceFactor;
                                        Mx = item[PltFileManager.INDX_I_JOINT_MZ] * datForceFactor * datLengthFactor;
                                        My = item[PltFileManager.INDX_I_JOINT_MY] * datForceFactor * datLengthFactor;
                                        break;
                                    }
                                    else
                                    {
                                        N = item[PltFileManager.INDX_J_JOINT_N] * datForceFactor;
                                        Qx = item[PltFileManager.INDX_J_JOINT_QY] * datForceFactor;
                                        Qy = item[PltFileManager.INDX_J_JOINT_QZ] * datForceFactor;
                                        Mx = item[PltFileManager.INDX_J_JOINT_MZ] * datForceFactor * datLengthFactor;
                                        My = item[PltFileManager.INDX_J_JOINT_MY] * datForceFactor * datLengthFactor;
                                        break;
                                    }
                                case SectionPositionType.J_Node:
                                    // Nの符号を逆にする
                                    N = -item[PltFileManager.INDX_J_N] * datForceFactor;
                                    Qx = item[PltFileManager.INDX_J_QY] * datForceFactor;
                                    Qy = item[PltFileManager.INDX_J_QZ] * datForceFactor;
                                    Mx = item[PltFileManager.INDX_J_MZ] * datForceFactor * datLengthFactor;
                                    My = item[PltFileManager.INDX_J_MY] * datForceFactor * datLengthFactor;
                                    break;
                                default:
                                    throw new Exception(String.Format("規定されていないデータです{0}", 断面位置));
                            }

                            if (断面位置 == SectionPositionType.I_Node || 断面位置 == SectionPositionType.J_Node)
                            {
                                // 長期荷重時
                                if (mr_loadcaseData.荷重種別 == LoadCaseType.L)
                                {
                                    // The long-term shear is stored after unit conversion but
                                    // before any moment correction, so that short cases can take
                                    // their difference from it.
                                    longQs.Add(new LongQ() { 部材番号 = mr_loadcaseData.部材番号, 断面位置 = 断面位置, Qx = Qx, Qy = Qy });

                                    // For long cases, 端部 keeps the PLT moment and 剛域端 shifts it by
                                    // the shear times the rigid zone length. Any other setting
                                    // only shows a message, and the moment is left unchanged.
                                    switch (mr_inputFile.MR_Control.長期荷重時端部応力採用位置)
                                    {
                                        case EdgeStressType.端部:
                                            break;

                                        case EdgeStressType.剛域端:
                                            // 剛域を取得
                                            var dat_rigidZone = datFile.RigidZones.Find(x => x.剛域番号 == dat_member.RigidNo);
                                            // A member with no matching rigid zone keeps its PLT
                                            // moments.
                                            if (dat_rigidZone != null)
                                            {
                                                var setX = MR_LSTFileManager.GetNodeSet(dat_member, datFile);
                                                if (断面位置 == SectionPositionType.I_Node)
                                                {
                                                    if (dat_rigidZone.yi != null)
                                                    {
                                                        Mx = Mx + (Qx * dat_rigidZone.yi.Value * datLengthFactor);
                                                    }
                                                    if (dat_rigidZone.zi != null)
                                                    {
                                                        My = My + (Qy * dat_rigidZone.zi.Value * datLengthFactor);
                                                    }
                                                }
                                                else if (断面位置 == SectionPositionType.J_Node)
                                                {
                                                    if (dat_rigidZone.yj != null)
                                                    {
                                                        Mx = Mx - (Qx * dat_rigidZone.yj.Value * datLengthFactor);
                                                    }
                                                    if (dat_rigidZone.zj != null)
                                                    {
                                                        My = My - (Qy * dat_rigidZone.zj.Value * datLengthFactor);
                                                    }
                                                }
                                                else
                                                {
                                                    UIUtil.ShowMessageBox("規定されていないデータです。 {0}", 断面位置);
                                                }
                                            }
                                            break;

                                        case EdgeStressType.フェイス:
                                        default:
                                            UIUtil.ShowMessageBox("規定されていないデータです {0}, ", mr_inputFile.MR_Control.長期荷重時端部応力採用位置);
                                            break;
                                    }
                                }
                                // 水平荷重時
                                else
                                {
                                    // For short cases, the moment shift uses only the part of the
                                    // shear above the long-term shear at the same member and end.
                                    switch (mr_inputFile.MR_Control.水平荷重時端部応力採用位置)
                                    {
                                        case EdgeStressType.端部:
                                            break;

                                        case EdgeStressType.剛域端:
                                            // 剛域を取得
                                            var dat_rigidZone = datFile.RigidZones.Find(x => x.剛域番号 == dat_member.RigidNo);
                                            if (dat_rigidZone != null)
                                            {
                                                // 長期応力を取得
                                                var longQ = longQs.Find(x => x.部材番号 == mr_loadcaseData.部材番号 && x.断面位置 == 断面位置);
                                                // The first stored long shear for this member and
                                                // end is used, or zero if there is none. For
                                                // example, a short Qx of 15000 and a long Qx of
                                                // 10000 give a delta of 5000.
                                                var deltaQx = Qx - (longQ != null ? longQ.Qx : 0);
                                                var deltaQy = Qy - (longQ != null ? longQ.Qy : 0);
                                                if (断面位置 == SectionPositionType.I_Node)
                                                {
                                                    if (dat_rigidZone.yi != null)
                                                    {
                                                        Mx = Mx + (deltaQx * dat_rigidZone.yi.Value * datLengthFactor);
                                                    }
                                                    if (dat_rigidZone.zi != null)
                                                    {
                                                        My = My + (deltaQy * dat_rigidZone.zi.Value * datLengthFactor);
                                                    }
                                                }
                                                else if (断面位置 == SectionPositionType.J_Node)
                                                {
                                                    if (dat_rigidZone.yj != null)
                                                    {
                                                        Mx = Mx - (deltaQx * dat_rigidZone.yj.Value * datLengthFactor);
                                                    }
                                                    if (dat_rigidZone.zj != null)
                                                    {
                                                        My = My - (deltaQy * dat_rigidZone.zj.Value * datLengthFactor);
                                                    }
                                                }
                                                else
                                                {
                                                    UIUtil.ShowMessageBox("規定されていないデータです {0}", 断面位置);
                                                }
                                            }
                                            break;

                                        case EdgeStressType.フェイス:
                                            // Without any face position on the member, the moments
                                            // stay as read from the PLT file.
                                            if (hasFacePos == false)
                                            {
                                                break;
                                            }

                                            // 長期応力を取得
                                            var longQ2 = longQs.Find(x => x.部材番号 == mr_loadcaseData.部材番号 && x.断面位置 == 断面位置);
                                            var deltaQx2 = Qx - (longQ2 != null ? longQ2.Qx : 0);
                                            var deltaQy2 = Qy - (longQ2 != null ? longQ2.Qy : 0);
                                            if (断面位置 == SectionPositionType.I_Node)
                                            {
                                                if (dat_member.M_FaceIx != null)
                                                {
                                                    Mx = Mx + (deltaQx2 * dat_member.M_FaceIx.Value * datLengthFactor);
                                                }
                                                if (dat_member.M_FaceIy != null)
                                                {
                                                    My = My + (deltaQy2 * dat_member.M_FaceIy.Value * datLengthFactor);
                                                }
                                            }
                                            else if (断面位置 == SectionPositionType.J_Node)
                                            {
                                                if (dat_member.M_FaceJx != null)
                                                {
                                                    Mx = Mx - (deltaQx2 * dat_member.M_FaceJx.Value * datLengthFactor);
                                                }
                                                if (dat_member.M_FaceJy != null)
                                                {
                                                    My = My - (deltaQy2 * dat_member.M_FaceJy.Value * datLengthFactor);
                                                }
                                            }
                                            else
                                            {
                                                UIUtil.ShowMessageBox("規定されていないデータです {0}", 断面位置);
                                            }
                                            break;

                                        default:
                                            UIUtil.ShowMessageBox("規定されていないデータです {0}, ", mr_inputFile.MR_Control.長期荷重時端部応力採用位置);
                                            break;
                                    }
                                }
                            }

                            mr_loadcaseData.N = N;
                            mr_loadcaseData.Qx = Qx;
                            mr_loadcaseData.Qy = Qy;
                            mr_loadcaseData.Mx = Mx;
                            mr_loadcaseData.My = My;

                            // Member records do not set the element type here, so the type stays
                            // at its default value.
                            loadcaseFile.Datas.Add(mr_loadcaseData);
                        }
                    }
                }
            }

            // TRUSS
            if (pltFile.Trusses.ContainsKey(calcCaseNo))
            {
                foreach (var item in pltFile.Trusses[calcCaseNo])
                {
                    // レコードデータ
                    var mr_loadcaseData = new MR_W_loadcaseData();

                    // 断面算定ケース番号
                    mr_loadcaseData.crossSectionCaseNo = crossSectionCaseNo;

                    // 解析ケース番号
                    mr_loadcaseData.calculationCaseNo = calcCaseNo;

                    // 荷重種別
                    mr_loadcaseData.荷重種別 = AnalysisCaseType.Long == analysisCase.AnalysisCaseType ? LoadCaseType.L : LoadCaseType.S;

                    // 許容応力度種別
                    mr_loadcaseData.許容応力度種別 = GetAllowableStressType(analysisCase_Wood.SnowStressAdoption, mr_loadcaseData.荷重種別, isCalcBurn);

                    // 部材番号
                    mr_loadcaseData.部材番号 = (int)item[0];

                    // 要素種別
                    mr_loadcaseData.要素種別 = MemberTrussType.TRUSS;

                    // A truss number that is missing from the DAT file leaves dat_truss null, and
                    // reading its section name then throws.
                    var dat_truss = datFile.Trusses.Find(x => x.部材番号 == mr_loadcaseData.部材番号);

                    // 断面名称
                    var crossSectionName = getCrossSectionName_Truss(dat_truss);
                    if (mr_inputFile.MR_Sections_Wood.Find(x => x.断面記号 == crossSectionName) == null)
                    {
                        continue;
                    }

                    // PLTから応力を取得
                    var N = item[PltFileManager.INDX_TRUSS_N] * datForceFactor * -1;

                    mr_loadcaseData.N = N;

                    loadcaseFile.Datas.Add(mr_loadcaseData);
                }
            }
        }

        /// <summary>
        /// Falls back to the member's section ID when the name for the position is empty.
        /// </summary>
        private static string getCrossSectionName_Member(SectionPositionType 断面位置, StanModel_Member dat_member)
        {
            // An unknown position shows a message and returns an empty string. No wood section is
            // expected to match an empty name, and in that case the position is skipped.
            var crosSectionName = dat_member.断面ID;
            switch (断面位置)
            {
                case SectionPositionType.I_Node:
                    if (String.IsNullOrEmpty(dat_member.M_SectionNameI) == false)
                    {
                        crosSectionName = dat_member.M_SectionNameI;
                    }
                    break;
                case SectionPositionType.I_Joint:
                    if (String.IsNullOrEmpty(dat_member.M_SectionNameJointI) == false)
                    {
                        crosSectionName = dat_member.M_SectionNameJointI;
                    }
                    break;
                case SectionPositionType.Center:
                    if (String.IsNullOrEmpty(dat_member.M_SectionNameC) == false)
                    {
                        crosSectionName = dat_member.M_SectionNameC;
                    }
                    break;
                case SectionPositionType.J_Joint:
                    if (String.IsNullOrEmpty(dat_member.M_SectionNameJointJ) == false)
                    {
                        crosSectionName = dat_member.M_SectionNameJointJ;
                    }
                    break;
                case SectionPositionType.J_Node:
                    if (String.IsNullOrEmpty(dat_member.M_SectionNameJ) == false)
                    {
                        crosSectionName = dat_member.M_SectionNameJ;
                    }
                    break;
                default:
                    UIUtil.ShowMessageBox("規定されていないデータです: {0}", 断面位置);
                    crosSectionName = Common.EMPTY;
                    break;
            }
            return crosSectionName;
        }
        private static string getCrossSectionName_Truss(StanModel_Truss dat_truss)
        {
            // A null or empty truss section name falls back to the truss's section ID.
            if (String.IsNullOrEmpty(dat_truss.M_SectionName))
            {
                return dat_truss.断面ID;
            }
            else
            {
                return dat_truss.M_SectionName;
            }
        }

        /// <summary>
        /// Writes only FileLines, which ConvertFile fills, so ConvertFile must run first.
        /// </summary>
        public static void WriteFile(string filePath, MR_W_loadcaseFile loadcaseFile)
        {
            System.IO.File.WriteAllLines(filePath, loadcaseFile.FileLines, Common.SHIFT_JIS);
        }

        /// <summary>
        /// Burn margin uses S, or SSN when the snow stress is adopted, whatever the load type.
        /// Otherwise long cases get L or LSN and short cases get S or SSN.
        /// </summary>
        public static AllowableStressType GetAllowableStressType(SnowStressAdoption snowStressAdoption, LoadCaseType loadCaseType, bool isCalcBurn)
        {
            // Every branch below overwrites this starting value.
            var allowableStressType = AllowableStressType.L;

            if (isCalcBurn)
            {
                allowableStressType = SnowStressAdoption.採用しない == snowStressAdoption ? AllowableStressType.S : AllowableStressType.SSN;
            }
            else
            {
                if (SnowStressAdoption.採用しない == snowStressAdoption)
                {
                    allowableStressType = LoadCaseType.L == loadCaseType ? AllowableStressType.L : AllowableStressType.S;
                }
                else
                {
                    allowableStressType = LoadCaseType.L == loadCaseType ? AllowableStressType.LSN : AllowableStressType.SSN;
                }
            }

            return allowableStressType;
        }

        /// <summary>
        /// One long-term end shear entry, already converted to N, for a member end (I_Node or
        /// J_Node). Lookups take the first match, so when several long cases cover the same member,
        /// the shear from the earliest one is used.
        /// </summary>
        class LongQ
        {
            public int 部材番号 { get; set; }
            public SectionPositionType 断面位置 { get; set; }
            public double Qx { get; set; }
            public double Qy { get; set; }
        }
    }
}
