/*
 * Builds a comma-separated section-property table for steel checking from an analysis model and a
 * check input, and writes that table to disk. ConvertFile goes over every member and truss. For
 * each section position and check direction it calls setMR_propertyData, which fills one
 * MR_propertyData through a fixed sequence: setF, then setArea, then setFb, then setFcFtParameter.
 * It then appends a matching text row. The sequence matters because each step reads fields set by
 * the one before. setArea reads H to R, setFb reads the radii of gyration from setArea, and
 * setFcFtParameter reads Lb from setFb and FFlange from setF. The file's own state is just the
 * three read-only F-value tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELTERA.Stan;

namespace PELTERA.XSection
{
    /// <summary>
    /// Stateless apart from the F-value dictionaries, so every call works only on the objects
    /// passed in.
    /// </summary>
    public static class MR_propertyFileManager
    {

        #region メンバー


        /// <summary>
        /// The result holds two header lines followed by one data row per member or truss, section
        /// position and check direction, with the same rows also kept as objects in Datas. A member
        /// or position whose resolved section name has no entry in the check input's sections
        /// produces no rows and raises no error.
        /// </summary>
        public static MR_propertyFile ConvertFile(DatFile datFile, PltFile pltFile,  MR_inputFile mr_inputFile)
        {
            // Returns the position-specific section name when it is non-empty, otherwise the base
            // name. For example, a base "G1" with a null or empty position name gives "G1".
            string GetPositionSectionName(string baseSectionName, string posSectionName)
            {
                if (string.IsNullOrEmpty(posSectionName))
                {
                    return baseSectionName;
                }
                else
                {
                    return posSectionName;
                }
            }
            MR_propertyFile mr_propertyFile = new MR_propertyFile();

            // The header has 35 columns. Their order must match the argument order of the row
            // built at the end of setMR_propertyData, because values are matched to columns only
            // by position.
            var data1 = new string[] { "!Name", "部材番号", "部材種別", "要素種別", "断面ID", "断面位置", "検定方向", "断面形状", "H", "B",
            "Tw", "Tf", "R", "A", "As", "Z", "i", "As'", "Z'", "i'", "FFlange", "FWeb", "Lk", "Lb", "Fb低減する", "λ", "Myield", "Iw", "J", "MePerC",
            "欠損考慮しないA", "欠損考慮しないZ", "欠損考慮しないi", "欠損考慮しないZ'", "欠損考慮しないi'",};

            // Unit row for the header. It has the same 35 entries as the name row, with empty
            // units for the identifying and text columns.
            var data2 = new string[] { "!Type", Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, Common.EMPTY, "(mm)", "(mm)",
            "(mm)", "(mm)", "(mm)", "(mm2)", "(mm2)", "(mm3)", "(mm)", "(mm2)", "(mm3)", "(mm)", "(N/mm2)", "(N/mm2)", "(mm)", "(mm)", "-", "(-)", "(N*mm)", "(-)", "(-)", "(N*mm)",
            "(mm2)", "(mm3)", "(mm)", "(mm3)", "(mm)",};
            // Both header lines are added before any data row, so Datas[k] corresponds to
            // FileLines[k + 2].
            mr_propertyFile.FileLines.Add(string.Join(Common.COMMA, data1));
            mr_propertyFile.FileLines.Add(string.Join(Common.COMMA, data2));

            // Each value of the check-direction enum yields its own row, so a member position
            // normally appears once per direction.
            List<VerificationAngleType> verificationAngleTypelist = Util.GetEnumList<VerificationAngleType>();

            // Keyed by section ID. Dictionary.Add throws ArgumentException if the check input
            // holds two sections with the same ID, so IDs there must be unique.
            Dictionary<string, StanModel_M_Section> stanModel_m_SectionDic = new Dictionary<string, StanModel_M_Section>();
            foreach (var mr_section in mr_inputFile.MR_Sections)
            {
                stanModel_m_SectionDic.Add(mr_section.断面ID, mr_section);
            }

            foreach (var dat_member in datFile.Members)
            {
                // The node pair gives the member length that setFb later turns into buckling
                // lengths.
                var nodeSet = MR_LSTFileManager.GetNodeSet(dat_member.NodeNoI, dat_member.NodeNoJ, datFile);

                MR_SingleElementStress mr_singleElementStress = null;
                // Only the first single-element group containing this member number is used. Its
                // stress object is what setFb takes its length from in place of the node-to-node
                // length.
                if (mr_inputFile.MR_SingleElements.Any(x => x.部材番号list.Contains(dat_member.部材番号)))
                {
                    var mr_singleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(dat_member.部材番号));
                    mr_singleElementStress = new MR_SingleElementStress(mr_singleElement.部材番号list, mr_singleElement.ReferenceSettingNum, datFile, pltFile.Frames, 1);
                }

                // Joint positions are emitted only when either end has joint data, so a member
                // yields either 3 or 5 positions.
                bool hasJoint = Util.HasAnyValue(dat_member.M_JointI, dat_member.M_JointJ);

                List<SectionPositionType> sectionPositionTypeList = new List<SectionPositionType>();
                sectionPositionTypeList.Add(SectionPositionType.I_Node);

                if(hasJoint)
                {
                    sectionPositionTypeList.Add(SectionPositionType.I_Joint);
                }

                sectionPositionTypeList.Add(SectionPositionType.Center);

                if (hasJoint)
                {
                    sectionPositionTypeList.Add(SectionPositionType.J_Joint);
                }
                sectionPositionTypeList.Add(SectionPositionType.J_Node);

                // Each position may carry its own section name, falling back to the member's base
                // section ID when that name is empty.
                foreach(var sectionPositionType in sectionPositionTypeList)
                {
                    string mr_sectionName;
                    switch (sectionPositionType)
                    {
                        case SectionPositionType.I_Node:
                            mr_sectionName = GetPositionSectionName(dat_member.断面ID, dat_member.M_SectionNameI);
                            break;
                        case SectionPositionType.I_Joint:
                            mr_sectionName = GetPositionSectionName(dat_member.断面ID, dat_member.M_SectionNameJointI);
                            break;
                        case SectionPositionType.Center:
                            mr_sectionName = GetPositionSectionName(dat_member.断面ID, dat_member.M_SectionNameC);
                            break;
                        case SectionPositionType.J_Joint:
                            mr_sectionName = GetPositionSectionName(dat_member.断面ID, dat_member.M_SectionNameJointJ);
                            break;
                        case SectionPositionType.J_Node:
                            mr_sectionName = GetPositionSectionName(dat_member.断面ID, dat_member.M_SectionNameJ);
                            break;
                        default:
                            mr_sectionName = dat_member.断面ID;
                            break;
                    }

                    // Positions whose section is absent from the check input are skipped silently;
                    // the other positions of the same member are still written.
                    if(stanModel_m_SectionDic.ContainsKey(mr_sectionName))
                    {
                        // The analysis section is looked up by the check section's ID. List.Find
                        // returns null when none matches, and setMR_propertyData dereferences it,
                        // so the analysis file must contain that ID.
                        StanModel_M_Section mr_section = stanModel_m_SectionDic[mr_sectionName];
                        // テキストベースの断面
                        StanModel_Section datSection = datFile.Sections.Find(x => x.断面ID == mr_section.断面ID);

                        // 検定位置は属性による
                        foreach (VerificationAngleType verificationAngleType in verificationAngleTypelist)
                        {
                            // Each call appends exactly one row to both FileLines and Datas.
                            setMR_propertyData(datFile, mr_propertyFile, mr_inputFile.MR_Control, mr_inputFile.MR_Material, mr_section, dat_member.部材番号, datSection, nodeSet, MemberTrussType.MEMBER, sectionPositionType, verificationAngleType, mr_singleElementStress, dat_member.BucklingMagnificationX, dat_member.BucklingMagnificationY);
                        }
                    }

                }
            }

            // Trusses follow all members, so truss rows always come after member rows in the
            // output.
            foreach (var dat_truss in datFile.Trusses)
            {
                var nodeSet = MR_LSTFileManager.GetNodeSet(dat_truss.NodeNoI, dat_truss.NodeNoJ, datFile);
                var plt_truss = pltFile.Trusses[1].Find(x => x[0] == dat_truss.部材番号);

                // Trusses have no joint positions and use one section name for all three
                // positions.
                List<SectionPositionType> sectionPositionTypeList = new List<SectionPositionType>() { SectionPositionType.I_Node, SectionPositionType.Center, SectionPositionType.J_Node };
                string mr_sectionName = GetPositionSectionName(dat_truss.断面ID, dat_truss.M_SectionName);
                // When the section is missing, the whole truss is skipped rather than individual
                // positions.
                if (stanModel_m_SectionDic.ContainsKey(mr_sectionName))
                {

                    StanModel_M_Section mr_section = stanModel_m_SectionDic[mr_sectionName];
                    // テキストベースの断面
                    StanModel_Section datSection = datFile.Sections.Find(x => x.断面ID == mr_section.断面ID);
                    foreach (var sectionPositionType in sectionPositionTypeList)
                    {
                        // 検定位置は属性による
                        foreach (VerificationAngleType verificationAngleType in verificationAngleTypelist)
                        {
                            // Trusses pass no single-element stress, so setFb always uses the
                            // node-to-node length for them.
                            setMR_propertyData(datFile, mr_propertyFile, mr_inputFile.MR_Control, mr_inputFile.MR_Material, mr_section, dat_truss.部材番号, datSection, nodeSet, MemberTrussType.TRUSS, sectionPositionType, verificationAngleType, null, dat_truss.BucklingMagnificationX, dat_truss.BucklingMagnificationY);
                        }
                    }
                }
            }
            // The table is only built here; WriteFile must be called separately to save it.
            return mr_propertyFile;
        }

        /// <summary>
        /// Replaces any existing file, writing each stored line (headers and rows) in Shift-JIS.
        /// </summary>
        public static void WriteFile(string filePath, MR_propertyFile mr_propertyFile)
        {
            File.WriteAllLines(filePath, mr_propertyFile.FileLines, Common.SHIFT_JIS);
        }

        /// <summary>
        /// The analysis section gives the base dimensions and the check section may override them.
        /// The unit factors convert analysis units to the check units, which the header lists as mm
        /// and N/mm2.
        /// </summary>
        public static void setMR_propertyData(DatFile datFile, MR_propertyFile mr_propertyFile, MR_Control mr_control, StanModel_M_Material mr_material, StanModel_M_Section mr_section, int 部材番号,
            StanModel_Section dat_section, NodeSet nodeSet, MemberTrussType 要素種別, SectionPositionType 断面位置, VerificationAngleType 検定方向, MR_SingleElementStress mr_singleElementStress, double? BucklingMagnificationX, double? BucklingMagnificationY)
        {

            // The factors are rebuilt from the analysis control on every row, so all rows share
            // the same conversion.
            UnitUtil.UnitCombination unitCombination_built, unitCombination_mr;
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out unitCombination_built, out unitCombination_mr);

            double forceFactor, lengthFactor, stressFactor;
            // lengthFactor scales dimensions (squared for area, cubed for modulus, fourth power
            // for inertia in setArea). stressFactor is passed on to setF and setFb.
            UnitUtil.UnitCombination.FactorToMR(unitCombination_built, out forceFactor, out lengthFactor, out stressFactor);


            // 出力結果

            var mr_propertyData = new MR_propertyData();

            // 共通
            mr_propertyData.部材番号 = 部材番号;
            mr_propertyData.部材種別 = mr_section.部材種別;
            mr_propertyData.要素種別 = 要素種別;
            mr_propertyData.断面ID = mr_section.断面ID;
            mr_propertyData.断面位置 = 断面位置;
            mr_propertyData.検定方向 = 検定方向;
            // When the check input has no shape, or asks for the analysis shape, the analysis
            // section's shape is used; a DIRECT result then falls back to its drawing number, cast to
            // the same enum.
            mr_propertyData.断面形状 = mr_section.断面形状 is null || mr_section.断面形状 is mr_input_SectionProportionType.応力解析時断面と同じ ? (dat_SectionProportionType)dat_section.断面形状 : (dat_SectionProportionType)mr_section.断面形状;
            if (mr_propertyData.断面形状 == dat_SectionProportionType.DIRECT)
            {
                mr_propertyData.断面形状 = (dat_SectionProportionType)dat_section.DrawSectionNo;
            }
            // sectionShape keeps the shape before the I/H swap below. setArea and setFb use this
            // unswapped shape, while the output column and setFcFtParameter use the swapped one.
            var sectionShape = mr_propertyData.断面形状;


            //H鋼の90度回転だけ断面形状を切り替え
            if (mr_propertyData.断面形状 == dat_SectionProportionType.I || mr_propertyData.断面形状 == dat_SectionProportionType.H)
            {
                if (検定方向 == VerificationAngleType.Y)
                {
                    if (mr_propertyData.断面形状 == dat_SectionProportionType.I)
                    {
                        mr_propertyData.断面形状 = dat_SectionProportionType.H;
                    }
                    else if (mr_propertyData.断面形状 == dat_SectionProportionType.H)
                    {
                        mr_propertyData.断面形状 = dat_SectionProportionType.I;
                    }
                }
            }




            // These branches test the analysis section's own shape, not the resolved one. A DIRECT
            // analysis section supplies drawing parameters, where a missing value becomes 0 and
            // the fillet radius is always 0.
            var P1 = dat_section.断面形状 == dat_SectionProportionType.DIRECT ? (dat_section.DrawP1 ?? 0) * lengthFactor : dat_section.P1 * lengthFactor;
            var P2 = dat_section.断面形状 == dat_SectionProportionType.DIRECT ? (dat_section.DrawP2 ?? 0) * lengthFactor : dat_section.P2 * lengthFactor;
            var tw = dat_section.断面形状 == dat_SectionProportionType.DIRECT ? (dat_section.DrawP3 ?? 0) * lengthFactor : dat_section.tw * lengthFactor;
            var tf = dat_section.断面形状 == dat_SectionProportionType.DIRECT ? (dat_section.DrawP4 ?? 0) * lengthFactor : dat_section.tf * lengthFactor;
            var r = dat_section.断面形状 == dat_SectionProportionType.DIRECT ? 0 : dat_section.r * lengthFactor;

            // When the check input defines its own shape, each of its dimensions overrides the
            // analysis value one by one. A null dimension falls back to the converted analysis
            // value.
            if (mr_section.断面形状 is null || mr_section.断面形状 is mr_input_SectionProportionType.応力解析時断面と同じ)
            {
                mr_propertyData.H = P1;
                mr_propertyData.B = P2;
                mr_propertyData.Tw = tw;
                mr_propertyData.Tf = tf;
                mr_propertyData.R = r;
            }
            else
            {
                // The override values are used as stored, without lengthFactor, unlike the
                // analysis-derived fallbacks.
                mr_propertyData.H = mr_section.HX ?? P1;
                mr_propertyData.B = mr_section.BX ?? P2;
                mr_propertyData.Tw = mr_section.TwX ?? tw;
                mr_propertyData.Tf = mr_section.TfX ?? tf;
                mr_propertyData.R = mr_section.RX ?? r;
            }

            // setF must run before setFcFtParameter because FFlange feeds the lateral-buckling
            // calculation. setArea must run before setFb because the slenderness uses the radii it
            // sets.
            setF(lengthFactor, stressFactor, mr_propertyData, mr_material, mr_section, dat_section);
            setArea(sectionShape, lengthFactor, mr_control, mr_propertyData, mr_section, dat_section);
            // For DIRECT (properties given directly), Lk, Lb, λ and the lateral-buckling values
            // stay at their defaults.
            if (sectionShape != dat_SectionProportionType.DIRECT)
            {
                setFb(sectionShape, lengthFactor, stressFactor, mr_propertyData, mr_control, mr_section, dat_section, nodeSet, 検定方向, mr_singleElementStress, BucklingMagnificationX, BucklingMagnificationY, 要素種別);
            }
            // The lateral-buckling parameters depend on Lb from setFb, so they are skipped
            // together with it for DIRECT.
            if (sectionShape != dat_SectionProportionType.DIRECT)
            {
                setFcFtParameter(mr_propertyData);
            }

            // The unprimed As, Z and i columns take the axis named by the check direction. The A
            // column stays the gross area.
            var A = mr_propertyData.検定方向 == VerificationAngleType.X ? mr_propertyData.AsX : mr_propertyData.AsY;
            var Z = mr_propertyData.検定方向 == VerificationAngleType.X ? mr_propertyData.ZX : mr_propertyData.ZY;
            var i = mr_propertyData.検定方向 == VerificationAngleType.X ? mr_propertyData.iX : mr_propertyData.iY;

            // The primed columns take the other axis: for an X check they hold the Y values, and
            // for a Y check the X values.
            var A_1 = mr_propertyData.検定方向 == VerificationAngleType.Y ? mr_propertyData.AsX : mr_propertyData.AsY;
            var Z_1 = mr_propertyData.検定方向 == VerificationAngleType.Y ? mr_propertyData.ZX : mr_propertyData.ZY;
            var i_1 = mr_propertyData.検定方向 == VerificationAngleType.Y ? mr_propertyData.iX : mr_propertyData.iY;

            // The no-loss columns use the same axis selection. setFcFtParameter may have already
            // reset these values to 0.
            var NoDeficitZ = mr_propertyData.検定方向 == VerificationAngleType.X ? mr_propertyData.NoDeficitZX : mr_propertyData.NoDeficitZY;
            var NoDeficiti = mr_propertyData.検定方向 == VerificationAngleType.X ? mr_propertyData.NoDeficitiX : mr_propertyData.NoDeficitiY;
            var NoDeficitZ1 = mr_propertyData.検定方向 == VerificationAngleType.Y ? mr_propertyData.NoDeficitZX : mr_propertyData.NoDeficitZY;
            var NoDeficiti1 = mr_propertyData.検定方向 == VerificationAngleType.Y ? mr_propertyData.NoDeficitiX : mr_propertyData.NoDeficitiY;


            // The object list and the text lines grow together, one entry each per call.
            mr_propertyFile.Datas.Add(mr_propertyData);
            // The leading empty value fills the "!Name" column. The remaining 34 values follow the
            // header order, for 35 in total.
            mr_propertyFile.FileLines.Add(string.Join(Common.COMMA, Common.EMPTY, mr_propertyData.部材番号, mr_propertyData.部材種別, mr_propertyData.要素種別, mr_propertyData.断面ID, mr_propertyData.断面位置, mr_propertyData.検定方向, mr_propertyData.断面形状,
            mr_propertyData.H, mr_propertyData.B, mr_propertyData.Tw, mr_propertyData.Tf, mr_propertyData.R, mr_propertyData.A, A, Z, i, A_1, Z_1, i_1,
            mr_propertyData.FFlange, mr_propertyData.FWeb, mr_propertyData.Lk, mr_propertyData.Lb, mr_propertyData.Fb低減する, mr_propertyData.λ, mr_propertyData.Myield, mr_propertyData.Iw, mr_propertyData.J, mr_propertyData.MePerC,
            mr_propertyData.NoDeficitA, NoDeficitZ, NoDeficiti, NoDeficitZ1, NoDeficiti1));
        }

        /// <summary>
        /// Gross area, shear areas, section moduli and radii are computed per shape, each in a
        /// version with and without loss. Non-null direct inputs from the check section then
        /// override the loss versions only.
        /// </summary>
        private static void setArea(dat_SectionProportionType stanSectionShape, double lengthFactor, MR_Control mr_control, MR_propertyData mr_propertyData, StanModel_M_Section mr_section, StanModel_Section dat_section)
        {

            // Zero defaults remain for any value a shape's calculation does not produce.
            double area = 0, Ax = 0, Ay = 0, iY = 0, ZX = 0, ZY = 0, iX = 0;

            double noDeficitA = 0, noDeficitiY = 0, noDeficitZX = 0, noDeficitZY = 0, noDeficitiX = 0;


            // Nullable.Value throws InvalidOperationException when a dimension is null.
            // setMR_propertyData always fills these five before calling, though an override or
            // fallback can still be null.
            double H = mr_propertyData.H.Value;
            double B = mr_propertyData.B.Value;
            double Tw = mr_propertyData.Tw.Value;
            double Tf = mr_propertyData.Tf.Value;
            double R = mr_propertyData.R.Value;
            switch (stanSectionShape)
            {
                // Every other shape case jumps here at its end. When the analysis section itself
                // is DIRECT, its directly given properties replace whatever that shape case
                // computed.
                case dat_SectionProportionType.DIRECT:
                    // 一般形鋼の諸元が直接入力：断面ID、断面形状なし
                    if (dat_section.断面形状 == dat_SectionProportionType.DIRECT)
                    {
                        // Area scales with lengthFactor squared and the second moments with its
                        // fourth power, so all properties share one unit system.
                        double calculatedArea = dat_section.P1 * Math.Pow(lengthFactor, 2);
                        double calculatedI = dat_section.tw * Math.Pow(lengthFactor, 4);
                        double calculatedJ = dat_section.tf * Math.Pow(lengthFactor, 4);

                        area = calculatedArea;

                        // A null or zero modulus leaves ZX or ZY at the value from the shape case,
                        // or at 0.
                        if (dat_section.Zz != null && dat_section.Zz != 0)
                            ZX = (double)(dat_section.Zz) * Math.Pow(lengthFactor, 3);
                        if (dat_section.Zy != null && dat_section.Zy != 0)
                            ZY = (double)(dat_section.Zy) * Math.Pow(lengthFactor, 3);

                        // The radius of gyration is the square root of the second moment over the
                        // area. The tf-field value gives iX and the tw-field value gives iY.
                        iX = Math.Sqrt(calculatedJ / area);
                        iY = Math.Sqrt(calculatedI / area);

                        noDeficitA = area;
                        noDeficitZX = ZX;
                        noDeficitiX = iX;
                        noDeficitZY = ZY;
                        noDeficitiY = iY;
                    }
                    break;
                // A filled box has no wall thickness, so only H and B are passed. Loss is not
                // considered, so the no-loss values equal the gross ones.
                case dat_SectionProportionType.FILLBOX:
                    Util.CalcFillBox(H, B, out area, out Ax, out Ay, out ZX, out iX, out ZY, out iY);

                    noDeficitA = area;
                    noDeficitZX = ZX;
                    noDeficitiX = iX;
                    noDeficitZY = ZY;
                    noDeficitiY = iY;

                    goto case dat_SectionProportionType.DIRECT;
                case dat_SectionProportionType.FILLPIPE:
                    // The helper is called once per axis with the same diameter. Area comes from
                    // the second call.
                    Util.CalcFillPipe(H, out area, out Ax, out ZX, out iX);
                    Util.CalcFillPipe(H, out area, out Ay, out ZY, out iY);

                    // For a tension element the area is cut to 75% before it is copied into the
                    // no-loss area. For example, 10000 mm2 becomes 7500 mm2 in both.
                    if (mr_section.TensionElement == TensionElementType.Tension)
                    {
                        area *= 0.75;
                    }

                    noDeficitA = area;
                    noDeficitZX = ZX;
                    noDeficitiX = iX;
                    noDeficitZY = ZY;
                    noDeficitiY = iY;

                    goto case dat_SectionProportionType.DIRECT;
                case dat_SectionProportionType.PIPE:

                    // A pipe uses H and B only. The no-loss values are copied from the gross
                    // results.
                    Util.CalcPipe(H, B, out area, out Ax, out ZX, out iX, out Ay, out ZY, out iY);

                    noDeficitA = area;
                    noDeficitZX = ZX;
                    noDeficitiX = iX;
                    noDeficitZY = ZY;
                    noDeficitiY = iY;

                    goto case dat_SectionProportionType.DIRECT;
                case dat_SectionProportionType.BOX:

                    Util.CalcBox(H, B, Tw, Tf, R, out area, out Ax, out ZX, out iX, out Ay, out ZY, out iY);

                    noDeficitA = area;
                    noDeficitZX = ZX;
                    noDeficitiX = iX;
                    noDeficitZY = ZY;
                    noDeficitiY = iY;

                    goto case dat_SectionProportionType.DIRECT;
                // For I, X properties come from the B-direction helper and Y properties from the
                // H-direction helper. The area written is the one from the second call.
                case dat_SectionProportionType.I:
                    bool isConsiderDeficit = true;
                    Util.CalcHSteelDirectionB(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out area, out Ax, out ZX, out iX);
                    Util.CalcHSteelDirectionH(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out area, out Ay, out ZY, out iY, out _);
                    // The helpers are run a second time with loss ignored, filling the no-loss
                    // values. This is where the two sets differ, unlike the other shapes.
                    isConsiderDeficit = false;
                    Util.CalcHSteelDirectionB(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out noDeficitA, out _, out noDeficitZX, out noDeficitiX);
                    Util.CalcHSteelDirectionH(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out noDeficitA, out _, out noDeficitZY, out noDeficitiY, out _);
                    goto case dat_SectionProportionType.DIRECT;
                // H is the reverse of I: X properties from the H-direction helper and Y from the
                // B-direction helper.
                case dat_SectionProportionType.H:
                    isConsiderDeficit = true;
                    Util.CalcHSteelDirectionH(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out area, out Ax, out ZX, out iX, out _);
                    Util.CalcHSteelDirectionB(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out area, out Ay, out ZY, out iY);

                    isConsiderDeficit = false;
                    Util.CalcHSteelDirectionH(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out noDeficitA, out _, out noDeficitZX, out noDeficitiX, out _);
                    Util.CalcHSteelDirectionB(mr_control, mr_section, H, B, Tw, Tf, R, isConsiderDeficit, out noDeficitA, out _, out noDeficitZY, out noDeficitiY);

                    goto case dat_SectionProportionType.DIRECT;
                case dat_SectionProportionType.C:
                    // Channel properties are taken as computed, with no loss distinction.
                    Util.CalcChannelSteel(H, B, Tw, Tf, R, out area, out Ax, out ZX, out iX, out Ay, out ZY, out iY);

                    noDeficitA = area;
                    noDeficitZX = ZX;
                    noDeficitiX = iX;
                    noDeficitZY = ZY;
                    noDeficitiY = iY;

                    goto case dat_SectionProportionType.DIRECT;
                case dat_SectionProportionType.L:
                    // Angle properties are taken as computed, with no loss distinction.
                    Util.CalcLSteel(H, B, Tw, Tf, R, out area, out Ax, out ZX, out iX, out Ay, out ZY, out iY);

                    noDeficitA = area;
                    noDeficitZX = ZX;
                    noDeficitiX = iX;
                    noDeficitZY = ZY;
                    noDeficitiY = iY;

                    goto case dat_SectionProportionType.DIRECT;
                default:
                    // Any shape not listed throws here, so setArea must only be
                    // reached with a known shape.
                    throw new Exception($"規定されていないデータです。: {mr_propertyData.断面形状}");
            }

            // 一般形鋼の諸元が直接入力：断面IDに対して
            double cm2ToMm2 = 1e2;
            double cm3ToMm3 = 1e3;
            double cmToMm = 1e1;



            // Direct inputs are read in cm-based units and converted to mm with the fixed factors
            // above, regardless of lengthFactor. For example, 12.5 cm2 becomes 1250 mm2.
            if (mr_section.直接入力_A != null)
            {
                mr_propertyData.A = (double)mr_section.直接入力_A * cm2ToMm2;
            }
            else
            {
                mr_propertyData.A = area;
            }
            if (mr_section.直接入力_AsX != null)
            {
                mr_propertyData.AsX = (double)mr_section.直接入力_AsX * cm2ToMm2;
            }
            else
            {
                mr_propertyData.AsX = Ax;
            }
            // The moduli are crossed: ZX takes the 直接入力_ZY input and ZY takes 直接入力_ZX. A, As and i
            // each keep their own axis.
            if (mr_section.直接入力_ZY != null)
            {
                mr_propertyData.ZX = (double)mr_section.直接入力_ZY * cm3ToMm3;
            }
            else
            {
                mr_propertyData.ZX = ZX;
            }
            if (mr_section.直接入力_iX != null)
            {
                mr_propertyData.iX = (double)mr_section.直接入力_iX * cmToMm;
            }
            else
            {
                mr_propertyData.iX = iX;
            }
            if (mr_section.直接入力_AsY != null)
            {
                mr_propertyData.AsY = (double)mr_section.直接入力_AsY * cm2ToMm2;
            }
            else
            {
                mr_propertyData.AsY = Ay;
            }
            if (mr_section.直接入力_ZX != null)
            {
                mr_propertyData.ZY = (double)mr_section.直接入力_ZX * cm3ToMm3;
            }
            else
            {
                mr_propertyData.ZY = ZY;
            }
            if (mr_section.直接入力_iY != null)
            {
                mr_propertyData.iY = (double)mr_section.直接入力_iY * cmToMm;
            }
            else
            {
                mr_propertyData.iY = iY;
            }

            // No-loss values ignore the direct inputs and always come from the shape calculation.
            mr_propertyData.NoDeficitA = noDeficitA;
            mr_propertyData.NoDeficitZX = noDeficitZX;
            mr_propertyData.NoDeficitiX = noDeficitiX;
            mr_propertyData.NoDeficitZY = noDeficitZY;
            mr_propertyData.NoDeficitiY = noDeficitiY;

        }

        /// <summary>
        /// Steel types are chosen by the section's flange type, or by the material's girder or
        /// column defaults. Each F value then comes from the plate thickness through getFValue.
        /// </summary>
        private static void setF(double lengthFactor, double stressFactor, MR_propertyData mr_propertyData, StanModel_M_Material mr_material, StanModel_M_Section mr_section, StanModel_Section dat_section)
        {
            // The explicit casts throw if Tf or Tw is null.
            var thickness_Flange = (double)mr_propertyData.Tf;
            var thickness_Web = (double)mr_propertyData.Tw;

            SteelType? steelType_Flange, steelType_Web;

            // 翼板とウェブの鋼材は共通
            if (mr_section.フランジ鋼材種別 is null || mr_section.フランジ鋼材種別 is SteelType.共通)
            {
                // When the section has no own steel type, girders take the beam flange and web
                // types from the material and columns take the column types.
                if (mr_section.部材種別 == CrossSectionElementType.S_Girder)
                {
                    steelType_Flange = mr_material.梁フランジ鋼材種別;
                    steelType_Web = mr_material.梁ウェブ鋼材種別;
                }
                else if (mr_section.部材種別 == CrossSectionElementType.S_Column)
                {
                    steelType_Flange = mr_material.柱フランジ鋼材種別;
                    steelType_Web = mr_material.柱ウェブ鋼材種別;
                }
                else
                {
                    // Other member types get 共通 and a message box, but execution continues to
                    // getFValue with that type.
                    steelType_Flange = SteelType.共通;
                    steelType_Web = SteelType.共通;
                    UIUtil.ShowMessageBox("規定されていないデータです。: {0}", mr_section.部材種別);
                }
            }
            // 翼板とウェブの鋼材が個別
            else
            {
                // With individual steel types, the flange and web types come directly from the
                // check section.
                steelType_Flange = mr_section.フランジ鋼材種別;
                steelType_Web = mr_section.ウェブ鋼材種別;
            }

            // Flange and web may fall in different thickness bands, so they can get different F
            // values from the same steel.
            mr_propertyData.FFlange = getFValue((SteelType)steelType_Flange, thickness_Flange);
            mr_propertyData.FWeb = getFValue((SteelType)steelType_Web, thickness_Web);
        }

        /// <summary>
        /// F values in N/mm2, per the header unit, for plates up to 40 mm thick.
        /// </summary>
        static Dictionary<SteelType, double> ThinDic = new Dictionary<SteelType, double>()
            {
                {SteelType.SS400, 235}, {SteelType.SN400A, 235}, {SteelType.SN400BC, 235}, {SteelType.SM490, 325}, {SteelType.SN490, 325}, {SteelType.SM520, 355 }
            };

        /// <summary>
        /// F values for plates over 40 mm up to 75 mm.
        /// </summary>
        static Dictionary<SteelType, double> ThickDic = new Dictionary<SteelType, double>()
            {
                {SteelType.SS400, 215}, {SteelType.SN400A, 215}, {SteelType.SN400BC, 215}, {SteelType.SM490, 295}, {SteelType.SN490, 295}, {SteelType.SM520, 335 }
            };

        /// <summary>
        /// F values for plates over 75 mm.
        /// </summary>
        static Dictionary<SteelType, double> HeavyThickDic = new Dictionary<SteelType, double>()
            {
                {SteelType.SS400, 215}, {SteelType.SN400A, 215}, {SteelType.SN400BC, 215}, {SteelType.SM490, 295}, {SteelType.SN490, 295}, {SteelType.SM520, 325 }
            };

        /// <summary>
        /// 表６による
        /// </summary>
        private static double getFValue(SteelType 鋼材種別, double thickness)
        {
            // Bands are inclusive at their upper bound: 40 mm uses the thin table and 75 mm the
            // thick one. For example, SM490 at 50 mm gives 295 and SM520 at 80 mm gives 325. A
            // steel type missing from the table throws KeyNotFoundException.
            if (thickness <= 40)
            {
                return ThinDic[鋼材種別];
            }
            else if (thickness <= 75)
            {
                return ThickDic[鋼材種別];
            }
            else
            {
                return HeavyThickDic[鋼材種別];
            }

        }


        /// <summary>
        /// Sets the buckling length Lk, the lateral-buckling length Lb, the slenderness λ and the
        /// Fb-reduction flag, but only for S_Girder and S_Column. Other member types leave all four
        /// at the MR_propertyData defaults.
        /// </summary>
        private static void setFb(dat_SectionProportionType stanSectionShape, double lengthFactor, double stressFactor, MR_propertyData mr_propertyData,
            MR_Control mr_control, StanModel_M_Section mr_section, StanModel_Section dat_section, NodeSet nodeSet, VerificationAngleType 検定方向, MR_SingleElementStress mr_singleElementStress,
            double? BucklingMagnificationX, double? BucklingMagnificationY, MemberTrussType 要素種別)
        {
            // Girders never get Lk or λ and columns get both, so these zero defaults stay for
            // whichever value a path does not set.
            double Lk = 0;
            double Lb = 0;
            double λx = 0;

            var isReductionRate = true;

            // A single-element stress overrides the node-to-node length. Its Length is used
            // without lengthFactor.
            var length = nodeSet.Length * lengthFactor;
            if (mr_singleElementStress != null)
            {
                length = mr_singleElementStress.Length;
            }


            var sectionShape = stanSectionShape;

            // The buckling assignments below sit inside this test, so the four properties are
            // written only for girders and columns.
            if (mr_section.部材種別 == CrossSectionElementType.S_Girder || mr_section.部材種別 == CrossSectionElementType.S_Column)
            {
                // Open sections (H, I, C) can buckle laterally and get a computed Lb. Every other
                // shape falls to the else branch, where Lb is forced to 0.
                if (sectionShape == dat_SectionProportionType.H || sectionShape == dat_SectionProportionType.I || sectionShape == dat_SectionProportionType.C)
                {
                    var TransverseStiffenerType = mr_control.S梁_横補剛種別;
                    var 梁用横座屈支点間距離 = mr_control.S梁_横補剛間隔の最大;
                    var X軸回り用座屈長倍率 = mr_control.S柱_X軸回り用座屈長倍率;
                    var Y軸回り用座屈長倍率 = mr_control.S柱_Y軸回り用座屈長倍率;
                    var CrossSectionElementType = mr_section.部材種別;
                    switch (CrossSectionElementType)
                    {
                        case CrossSectionElementType.S_Girder:
                            // A member's BucklingMagnificationX acts as a code: 1 gives 全体拘束, 2
                            // gives 拘束なし and 3 gives 中間拘束. In each case BucklingMagnificationY
                            // becomes the support spacing. Any other non-null value keeps the
                            // control's settings.
                            if (BucklingMagnificationX != null || mr_control.S梁_横補剛種別 == TransverseStiffenerType.中間拘束)
                            {
                                //シングル要素応力梁の場合
                                if (BucklingMagnificationX == null && mr_control.S梁_横補剛種別 == TransverseStiffenerType.中間拘束)
                                {
                                    梁用横座屈支点間距離 = BucklingMagnificationY;
                                }
                                //強度１を全体拘束に
                                else if (BucklingMagnificationX == 1)
                                {
                                    TransverseStiffenerType = TransverseStiffenerType.全体拘束;
                                    梁用横座屈支点間距離 = BucklingMagnificationY;
                                }
                                //強度２を拘束無しに
                                else if (BucklingMagnificationX == 2)
                                {
                                    TransverseStiffenerType = TransverseStiffenerType.拘束なし;
                                    梁用横座屈支点間距離 = BucklingMagnificationY;
                                }
                                //強度３を中間拘束に
                                else if (BucklingMagnificationX == 3)
                                {
                                    TransverseStiffenerType = TransverseStiffenerType.中間拘束;
                                    梁用横座屈支点間距離 = BucklingMagnificationY;
                                }
                            }
                            break;
                        case CrossSectionElementType.S_Column:
                            if (BucklingMagnificationX != null)
                            {
                                X軸回り用座屈長倍率 = (double)BucklingMagnificationX;
                            }
                            if (BucklingMagnificationY != null)
                            {
                                Y軸回り用座屈長倍率 = (double)BucklingMagnificationY;
                            }
                            break;
                        default:
                            break;
                    }

                    // For girders, 全体拘束 gives Lb = 0 with no Fb reduction. 中間拘束 uses the spacing,
                    // or the full length when no spacing is set. 拘束なし uses the full length.
                    switch (CrossSectionElementType)
                    {
                        case CrossSectionElementType.S_Girder:
                            switch (TransverseStiffenerType)
                            {
                                case TransverseStiffenerType.全体拘束:
                                    Lb = 0;
                                    isReductionRate = false;
                                    break;
                                case TransverseStiffenerType.中間拘束:
                                    if (梁用横座屈支点間距離 != null)
                                    {
                                        Lb = (double)梁用横座屈支点間距離;
                                    }
                                    else
                                    {
                                        Lb = length;
                                    }
                                    break;
                                case TransverseStiffenerType.拘束なし:
                                    Lb = length;
                                    break;
                                default:
                                    Lb = 0;
                                    UIUtil.ShowMessageBox("規定されていない動作です");
                                    break;
                            }
                            break;
                        case CrossSectionElementType.S_Column:
                            // An X check uses the Y-axis factor and a Y check the X-axis factor,
                            // and a factor of 0 means the plain length. For example, a 4000 mm
                            // length with a factor of 1.5 gives Lk = 6000 mm.
                            if (検定方向 == VerificationAngleType.X)
                            {
                                if (Y軸回り用座屈長倍率 == 0)
                                {
                                    Lk = length;
                                }
                                else
                                {
                                    Lk = length * Y軸回り用座屈長倍率;
                                }
                            }
                            else if (検定方向 == VerificationAngleType.Y)
                            {
                                if (X軸回り用座屈長倍率 == 0)
                                {
                                    Lk = length;
                                }
                                else
                                {
                                    Lk = length * X軸回り用座屈長倍率;
                                }
                            }
                            else
                            {
                                UIUtil.ShowMessageBox("規定されていないデータです: {0}", 検定方向);
                                Lk = 0;
                            }

                            // λ is the larger of the two axis slenderness ratios. It uses the
                            // loss-based radii for a DIRECT analysis section and the no-loss radii
                            // otherwise, with the factors used as stored.
                            if (dat_section.断面形状 == dat_SectionProportionType.DIRECT)
                            {
                                λx = Math.Max(length * Y軸回り用座屈長倍率 / mr_propertyData.iX, length * X軸回り用座屈長倍率 / mr_propertyData.iY);
                            }
                            else
                            {
                                λx = Math.Max(length * Y軸回り用座屈長倍率 / mr_propertyData.NoDeficitiX, length * X軸回り用座屈長倍率 / mr_propertyData.NoDeficitiY);
                            }

                            switch (sectionShape)
                            {
                                case dat_SectionProportionType.I:
                                case dat_SectionProportionType.C:
                                    if (Y軸回り用座屈長倍率 == 0)
                                    {
                                        Lb = length;
                                    }
                                    else
                                    {
                                        Lb = length * Y軸回り用座屈長倍率;
                                    }
                                    break;
                                case dat_SectionProportionType.H:
                                    if (X軸回り用座屈長倍率 == 0)
                                    {
                                        Lb = length;
                                    }
                                    else
                                    {
                                        Lb = length * X軸回り用座屈長倍率;
                                    }
                                    break;
                                default:
                                    Lb = 0;
                                    UIUtil.ShowMessageBox("規定されていない動作です");
                                    break;
                            }

                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Closed and solid shapes still get column Lk and λ by the same factor rules,
                    // but no lateral buckling.
                    var X軸回り用座屈長倍率_col = mr_control.S柱_X軸回り用座屈長倍率;
                    var Y軸回り用座屈長倍率_col = mr_control.S柱_Y軸回り用座屈長倍率;

                    var CrossSectionElementType_ = mr_section.部材種別;
                    switch (CrossSectionElementType_)
                    {
                        case CrossSectionElementType.S_Column:
                            if (BucklingMagnificationX != null)
                            {
                                X軸回り用座屈長倍率_col = (double)BucklingMagnificationX;
                            }
                            if (BucklingMagnificationY != null)
                            {
                                Y軸回り用座屈長倍率_col = (double)BucklingMagnificationY;
                            }
                            break;
                        default:
                            break;
                    }



                    switch (CrossSectionElementType_)
                    {
                        case CrossSectionElementType.S_Column:
                            Lk = 0;

                            if (検定方向 == VerificationAngleType.X)
                            {
                                if (Y軸回り用座屈長倍率_col == 0)
                                {
                                    Lk = length;
                                }
                                else
                                {
                                    Lk = length * Y軸回り用座屈長倍率_col;
                                }
                            }
                            else if (検定方向 == VerificationAngleType.Y)
                            {
                                if (X軸回り用座屈長倍率_col == 0)
                                {
                                    Lk = length;
                                }
                                else
                                {
                                    Lk = length * X軸回り用座屈長倍率_col;
                                }
                            }
                            else
                            {
                                UIUtil.ShowMessageBox("規定されていないデータです: {0}", 検定方向);
                                Lk = 0;
                            }

                            if (dat_section.断面形状 == dat_SectionProportionType.DIRECT)
                            {
                                λx = Math.Max(length * Y軸回り用座屈長倍率_col / mr_propertyData.iX, length * X軸回り用座屈長倍率_col / mr_propertyData.iY);
                            }
                            else
                            {
                                λx = Math.Max(length * Y軸回り用座屈長倍率_col / mr_propertyData.NoDeficitiX, length * X軸回り用座屈長倍率_col / mr_propertyData.NoDeficitiY);
                            }

                            break;
                        default:
                            break;
                    }

                    // Lb = 0 here makes setFcFtParameter clear the no-loss values for these
                    // shapes.
                    Lb = 0;
                    isReductionRate = false;
                }

                // Written only for girders and columns. This keeps any previous values untouched
                // for other member types.
                mr_propertyData.Lk = Lk;
                mr_propertyData.Lb = Lb;
                mr_propertyData.Fb低減する = isReductionRate;
                mr_propertyData.λ = λx;
            }
        }

        /// <summary>
        /// Computes the lateral-buckling parameters Myield, Iw, J and MePerC from the no-loss
        /// properties. When a case does not apply, it zeroes the no-loss columns instead, so they
        /// show 0 in the output.
        /// </summary>
        private static void setFcFtParameter(MR_propertyData mr_propertyData)
        {
            // No lateral-buckling length means no parameters, so every non-H/I/C column section,
            // and every girder with 全体拘束, exits here.
            if (mr_propertyData.Lb == 0)
            {
                mr_propertyData.NoDeficitA = 0;
                mr_propertyData.NoDeficitZX = 0;
                mr_propertyData.NoDeficitiX = 0;
                mr_propertyData.NoDeficitZY = 0;
                mr_propertyData.NoDeficitiY = 0;
                return;
            }

            double Myield, hoWoTf, ji, maxji_MePerC;

            double NoDeficitA = mr_propertyData.NoDeficitA;
            double NoDeficitZ = 0, NoDeficiti = 0, Aw = 0;

            if (mr_propertyData.断面形状 == dat_SectionProportionType.H)
            {
                // For the H output shape, the modulus follows the check direction and the radius
                // comes from the other axis.
                if (mr_propertyData.検定方向 == VerificationAngleType.X)
                {
                    NoDeficitZ = mr_propertyData.NoDeficitZX;
                    NoDeficiti = mr_propertyData.NoDeficitiY;
                }
                else
                {
                    NoDeficitZ = mr_propertyData.NoDeficitZY;
                    NoDeficiti = mr_propertyData.NoDeficitiX;
                }
            }
            else if (mr_propertyData.断面形状 == dat_SectionProportionType.C && mr_propertyData.検定方向 == VerificationAngleType.Y)
            {
                // A channel is handled only in the Y direction, which also passes the NoDeficitiY
                // value as Aw.
                NoDeficitZ = mr_propertyData.NoDeficitZY;
                NoDeficiti = mr_propertyData.NoDeficitiX;
                Aw = mr_propertyData.NoDeficitiY;
            }
            else
            {
                // All other shape and direction pairs get zeroed no-loss columns and no
                // parameters.
                mr_propertyData.NoDeficitA = 0;
                mr_propertyData.NoDeficitZX = 0;
                mr_propertyData.NoDeficitiX = 0;
                mr_propertyData.NoDeficitZY = 0;
                mr_propertyData.NoDeficitiY = 0;
                return;
            }

            // The no-loss values are used as stored; this branch leaves them unchanged in the
            // output.
            Util.CalcFcFtParameter((double)mr_propertyData.H, (double)mr_propertyData.B, (double)mr_propertyData.Tw, (double)mr_propertyData.Tf, (double)mr_propertyData.R, mr_propertyData.FFlange,
                mr_propertyData.断面形状, NoDeficitA, NoDeficitZ, NoDeficiti, Aw, mr_propertyData.Lb, out Myield, out hoWoTf, out ji, out maxji_MePerC);
            // The out values map to the columns Myield, Iw, J and MePerC in that order.
            mr_propertyData.Myield = Myield;
            mr_propertyData.Iw = hoWoTf;
            mr_propertyData.J = ji;
            mr_propertyData.MePerC = maxji_MePerC;
        }
        #endregion
    }

}
