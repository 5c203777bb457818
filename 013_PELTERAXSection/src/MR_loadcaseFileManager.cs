/*
 * Turns structural analysis results into a comma-separated load-case table for section checking,
 * and writes that table to disk in Shift_JIS. ConvertFile runs three stages in order. getPltDatas
 * reads per-case member and truss rows from the result file, scaled by unit factors taken from the
 * model control data. getLoadCaseDatas then flips axial signs, applies tension-only rules and
 * recomputes end moments at the chosen check position. getLoadCaseFile formats the results as text
 * lines. The only state shared between calls is the two read-only lists of section positions.
 */
using System;
using System.Collections.Generic;
using PELTERA.Stan;

namespace PELTERA.XSection
{
    /// <summary>
    /// Stateless helper class; every member is static, and the only fields are the two fixed
    /// section-position lists.
    /// </summary>
    public static class MR_loadcaseFileManager
    {

        /// <summary>
        /// Runs the three conversion stages inside one another. The result-file rows are read
        /// first, then adjusted against the model and section data, then formatted as text lines.
        /// </summary>
        public static MR_loadcaseFile ConvertFile(DatFile datFile, MR_inputFile mr_inputFile, PltFile pltFile)
        {
            return getLoadCaseFile(getLoadCaseDatas(getPltDatas(datFile, mr_inputFile, pltFile), datFile, mr_inputFile));
        }

        /// <summary>
        /// Writes the lines already built by ConvertFile, one per line, encoded with the Shift_JIS
        /// encoding held in Common. An existing file at the path is replaced.
        /// </summary>
        public static void WriteFile(string filePath, MR_loadcaseFile loadcaseFile)
        {
            System.IO.File.WriteAllLines(filePath, loadcaseFile.FileLines, Common.SHIFT_JIS);
        }

        /// <summary>
        /// 部材の検定断面名を取得
        /// </summary>
        private static string getCrossSectionName_Member(SectionPositionType 断面位置, StanModel_Member dat_member)
        {
            // The member's default section ID is the fallback. A position-specific name replaces
            // it only when that name is neither null nor empty.
            string crossSectionName = dat_member.断面ID;
            switch (断面位置)
            {
                case SectionPositionType.I_Node:
                    if (!string.IsNullOrEmpty(dat_member.M_SectionNameI))
                    {
                        crossSectionName = dat_member.M_SectionNameI;
                    }
                    break;
                case SectionPositionType.I_Joint:
                    if (!string.IsNullOrEmpty(dat_member.M_SectionNameJointI))
                    {
                        crossSectionName = dat_member.M_SectionNameJointI;
                    }
                    break;
                case SectionPositionType.Center:
                    if (!string.IsNullOrEmpty(dat_member.M_SectionNameC))
                    {
                        crossSectionName = dat_member.M_SectionNameC;
                    }
                    break;
                case SectionPositionType.J_Joint:
                    if (!string.IsNullOrEmpty(dat_member.M_SectionNameJointJ))
                    {
                        crossSectionName = dat_member.M_SectionNameJointJ;
                    }
                    break;
                case SectionPositionType.J_Node:
                    if (!string.IsNullOrEmpty(dat_member.M_SectionNameJ))
                    {
                        crossSectionName = dat_member.M_SectionNameJ;
                    }
                    break;
                // Any position outside the five handled ones shows a message box and returns
                // Common.EMPTY. A later lookup by section ID with that name then finds nothing
                // unless some section's ID matches it.
                default:
                    UIUtil.ShowMessageBox("規定されていないデータです: {0}", 断面位置);
                    crossSectionName = Common.EMPTY;
                    break;
            }
            return crossSectionName;
        }

        /// <summary>
        /// トラス部材の検定断面名を取得
        /// </summary>
        private static string getCrossSectionName_Truss(StanModel_Truss dat_truss)
        {
            // A truss has one section name for its whole length, so the section position plays no
            // part here.
            if (string.IsNullOrEmpty(dat_truss.M_SectionName))
            {
                return dat_truss.断面ID;
            }
            return dat_truss.M_SectionName;
        }

        /// <summary>
        /// PλB取得
        /// </summary>
        private static double getPLambdaB(double m2PerM1)
        {
            // Straight-line function of the end-moment ratio. A ratio of -1 gives 0.3, 0 gives 0.6
            // and 1 gives 0.9.
            return 0.6 + 0.3 * m2PerM1;
        }

        private static double getFixMoment(double q, double m, double position)
        {
            // Shifts an end moment a distance along the member using the shear: for example q=10,
            // m=100, position=0.5 gives 95. A position of 0 returns m unchanged.
            return m - q * position;
        }

        private static void getHorizonStress(double longQ, double longM, double shortQ, double shortM, out double horizonQ, out double horizonM)
        {
            // The horizontal-load part is the current case's stress minus the long-term stress.
            // For example, long M=50 and short M=120 give a horizontal M of 70.
            horizonQ = -longQ + shortQ;
            horizonM = -longM + shortM;
        }

        private static readonly List<SectionPositionType> SECTION_POSITION_NORMAL_LIST = new List<SectionPositionType> { SectionPositionType.I_Node, SectionPositionType.Center, SectionPositionType.J_Node };

        /// <summary>
        /// Rows that list both joint positions produce an I-joint record followed by a J-joint
        /// record.
        /// </summary>
        private static readonly List<SectionPositionType> SECTION_POSITION_JOINT_LIST = new List<SectionPositionType> { SectionPositionType.I_Joint, SectionPositionType.J_Joint };

        /// <summary>
        /// Collects result records for up to five analysis cases, with each case's member records
        /// added before its truss records. Later stages depend on this order to find long-term
        /// records.
        /// </summary>
        private static List<PltData> getPltDatas(DatFile datFile, MR_inputFile mr_inputFile, PltFile pltFile)
        {
            List<PltData> pltDatas = new List<PltData>();
            UnitUtil.UnitCombination fUnit, mUnit;
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out fUnit, out mUnit);
            double forceFactor, lengthFactor, stressFactor;
            UnitUtil.UnitCombination.FactorToMR(fUnit, out forceFactor, out lengthFactor, out stressFactor);
            // Slot order matters. Only the first slot is tagged as long-term (L); every other slot
            // is tagged S.
            int?[] analysisCase = new int?[] { mr_inputFile.MR_Control.Case1, mr_inputFile.MR_Control.Case2, mr_inputFile.MR_Control.Case3, mr_inputFile.MR_Control.Case4, mr_inputFile.MR_Control.Case5 };
            for (int ii = 0; ii < analysisCase.Length; ii++)
            {
                LoadCaseType loadCase = ii == 0 ? LoadCaseType.L : LoadCaseType.S;
                // An empty case slot adds nothing. A case number with no member or truss block in
                // the result file is skipped in the same way.
                if (analysisCase[ii].HasValue)
                {
                    int analysisCaseVal = analysisCase[ii].Value;
                    if (pltFile.Frames.ContainsKey(analysisCaseVal))
                    {
                        pltDatas.AddRange(getPltMemberDatas(pltFile.Frames[analysisCaseVal], analysisCaseVal, loadCase, datFile.Members, mr_inputFile.MR_Sections, forceFactor, lengthFactor));
                    }
                    if (pltFile.Trusses.ContainsKey(analysisCaseVal))
                    {
                        pltDatas.AddRange(getPltTrussDatas(pltFile.Trusses[analysisCaseVal], analysisCaseVal, loadCase, datFile.Trusses, mr_inputFile.MR_Sections, forceFactor));
                    }
                }
            }
            return pltDatas;
        }

        /// <summary>
        /// Builds one output record per result record that has a matching check section. Records
        /// with no matching section are dropped.
        /// </summary>
        private static List<MR_loadcaseData> getLoadCaseDatas(List<PltData> pltDatas, DatFile datFile, MR_inputFile mr_inputFile)
        {
            // The unit factors are rebuilt from the model control data so that rigid-zone and face
            // distances use the same length scale as the result values.
            UnitUtil.UnitCombination fUnit, mUnit;
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out fUnit, out mUnit);
            double forceFactor, lengthFactor, stressFactor;
            UnitUtil.UnitCombination.FactorToMR(fUnit, out forceFactor, out lengthFactor, out stressFactor);
            var mr_data = new List<MR_loadcaseData>();
            foreach (var pltData in pltDatas)
            {
                var N = pltData.N;
                var Qy_useX = pltData.Qy_useX;
                var Qz_useY = pltData.Qz_useY;
                var Mz_useX = pltData.Mz_useX;
                var My_useY = pltData.My_useY;

                StanModel_M_Section mr_sectionData = new StanModel_M_Section();
                StanModel_Member dat_member = new StanModel_Member();
                if (pltData.MemberTruss == MemberTrussType.MEMBER)
                {
                    // For frame members only the J-end axial force has its sign flipped. I-end,
                    // joint and centre values keep the sign they have in the result file.
                    if (pltData.SectionPosition == SectionPositionType.J_Node)
                    {
                        N *= -1;
                    }
                    dat_member = datFile.Members.Find(x => x.部材番号 == pltData.MemberNo);
                    var crossSectionName = getCrossSectionName_Member(pltData.SectionPosition, dat_member);
                    mr_sectionData = mr_inputFile.MR_Sections.Find(x => x.断面ID == crossSectionName);
                }
                else if (pltData.MemberTruss == MemberTrussType.TRUSS)
                {
                    // Truss axial forces are always sign-flipped, because a truss record has no
                    // section position.
                    N *= -1;
                    var dat_truss = datFile.Trusses.Find(x => x.部材番号 == pltData.MemberNo);
                    var crossSectionName = getCrossSectionName_Truss(dat_truss);
                    mr_sectionData = mr_inputFile.MR_Sections.Find(x => x.断面ID == crossSectionName);
                }
                // If no check section matches the resolved section name, no output record is
                // written for this result record.
                if (mr_sectionData == null)
                {
                    continue;
                }
                // For tension-only sections, the flipped axial force is kept only when it is zero
                // or negative; a positive value is set to zero. Shears and moments are cleared
                // whatever their values.
                if (mr_sectionData.TensionElement == TensionElementType.Tension)
                {
                    if (Math.Sign(N) == 1)
                    {
                        N = 0;
                    }
                    Qy_useX = 0;
                    Qz_useY = 0;
                    Mz_useX = 0;
                    My_useY = 0;
                }

                if (pltData.MemberTruss == MemberTrussType.MEMBER && mr_sectionData.TensionElement != TensionElementType.Tension && (pltData.SectionPosition == SectionPositionType.I_Node || pltData.SectionPosition == SectionPositionType.J_Node))
                {
                    // Finds the first long-term record for the same member and end, which comes
                    // from the first case slot. When there is none, the long-term shears and
                    // moments count as zero. For the long-term record itself this match is
                    // normally the record itself, so its horizontal part works out to zero.
                    var pltData_fix = pltDatas.Find(x => x.LoadCase == LoadCaseType.L && x.MemberNo == pltData.MemberNo && x.MemberTruss == MemberTrussType.MEMBER && x.SectionPosition == pltData.SectionPosition);
                    var fixQx = pltData_fix?.Qy_useX ?? 0;
                    var fixQy = pltData_fix?.Qz_useY ?? 0;
                    var fixMx = pltData_fix?.Mz_useX ?? 0;
                    var fixMy = pltData_fix?.My_useY ?? 0;

                    double longDistX = 0, horizonDistX = 0, longDistY = 0, horizonDistY = 0;
                    int direction = pltData.SectionPosition == SectionPositionType.I_Node ? 1 : -1;
                    // The long-term check position is either the rigid-zone end or the member end,
                    // which is distance 0. The face option is not handled here: it shows a message
                    // box and leaves the distance at 0.
                    switch (mr_inputFile.MR_Control.長期荷重時端部応力採用位置)
                    {
                        case EdgeStressType.剛域端:
                            var rigidZone = datFile.RigidZones.Find(x => x.剛域番号 == dat_member.RigidNo);
                            if (rigidZone != null)
                            {
                                longDistX = getJudgePosition(rigidZone.yi, rigidZone.yj, pltData.SectionPosition, lengthFactor);
                                longDistY = getJudgePosition(rigidZone.zi, rigidZone.zj, pltData.SectionPosition, lengthFactor);
                            }
                            break;
                        case EdgeStressType.端部:
                            break;
                        // The face option falls through to default on purpose. It reports the
                        // setting and keeps the distance at 0, so the long-term moment stays at
                        // the end value.
                        case EdgeStressType.フェイス:
                        default:
                            UIUtil.ShowMessageBox("規定されていないデータです 長期荷重時端部応力採用位置:{0}, ", mr_inputFile.MR_Control.長期荷重時端部応力採用位置);
                            break;
                    }
                    var longMx = getFixMoment(fixQx * direction, fixMx, longDistX);
                    var longMy = getFixMoment(fixQy * -direction, fixMy, longDistY);
                    // The horizontal part is the current record's shear and moment minus the
                    // long-term values. It is taken before the current moments are overwritten
                    // below.
                    getHorizonStress(fixQx, fixMx, Qy_useX, Mz_useX, out var horizonQ_x, out var horizonM_x);
                    getHorizonStress(fixQy, fixMy, Qz_useY, My_useY, out var horizonQ_y, out var horizonM_y);

                    // The horizontal-load check position can be the rigid-zone end, the member
                    // face or the member end. Unknown settings show a message box and use distance
                    // 0.
                    switch (mr_inputFile.MR_Control.水平荷重時端部応力採用位置)
                    {
                        case EdgeStressType.剛域端:
                            var rigidZone = datFile.RigidZones.Find(x => x.剛域番号 == dat_member.RigidNo);
                            if (rigidZone != null)
                            {
                                horizonDistX = getJudgePosition(rigidZone.yi, rigidZone.yj, pltData.SectionPosition, lengthFactor);
                                horizonDistY = getJudgePosition(rigidZone.zi, rigidZone.zj, pltData.SectionPosition, lengthFactor);
                            }
                            break;
                        // Face distances come from the member's own face data. getJudgePosition
                        // uses the I-end or J-end value to match this record's end.
                        case EdgeStressType.フェイス:
                            horizonDistX = getJudgePosition(dat_member.M_FaceIx, dat_member.M_FaceJx, pltData.SectionPosition, lengthFactor);
                            horizonDistY = getJudgePosition(dat_member.M_FaceIy, dat_member.M_FaceJy, pltData.SectionPosition, lengthFactor);
                            break;
                        case EdgeStressType.端部:
                            break;
                        default:
                            UIUtil.ShowMessageBox("規定されていないデータです 水平荷重時端部応力採用位置:{0}, ", mr_inputFile.MR_Control.水平荷重時端部応力採用位置);
                            break;
                    }
                    // The horizontal moment is moved to its own check position, which may be
                    // different from the long-term one.
                    var horizonMx = getFixMoment(horizonQ_x * direction, horizonM_x, horizonDistX);
                    var horizonMy = getFixMoment(horizonQ_y * -direction, horizonM_y, horizonDistY);

                    // The output moment is the long-term part plus the horizontal part, each taken
                    // at its own position. The shears and axial force are written without this
                    // adjustment.
                    Mz_useX = longMx + horizonMx;
                    My_useY = longMy + horizonMy;
                }

                // Copies the identity fields and the adjusted forces. The buckling factors pass
                // through unchanged from the result record.
                var mrData = new MR_loadcaseData();
                mrData.CalculationCaseNo = pltData.CalculationCaseNo;
                mrData.荷重種別 = pltData.LoadCase;
                mrData.部材番号 = pltData.MemberNo;
                mrData.要素種別 = pltData.MemberTruss;
                mrData.断面位置 = pltData.SectionPosition;

                mrData.N = N;
                mrData.Qy_useX = Qy_useX;
                mrData.Qz_useY = Qz_useY;
                mrData.Mz_useX = Mz_useX;
                mrData.My_useY = My_useY;
                mrData.Cx = pltData.Cx;
                mrData.Cy = pltData.Cy;
                mrData.pLambdaBx = pltData.pLambdaBx;
                mrData.pLambdaBy = pltData.pLambdaBy;

                mr_data.Add(mrData);
            }
            return mr_data;
        }

        /// <summary>
        /// Builds the output text: a name header row, then a unit header row, then one row per
        /// record in input order.
        /// </summary>
        private static MR_loadcaseFile getLoadCaseFile(List<MR_loadcaseData> loadCaseDatas)
        {
            MR_loadcaseFile mr_loadcaseFile = new MR_loadcaseFile();
            mr_loadcaseFile.Datas = loadCaseDatas;
            // Each header starts with a marker column. Data rows put an empty field there, so the
            // columns in every row stay aligned.
            var name = new string[]
            {
                "!Name",
                "解析ケース",
                "荷重種別",
                "部材番号",
                "要素種別",
                "断面位置",
                "N",
                "Qx",
                "Qy",
                "Mx",
                "My",
                "Cx",
                "Cy",
                "pλbx",
                "pλby"
            };
            var type = new string[]
            {
                "!Type",
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                "(N)",
                "(N)",
                "(N)",
                "(N*mm)",
                "(N*mm)",
                "(-)",
                "(-)",
                "(-)",
                "(-)"
            };
            mr_loadcaseFile.FileLines.Add(string.Join(Common.COMMA, name));
            mr_loadcaseFile.FileLines.Add(string.Join(Common.COMMA, type));
            // Rows are written only for frame members and trusses; a record of any other element
            // type adds no line.
            foreach (var data in loadCaseDatas)
            {
                switch (data.要素種別)
                {
                    case MemberTrussType.MEMBER:
                        mr_loadcaseFile.FileLines.Add(string.Join(Common.COMMA,
                            Common.EMPTY,
                            data.CalculationCaseNo,
                            data.荷重種別,
                            data.部材番号,
                            data.要素種別,
                            data.断面位置,
                            data.N.ToIgnoreDelte(),
                            data.Qy_useX.ToIgnoreDelte(),
                            data.Qz_useY.ToIgnoreDelte(),
                            data.Mz_useX.ToIgnoreDelte(),
                            data.My_useY.ToIgnoreDelte(),
                            data.Cx.ToIgnoreDelte(),
                            data.Cy.ToIgnoreDelte(),
                            data.pLambdaBx.ToIgnoreDelte(),
                            data.pLambdaBy.ToIgnoreDelte()
                            ));
                        break;

                    // Truss rows keep all fifteen columns. Only the axial force is filled in; the
                    // shear, moment and buckling-factor columns are left empty.
                    case MemberTrussType.TRUSS:
                        mr_loadcaseFile.FileLines.Add(string.Join(Common.COMMA,
                            Common.EMPTY,
                            data.CalculationCaseNo,
                            data.荷重種別,
                            data.部材番号,
                            data.要素種別,
                            data.断面位置,
                            data.N.ToIgnoreDelte(),
                            Common.EMPTY,
                            Common.EMPTY,
                            Common.EMPTY,
                            Common.EMPTY,
                            Common.EMPTY,
                            Common.EMPTY,
                            Common.EMPTY,
                            Common.EMPTY
                            ));
                        break;
                }
            }
            return mr_loadcaseFile;
        }

        /// <summary>
        /// Reads the member rows of one case and works out each row's layout from its column count.
        /// Rows whose count matches none of the three known layouts are skipped. One row can give
        /// one, two or three records.
        /// </summary>
        private static List<PltData> getPltMemberDatas(List<List<double>> csvMemberDatas, int calculationCaseNo, LoadCaseType loadCase, List<StanModel_Member> dat_members, List<StanModel_M_Section> mr_sections, double forceFactor, double lengthFactor)
        {
            List<PltData> pltDatas = new List<PltData>();
            // Carries the last record built, so that joint rows can reuse its buckling factors. It
            // starts as a fresh PltData, so a joint row at the very start gets that object's
            // default values.
            PltData pre_pltData = new PltData();
            foreach (var frame in csvMemberDatas)
            {
                PltLineType pltLineType = PltLineType.NOSET;
                List<SectionPositionType> sectionPositionList = new List<SectionPositionType>();
                // Each row layout is recognised only by an exact column count defined in
                // PltFileManager.
                if (frame.Count == PltFileManager.NORMAL_LINE)
                {
                    pltLineType = PltLineType.NORMAL;
                    sectionPositionList = SECTION_POSITION_NORMAL_LIST;
                }
                else if (frame.Count == PltFileManager.JOINT_LINE1_ADD_ELEMNO)
                {
                    pltLineType = PltLineType.JOINT_J_ONLY;
                    // A row with a single joint gives only a J-joint record, which
                    // getPltMemberData reads from the I-joint columns.
                    sectionPositionList = new List<SectionPositionType> { SectionPositionType.J_Joint };
                }
                else if (frame.Count == PltFileManager.JOINT_LINE2_ADD_ELEMNO)
                {
                    pltLineType = PltLineType.JOINT_IJ;
                    sectionPositionList = SECTION_POSITION_JOINT_LIST;
                }
                else
                {
                    continue;
                }
                foreach (var sectionPosition in sectionPositionList)
                {
                    var pltData = getPltMemberData(frame, pltLineType, sectionPosition, calculationCaseNo, loadCase, forceFactor, lengthFactor, pre_pltData);
                    pltDatas.Add(pltData);
                    // Updated after every record. When a normal row is followed by a joint row,
                    // the joint row inherits the J-end record's factors, which are the same as
                    // that normal row's.
                    pre_pltData = pltData;
                }
            }
            return pltDatas;
        }

        /// <summary>
        /// Reads one case's truss rows: column 0 is the member number and one fixed column holds
        /// the axial force. Trusses whose resolved section has no matching check section are left
        /// out here.
        /// </summary>
        private static List<PltData> getPltTrussDatas(List<List<double>> csvTrussDatas, int calculationCaseNo, LoadCaseType loadCase, List<StanModel_Truss> dat_trusses, List<StanModel_M_Section> mr_sections, double forceFactor)
        {
            List<PltData> pltDatas = new List<PltData>();
            foreach (var truss in csvTrussDatas)
            {
                var dat_member = dat_trusses.Find(x => x.部材番号 == (int)truss[0]);
                var crossSectionName = getCrossSectionName_Truss(dat_member);
                if (mr_sections.Find(x => x.断面ID == crossSectionName) == null)
                {
                    continue;
                }

                PltData pltData = new PltData();
                pltData.CalculationCaseNo = calculationCaseNo;
                pltData.LoadCase = loadCase;
                pltData.MemberNo = (int)truss[0];
                pltData.MemberTruss = MemberTrussType.TRUSS;
                // Only the force factor applies, because a truss row has an axial force and no
                // moments.
                pltData.N = truss[PltFileManager.INDX_TRUSS_N] * forceFactor;
                pltDatas.Add(pltData);
            }
            return pltDatas;
        }

        /// <summary>
        /// Builds one frame-member record from a row by choosing the column indexes for the
        /// requested section position.
        /// </summary>
        private static PltData getPltMemberData(List<double> frame, PltLineType pltLineType, SectionPositionType sectionPosition, int analysisCase, LoadCaseType loadCase, double forceFactor, double lengthFactor, PltData pre_pltData)
        {
            // Indexes left at 0 for a position that no case handles would read column 0, the
            // member number, as a force.
            int indxN = 0, indxQY = 0, indxQZ = 0, indxMZ = 0, indxMY = 0;
            switch (sectionPosition)
            {
                case SectionPositionType.I_Node:
                    indxN = PltFileManager.INDX_I_N;
                    indxQY = PltFileManager.INDX_I_QY;
                    indxQZ = PltFileManager.INDX_I_QZ;
                    indxMZ = PltFileManager.INDX_I_MZ;
                    indxMY = PltFileManager.INDX_I_MY;
                    break;
                case SectionPositionType.I_Joint:
                    indxN = PltFileManager.INDX_I_JOINT_N;
                    indxQY = PltFileManager.INDX_I_JOINT_QY;
                    indxQZ = PltFileManager.INDX_I_JOINT_QZ;
                    indxMZ = PltFileManager.INDX_I_JOINT_MZ;
                    indxMY = PltFileManager.INDX_I_JOINT_MY;
                    break;
                case SectionPositionType.Center:
                    indxN = -1; // Center has no force values
                    indxQY = -1;
                    indxQZ = -1;
                    indxMZ = PltFileManager.INDX_MID_MZ;
                    indxMY = PltFileManager.INDX_MID_MY;
                    break;
                case SectionPositionType.J_Joint:
                    // A single-joint row stores its only joint values in the I-joint columns, so
                    // the J-joint record reads from there.
                    if (pltLineType == PltLineType.JOINT_J_ONLY)
                    {
                        indxN = PltFileManager.INDX_I_JOINT_N;
                        indxQY = PltFileManager.INDX_I_JOINT_QY;
                        indxQZ = PltFileManager.INDX_I_JOINT_QZ;
                        indxMZ = PltFileManager.INDX_I_JOINT_MZ;
                        indxMY = PltFileManager.INDX_I_JOINT_MY;
                    }
                    else
                    {
                        indxN = PltFileManager.INDX_J_JOINT_N;
                        indxQY = PltFileManager.INDX_J_JOINT_QY;
                        indxQZ = PltFileManager.INDX_J_JOINT_QZ;
                        indxMZ = PltFileManager.INDX_J_JOINT_MZ;
                        indxMY = PltFileManager.INDX_J_JOINT_MY;
                    }
                    break;
                case SectionPositionType.J_Node:
                    indxN = PltFileManager.INDX_J_N;
                    indxQY = PltFileManager.INDX_J_QY;
                    indxQZ = PltFileManager.INDX_J_QZ;
                    indxMZ = PltFileManager.INDX_J_MZ;
                    indxMY = PltFileManager.INDX_J_MY;
                    break;
            }

            PltData pltData = new PltData();
            pltData.CalculationCaseNo = analysisCase;
            pltData.LoadCase = loadCase;
            pltData.MemberNo = (int)frame[0];
            pltData.MemberTruss = MemberTrussType.MEMBER;
            pltData.SectionPosition = sectionPosition;
            // The -1 marker means the row has no value for that column, so zero is stored without
            // the array being read.
            pltData.N = indxN != -1 ? frame[indxN] * forceFactor : 0;
            pltData.Qy_useX = indxQY != -1 ? frame[indxQY] * forceFactor : 0;
            pltData.Qz_useY = indxQZ != -1 ? frame[indxQZ] * forceFactor : 0;
            // Moments are scaled by both the force factor and the length factor, while forces use
            // the force factor alone.
            pltData.Mz_useX = frame[indxMZ] * forceFactor * lengthFactor;
            pltData.My_useY = frame[indxMY] * forceFactor * lengthFactor;
            // Cp and pλb are computed only from normal rows, which hold both end moments and the
            // centre moment. Joint records copy them from the previous record.
            if (pltLineType == PltLineType.NORMAL)
            {
                setCpLamdab(frame, pltData, VerificationAngleType.X);
                setCpLamdab(frame, pltData, VerificationAngleType.Y);
            }
            else
            {
                pltData.Cx = pre_pltData.Cx;
                pltData.Cy = pre_pltData.Cy;
                pltData.pLambdaBx = pre_pltData.pLambdaBx;
                pltData.pLambdaBy = pre_pltData.pLambdaBy;
            }
            return pltData;
        }

        /// <summary>
        /// Derives Cp and pλb for one bending axis from the unscaled I-end, J-end and centre
        /// moments. Using unscaled values is sound because only ratios and comparisons are used.
        /// </summary>
        private static void setCpLamdab(List<double> frame, PltData pltData, VerificationAngleType verificationAngleType)
        {
            double momentI = 0;
            double momentJ = 0;
            double momentC = 0;
            double cp = 0;
            double pLambdaB = 0;
            if (verificationAngleType == VerificationAngleType.X)
            {
                momentI = frame[PltFileManager.INDX_I_MZ];
                momentJ = frame[PltFileManager.INDX_J_MZ];
                momentC = frame[PltFileManager.INDX_MID_MZ];
            }
            else
            {
                momentI = frame[PltFileManager.INDX_I_MY];
                momentJ = frame[PltFileManager.INDX_J_MY];
                momentC = frame[PltFileManager.INDX_MID_MY];
            }
            // With no bending in any of the three places, both factors are 0.
            if (Util.CheckZero(momentI)
                && Util.CheckZero(momentJ)
                && Util.CheckZero(momentC))
            {
                cp = 0;
                pLambdaB = 0;
            }
            else if (Math.Max(Math.Abs(momentI), Math.Abs(momentJ)) < Math.Abs(momentC))
            {
                // A centre moment larger in magnitude than both end moments sets Cp=1 and pλb=0.3.
                // This covers the case of both ends at zero with a non-zero centre, so the ratio
                // below never divides by zero through that path.
                cp = 1;
                pLambdaB = 0.3;
            }
            else if (momentI == -momentJ)
            {
                // Ends that are exactly equal and opposite, such as 100 and -100, get Cp=1 and
                // pλb=0.3. The ratio formula would give -1 here, which yields 1.0 and 0.3 as well.
                cp = 1;
                pLambdaB = 0.3;
            }
            else
            {
                // When the two end magnitudes are equal, both the larger and the smaller pick
                // momentJ, so the ratio is 1. For example, I=100 and J=100 give Cp capped at 2.3
                // and pλb=0.9.
                var maxMoment = Math.Abs(momentI) > Math.Abs(momentJ) ? momentI : momentJ;
                // The signed ratio of the smaller end moment to the larger one lies between -1 and
                // 1. For example, I=100 and J=-50 give -0.5.
                var m2PerM1 = (Math.Abs(momentI) < Math.Abs(momentJ) ? momentI : momentJ) / maxMoment;
                // Continuing that example, r=-0.5 gives 1.75-0.525+0.075=1.3 and pλb=0.45. With
                // r=0.5 the formula gives 2.35, which is capped to 2.3 below, and pλb=0.75.
                cp = 1.75 + 1.05 * m2PerM1 + 0.3 * Math.Pow(m2PerM1, 2);
                if (cp > 2.3)
                {
                    cp = 2.3;
                }
                pLambdaB = getPLambdaB(m2PerM1);
            }
            if (verificationAngleType == VerificationAngleType.X)
            {
                pltData.Cx = cp;
                pltData.pLambdaBx = pLambdaB;
            }
            else
            {
                pltData.Cy = cp;
                pltData.pLambdaBy = pLambdaB;
            }
        }

        /// <summary>
        /// Returns the check distance for the record's end, converted by the length factor. Joint
        /// and centre positions always get 0, so their moments are not shifted.
        /// </summary>
        private static double getJudgePosition(double? i, double? j, SectionPositionType sectionPositionType, double lengthFactor)
        {
            switch (sectionPositionType)
            {
                case SectionPositionType.I_Node:
                    // A missing distance value counts as 0, so a member without that data keeps
                    // its end moment.
                    return i == null ? 0 : i.Value * lengthFactor;
                case SectionPositionType.J_Node:
                    return j == null ? 0 : j.Value * lengthFactor;
                default:
                    return 0;
            }
        }
    }
}
