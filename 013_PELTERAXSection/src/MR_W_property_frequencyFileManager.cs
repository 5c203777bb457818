using System;
using System.Collections.Generic;
using System.Linq;
using PELTERA.Stan;

namespace PELTERA.XSection {
    /// <summary>
    /// 固有周波数関係 
    /// </summary>
    public static class MR_W_property_frequencyFileManager
    {


        /// <summary>
        /// Rows are grouped by girder section in input order, one per member per direction. With no
        /// girder sections, only the two header lines remain.
        /// </summary>
        public static MR_W_property_frequencyFile ConvertFile(DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile)
        {
            MR_W_property_frequencyFile property_wood_frequencyFile = new MR_W_property_frequencyFile();

            List<VerificationAngleType> verificationAngleList = Util.GetEnumList<VerificationAngleType>();

            List<MR_Material_Wood> MR_Materials = mr_inputFile.MR_Material_Wood;

            bool isConsiderFrequencyRatio = mr_inputFile.MR_Control_Wood.IsConsiderFrequencyReduceRatio == 1;

            // Both header arrays hold 18 entries and must stay aligned with the value array built
            // in setMR_propertyData. Unlike the wood property table, there is no section position
            // column.
            string[] headNames = new string[]
            {
                  "!Name", "部材番号", "部材種別", "要素種別", "断面記号", "材料番号", "検定方向", "断面寸法上書き", "低減係数考慮" , "低減係数_I", "B", "D", "L", "I", "E", "一本部材指定", "一本部材番号", "設定参照部材"
            };

            string[] headUnits = new string[]
            {
                  "!Type", Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY,Common.EMPTY, Common.EMPTY, "(mm)", "(mm4)", "(N/mm2)", Common.EMPTY, Common.EMPTY, Common.EMPTY
            };


            property_wood_frequencyFile.FileLines.Add(string.Join(Common.COMMA, headNames));
            property_wood_frequencyFile.FileLines.Add(string.Join(Common.COMMA, headUnits));

            foreach (MR_Section_Wood mr_section_wood in mr_inputFile.MR_Sections_Wood)
            {
                // Sections of any other member type produce no rows at all.
                if (mr_section_wood.部材種別 != CrossSectionElementType.W_Girder)
                {
                    continue;
                }

                var dat_members = datFile.Members.Where(x => x.断面ID == mr_section_wood.断面記号).ToList();

                var dat_section = datFile.Sections.Find(x => x.断面ID == mr_section_wood.断面記号);

                foreach (StanModel_Member dat_member in dat_members)
                {
                    MR_Member_Wood mr_member_wood = mr_inputFile.MR_Members_Wood.Find(x => x.MemberNumber == dat_member.部材番号);


                    NodeSet nodeSet = MR_LSTFileManager.GetNodeSet(dat_member.NodeNoI, dat_member.NodeNoJ, datFile);


                    MR_SingleElementStress mr_singleElemStress = null;
                    MR_SingleElement mr_singleElement = null;
                    // Group membership replaces the override with the reference member's setting.
                    // mr_singleElement is kept so that its group number and reference number can
                    // be written to the row.
                    if (mr_inputFile.MR_SingleElements.Any(x => x.部材番号list.Contains(dat_member.部材番号)))
                    {
                        mr_singleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(dat_member.部材番号));
                        mr_singleElemStress = new MR_SingleElementStress(mr_singleElement.部材番号list, mr_singleElement.ReferenceSettingNum, datFile, pltFile.Frames, 1);
                        mr_member_wood = mr_inputFile.MR_Members_Wood.Find(x => x.MemberNumber == mr_singleElemStress.ReferenceSettingNumber);
                    }
                    foreach (VerificationAngleType 検定方向 in verificationAngleList)
                    {
                        setMR_propertyData(property_wood_frequencyFile, datFile, dat_member, dat_section, mr_member_wood, mr_section_wood, MR_Materials, nodeSet, 検定方向, MemberTrussType.MEMBER, isConsiderFrequencyRatio, mr_singleElemStress, mr_singleElement);
                    }
                }

            }


            return property_wood_frequencyFile;
        }


        /// <summary>
        /// 値の設定
        /// </summary>
        public static void setMR_propertyData(MR_W_property_frequencyFile mr_propertyFile_wood_frequency, DatFile datFile,
            StanModel_Member dat_member, StanModel_Section dat_section, MR_Member_Wood mr_member_wood, MR_Section_Wood mr_section_wood, List<MR_Material_Wood> mr_material_wood, 
            NodeSet nodeSet, VerificationAngleType 検定方向, MemberTrussType 要素種別, bool isConsiderFrequencyRatio, MR_SingleElementStress mr_singleElemStress, MR_SingleElement mr_singleElement)
        {

            UnitUtil.UnitCombination inputUnit, outputUnit;
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out inputUnit, out outputUnit);
            double forceFactor, lengthFactor, stressFactor;
            UnitUtil.UnitCombination.FactorToMR(inputUnit, out forceFactor, out lengthFactor, out stressFactor);

            MR_property_frequencyData mr_wood_property_frequencyData = new MR_property_frequencyData();

            mr_wood_property_frequencyData.部材番号 = dat_member.部材番号;
            mr_wood_property_frequencyData.要素種別 = 要素種別;
            mr_wood_property_frequencyData.検定方向 = 検定方向;

            mr_wood_property_frequencyData.部材種別 = mr_section_wood.部材種別;

            mr_wood_property_frequencyData.断面記号 = mr_section_wood.断面記号;
            mr_wood_property_frequencyData.材料番号 = dat_section.MaterialNo;
            mr_wood_property_frequencyData.IsRewriteProportion = mr_section_wood.IsRewriteProportion;
            mr_wood_property_frequencyData.IsConsiderFrequencyRatio = isConsiderFrequencyRatio;
            // The single-element columns default to false and null, and are filled only when a
            // group stress object was passed.
            mr_wood_property_frequencyData.IsSingleElement = false;
            mr_wood_property_frequencyData.SingleElementNumber = null;
            mr_wood_property_frequencyData.ReferenceSettingNum = null;

            // 寸法
            mr_wood_property_frequencyData.B = mr_section_wood.IsRewriteProportion == IsRewriteProportionType.応力解析時断面と同じ ? dat_section.P1 * lengthFactor : mr_section_wood.B;
            mr_wood_property_frequencyData.D = mr_section_wood.IsRewriteProportion == IsRewriteProportionType.応力解析時断面と同じ ? dat_section.P2 * lengthFactor : mr_section_wood.D;

            // L is the group's length used as is, or the node distance scaled by lengthFactor.
            if (mr_singleElemStress != null)
            {
                mr_wood_property_frequencyData.IsSingleElement = true;
                mr_wood_property_frequencyData.SingleElementNumber = mr_singleElement.SingleElementNumber;
                mr_wood_property_frequencyData.ReferenceSettingNum = mr_singleElement.ReferenceSettingNum;

                mr_wood_property_frequencyData.L = mr_singleElemStress.Length;
            }
            else
            {
                mr_wood_property_frequencyData.L = nodeSet.Length * lengthFactor;
            }


            // 低減係数
            if (mr_member_wood == null)
            {
                // The section's factor applies when no member override was found. It is recorded
                // in the row even when the reduction is off.
                mr_wood_property_frequencyData.ReduceFactor_I = mr_section_wood.ReduceFactor_I;
            }
            else
            {
                mr_wood_property_frequencyData.ReduceFactor_I = mr_member_wood.ReduceFactor_I;
            }


            // No burn margins are removed here. A zero B or D drops the row without adding an
            // error.
            if (!setSectionProperty(mr_wood_property_frequencyData, 検定方向, isConsiderFrequencyRatio))
            {
                return;
            }

            if (!setMaterialProperty(mr_wood_property_frequencyData, dat_section.MaterialNo, mr_material_wood, datFile.Materials, forceFactor, lengthFactor)) {
                return;
            }

            mr_propertyFile_wood_frequency.Datas.Add(mr_wood_property_frequencyData);

            // The values follow headNames one for one. The override flag is written through
            // Common.IS_REWRITE_PROPORTION_ASCII_DIC rather than as the enum name.
            mr_propertyFile_wood_frequency.FileLines.Add(string.Join(Common.COMMA, new object[]
            {
            Common.EMPTY, mr_wood_property_frequencyData.部材番号, mr_wood_property_frequencyData.部材種別,
            mr_wood_property_frequencyData.要素種別, mr_wood_property_frequencyData.断面記号, mr_wood_property_frequencyData.材料番号, mr_wood_property_frequencyData.検定方向, Common.IS_REWRITE_PROPORTION_ASCII_DIC[mr_wood_property_frequencyData.IsRewriteProportion], mr_wood_property_frequencyData.IsConsiderFrequencyRatio,
            mr_wood_property_frequencyData.ReduceFactor_I, mr_wood_property_frequencyData.B, mr_wood_property_frequencyData.D, mr_wood_property_frequencyData.L, mr_wood_property_frequencyData.I, mr_wood_property_frequencyData.E,
            mr_wood_property_frequencyData.IsSingleElement, mr_wood_property_frequencyData.SingleElementNumber, mr_wood_property_frequencyData.ReferenceSettingNum
            }));
        }

        /// <summary>
        /// E is the dat material's E converted as force / length² with the unit factors. A missing
        /// dat material returns false and drops the row.
        /// </summary>
        public static bool setMaterialProperty(MR_property_frequencyData property, int 材料番号, List<MR_Material_Wood> mr_material_wood, List<StanModel_Material> materials, double forceFactor, double lengthFactor)
        {
            StanModel_Material dat_material = materials.Find(x => x.No == 材料番号);
            if (dat_material == null)
            {
                return false;
            }

            property.E = dat_material.E * forceFactor/(Math.Pow(lengthFactor,2)) ;

            return true;

        }

        /// <summary>
        /// For X, 横 = D and 縦 = B; for Y they swap. Example: B = 120, D = 240 gives I = 240 × 120³
        /// / 12 = 34560000 on X and 120 × 240³ / 12 = 138240000 on Y, each times ReduceFactor_I
        /// when the reduction is on. A direction outside X and Y gives I = 0 but still returns
        /// true.
        /// </summary>
        public static bool setSectionProperty(MR_property_frequencyData property, VerificationAngleType 検定方向, bool isConsiderFrequencyRatio)
        {
            double B = property.B;
            double D = property.D;

            if (B == 0 || D == 0)
            {
                return false;
            }



            double 横 = 0;
            double 縦 = 0;


            switch (検定方向)
            {
                case VerificationAngleType.X:
                    横 = D;   縦 = B;
                    break;
                case VerificationAngleType.Y:
                    横 = B;   縦 = D;
                    break;
                default:
                    break;
            }


            if (isConsiderFrequencyRatio)
            {
                property.I = (横) * Math.Pow(縦, 3) / 12 * property.ReduceFactor_I;
            }
            else
            {
                property.I = (横) * Math.Pow(縦, 3) / 12; 
            }
            


            return true;
        }
    } }
