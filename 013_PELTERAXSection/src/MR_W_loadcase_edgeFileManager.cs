/*
 * Turns analysis results into a comma-separated load-case table of member end forces for wood
 * girders, with one row per girder per selected case. ConvertFile derives unit factors from the
 * control data and picks the cross-section case numbers whose wood case enables the requested
 * verification. It then calls setAnalysisCaseData for each case, and each call appends rows to one
 * shared list. Each row combines identifiers, converted shears and moments at ends i and j, and
 * control limits chosen by the allowable stress type. ConvertFile finally writes a name header, a
 * unit header and one text line per row into FileLines, and keeps the row objects in Datas.
 */
using PELTERA.Stan;

namespace PELTERA.XSection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class MR_W_loadcase_edgeFileManager
    {
        /// <summary>
        /// Case numbers follow the order of MR_AnalysisCases_Wood. A verification type other than
        /// the four handled ones throws. An empty selection still yields a file containing just the
        /// two header lines.
        /// </summary>
        public static MR_W_loadcase_edgeFile ConvertFile(DatFile datFile, MR_inputFile mr_inputFile, PltFile pltFile, VerificationType verificationType)
        {
            UnitUtil.UnitCombination inputUnit, outputUnit;
            UnitUtil.UnitCombination.BuildUnitCombination(datFile.Control, out inputUnit, out outputUnit);

            double forceToMR, lengthToMR, stressToMR;
            // Only inputUnit is used to derive the factors. The second factor is passed on as the
            // length factor for moments.
            UnitUtil.UnitCombination.FactorToMR(inputUnit, out forceToMR, out lengthToMR, out stressToMR);

            List<int> caseNos;
            switch (verificationType)
            {
                case VerificationType.AllowableStress:
                    caseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableAllowableStressVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                case VerificationType.BurnMargin:
                    caseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableBurnMarginVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                case VerificationType.Flexure:
                    caseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableFlexureVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                case VerificationType.Frequency:
                    caseNos = mr_inputFile.MR_AnalysisCases_Wood.Where(x => x.EnableFrequencyVerification).Select(x => x.CrossSectionCaseNo).ToList();
                    break;
                default:
                    throw new Exception("規定されていないデータです。");
            }

            var longQs = new List<LongQ>();
            // Shared accumulator filled by setAnalysisCaseData, so rows come grouped by case in
            // selection order and then in plt row order.
            var datas = new List<MR_W_loadcase_edgeData>();
            foreach (var caseNo in caseNos)
            {
                setAnalysisCaseData(datFile, pltFile, mr_inputFile, caseNo, forceToMR, lengthToMR, datas, longQs);
            }

            var mr_w_loadcase_edgeFile = new MR_W_loadcase_edgeFile();
            mr_w_loadcase_edgeFile.Datas = datas;

            // The names, the types and each data row must keep the same length and order, 20
            // entries each. The first column holds the !Name and !Type labels and is left empty on
            // data rows.
            var names = new string[]
            {
                "!Name",
                "断面検定ケース",
                "解析ケース",
                "荷重種別",
                "許容応力度種別",
                "部材番号",

                "Qxi",
                "Qyi",
                "Mxi",
                "Myi",

                "Qxj",
                "Qyj",
                "Mxj",
                "Myj",

                "たわみ制限量",
                "たわみ制限比_床用",
                "たわみ制限比_屋根用",
                "変形増大係数",

                "振動数制限",

                "G",
            };
            // These unit labels are fixed text and do not follow the input units, so they describe
            // the values only after conversion by the factors above.
            var types = new string[]
            {
                "!Type",
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,

                "(N)",
                "(N)",
                "(N*mm)",
                "(N*mm)",

                "(N)",
                "(N)",
                "(N*mm)",
                "(N*mm)",

                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,
                Common.EMPTY,

                Common.EMPTY,

                "(mm/s2)",
            };

            mr_w_loadcase_edgeFile.FileLines.Add(string.Join(Common.COMMA, names));
            mr_w_loadcase_edgeFile.FileLines.Add(string.Join(Common.COMMA, types));

            foreach (var data in mr_w_loadcase_edgeFile.Datas)
            {
                // string.Join writes a null element as an empty cell, which is how the cleared
                // flexure values of S rows appear.
                mr_w_loadcase_edgeFile.FileLines.Add(string.Join(Common.COMMA, new object[]
                {
                    Common.EMPTY,
                    data.crossSectionCaseNo,
                    data.calculationCaseNo,
                    data.荷重種別,
                    data.許容応力度種別,
                    data.部材番号,

                    data.Qxi,
                    data.Qyi,
                    data.Mxi,
                    data.Myi,

                    data.Qxj,
                    data.Qyj,
                    data.Mxj,
                    data.Myj,

                    data.FlexureReduceLimitValue,
                    data.FlexureLimitRatio_Floor,
                    data.FlexureLimitRatio_Roof,
                    data.FlexureEnlargeFactor,

                    data.FrequencyLimitValue,

                    data.GravityAcc,
                }));
            }

            return mr_w_loadcase_edgeFile;
        }

        /// <summary>
        /// Looks up both case records for one cross-section case, then walks the plt rows of its
        /// calculation case. It appends one record per row whose member has a wood section of type
        /// W_Girder and skips all other rows.
        /// </summary>
        private static void setAnalysisCaseData
            (
            DatFile datFile,
            PltFile pltFile,
            MR_inputFile mr_inputFile,
            int crossSectionCaseNo,
            double datForceFactor,
            double datLengthFactor,
            List<MR_W_loadcase_edgeData> mr_w_loadcase_edgedatas,
            List<LongQ> longQs
            )
        {
            //断面検定ケースから計算ケースを取得
            var analysisCase = mr_inputFile.MR_AnalysisCases.First(x => x.CrossSectionCaseNo == crossSectionCaseNo);
            // Both lookups use First, which throws InvalidOperationException when no entry has
            // this number. Every selected case must therefore exist in MR_AnalysisCases as well as
            // in MR_AnalysisCases_Wood.
            var analysisCase_Wood = mr_inputFile.MR_AnalysisCases_Wood.First(x => x.CrossSectionCaseNo == crossSectionCaseNo);

            var calculationCaseNo = analysisCase.CalculationCaseNo;

            //plt読み込み
            if (pltFile.Frames.ContainsKey(calculationCaseNo) == false)
            {
                // A calculation case with no plt frames adds no rows and raises no error.
                return;
            }

            foreach (var row in pltFile.Frames[calculationCaseNo])
            {
                // Rows of any other length are ignored. On accepted rows, the first value is the
                // member number, cast to int.
                if (row.Count == PltFileManager.NORMAL_LINE)
                {
                    var 部材番号 = (int)row[0];

                    var dat_member = datFile.Members.Find(x => x.部材番号 == 部材番号);
                    var mrSect = mr_inputFile.MR_Sections_Wood.Find(x => x.断面記号 == dat_member.断面ID);

                    // A member whose section ID matches no wood section, or whose section is not
                    // W_Girder, produces no row.
                    if (mrSect != null && mrSect.部材種別 == CrossSectionElementType.W_Girder)
                    {
                        var data = new MR_W_loadcase_edgeData();

                        data.crossSectionCaseNo = crossSectionCaseNo;
                        data.calculationCaseNo = calculationCaseNo;
                        // Long analysis cases map to load type L. Every other case type maps
                        // to S.
                        data.荷重種別 = analysisCase.AnalysisCaseType == AnalysisCaseType.Long ? LoadCaseType.L : LoadCaseType.S;
                        // The flexure fields below are chosen from the type returned here, not
                        // from 荷重種別 directly.
                        data.許容応力度種別 = MR_W_loadcaseFileManager.GetAllowableStressType(analysisCase_Wood.SnowStressAdoption, data.荷重種別, false);
                        data.部材番号 = 部材番号;

                        // L takes the long-term floor and roof ratios with the normal enlargement
                        // factor. LSN and SSN take the snow long or snow short ratios with the
                        // snow factor. S clears all four values so those cells stay empty, and any
                        // other type throws.
                        switch (data.許容応力度種別)
                        {
                            case AllowableStressType.L:
                                data.FlexureReduceLimitValue = mr_inputFile.MR_Control_Wood.FlexureReduceLimitValue;
                                data.FlexureLimitRatio_Floor = mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Floor_Long;
                                data.FlexureLimitRatio_Roof = mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Roof_Long;
                                data.FlexureEnlargeFactor = mr_inputFile.MR_Control_Wood.FlexureEnlargeNomalFactor;
                                break;
                            case AllowableStressType.S:
                                data.FlexureReduceLimitValue = null;
                                data.FlexureLimitRatio_Floor = null;
                                data.FlexureLimitRatio_Roof = null;
                                data.FlexureEnlargeFactor = null;
                                break;
                            case AllowableStressType.LSN:
                                data.FlexureReduceLimitValue = mr_inputFile.MR_Control_Wood.FlexureReduceLimitValue;
                                data.FlexureLimitRatio_Floor = mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Floor_SnowLong;
                                data.FlexureLimitRatio_Roof = mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Roof_SnowLong;
                                data.FlexureEnlargeFactor = mr_inputFile.MR_Control_Wood.FlexureEnlargeSnowFactor;
                                break;
                            case AllowableStressType.SSN:
                                data.FlexureReduceLimitValue = mr_inputFile.MR_Control_Wood.FlexureReduceLimitValue;
                                data.FlexureLimitRatio_Floor = mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Floor_SnowShort;
                                data.FlexureLimitRatio_Roof = mr_inputFile.MR_Control_Wood.FlexureLimitRatio_Roof_SnowShort;
                                data.FlexureEnlargeFactor = mr_inputFile.MR_Control_Wood.FlexureEnlargeSnowFactor;
                                break;
                            default:
                                throw new Exception("規定されていないデータです。");
                        }

                        // Copied unchanged into every row, whatever the stress type.
                        data.FrequencyLimitValue = mr_inputFile.MR_Control_Wood.FrequencyLimitValue;

                        // Scaled by 1000 to match the (mm/s2) column, so a GravityAccRatio of 9.8
                        // is written as 9800.
                        data.GravityAcc = datFile.Control.GravityAccRatio * 1000;

                        //开始获取应力值

                        double Qxi, Qyi, Mxi, Myi, Qxj, Qyj, Mxj, Myj;

                        //long_girder_check
                        var mr_SingleElement = mr_inputFile.MR_SingleElements.Find(x => x.部材番号list.Contains(dat_member.部材番号));
                        // When the member belongs to a group in MR_SingleElements, the end forces
                        // come from MR_SingleElementStress instead of from this row alone. That
                        // object is built from the group's whole member list and the plt frames of
                        // this calculation case. Find takes the first group that lists the member.
                        if (mr_SingleElement != null)
                        {
                            var mr_SingleElementStress = new MR_SingleElementStress(mr_SingleElement.部材番号list, mr_SingleElement.ReferenceSettingNum, datFile, pltFile.Frames, calculationCaseNo);

                            // Axis names shift on output: Qx comes from Qy, Qy from Qz, Mx from Mz
                            // and My from My. Shears get only the force factor, while moments get
                            // both factors. With a force factor of 1000 and a length factor of
                            // 1000, a moment of 2.5 becomes 2,500,000.
                            Qxi = mr_SingleElementStress.IQy * datForceFactor;
                            Qyi = mr_SingleElementStress.IQz * datForceFactor;
                            Mxi = mr_SingleElementStress.IMz * datForceFactor * datLengthFactor;
                            Myi = mr_SingleElementStress.IMy * datForceFactor * datLengthFactor;

                            Qxj = mr_SingleElementStress.JQy * datForceFactor;
                            Qyj = mr_SingleElementStress.JQz * datForceFactor;
                            Mxj = mr_SingleElementStress.JMz * datForceFactor * datLengthFactor;
                            Myj = mr_SingleElementStress.JMy * datForceFactor * datLengthFactor;
                        }
                        else
                        {
                            // Same axis mapping and scaling, but read from this plt row at the
                            // i-end and j-end indexes defined by PltFileManager.
                            Qxi = row[PltFileManager.INDX_I_QY] * datForceFactor;
                            Qyi = row[PltFileManager.INDX_I_QZ] * datForceFactor;
                            Mxi = row[PltFileManager.INDX_I_MZ] * datForceFactor * datLengthFactor;
                            Myi = row[PltFileManager.INDX_I_MY] * datForceFactor * datLengthFactor;

                            Qxj = row[PltFileManager.INDX_J_QY] * datForceFactor;
                            Qyj = row[PltFileManager.INDX_J_QZ] * datForceFactor;
                            Mxj = row[PltFileManager.INDX_J_MZ] * datForceFactor * datLengthFactor;
                            Myj = row[PltFileManager.INDX_J_MY] * datForceFactor * datLengthFactor;
                        }

                        data.Qxi = Qxi;
                        data.Qyi = Qyi;
                        data.Mxi = Mxi;
                        data.Myi = Myi;

                        data.Qxj = Qxj;
                        data.Qyj = Qyj;
                        data.Mxj = Mxj;
                        data.Myj = Myj;

                        // Added only for W_Girder members. The caller's list keeps the rows of
                        // every case.
                        mr_w_loadcase_edgedatas.Add(data);
                    }
                }
            }
        }

        /// <summary>
        /// Reverse lookup that returns the key of the first dictionary entry whose value equals
        /// asciiStr. When nothing matches, FirstOrDefault yields a default pair, so the default
        /// value of IsRewriteProportionType comes back rather than an error.
        /// </summary>
        public static IsRewriteProportionType GetIsRewriteProportionType(string asciiStr)
        {
            return Common.IS_REWRITE_PROPORTION_ASCII_DIC.FirstOrDefault(x => x.Value == asciiStr).Key;
        }

        private class LongQ
        {
            public int 部材番号 { get; set; }
            public double Qxi { get; set; }
            public double Qyi { get; set; }
            public double Qxj { get; set; }
            public double Qyj { get; set; }
        }
    }
}
