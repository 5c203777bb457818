/*
 * Copies an analysis model (StanModel) and its computed results (NrResult) into an NrPost object
 * for display. Excec runs fixed steps in order: geometry first (nodes, boundary flags, members,
 * walls, trusses), then load-case names, then result tables keyed by load case, then element or
 * node number, then a list of values, then joint metal names, and last it prunes dummy member
 * records from post.memDatas. Each step that fills a dictionary creates it anew, so a second Excec
 * rebuilds those tables rather than merging into them. Any exception stops the remaining steps and
 * is reported through the return code and error text, leaving post partly filled.
 */
using PELTERA.Post;
using PELTERA.Stan.Convert;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// Holds one model and one result for a single conversion; isKenteizu and burnPlmExist only
    /// decide which load-case names are written.
    /// </summary>
    public class SetNrPostFromNrResult
    {
        /// <summary>
        /// Write-only flag used in Kenteizu mode to add five more load-case names. The constructor
        /// resets it to false, so it has to be set after construction and before Excec.
        /// </summary>
        public bool burnPlmExist { private get; set; }

        /// <summary>
        /// Source of all result records and of the per-member component data used to classify
        /// members.
        /// </summary>
        private NrResult result;
        /// <summary>
        /// Source of geometry, sections and calculation cases; read but never changed here.
        /// </summary>
        private StanModel model;
        /// <summary>
        /// Fixed at construction; selects the fixed Kenteizu name list instead of names taken from
        /// the model's calculation cases.
        /// </summary>
        private bool isKenteizu;

        /// <summary>
        /// Stores the references as given without checking them, so a null model or result only
        /// shows up later as an exception caught inside Excec.
        /// </summary>
        public SetNrPostFromNrResult(StanModel _model, NrResult _result,bool _isKenteizu = false)
        {
            result = _result;
            model = _model;
            burnPlmExist = false;
            isKenteizu = _isKenteizu;
        }
        /// <summary>
        /// 結果データと解析モデルでの解析結果処理を行う
        /// </summary>
        public int Excec(ref string errorMessage,ref PELTERA.Post.NrPost post)
        {
            int iResult = 0;
            try
            {
                // SetMembers separately looks members up in result.MemberComponents by number, so
                // a member missing there throws KeyNotFoundException and ends the run.
                post.MemberComponents = result.MemberComponents;
                SetNodes(ref post);
                SetBoundaries(ref post);
                SetMembers(ref post);
                SetWalls(ref post);
                SetTrusses(ref post);
                // In Kenteizu mode the names are fixed with keys counted from 0; otherwise both
                // names and keys come from the model's calculation cases.
                if (isKenteizu)
                {
                    SetKenteizuLoadCaseNames(ref post);
                }
                else
                {
                    SetLoadCaseNames(ref post);
                }

                // Each list is filled by the step that follows with the distinct element or node
                // numbers it stores, in first-seen order.
                List<int> memberNumList = new List<int>();
                SetMemberStress(ref post, ref memberNumList);
                List<int> wallNumList = new List<int>();
                SetWallStresses(ref post, ref wallNumList);
                List<int> dispNumList = new List<int>();
                SetNodeDisplacements(ref post, ref dispNumList);
                List<int> reactionNumList = new List<int>();
                SetReactions(ref post, ref reactionNumList);
                List<int> sectionNumList = new List<int>();
                SetSectionVerification(ref post, ref sectionNumList);
                List<int> trussNumList = new List<int>();
                SetTrussStresses(ref post, ref trussNumList);
                SetJointVerification(ref post);
                SetAxisXYZ(ref post);
                // post.memDatas is not assigned anywhere in Excec, so it must already hold data
                // when Excec is called; a null value throws here and makes the result 1.
                RemoveDummyMemData(ref post);
            }
            catch(Exception ex)
            {
                iResult = 1;
                errorMessage += ex.ToString();
            }

            return iResult;
        }

        #region 値の格納
        private void SetNodes(ref PELTERA.Post.NrPost post)
        {
            // Keyed by node number with the value always [X, Y, Z]; a repeated node number throws
            // ArgumentException from Dictionary.Add.
            post.Nodes = new Dictionary<int, System.Collections.Generic.List<double>>();
            foreach (StanModel_Node node in model.Nodes.Values)
            {
                System.Collections.Generic.List<double> pos = new System.Collections.Generic.List<double>();
                pos.Add(node.X);
                pos.Add(node.Y);
                pos.Add(node.Z);
                post.Nodes.Add(node.No, pos);
            }
        }

        private void SetBoundaries(ref PELTERA.Post.NrPost post)
        {

            post.Boundaries = new Dictionary<int, List<int>>();
            // Only the first boundary set is read, and an empty Boundaries collection throws. Each
            // value list holds six ints in order SigX, SigY, SigZ, ThetaX, ThetaY, ThetaZ.
            foreach (StanModel_NodeBoudary bdr in model.Boundaries[0].NodeBoundaries)
            {
                System.Collections.Generic.List<int> nodeBoundary = new System.Collections.Generic.List<int>();
                nodeBoundary.Add(bdr.SigX);
                nodeBoundary.Add(bdr.SigY);
                nodeBoundary.Add(bdr.SigZ);
                nodeBoundary.Add(bdr.ThetaX);
                nodeBoundary.Add(bdr.ThetaY);
                nodeBoundary.Add(bdr.ThetaZ);

                post.Boundaries.Add(bdr.No, nodeBoundary);
            }
        }

        /// <summary>
        /// Fills three tables keyed by member number: MemberDatas as [node I, node J, type index],
        /// MemberSymbols as [section name, I-end symbol, J-end symbol], and MemberSizes with the
        /// matching section's P1 and P2.
        /// </summary>
        private void SetMembers(ref PELTERA.Post.NrPost post)
        {
            System.Collections.Generic.List<string> column_Types = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> beam_Types = new System.Collections.Generic.List<string>();
            post.MemberDatas = new Dictionary<int, System.Collections.Generic.List<int>>();
            post.MemberSymbols = new Dictionary<int, System.Collections.Generic.List<string>>();
            post.MemberSizes = new Dictionary<int, List<double>>();
            foreach (StanModel_Member mem in model.Members)
            {
                System.Collections.Generic.List<int> memberData = new System.Collections.Generic.List<int>();
                memberData.Add(mem.NodeNoI);
                memberData.Add(mem.NodeNoJ);
                System.Collections.Generic.List<double> size = new System.Collections.Generic.List<double>();
                // The type code comes from the member's component data in the result, not from the
                // model.
                int memberType = NrCalcUtility.JudgeColumnGirderBrace(result.MemberComponents[mem.No]);
                // Only the first section whose Name equals the member's section name is used. When
                // the type code is 3 or more, or no section matches, the size list stays empty;
                // otherwise it gets P1 then P2, skipping any without a value, so it can hold 0, 1
                // or 2 numbers.
                foreach (StanModel_Section sec in model.Sections)
                {
                    if (mem.SectionName == sec.Name)
                    {
                        if (memberType >= 3)
                        {
                            break;
                        }
                        if (sec.P1.HasValue) size.Add(sec.P1.Value);
                        if (sec.P2.HasValue) size.Add(sec.P2.Value);
                        break;
                    }
                }
                // Stored one lower than the returned code, e.g. code 1 becomes 0 and code 3
                // becomes 2.
                memberData.Add(memberType - 1);
                post.MemberDatas.Add(mem.No, memberData);
                System.Collections.Generic.List<string> symbols = new System.Collections.Generic.List<string>();
                symbols.Add(mem.SectionName);
                // The I-end symbol is Iy unless Iy is the text "0" or "1", in which case Iz is
                // taken; e.g. Iy "0" with Iz "B1" stores "B1". The J end applies the same rule to
                // Jy and Jz.
                if (mem.Iy == "0" || mem.Iy == "1")
                {
                    symbols.Add(mem.Iz);
                }
                else
                {
                    symbols.Add(mem.Iy);
                }
                if (mem.Jy == "0" || mem.Jy == "1")
                {
                    symbols.Add(mem.Jz);
                }
                else
                {
                    symbols.Add(mem.Jy);
                }
                post.MemberSymbols.Add(mem.No, symbols);
                post.MemberSizes.Add(mem.No, size);
            }
        }

        private void SetWalls(ref PELTERA.Post.NrPost post)
        {

            // Wall node order is fixed as lower-left, lower-right, upper-left, upper-right, and
            // WallSymbols takes the wall's P1 text. WallMagnitudes is created empty and nothing is
            // added to it here.
            post.WallDatas = new Dictionary<int, List<int>>();
            post.WallSymbols = new Dictionary<int, string>();
            post.WallMagnitudes = new Dictionary<int, double>();
            foreach (StanModel_Wall wal in model.Walls)
            {
                System.Collections.Generic.List<int> nodeNums = new System.Collections.Generic.List<int>();
                nodeNums.Add(wal.LowerLeft);
                nodeNums.Add(wal.LowerRight);
                nodeNums.Add(wal.UpperLeft);
                nodeNums.Add(wal.UpperRight);
                post.WallDatas.Add(wal.No, nodeNums);
                post.WallSymbols.Add(wal.No, wal.P1);
            }

        }
        private void SetTrusses(ref PELTERA.Post.NrPost post)
        {

            // Each truss maps to [node I, node J] and to its section name, keyed by truss number.
            post.TrussDatas = new Dictionary<int, List<int>>();
            post.TrussSymbols = new Dictionary<int, string>();
            foreach (StanModel_Truss tru in model.Trusses)
            {
                System.Collections.Generic.List<int> nodeNums = new System.Collections.Generic.List<int>();
                nodeNums.Add(tru.NodeNoI);
                nodeNums.Add(tru.NodeNoJ);
                post.TrussDatas.Add(tru.No, nodeNums);
                post.TrussSymbols.Add(tru.No, tru.SectionName);
            }
        }
        private void SetLoadCaseNames(ref PELTERA.Post.NrPost post)
        {
            // Keys are the cases' No values, not list positions, and cases rejected by
            // JudgeCalculationDocumentAnalysisCase are left out, so the keys can have gaps.
            post.LoadCaseNames = new Dictionary<int, string>();
            for(int i =0; i< model.CalculationCases.Count; i++)
            {
                if(NrCalcUtility.JudgeCalculationDocumentAnalysisCase(model.CalculationCases[i].Name))
                {
                    post.LoadCaseNames.Add(model.CalculationCases[i].No, (model.CalculationCases[i].Name));

                }
            }
        }
        private void SetKenteizuLoadCaseNames(ref PELTERA.Post.NrPost post)
        {
            // Keys run consecutively from 0: L, SX, SY, S and LS take 0 to 4, and when
            // burnPlmExist is true B_L to B_LS take 5 to 9, ten names in all.
            post.LoadCaseNames = new Dictionary<int, string>();
            int iPostNum = 0;
            post.LoadCaseNames.Add(iPostNum,"L");
            post.LoadCaseNames.Add(++iPostNum, "SX");
            post.LoadCaseNames.Add(++iPostNum, "SY");
            post.LoadCaseNames.Add(++iPostNum, "S");
            post.LoadCaseNames.Add(++iPostNum, "LS");
            if (burnPlmExist)
            {
                post.LoadCaseNames.Add(++iPostNum, "B_L");
                post.LoadCaseNames.Add(++iPostNum, "B_SX");
                post.LoadCaseNames.Add(++iPostNum, "B_SY");
                post.LoadCaseNames.Add(++iPostNum, "B_S");
                post.LoadCaseNames.Add(++iPostNum, "B_LS");
            }
        }

        /// <summary>
        /// Builds five tables keyed by load case, then member number, reading the result records in
        /// their stored order.
        /// </summary>
        private void SetMemberStress(ref PELTERA.Post.NrPost post, ref List<int> memberNumList)
        {
            post.MemberAxialStresses = new Dictionary<int, Dictionary<int, List<double>>>();
            post.MemberShearForceSys = new Dictionary<int, Dictionary<int, List<double>>>();
            post.MemberShearForceSzs = new Dictionary<int, Dictionary<int, List<double>>>();
            post.MemberBendingMomentMys = new Dictionary<int, Dictionary<int, List<double>>>();
            post.MemberBendingMomentMzs = new Dictionary<int, Dictionary<int, List<double>>>();
            List<double> tempValue = new List<double>();
            foreach (NrMemberStress memStress in result.MemberStresses)
            {
                int iLoadCaseNum = memStress.LoadCaseNum;
                // A negative load-case number ends the whole method rather than skipping this
                // record, so later records are not stored while earlier ones stay.
                if(iLoadCaseNum < 0)
                {
                    return;
                }
                // Each new load case gets an inner dictionary in all five tables together, so the
                // five tables always share the same case keys.
                if(!post.MemberAxialStresses.ContainsKey(iLoadCaseNum))
                {
                    post.MemberAxialStresses.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                if(!post.MemberShearForceSys.ContainsKey(iLoadCaseNum))
                {
                    post.MemberShearForceSys.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                if(!post.MemberShearForceSzs.ContainsKey(iLoadCaseNum))
                {
                    post.MemberShearForceSzs.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                if(!post.MemberBendingMomentMys.ContainsKey(iLoadCaseNum))
                {
                    post.MemberBendingMomentMys.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                if(!post.MemberBendingMomentMzs.ContainsKey(iLoadCaseNum))
                {
                    post.MemberBendingMomentMzs.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }

                tempValue = new List<double>();
                tempValue.Add(memStress.i_AxialForce);
                tempValue.Add(-1 * memStress.j_AxialForce);
                // A second record for the same member and load case throws ArgumentException here,
                // which ends Excec with result 1.
                post.MemberAxialStresses[iLoadCaseNum].Add(memStress.MemberNum, tempValue);
                if(!memberNumList.Contains(memStress.MemberNum))
                {
                    memberNumList.Add(memStress.MemberNum);
                }

                tempValue = new List<double>();
                tempValue.Add(memStress.i_Shear_y);
                tempValue.Add(memStress.j_Shear_y);
                post.MemberShearForceSys[iLoadCaseNum].Add(memStress.MemberNum, tempValue);

                tempValue = new List<double>();
                tempValue.Add(memStress.i_Shear_z);
                tempValue.Add(memStress.j_Shear_z);
                post.MemberShearForceSzs[iLoadCaseNum].Add(memStress.MemberNum, tempValue);

                tempValue = new List<double>();
                tempValue.Add(memStress.i_Moment_y);
                tempValue.Add(memStress.j_Moment_y);
                tempValue.Add(memStress.c_Moment_y);
                post.MemberBendingMomentMys[iLoadCaseNum].Add(memStress.MemberNum, tempValue);

                tempValue = new List<double>();
                tempValue.Add(memStress.i_Moment_z);
                tempValue.Add(memStress.j_Moment_z);
                tempValue.Add(memStress.c_Moment_z);
                post.MemberBendingMomentMzs[iLoadCaseNum].Add(memStress.MemberNum, tempValue);
            }
        }

        private void SetMax(ref PELTERA.Post.NrPost post, List<int> memberNumList, List<int> wallNumList, List<int> dispNumList, List<int> reactionNumList,
    List<int> sectionNumList, List<int> trussNumList)
        {
            int iShortMax = model.CalculationCases.Max(p => p.No) + 1;
            post.MemberAxialStresses.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.MemberAxialStresses, iShortMax, memberNumList);
            post.MemberShearForceSys.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.MemberShearForceSys, iShortMax, memberNumList);
            post.MemberShearForceSzs.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.MemberShearForceSzs, iShortMax, memberNumList);
            post.MemberBendingMomentMys.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.MemberBendingMomentMys, iShortMax, memberNumList);
            post.MemberBendingMomentMzs.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.MemberBendingMomentMzs, iShortMax, memberNumList);

            post.WallStresses.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.WallStresses, iShortMax, wallNumList);
            post.NodeDisplacements.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.NodeDisplacements, iShortMax, dispNumList);
            post.Reactions.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.Reactions, iShortMax, reactionNumList);
            post.SectionVerificationts.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.SectionVerificationts, iShortMax, sectionNumList);
            post.TrussStresses.Add(iShortMax, new Dictionary<int, List<double>>());
            SetMaxValue(post.TrussStresses, iShortMax, trussNumList);
        }

        private void SetMaxValue(Dictionary<int, Dictionary<int, List<double>>> valueDic, int iShortMax, List<int> memberNumList)
        {

            List<double> tempValue = new List<double>();
            for (int i = 0; i < 7; i++)
            {
                tempValue.Add(0);
            }
            foreach (int memberNum in memberNumList)
            {
                foreach (int iCase in valueDic.Keys)
                {
                    if (JudgeShortCase(iCase) && iCase != iShortMax)
                    {
                        foreach (KeyValuePair<int, List<double>> memberValue in valueDic[iCase])
                        {
                            if (memberValue.Key == memberNum)
                            {
                                List<double> tempMaxValue = memberValue.Value;
                                for (int i = 0; i < tempMaxValue.Count; i++)
                                {
                                    if (Math.Abs(tempValue[i]) < Math.Abs(tempMaxValue[i]))
                                    {
                                        for (int j = 0; j < tempMaxValue.Count; j++)
                                        {
                                            tempValue[j] = tempMaxValue[j];
                                        }
                                        break;
                                    }
                                }
                                for (int i = tempValue.Count - 1; i > tempMaxValue.Count - 1; i--)
                                {
                                    tempValue.RemoveAt(i);
                                }
                                break;
                            }
                        }
                    }
                }
                valueDic[iShortMax].Add(memberNum, tempValue);
                tempValue = new List<double>();
                for (int i = 0; i < 7; i++)
                {
                    tempValue.Add(0);
                }
            }
        }

        private bool JudgeShortCase(int iCase)
        {
            bool bResult = true;
            if (model.CalculationCases.Max(p => p.No) < iCase)
            {
                return bResult = false;
            }
            if (model.CalculationCases.First(p => p.No == iCase).Name == "長期")
            {
                bResult = false;
            }
            if (model.CalculationCases.First(p => p.No == iCase).Name == "長期積雪")
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Same pattern as the member stresses: per load case and wall number it stores
        /// [AxialForce, Shear_y, u_Moment_z, l_Moment_z]; a negative case number ends reading and a
        /// duplicate wall within a case throws.
        /// </summary>
        private void SetWallStresses(ref PELTERA.Post.NrPost post, ref List<int> wallNumList)
        {
            post.WallStresses = new Dictionary<int, Dictionary<int, List<double>>>();
            List<double> tempValue = new List<double>();
            foreach (NrWallStress wStress in result.WallStresses)
            {
                int iLoadCaseNum = wStress.LoadCaseNum;
                if (iLoadCaseNum < 0)
                {
                    return;
                }
                if (!post.WallStresses.ContainsKey(iLoadCaseNum))
                {
                    post.WallStresses.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                tempValue = new List<double>();
                tempValue.Add(wStress.AxialForce);
                tempValue.Add(wStress.Shear_y);
                tempValue.Add(wStress.u_Moment_z);
                tempValue.Add(wStress.l_Moment_z);
                post.WallStresses[iLoadCaseNum].Add(wStress.MemberNum, tempValue);
                if (!wallNumList.Contains(wStress.MemberNum))
                {
                    wallNumList.Add(wStress.MemberNum);
                }
            }
        }

        /// <summary>
        /// Each truss gets a one-element list holding its axial force, keyed by load case and truss
        /// number, with the same stop on a negative case number.
        /// </summary>
        private void SetTrussStresses(ref PELTERA.Post.NrPost post, ref List<int> trussNumList)
        {
            post.TrussStresses = new Dictionary<int, Dictionary<int, List<double>>>();
            List<double> tempValue = null;
            foreach (NrTrussStress tStress in result.TrussStresses)
            {
                int iLoadCaseNum = tStress.LoadCaseNum;
                if (iLoadCaseNum < 0)
                {
                    return;
                }
                if (!post.TrussStresses.ContainsKey(iLoadCaseNum))
                {
                    post.TrussStresses.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }

                tempValue = new List<double>();
                tempValue.Add(tStress.AxialForce);
                post.TrussStresses[iLoadCaseNum].Add(tStress.MemberNum, tempValue);
                if (!trussNumList.Contains(tStress.MemberNum))
                {
                    trussNumList.Add(tStress.MemberNum);
                }
            }
        }

        /// <summary>
        /// Each node gets six values, the x, y, z displacements then the x, y, z rotations, keyed
        /// by load case then node number; a negative case number ends reading.
        /// </summary>
        private void SetNodeDisplacements(ref PELTERA.Post.NrPost post, ref List<int> dispNumList)
        {
            post.NodeDisplacements = new Dictionary<int, Dictionary<int, List<double>>>();
            System.Collections.Generic.List<double> tempValue = new System.Collections.Generic.List<double>();
            foreach (NrNodeDisplacement nDisp in result.NodeDisplacements)
            {
                int iLoadCaseNum = nDisp.LoadCaseNum;
                if (iLoadCaseNum < 0)
                {
                    return;
                }
                if (!post.NodeDisplacements.ContainsKey(iLoadCaseNum))
                {
                    post.NodeDisplacements.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                tempValue = new System.Collections.Generic.List<double>();
                tempValue.Add(nDisp.Displacement_x);
                tempValue.Add(nDisp.Displacement_y);
                tempValue.Add(nDisp.Displacement_z);
                tempValue.Add(nDisp.Rotation_x);
                tempValue.Add(nDisp.Rotation_y);
                tempValue.Add(nDisp.Rotation_z);
                post.NodeDisplacements[iLoadCaseNum].Add(nDisp.NodeNum, tempValue);
                if (!dispNumList.Contains(nDisp.NodeNum))
                {
                    dispNumList.Add(nDisp.NodeNum);
                }
            }
        }

        /// <summary>
        /// Each node gets six values, the forces X, Y, Z then the rotational reactions XR, YR, ZR,
        /// keyed by load case then node number.
        /// </summary>
        private void SetReactions(ref PELTERA.Post.NrPost post, ref List<int> reactionNumList)
        {
            post.Reactions = new Dictionary<int, Dictionary<int, List<double>>>();
            System.Collections.Generic.List<double> tempValue = new System.Collections.Generic.List<double>();

            foreach (NrReaction react in result.Reactions)
            {
                int iLoadCaseNum = react.LoadCaseNum;
                if (iLoadCaseNum < 0)
                {
                    return;
                }
                if (!post.Reactions.ContainsKey(iLoadCaseNum))
                {
                    post.Reactions.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                tempValue = new System.Collections.Generic.List<double>();
                tempValue.Add(react.ReactionX);
                tempValue.Add(react.ReactionY);
                tempValue.Add(react.ReactionZ);
                tempValue.Add(react.ReactionXR);
                tempValue.Add(react.ReactionYR);
                tempValue.Add(react.ReactionZR);
                post.Reactions[iLoadCaseNum].Add(react.NodeNum, tempValue);
                if (!reactionNumList.Contains(react.NodeNum))
                {
                    reactionNumList.Add(react.NodeNum);
                }
            }
        }

        /// <summary>
        /// Turns an enum load case into a calculation case number by matching the name
        /// NrCalcUtility.GetAnalysisName gives; First throws InvalidOperationException when no case
        /// has that name, which ends Excec.
        /// </summary>
        private int GetLoadCaseNum(eLoadCase lCase)
        {
            return model.CalculationCases.First(p => p.Name == NrCalcUtility.GetAnalysisName(lCase, model.CalculationCases)).No;
        }
        private void SetAxisXYZ(ref PELTERA.Post.NrPost post)
        {
        }

        /// <summary>
        /// Walks each file's list from the end so RemoveAt does not shift entries not yet visited.
        /// Only entries of type Member are checked: one is removed when no model member has its
        /// number or its section is judged a dummy, and entries of any other type are kept.
        /// </summary>
        private void RemoveDummyMemData(ref PELTERA.Post.NrPost post)
        {
            foreach (NrMemFileData file in post.memDatas)
            {
                for (int i = file.MemDatas.Count - 1; i >= 0; i--)
                {
                    NrMemData mem = file.MemDatas[i];
                    if (mem.memType == eElementType.Member)
                    {
                        string sectionName = model.Members.FirstOrDefault(p => p.No == mem.No)?.SectionName;
                        if (sectionName == null || NrCalcUtility.JudgeDummyMember(sectionName))
                        {
                            file.MemDatas.RemoveAt(i);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Unlike the other result steps, this maps the record's enum load case through
        /// GetLoadCaseNum and skips, rather than stops at, a negative case number. Each member gets
        /// [Ratio_s, Ratio_b_c, Ratio_b_t].
        /// </summary>
        private void SetSectionVerification(ref PELTERA.Post.NrPost post, ref List<int> sectionNumList)
        {
            post.SectionVerificationts = new Dictionary<int, Dictionary<int, List<double>>>();
            List<double> tempValue = new System.Collections.Generic.List<double>();
            foreach (NrSectionVerification sVerification in result.SectionVerificationts)
            {
                // 焼き抜きは表示する必要がないので処理から除く
                if (sVerification.LoadCase == eLoadCase.Burn) continue;

                // Burn records were already skipped above, so GetLoadCaseNum is never asked for
                // them.
                var iLoadCaseNum = GetLoadCaseNum(sVerification.LoadCase);

                if (iLoadCaseNum < 0)
                {
                    continue;
                }
                if (!post.SectionVerificationts.ContainsKey(iLoadCaseNum))
                {
                    post.SectionVerificationts.Add(iLoadCaseNum, new Dictionary<int, List<double>>());
                }
                tempValue = new System.Collections.Generic.List<double>();
                tempValue.Add(sVerification.Ratio_s);
                tempValue.Add(sVerification.Ratio_b_c);
                tempValue.Add(sVerification.Ratio_b_t);

                post.SectionVerificationts[iLoadCaseNum].Add(sVerification.MemberNum, tempValue);
                if (!sectionNumList.Contains(sVerification.MemberNum))
                {
                    sectionNumList.Add(sVerification.MemberNum);
                }
            }
        }

        /// <summary>
        /// Builds member number, then node number, then metal name. Records whose metal name is
        /// empty or whitespace only are skipped, and when a member and node already have a name the
        /// first one read is kept.
        /// </summary>
        private void SetJointVerification(ref PELTERA.Post.NrPost post)
        {
            post.JointVerificationts = new Dictionary<int, Dictionary<int, string>>();
            int iNodeNum = 0;
            foreach (NrJointVerification jVerification in result.JointVerifications)
            {
                // 選択的編集ファイルを二貫に取り込んだ際に破断のエラーが出る為、入っていた場合は除外する。
                if (!string.IsNullOrEmpty(jVerification.MetalName) && !string.IsNullOrWhiteSpace(jVerification.MetalName))
                {
                    // 部材番号がまだ無ければ追加する（既にあれば飛ばす）
                    if (!post.JointVerificationts.ContainsKey(jVerification.MemberNum))
                    {
                        post.JointVerificationts.Add(jVerification.MemberNum, new Dictionary<int, string>());
                    }

                    // Any ijTan value other than Itan is treated as the J end.
                    if (jVerification.ijTan == eijTan.Itan)
                    {
                        iNodeNum = GetMemberItanNodeNum(jVerification.MemberNum);
                    }
                    else
                    {
                        iNodeNum = GetMemberJtanNodeNum(jVerification.MemberNum);
                    }
                    // 同じ節点が既にあれば飛ばす
                    if (!post.JointVerificationts[jVerification.MemberNum].ContainsKey(iNodeNum))
                    {
                        post.JointVerificationts[jVerification.MemberNum].Add(iNodeNum, jVerification.MetalName);
                    }
                }
            }
        }

        private int GetMemberItanNodeNum(int memberNum)
        {
            int iReturnNum = 0;
            foreach (StanModel_Member mem in model.Members)
            {
                if (memberNum == mem.No)
                {
                    iReturnNum = mem.NodeNoI;
                }
            }
            return iReturnNum;
        }
        /// <summary>
        /// Same scan as the I-end lookup but returns node J, again 0 when the member is not found.
        /// </summary>
        private int GetMemberJtanNodeNum(int memberNum)
        {
            int iReturnNum = 0;
            foreach (StanModel_Member mem in model.Members)
            {
                if (memberNum == mem.No)
                {
                    iReturnNum = mem.NodeNoJ;
                }
            }
            return iReturnNum;
        }
        #endregion
    }
}
