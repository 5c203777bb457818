/*
 * Builds a comma-separated wood section property table: two header lines, then one row for each
 * wood member or truss, at each section position, in each verification direction. ConvertFile goes
 * through each wood section in the MR input, finds the dat members and trusses that use its
 * section ID, and passes every position and direction pair to setMR_propertyData. That method
 * merges the section defaults with any member or truss override, then calls setSectionProperty and
 * setMaterialProperty, which fill the same data object in place. A row is appended only when both
 * calls return true. WriteFile saves the collected lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELTERA.Stan;

namespace PELTERA.XSection {
    /// <summary>
    /// 計算用断面性能
    /// .wood_propertyが対象
    /// </summary>
    public static class MR_W_propertyFileManager
    {


        /// <summary>
        /// Rows are grouped by wood section in input order. Within a section, all members come
        /// before all trusses. With no wood sections, the result holds only the two header lines.
        /// </summary>
        public static MR_W_propertyFile ConvertFile(DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile, bool isCalcBurn)
        {
            MR_W_propertyFile wood_propertyFile = new MR_W_propertyFile();

            // headNames and headUnits each hold 36 entries in the order setMR_propertyData writes
            // its values. The "H" column holds the D dimension.
            string[] headNames = new string[]
            {
                "!Name", "部材番号", "部材種別", "要素種別", "断面ID", "材料番号", "断面位置", "検定方向", "断面寸法上書き", "B", "H", "A", "As", "Z", "I", "i",
                "Lk", "Lk'", "λ", "Fc", "Ft", "Fb", "Fs", "燃え代X", "燃え代Y", "低減係数A_As", "低減係数Z", "低減係数I", "寸法効果係数", "システム影響係数", "含水率影響係数", "Le", "Le'", "Ey_y", "Cs", "横座屈考慮"
            };

            string[] headUnits = new string[]
            {
                "!Type", Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, "(mm)", "(mm)", "(mm2)", "(mm2)", "(mm3)", "(mm4)", "(mm)",
                "(mm)", "(mm)", "(-)", "(N/mm2)", "(N/mm2)", "(N/mm2)", "(N/mm2)", "(mm)", "(mm)", "(-)", "(-)", "(-)", "(-)", "(-)", "(-)", "(mm)", "(mm)", "(N/mm2)", "(-)", "(-)"

            };

            wood_propertyFile.FileLines.Add(string.Join(Common.COMMA, headNames));
            wood_propertyFile.FileLines.Add(string.Join(Common.COMMA, headUnits));

            // Every VerificationAngleType value is tried. setSectionProperty handles only X and Y,
            // so any other value ends in its zero-area error and the row is dropped.
            List<VerificationAngleType> verificationAngleList = Util.GetEnumList<VerificationAngleType>();


            foreach (MR_Section_Wood mr_section_wood in mr_inputFile.MR_Sections_Wood)
            {
                // Members and trusses are matched by comparing their section ID with the wood
                // section symbol. dat_section is the first dat section with that ID.
                var dat_members = datFile.Members.Where(x => x.断面ID == mr_section_wood.断面記号).ToList();

                var dat_trusses = datFile.Trusses.Where(x => x.断面ID == mr_section_wood.断面記号).ToList();

                var dat_section = datFile.Sections.Find(x => x.断面ID == mr_section_wood.断面記号);

                foreach (StanModel_Member dat_member in dat_members)
                {
                    // This is the member-level override, found by member number. Null means
                    // setMR_propertyData falls back to the section's own settings.
                    MR_Member_Wood mr_member_wood = mr_inputFile.MR_Members_Wood.Find(x => x.MemberNumber == dat_member.部材番号);


                    NodeSet nodeSet = MR_LSTFileManager.GetNodeSet(dat_member.NodeNoI, dat_member.NodeNoJ, datFile);


                    MR_SingleElementStress mr_singleElemStress = null;
                    // For a member listed in a single-element group, an MR_SingleElementStress is
                    // built for the group. setSectionProperty then takes buckling lengths from its
                    // Length instead of from the node distance.
                    if (mr_inputFile.MR_SingleElements.Any(x => x.部材番号list.Contains(dat_member.部材番号)))
                    {
                        var mr_singleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(dat_member.部材番号));
                        mr_singleElemStress = new MR_SingleElementStress(mr_singleElement.部材番号list, mr_singleElement.ReferenceSettingNum, datFile, pltFile.Frames, 1);
                        // This lookup replaces the one above, so a grouped member uses the
                        // reference member's override. If the reference number has no entry, Find
                        // gives null and the section defaults apply.
                        mr_member_wood = mr_inputFile.MR_Members_Wood.Find(x => x.MemberNumber == mr_singleElemStress.ReferenceSettingNumber);
                    }




                    // When Util.HasAnyValue reports a value for either end joint, the joint
                    // positions are inserted. This gives five positions in the order I_Node,
                    // I_Joint, Center, J_Joint, J_Node instead of three.
                    bool hasSleveJoint = Util.HasAnyValue(dat_member.M_JointI,dat_member.M_JointJ);

                    List<SectionPositionType> sectionPositionList = new List<SectionPositionType>();

                    sectionPositionList.Add(SectionPositionType.I_Node);

                    if (hasSleveJoint)
                    {
                        sectionPositionList.Add(SectionPositionType.I_Joint);

                    }

                    sectionPositionList.Add(SectionPositionType.Center);

                    if (hasSleveJoint)
                    {
                        sectionPositionList.Add(SectionPositionType.J_Joint);
                    }

                    sectionPositionList.Add(SectionPositionType.J_Node);
                    // The position is only recorded in the row. The computed values depend on the
                    // direction, not the position, so one member's rows repeat the same numbers
                    // for each direction.
                    foreach (SectionPositionType 断面位置 in sectionPositionList)
                    {
                        foreach (VerificationAngleType 検定方向 in verificationAngleList)
                        {
                            // Example: if VerificationAngleType had only X and Y, a member with
                            // joints would make 5 × 2 = 10 calls, and one without joints would
                            // make 3 × 2 = 6.
                            setMR_propertyData(datFile, wood_propertyFile, mr_inputFile.MR_Control_Wood, mr_inputFile.MR_Material_Wood, mr_section_wood, dat_member.部材番号, dat_section, nodeSet, MemberTrussType.MEMBER, 断面位置, 検定方向, 
                                mr_singleElemStress, dat_member.BucklingMagnificationX, dat_member.BucklingMagnificationY, isCalcBurn, mr_member_wood);
                        }
                    }


                }


                // Trusses get only the two end positions and the center, and never a
                // single-element stress. Their buckling lengths therefore always come from the
                // node distance scaled by lengthFactor.
                foreach (StanModel_Truss dat_truss in dat_trusses)
                {
                    // A truss override found here is passed on as IMember_Truss_Wood. Null falls
                    // back to the section defaults, as for members.
                    MR_Truss_Wood mr_truss_wood = mr_inputFile.MR_Trusses_Wood.Find(x => x.TrussNumber == dat_truss.部材番号);

                    NodeSet nodeSet = MR_LSTFileManager.GetNodeSet(dat_truss.NodeNoI, dat_truss.NodeNoJ, datFile);


                    List<SectionPositionType> sectionPositionList = new List<SectionPositionType>();

                    sectionPositionList.Add(SectionPositionType.I_Node);

                    sectionPositionList.Add(SectionPositionType.Center);

                    sectionPositionList.Add(SectionPositionType.J_Node);


                    foreach (SectionPositionType 断面位置 in sectionPositionList)
                    {
                        foreach (VerificationAngleType 検定方向 in verificationAngleList)
                        {
                            setMR_propertyData(datFile, wood_propertyFile, mr_inputFile.MR_Control_Wood, mr_inputFile.MR_Material_Wood, mr_section_wood, dat_truss.部材番号, dat_section, nodeSet, MemberTrussType.TRUSS, 断面位置, 検定方向, 
                                null, dat_truss.BucklingMagnificationX, dat_truss.BucklingMagnificationY, isCalcBurn, mr_truss_wood);
                        }
                    }


                }

            }


            return wood_propertyFile;
        }


        /// <summary>
        /// 完成したものを書き込む
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="mr_w_propertyFile"></param>
        public static void WriteFile(string filePath,MR_W_propertyFile mr_w_propertyFile)
        {
            // Writes every accumulated line, headers included, in the Common.SHIFT_JIS encoding,
            // replacing any existing file at filePath.
            System.IO.File.WriteAllLines(filePath, mr_w_propertyFile.FileLines, Common.SHIFT_JIS);
        }


        /// <summary>
        /// 値の設定
        /// </summary>
        public static void setMR_propertyData(DatFile datFile, MR_W_propertyFile mr_propertyFile_wood, MR_Control_Wood mr_control_wood, List<MR_Material_Wood> mr_material_wood, 
            MR_Section_Wood mr_section_wood, int 部材番号, StanModel_Section dat_section, NodeSet nodeSet, 
            MemberTrussType 要素種別, SectionPositionType 断面位置, VerificationAngleType 検定方向, MR_SingleElementStress mr_singleElementStress,double? BucklingMagnificationX,double? BucklingMagnificationY,bool isCalcBurn, 
            IMember_Truss_Wood mr_member_truss_wood)
        {

            // The unit factors are rebuilt from the dat control block on every call. lengthFactor
            // scales dat lengths and P1/P2, and forceFactor / lengthFactor² scales the dat E in
            // setMaterialProperty.
            UnitUtil.UnitCombination inputUnit, outputUnit;
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out inputUnit, out outputUnit);
            double forceFactor, lengthFactor, stressFactor;
            UnitUtil.UnitCombination.FactorToMR(inputUnit, out forceFactor, out lengthFactor, out stressFactor);




            // A fresh data object is created per row. setSectionProperty and setMaterialProperty
            // fill its remaining fields in place, so they must run after the dimensions and
            // factors below are set.
            MR_propertyData_Wood mr_wood_property_Data = new MR_propertyData_Wood();
        

            mr_wood_property_Data.部材番号 = 部材番号;
            mr_wood_property_Data.要素種別 = 要素種別;
            mr_wood_property_Data.断面位置 = 断面位置;
            mr_wood_property_Data.検定方向 = 検定方向;

            mr_wood_property_Data.部材種別 = mr_section_wood.部材種別;

            mr_wood_property_Data.断面記号 = mr_section_wood.断面記号;
            mr_wood_property_Data.材料番号 = dat_section.MaterialNo;

            mr_wood_property_Data.IsRewriteProportion = mr_section_wood.IsRewriteProportion;
            // The control's lateral buckling flag is only the starting value. setSectionProperty
            // may lower it to 0 for this row.
            mr_wood_property_Data.IsConsiderLateralBuckling = mr_control_wood.IsConsiderLateralBuckling;

            // With no override, the factors come from the section record and the buckling
            // magnifications are 1.0. For members and trusses, the lateral buckling lengths are 0,
            // so Le falls back to the element length, and the effective length factor is 1.9.
            if (mr_member_truss_wood == null)
            {
                mr_wood_property_Data.SystemFactor = mr_section_wood.SystemFactor;
                mr_wood_property_Data.MoistureContentEffectFactor = mr_section_wood.MoistureContentEffectFactor;
                mr_wood_property_Data.ReduceFactor_A = mr_section_wood.ReduceFactor_A;
                mr_wood_property_Data.BurnMargin_X = mr_section_wood.BurnMargin_X;
                mr_wood_property_Data.BurnMargin_Y = mr_section_wood.BurnMargin_Y;

                mr_wood_property_Data.BucklingLengthMagnification_X = 1.0;
                mr_wood_property_Data.BucklingLengthMagnification_Y = 1.0;

                // ConvertFile passes only MEMBER or TRUSS, so this branch is always taken from
                // there. Any other MemberTrussType would leave these fields at their defaults.
                if (要素種別 == MemberTrussType.MEMBER || 要素種別 == MemberTrussType.TRUSS)
                {
                    mr_wood_property_Data.ScaleEffectFactor = mr_section_wood.ScaleEffectFactor;
                    mr_wood_property_Data.ReduceFactor_I = mr_section_wood.ReduceFactor_I;
                    mr_wood_property_Data.ReduceFactor_Z = mr_section_wood.ReduceFactor_Z;
                    mr_wood_property_Data.LateralBucklingLength_X = 0d;
                    mr_wood_property_Data.LateralBucklingLength_Y = 0d;
                    mr_wood_property_Data.ValidLateralBucklingLengthFactor_X = 1.9;
                    mr_wood_property_Data.ValidLateralBucklingLengthFactor_Y = 1.9;
                }
            }
            else
            {
                // A member override supplies every factor, including its own buckling
                // magnifications and lateral buckling settings, and nothing is taken from the
                // section.
                if (mr_member_truss_wood is MR_Member_Wood)
                {
                    var tempMem = mr_member_truss_wood as MR_Member_Wood;
                    mr_wood_property_Data.ScaleEffectFactor = tempMem.ScaleEffectFactor;
                    mr_wood_property_Data.SystemFactor = tempMem.SystemFactor;
                    mr_wood_property_Data.MoistureContentEffectFactor = tempMem.MoistureContentEffectFactor;
                    mr_wood_property_Data.ReduceFactor_A = tempMem.ReduceFactor_A;
                    mr_wood_property_Data.ReduceFactor_I = tempMem.ReduceFactor_I;
                    mr_wood_property_Data.ReduceFactor_Z = tempMem.ReduceFactor_Z;
                    mr_wood_property_Data.BurnMargin_X = tempMem.BurnMargin_X;
                    mr_wood_property_Data.BurnMargin_Y = tempMem.BurnMargin_Y;

                    mr_wood_property_Data.BucklingLengthMagnification_X = tempMem.BucklingLengthMagnification_X;
                    mr_wood_property_Data.BucklingLengthMagnification_Y = tempMem.BucklingLengthMagnification_Y;

                    mr_wood_property_Data.LateralBucklingLength_X = tempMem.LateralBucklingLength_X;
                    mr_wood_property_Data.LateralBucklingLength_Y = tempMem.LateralBucklingLength_Y;
                    mr_wood_property_Data.ValidLateralBucklingLengthFactor_X = tempMem.ValidLateralBucklingLengthFactor_X;
                    mr_wood_property_Data.ValidLateralBucklingLengthFactor_Y = tempMem.ValidLateralBucklingLengthFactor_Y;

                }
                else if (mr_member_truss_wood is MR_Truss_Wood)
                {
                    var tempTru = mr_member_truss_wood as MR_Truss_Wood;
                    mr_wood_property_Data.ScaleEffectFactor = -1.0;
                    mr_wood_property_Data.SystemFactor = tempTru.SystemFactor;
                    mr_wood_property_Data.MoistureContentEffectFactor = tempTru.MoistureContentEffectFactor;
                    mr_wood_property_Data.ReduceFactor_A = tempTru.ReduceFactor_A;
                    mr_wood_property_Data.ReduceFactor_I = -1.0;
                    mr_wood_property_Data.ReduceFactor_Z = -1.0;
                    mr_wood_property_Data.BurnMargin_X = tempTru.BurnMargin_X;
                    mr_wood_property_Data.BurnMargin_Y = tempTru.BurnMargin_Y;

                    mr_wood_property_Data.BucklingLengthMagnification_X = tempTru.BucklingLengthMagnification_X;
                    mr_wood_property_Data.BucklingLengthMagnification_Y = tempTru.BucklingLengthMagnification_Y;
                    mr_wood_property_Data.LateralBucklingLength_X = -1.0;
                    mr_wood_property_Data.LateralBucklingLength_Y = -1.0;
                    mr_wood_property_Data.ValidLateralBucklingLengthFactor_X = -1.0;
                    mr_wood_property_Data.ValidLateralBucklingLengthFactor_Y = -1.0;
                }
            }


            // 寸法
            mr_wood_property_Data.B = mr_section_wood.IsRewriteProportion == IsRewriteProportionType.応力解析時断面と同じ ? dat_section.P1 *lengthFactor : mr_section_wood.B;
            // With 応力解析時断面と同じ, B and D are the dat section's P1 and P2 scaled by lengthFactor.
            // Otherwise the wood section's own B and D are used without scaling. These full
            // dimensions are what the row shows; burn margins are removed only inside
            // setSectionProperty.
            mr_wood_property_Data.D = mr_section_wood.IsRewriteProportion == IsRewriteProportionType.応力解析時断面と同じ ? dat_section.P2 * lengthFactor : mr_section_wood.D;



            // 計算
            if (!setSectionProperty(mr_wood_property_Data, lengthFactor, 検定方向, nodeSet.Length , isCalcBurn, mr_singleElementStress))
            {
                // 燃え代起因
                return;
            }

            // This is reached only when the section gave a positive size. A wood material missing
            // for dat_section.MaterialNo drops the row without adding an error, unlike the
            // burn-margin case.
            if (!setMaterialProperty(mr_wood_property_Data, dat_section.MaterialNo, mr_material_wood, datFile.Materials, forceFactor, lengthFactor))
            {
                return;
            }

            // Datas and FileLines grow together, so the data object at index k matches the line at
            // index k + 2, after the two header lines.
            mr_propertyFile_wood.Datas.Add(mr_wood_property_Data);

            // The values follow headNames one for one. The first column, under !Name, is empty,
            // and D sits under H.
            mr_propertyFile_wood.FileLines.Add(string.Join(Common.COMMA, new object[]
            {
            Common.EMPTY, mr_wood_property_Data.部材番号, mr_wood_property_Data.部材種別, mr_wood_property_Data.要素種別, mr_wood_property_Data.断面記号, mr_wood_property_Data.材料番号, mr_wood_property_Data.断面位置, mr_wood_property_Data.検定方向, mr_wood_property_Data.IsRewriteProportion, mr_wood_property_Data.B, mr_wood_property_Data.D, mr_wood_property_Data.A, mr_wood_property_Data.As, mr_wood_property_Data.Z, mr_wood_property_Data.I, mr_wood_property_Data.i, 
            mr_wood_property_Data.Lk, mr_wood_property_Data.Lk_orthogonal, mr_wood_property_Data.λ, mr_wood_property_Data.Fc, mr_wood_property_Data.Ft, mr_wood_property_Data.Fb, mr_wood_property_Data.Fs, mr_wood_property_Data.BurnMargin_X, mr_wood_property_Data.BurnMargin_Y, mr_wood_property_Data.ReduceFactor_A, mr_wood_property_Data.ReduceFactor_Z, mr_wood_property_Data.ReduceFactor_I, mr_wood_property_Data.ScaleEffectFactor, mr_wood_property_Data.SystemFactor, mr_wood_property_Data.MoistureContentEffectFactor, mr_wood_property_Data.Le, mr_wood_property_Data.Le_orthogonal, mr_wood_property_Data.Eyy, mr_wood_property_Data.Cs,mr_wood_property_Data.IsConsiderLateralBuckling
            }));
        }

        /// <summary>
        /// Fc, Ft, Fb and Fs are copied unchanged from the wood material with the section's
        /// material number. Only Eyy may be derived. A false return makes setMR_propertyData skip
        /// the row.
        /// </summary>
        public static bool setMaterialProperty(MR_propertyData_Wood mr_w_propertyData, int 材料番号, List<MR_Material_Wood> mr_w_material, List<StanModel_Material> materials , double forceFactor, double lengthFactor)
        {
            MR_Material_Wood mr_material_wood = mr_w_material.Find(x => x.材料番号 == 材料番号);
            if (mr_material_wood == null)
            {
                return false;
            }

            mr_w_propertyData.Fc = mr_material_wood.Fc;
            mr_w_propertyData.Ft = mr_material_wood.Ft;
            mr_w_propertyData.Fb = mr_material_wood.Fb;
            mr_w_propertyData.Fs = mr_material_wood.Fs;

            StanModel_Material stanModel_Material =  materials.Find(x => x.No == 材料番号);
            // When the wood Eyy is 0, E from the dat material is converted with the unit factors.
            // For example, E = 10 with forceFactor 1000 and lengthFactor 10 gives 10 × 1000 / 10²
            // = 100. A nonzero Eyy is used as entered.
            mr_w_propertyData.Eyy = mr_material_wood.Eyy == 0 ? stanModel_Material.E * forceFactor / (Math.Pow(lengthFactor, 2)) : mr_material_wood.Eyy;




            return true;

        }

        /// <summary>
        /// Fills the section properties for one direction on the passed object and returns false
        /// when the row must be skipped. A zero B or D is skipped silently; a section that burn
        /// margins leave empty is skipped with a ConsiderBurnMargin_ZeroArea error. length is the
        /// node distance in dat units.
        /// </summary>
        public static bool setSectionProperty(MR_propertyData_Wood property, double lengthFactor, VerificationAngleType 検定方向, double length, bool isCalcBurn, MR_SingleElementStress mr_singleElemStress)
        {
            double B = property.B;
            double D = property.D;

            if (B == 0 || D == 0)
            {
                return false;
            }

            // Burn margins shrink the section only when isCalcBurn is set. The row still reports
            // the margins and the full B and D either way.
            var burn_y = isCalcBurn ? property.BurnMargin_Y : 0;

            var burn_x = isCalcBurn ? property.BurnMargin_X : 0;

            double 横 = 0;
            double 縦 = 0;
            double 座屈横倍率 = 0, 座屈縦倍率 = 0;
            double 横拘束 = 0, 縦拘束 = 0;

            double 横拘束倍率 = 0, 縦拘束倍率 = 0;

            // 縦 is the dimension that is cubed in I, and 横 the one taken once. X uses D for 横 and
            // B for 縦, Y the reverse, and the X/Y buckling settings swap with them. Example: B =
            // 120, D = 240, no burn, direction X gives 横 = 240 and 縦 = 120.
            switch (検定方向)
            {
                case VerificationAngleType.X:
                    横 = D - burn_y; 縦 = B - burn_x;
                    座屈横倍率 = property.BucklingLengthMagnification_X;
                    座屈縦倍率 = property.BucklingLengthMagnification_Y;
                    横拘束 = property.LateralBucklingLength_X;
                    縦拘束 = property.LateralBucklingLength_Y;
                    横拘束倍率 = property.ValidLateralBucklingLengthFactor_X;
                    縦拘束倍率 = property.ValidLateralBucklingLengthFactor_Y;
                    break;
                case VerificationAngleType.Y:
                    横 = B - burn_x; 縦 = D - burn_y;
                    座屈横倍率 = property.BucklingLengthMagnification_Y;
                    座屈縦倍率 = property.BucklingLengthMagnification_X;
                    横拘束 = property.LateralBucklingLength_Y;
                    縦拘束 = property.LateralBucklingLength_X;
                    横拘束倍率 = property.ValidLateralBucklingLengthFactor_Y;
                    縦拘束倍率 = property.ValidLateralBucklingLengthFactor_X;
                    break;
                default:
                    break;
            }


            // A direction outside X and Y leaves both values at 0 and also lands here.
            if (横 <= 0 || 縦 <= 0)
            {
                ErrorManager.AddError(ErrorType.ConsiderBurnMargin_ZeroArea, property.断面記号, property.要素種別, property.部材番号);
                return false;
            }

            // Continuing the example with all reduction factors at 1: A = 28800, As = 19200, Z =
            // 240 × 120² / 6 = 576000, I = 240 × 120³ / 12 = 34560000, and i = 120 / √12 ≈ 34.64.
            // i ignores the reduction factors.
            property.A = 横 * 縦 * property.ReduceFactor_A;
            property.As = 横 * 縦 * 2 / 3 * property.ReduceFactor_A;
            property.Z = 横 * 縦 * 縦 / 6 * property.ReduceFactor_Z;
            property.I = 横 * 縦 * 縦 * 縦 / 12 * property.ReduceFactor_I;
            property.i = 縦 / Math.Sqrt(12);

            // A single-element length is used as is, while the node distance is first scaled by
            // lengthFactor. When the lateral length is 0, Le is the whole length times the factor,
            // e.g. 3000 × 1.9 = 5700. Otherwise it is the given lateral length times the factor.
            if (mr_singleElemStress != null)
            {
                property.Lk = mr_singleElemStress.Length * 座屈横倍率;
                property.Le = (横拘束 == 0) ? mr_singleElemStress.Length * 横拘束倍率 : 横拘束 * 横拘束倍率;
            }
            else
            {
                property.Lk = length * lengthFactor * 座屈横倍率;
                property.Le = (横拘束 == 0) ? length * lengthFactor * 横拘束倍率 : 横拘束 * 横拘束倍率;

            }




            property.A_orthogonal = 横 * 縦 * property.ReduceFactor_A;
            property.As_orthgonal = 横 * 縦 * 2 / 3 * property.ReduceFactor_A;
            property.Z_orthogonal = 縦 * 横 * 横 / 6 * property.ReduceFactor_Z;
            property.I_orthogonal = 縦 * 横 * 横 * 横 / 12 * property.ReduceFactor_I;
            property.i_orthogonal = 横 / Math.Sqrt(12);

            if (mr_singleElemStress != null)
            {
                property.Lk_orthogonal = mr_singleElemStress.Length * 座屈縦倍率;
                property.Le_orthogonal = (縦拘束 == 0) ? mr_singleElemStress.Length * 縦拘束倍率 : 縦拘束 * 縦拘束倍率;
            }
            else
            {
                property.Lk_orthogonal = length * lengthFactor * 座屈縦倍率;
                property.Le_orthogonal = (縦拘束 == 0) ? length * lengthFactor * 縦拘束倍率 : 縦拘束 * 縦拘束倍率;
            }








            // The larger slenderness wins. With Lk = Lk_orthogonal = 3000 in the example, λx =
            // 3000 / 34.64 ≈ 86.6 and λy = 3000 / 69.28 ≈ 43.3, so λ ≈ 86.6.
            var λx = property.Lk / property.i;
            var λy = property.Lk_orthogonal / property.i_orthogonal;

            property.λ = Math.Max(λx, λy);



            // Only this Cs is written to the row. With Le_orthogonal = 5700, 縦 = 120 and 横 = 240,
            // Cs = √(5700 × 120 / 240²) ≈ 3.45.
            property.Cs = Math.Sqrt(property.Le_orthogonal * 縦 / Math.Pow(横, 2));


            var Cs強軸 = property.Cs;
            // Cs弱軸 swaps 横 and 縦 and uses Le. With Le = 5700 in the example, it is √(5700 × 240 /
            // 120²) ≈ 9.75.
            var Cs弱軸 = Math.Sqrt(property.Le *   横 / Math.Pow(縦, 2));
            // In the example, 3.45 < 9.75, so the flag is cleared to 0 whatever the control said.
            // Otherwise the control value copied in setMR_propertyData stays.
            if(Cs強軸 < Cs弱軸)
            {
                property.IsConsiderLateralBuckling = 0;
            }

            // A scale effect factor of 0 is computed from the larger remaining dimension as (300 /
            // max)^(1/9). With max 240, that is 1.25^(1/9) ≈ 1.025. Because burn margins are
            // already removed, a burned section gets a larger factor than the unburned one.
            if (property.ScaleEffectFactor == 0)
            {
                var tempD = Math.Max(横, 縦);
                property.ScaleEffectFactor = Math.Pow(300 / tempD, 0.1111111111111111d);
            }

            return true;
        }
    } }
