using System.Collections.Generic;
using PELTERA.Stan;

namespace PELTERA.XSection
{
    /// <summary>
    /// _M_W_flexure_property.csv（Common.M_W_flexure_PROPERTY_EXT）の内容を作成する
    /// </summary>
    public static class MR_W_property_flexureFileManager
    {
        /// <summary>
        /// dat・plt・入力ファイルのデータを_M_W_flexure_property.csvの内容に変換する
        /// </summary>
        /// <param name="datFile">dat形式のデータ</param>
        /// <param name="pltFile">plt形式のデータ</param>
        /// <param name="mr_inputFile">入力ファイルのデータ</param>
        /// <returns>_M_W_flexure_property.csvの中身</returns>
        public static MR_W_property_flexureFile ConvertFile(DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile)
        {
            MR_W_property_flexureFile mr_w_property_flexurefile = new MR_W_property_flexureFile();
            setDatas(datFile, pltFile, mr_inputFile, mr_w_property_flexurefile);
            setFileLines(mr_w_property_flexurefile);
            return mr_w_property_flexurefile;
        }

        /// <summary>
        /// 検定方向の一覧
        /// </summary>
        private static readonly List<VerificationAngleType> VerificationAngleTypeList = Util.GetEnumList<VerificationAngleType>();

        /// <summary>
        /// 梁の部材情報をMR_member_woodにして追加
        /// </summary>
        /// <param name="datFile"></param>
        /// <param name="mr_w_property_flexurefile"></param>
        private static void setDatas(DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile, MR_W_property_flexureFile mr_w_property_flexurefile)
        {
            List<MR_property_flexureData> datas = new List<MR_property_flexureData>();


            bool isConsiderFlexureReduceRatio = mr_inputFile.MR_Control_Wood.IsConsiderFlexureReduceRatio == 1;

            // 単位変換係数を得る
            UnitUtil.UnitCombination inputUnit;
            UnitUtil.UnitCombination outputUnit;
            // The dat control data yields both an input and an output unit combination; only the
            // input one is used below, to get the factors into N and mm.
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out inputUnit, out outputUnit);

            double forceFactor;
            double lengthFactor;
            double stressFactor;
            UnitUtil.UnitCombination.FactorToMR(inputUnit, out forceFactor, out lengthFactor, out stressFactor);

            foreach (MR_Section_Wood mr_section_wood in mr_inputFile.MR_Sections_Wood)
            {
                // Only sections of type W_Girder produce rows; all other sections are skipped.
                if (mr_section_wood.部材種別 == CrossSectionElementType.W_Girder)
                {
                    // 対応する部材を抜き出す
                    List<StanModel_Member> memberBy部材種別 = System.Linq.Enumerable.ToList(
                        System.Linq.Enumerable.Where(datFile.Members, x => x.断面ID == mr_section_wood.断面記号)
                        );

                    // データを追加する処理
                    StanModel_Section dat_section = datFile.Sections.Find(x => x.断面ID == mr_section_wood.断面記号);
                    // When the section keeps the stress-analysis proportions, B and D come from
                    // the dat section's P1 and P2 scaled by lengthFactor; otherwise the input's B
                    // and D are used as given, without scaling.
                    double actualB = (mr_section_wood.IsRewriteProportion == IsRewriteProportionType.応力解析時断面と同じ) ? dat_section.P1 * lengthFactor : mr_section_wood.B;
                    double actualD = (mr_section_wood.IsRewriteProportion == IsRewriteProportionType.応力解析時断面と同じ) ? dat_section.P2 * lengthFactor : mr_section_wood.D;
                    // The material is found through the dat section's material number and is
                    // shared by every member of this section.
                    StanModel_Material dat_material = datFile.Materials.Find(x => x.No == dat_section.MaterialNo);
                    foreach (StanModel_Member dat_member in memberBy部材種別)
                    {
                        // The node set gives the member length in dat units, which becomes L when
                        // the member is not part of a single-element group.
                        NodeSet nodeSet = MR_LSTFileManager.GetNodeSet(dat_member, datFile);

                        double actualReduceFactor_I;
                        SiteType actualSiteType;
                        MR_Member_Wood mr_member = mr_inputFile.MR_Members_Wood
                                                    .Find(x => x.MemberNumber == dat_member.部材番号);
                        // A per-member entry overrides both the reduction factor and the site of
                        // the section at once; there is no partial override.
                        if (mr_member != null)
                        {
                            actualReduceFactor_I = mr_member.ReduceFactor_I;
                            actualSiteType = mr_member.Site;
                        }
                        else
                        {
                            actualReduceFactor_I = mr_section_wood.ReduceFactor_I;
                            actualSiteType = mr_section_wood.Site;
                        }

                        MR_SingleElement mr_singleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(dat_member.部材番号));
                        MR_SingleElementStress mr_singleElementStress = null;
                        if (mr_singleElement != null)
                        {
                            // Group members are measured together: the stress helper receives the
                            // whole member list, the reference setting and the plt frames, and its
                            // Length and ReferenceSettingNumber then stand in for the node length
                            // of every member in the group.
                            mr_singleElementStress = new MR_SingleElementStress(mr_singleElement.部材番号list, mr_singleElement.ReferenceSettingNum, datFile, pltFile.Frames, 1);
                        }

                        // 部材部位に応じて兩方の軸に対して剛性のデータを作成する
                        foreach (VerificationAngleType verificationAngleType in VerificationAngleTypeList)
                        {
                            // One row is made for each entry of VerificationAngleTypeList;
                            // setSectionProperty accepts only X and Y and throws on any other
                            // value.
                            MR_property_flexureData data = new MR_property_flexureData();
                            data.MemberNo = dat_member.部材番号;
                            data.SectionName = dat_member.断面ID;
                            data.MaterialNo = dat_section.MaterialNo;
                            data.VerificationAngle = verificationAngleType;
                            data.IsRewriteProportion = mr_section_wood.IsRewriteProportion;
                            data.B = actualB;
                            data.D = actualD;
                            data.ReduceFactor_I = actualReduceFactor_I;
                            data.IsConsiderFlexureReduceRatio = isConsiderFlexureReduceRatio;
                            bool isSetSectionProperty = setSectionProperty(data, verificationAngleType);
                            // A zero B or D skips this row; the remaining rows are still
                            // collected and assigned to the file.
                            if (!isSetSectionProperty)
                            {
                                continue;
                            }
                            bool isSetMaterialProperty = setMaterialProperty(data, dat_material, forceFactor, lengthFactor);
                            if (!isSetMaterialProperty)
                            {
                                return;
                            }
                            data.Site = actualSiteType;
                            if (mr_singleElementStress != null)
                            {
                                data.IsSingleElement = true;
                                data.SingleElementNumber = mr_singleElement.SingleElementNumber;
                                data.ReferenceSettingNum = mr_singleElementStress.ReferenceSettingNumber;
                                data.L = mr_singleElementStress.Length;
                            }
                            else
                            {
                                // Without a group, L is the node length times lengthFactor,
                                // whereas the group length above is stored exactly as the helper
                                // returns it.
                                data.L = nodeSet.Length * lengthFactor;
                            }
                            datas.Add(data);
                        }
                    }
                }
            }
            // Datas is replaced as a whole by the collected list, which is empty when there are no
            // girder sections or matching members.
            mr_w_property_flexurefile.Datas = datas;
        }

        /// <summary>
        /// 断面値をデータに設定する
        /// </summary>
        /// <param name="property">データのパラメータ</param>
        /// <param name="verificationAngleType">検定方向の種類</param>
        /// <returns>処理に成功したかの有無</returns>
        private static bool setSectionProperty(MR_property_flexureData property, VerificationAngleType verificationAngleType)
        {
            // 断面２次モーメント I
            double B = property.B;
            double D = property.D;

            if (B == 0 || D == 0)
            {
                // B, D が 0なら、I = 0 で処理を行うとエラーを吐くので、ここで処理を分ける
                //  結果的にb_MR_memberファイルもエラー出力となるが、何もないよりはマシで出力
                return false;
            }

            double widthB; // 断面２次モーメントを求めるときに必要な幅
            double height; // 断面２次モーメントを求めるときに必要な高さ  math.pow(height, 3)で使用

            // 面内方向曲げモーメントの値 I を計算する
            switch (verificationAngleType)
            {
                // For X the section's D is the width and B the depth that gets cubed; for Y they
                // swap. With B=105 and D=240, Y gives 105·240³/12 = 120,960,000 mm4 and X gives
                // 240·105³/12 = 23,152,500 mm4.
                case VerificationAngleType.X:
                    widthB = D;
                    height = B;
                    break;
                case VerificationAngleType.Y:
                    widthB = B;
                    height = D;
                    break;
                default:
                    throw new System.Exception("規定外のデータです。");
            }

            // With reduction enabled and ReduceFactor_I of 0.8, the Y value above becomes
            // 96,768,000 mm4.
            if (property.IsConsiderFlexureReduceRatio)
            {
                property.I = widthB * System.Math.Pow(height, 3) / 12.0 * property.ReduceFactor_I;
            }
            else
            {
                property.I = widthB * System.Math.Pow(height, 3) / 12.0;
            }
            return true;
        }

        /// <summary>
        /// 材料特性をデータに設定する
        /// </summary>
        /// <param name="property">データのパラメータ</param>
        /// <param name="dat_material">対応したdatファイルの材料データ</param>
        /// <param name="forceFactor">対応したdatファイルの荷重の物理量単位から、mr_memberの荷重単位(N)に変換するときの変換係数</param>
        /// <param name="lengthFactor">対応したdatファイルの長さの物理量単位から、mr_memberの長さの単位(mm)に変換するときの変換係数</param>
        /// <returns>処理に成功したかの有無</returns>
        private static bool setMaterialProperty(MR_property_flexureData property, StanModel_Material dat_material, double forceFactor, double lengthFactor)
        {
            // E is a force per area, so it takes the force factor once and the length factor
            // squared: with both factors at 1000, an E of 9,000,000 becomes 9,000 N/mm2.
            property.E = dat_material.E * forceFactor / System.Math.Pow(lengthFactor, 2);
            return true;
        }

        /// <summary>
        /// filelinesを計算
        /// </summary>
        /// <param name="file">計算の対象</param>
        private static void setFileLines(MR_W_property_flexureFile file)
        {
            List<string> stringLines = new List<string>();
            // The !Name row lists 17 columns, and the !Type row below gives units only under I, L
            // and E; both must stay aligned with the data rows.
            stringLines.Add(string.Join(
                Common.COMMA,
                "!Name",
                "部材番号",
                "断面記号",
                "材料番号",
                "検定方向",
                "断面定義方法",
                "B",
                "D",
                "断面低減係数_I",
                "断面低減係数を考慮するか",
                "I",
                "L",
                "E",
                "部位",
                "一本部材指定",
                "一本部材番号",
                "設定参照部材"
                ));

            stringLines.Add(string.Join(
                Common.COMMA,
                "!Type",
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                "(mm4)",
                "(mm)",
                "(N/mm2)",
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY));
            foreach (MR_property_flexureData data in file.Datas)
            {
                // Each data row starts with an empty cell under the !Name and !Type labels;
                // booleans print as True or False, and the proportion type goes through
                // Common.IS_REWRITE_PROPORTION_ASCII_DIC, whose indexer throws for a type it
                // lacks.
                stringLines.Add(
                    string.Join(
                        Common.COMMA,
                        Common.EMPTY,
                        data.MemberNo,
                        data.SectionName,
                        data.MaterialNo,
                        data.VerificationAngle,
                        Common.IS_REWRITE_PROPORTION_ASCII_DIC[data.IsRewriteProportion],
                        data.B,
                        data.D,
                        data.ReduceFactor_I,
                        data.IsConsiderFlexureReduceRatio,
                        data.I,
                        data.L,
                        data.E,
                        data.Site,
                        data.IsSingleElement,
                        data.SingleElementNumber,
                        data.ReferenceSettingNum
                        )
                    );
            }
            // FileLines is replaced rather than appended to, so calling this again rebuilds the
            // text from the current Datas.
            file.FileLines = stringLines;
        }
    }
}
