/*
 * Turns steel girder and column section-check results into report rows (each row a list of string
 * cells) and rewrites an older Shift-JIS listing file so its steel sections point readers
 * elsewhere. ConvertFile groups the result rows by member kind and writes, for each steel kind,
 * formula and input-table rows. It then makes two passes through getCsvData. The first pass, with
 * a MaxCounter and a SectionMaxData list, only gathers per-member maxima. The second, with those
 * set to null, produces the detailed rows for the highest-ranked members in each default-section
 * group. GetNodeSet resolves member end nodes and length, and the private helpers decide tension
 * behaviour, width-thickness limits, case labels and torsion constants.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static PELTERA.XSection.MR_LSTFileManager;
using PELTERA.Stan;

namespace PELTERA.XSection
{
    public static class MR_LSTFileManager
    {
        #region MaxCounter
        /// <summary>
        /// Histogram of per-member maximum check ratios in eleven bins: ten of width 0.1 below 1.0
        /// and one for 1.0 and above. Each SetCounter call raises exactly one bin by one.
        /// </summary>
        private class MaxCounter
        {
            public int Under0_1 { get; private set; } = 0;
            public int Under0_2 { get; private set; } = 0;
            public int Under0_3 { get; private set; } = 0;
            public int Under0_4 { get; private set; } = 0;
            public int Under0_5 { get; private set; } = 0;
            public int Under0_6 { get; private set; } = 0;
            public int Under0_7 { get; private set; } = 0;
            public int Under0_8 { get; private set; } = 0;
            public int Under0_9 { get; private set; } = 0;
            public int Under1 { get; private set; } = 0;
            public int Over1 { get; private set; } = 0;

            /// <summary>
            /// 最大のカウンタをカウントアップする
            /// </summary>
            /// <param name="val"></param>
            public void SetCounter(double val)
            {
                // Thresholds are tested in ascending order and the first one that holds wins. For
                // example, 0.25 fails the 0.1 and 0.2 tests and lands in Under0_3. Any negative
                // value falls into Under0_1, and 1.0 itself is not below 1.0, so it goes to Over1.
                if (val < 0.1)
                {
                    this.Under0_1 += 1;
                    return;
                }
                else if (val < 0.2)
                {
                    this.Under0_2 += 1;
                    return;
                }
                else if (val < 0.3)
                {
                    this.Under0_3 += 1;
                    return;
                }
                else if (val < 0.4)
                {
                    this.Under0_4 += 1;
                    return;
                }
                else if (val < 0.5)
                {
                    this.Under0_5 += 1;
                    return;
                }
                else if (val < 0.6)
                {
                    this.Under0_6 += 1;
                    return;
                }
                else if (val < 0.7)
                {
                    this.Under0_7 += 1;
                    return;
                }
                else if (val < 0.8)
                {
                    this.Under0_8 += 1;
                    return;
                }
                else if (val < 0.9)
                {
                    this.Under0_9 += 1;
                    return;
                }
                else if (val < 1.0)
                {
                    this.Under1 += 1;
                    return;
                }

                // Reached when no threshold holds: values of 1.0 or more, and NaN, because every
                // comparison with NaN is false.
                this.Over1 += 1;

                return;
            }

            /// <summary>
            /// Produces two empty rows followed by one label/count row per bin. The label ranges
            /// line up with the thresholds tested in SetCounter.
            /// </summary>
            public List<List<string>> GetMaxCounterCsvStr()
            {
                return new List<List<string>>()
                {
                    // 空行
                    new List<string>(),
                    new List<string>(),
                    new List<string> { $"0.0 <= A < 0.1  ", $"{Under0_1}", },
                    new List<string> { $"0.1 <= A < 0.2  ", $"{Under0_2}", },
                    new List<string> { $"0.2 <= A < 0.3  ", $"{Under0_3}", },
                    new List<string> { $"0.3 <= A < 0.4  ", $"{Under0_4}", },
                    new List<string> { $"0.4 <= A < 0.5  ", $"{Under0_5}", },
                    new List<string> { $"0.5 <= A < 0.6  ", $"{Under0_6}", },
                    new List<string> { $"0.6 <= A < 0.7  ", $"{Under0_7}", },
                    new List<string> { $"0.7 <= A < 0.8  ", $"{Under0_8}", },
                    new List<string> { $"0.8 <= A < 0.9  ", $"{Under0_9}", },
                    new List<string> { $"0.9 <= A < 1.0  ", $"{Under1}", },
                    new List<string> { $"1.0 <= A        ", $"{Over1}", },
                };
            }
        }

        #endregion

        #region フィールド
        // 鉄骨梁部材の断面算定
        static string S_GIRDER_KEYWORD = "鉄骨梁部材の断面算定";// for search
        // 鉄骨柱部材の断面算定
        static string S_COLUMN_KEYWORD = "鉄骨柱部材の断面算定";// for search
        /// <summary>
        /// Static field initializers run in textual order, so both keyword strings above are
        /// already set when this list is built. Moving this field above them would fill the list
        /// with nulls. EditOldLstFile uses the list to find where a steel block starts.
        /// </summary>
        static readonly List<string> S_KEYWORD = new List<string>() { S_GIRDER_KEYWORD, S_COLUMN_KEYWORD };

        // ＲＣ梁の断面算定
        // ＲＣ柱の断面算定
        // ＳＲＣ梁の断面算定
        // ＳＲＣ柱の断面算定
        static readonly List<string> RC_SRC_KEYWORD = new List<string>()
        {
            "ＲＣ梁の断面算定", "ＲＣ柱の断面算定", "ＳＲＣ梁の断面算定", "ＳＲＣ柱の断面算定"
        };
        #endregion

        /// <summary>
        /// XSection .lstファイルに変換した形式のリストを返す
        /// </summary>
        /// <param name="mr_ps_outFile"></param>
        /// <param name="datFile"></param>
        /// <param name="filePath">応力解析入力データのファイルパス</param>
        /// <returns></returns>
        public static MR_LSTFile ConvertFile(MR_PS_OUTFile mr_ps_outFile, DatFile datFile, PltFile pltFile, MR_inputFile mr_inputFile, string filePath, MR_propertyFile mr_propertyFile)
        {
            // Every output row is appended to ret.CsvDatas in the order the report is read, so the
            // order of the steps below is the layout of the report.
            var ret = new MR_LSTFile();
            var plm = new PLMFile();

            // 部材種別で分ける
            var dic = mr_ps_outFile.Datas
                .ToLookup(x => x.部材種別)
                .ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList())
                .ToSortedDictionary(xGroup => xGroup.Key, xGroup => xGroup.Value);


            // Maps analysis case numbers to their display label. Case1 is added first with Add, so
            // it always keeps "長期". The helper then skips a null or zero case and any number
            // already present, so the first label wins. For example, with Case1=1, Case2=2 and
            // Case3=2, case 2 becomes "短期X+" and Case3 adds nothing. getCsvData reads this map
            // with the indexer, so a result row whose case is not here throws.
            var analysisCaseStrDic = new Dictionary<int, string>();
            analysisCaseStrDic.Add(mr_inputFile.MR_Control.Case1, "長期");
            setAnalysisCaseStrDic(mr_inputFile.MR_Control.Case2, analysisCaseStrDic, "短期X+");
            setAnalysisCaseStrDic(mr_inputFile.MR_Control.Case3, analysisCaseStrDic, "短期X-");
            setAnalysisCaseStrDic(mr_inputFile.MR_Control.Case4, analysisCaseStrDic, "短期Y+");
            setAnalysisCaseStrDic(mr_inputFile.MR_Control.Case5, analysisCaseStrDic, "短期Y-");

            // Member number to default section ID, taken from the model data for frame members and
            // trusses separately. Add throws on a repeated member number. Both maps are used later
            // to group members by default section.
            var dicMemberDefaultSection = new Dictionary<int, string>();
            var dicTrussDefaultSection = new Dictionary<int, string>();

            foreach (var member in datFile.Members)
            {
                dicMemberDefaultSection.Add(member.部材番号, member.断面ID);
            }

            foreach (var truss in datFile.Trusses)
            {
                dicTrussDefaultSection.Add(truss.部材番号, truss.断面ID);
            }

            // pltファイルと同じ形式でCSVファイルの要素を作成する
            foreach (var xGroup in dic)
            {
                // Only the steel girder and steel column kinds produce output. Any other key hits
                // the continue below, which also skips the histogram and section summaries for
                // that kind.
                if (xGroup.Key == CrossSectionElementType.S_Girder)
                {
                    // Girder header block: search keyword, method title and the bending and shear
                    // ratio formulas printed as text.
                    var csvDatas_S_Girder = new List<List<string>>()
                    {
                        new List<string>{S_GIRDER_KEYWORD},
                        new List<string>{"断面算定方法"},
                        new List<string>{"梁", "RMX=BMY/(ZY*fbY)"},
                        new List<string>{"", "RMY=BMX/(ZX*fbX)"},
                        new List<string>{"", "RSX=SFX/(AWX*fs)"},
                        new List<string>{"", "RSY=SFY/(AWY*fs)"},
                    };

                    // Records the stress analysis input path that the results came from.
                    csvDatas_S_Girder.Add(new List<string> { "応力解析入力データ", filePath });

                    var caseD1 = mr_inputFile.MR_Control.Case1;
                    var caseD2 = mr_inputFile.MR_Control.Case2;
                    var caseD3 = mr_inputFile.MR_Control.Case3;
                    var caseD4 = mr_inputFile.MR_Control.Case4;
                    var caseD5 = mr_inputFile.MR_Control.Case5;

                    // 解析ケース1,2,3,4,5
                    csvDatas_S_Girder.Add(new List<string> { "長期応力解析結果データ", "解析ケース", $"{caseD1}" });
                    csvDatas_S_Girder.Add(new List<string> { "X方向正載荷時短期応力解析結果データ", "解析ケース", caseD2.ToStrOrEmpty() });
                    csvDatas_S_Girder.Add(new List<string> { "X方向負載荷時短期応力解析結果データ", "解析ケース", caseD3.ToStrOrEmpty() });
                    csvDatas_S_Girder.Add(new List<string> { "Y方向正載荷時短期応力解析結果データ", "解析ケース", caseD4.ToStrOrEmpty() });
                    csvDatas_S_Girder.Add(new List<string> { "Y方向負載荷時短期応力解析結果データ", "解析ケース", caseD5.ToStrOrEmpty() });

                    // 断面算定用入力テーブル
                    csvDatas_S_Girder.Add(new List<string> { "断面算定用入力画面" });
                    // Header for the section input table. One row per girder section follows, with
                    // its cells in the order they are added to strList below.
                    csvDatas_S_Girder.Add(new List<string>
                    {

                            "断面符号", "F種", "W種", "形状", "H (mm)", "B (mm)", "t1 (mm)",
                            "t2 (mm)", "r (mm)", "A (mm2)", "ZX (mm3)", "ZY (mm3)", "AWX (mm2)",
                            "AWY (mm2)", "J(-)", "Iw(-)"
                    });


                    // Walks the girder sections defined in the input file. Each needs a matching
                    // section in the model data and at least one property row, or it is skipped.
                    foreach (var girderSection in mr_inputFile.MR_Sections.Where(x => x.部材種別 == CrossSectionElementType.S_Girder).ToList())
                    {
                        var section = datFile.Sections.Find(x => x.断面ID == girderSection.断面ID);
                        var vertifications = mr_propertyFile.Datas.Where(x => x.断面ID == girderSection.断面ID);

                        // A Where query is never null. The effective test is that the model has
                        // the section and the property file has rows for its ID.
                        if (section == null || vertifications == null || vertifications.Count() == 0)
                        {
                            continue;
                        }

                        // First throws when no row matches. A section that has property rows must
                        // therefore have both an X and a Y row, or the whole conversion stops.
                        var x = vertifications.First(x => x.検定方向 == VerificationAngleType.X);
                        var y = vertifications.First(x => x.検定方向 == VerificationAngleType.Y);
                        setJIW(x.断面形状, x, y, out double j, out double iw);

                        // Steel grades start from the material-wide girder defaults. A per-section
                        // grade replaces a default unless it is null or 共通.
                        var flangeSteelType = mr_inputFile.MR_Material.梁フランジ鋼材種別.ToString();
                        var webSteelType = mr_inputFile.MR_Material.梁ウェブ鋼材種別.ToString();
                        if (girderSection.フランジ鋼材種別 != null && girderSection.フランジ鋼材種別 != SteelType.共通)
                        {
                            flangeSteelType = $"{girderSection.フランジ鋼材種別}";
                        }

                        if (girderSection.ウェブ鋼材種別 != null && girderSection.ウェブ鋼材種別 != SteelType.共通)
                        {
                            webSteelType = $"{girderSection.ウェブ鋼材種別}";
                        }

                        // The plate dimensions are read from the X-direction property row. The
                        // same values feed both the table and the width-thickness check.
                        var h = x.H;
                        var b = x.B;
                        var tw = x.Tw;
                        var tf = x.Tf;
                        var r = x.R;
                        var strList = new List<string>();
                        strList.Add(x.断面ID);
                        strList.Add(flangeSteelType);
                        strList.Add(webSteelType);
                        strList.Add($"{x.断面形状}");
                        strList.Add(h.ToString());
                        strList.Add(b.ToString());
                        strList.Add(tw.ToString());
                        strList.Add(tf.ToString());
                        strList.Add(r.ToString());

                        strList.Add(x.A.ToStrUnit());
                        strList.Add(x.ZY.ToStrUnit());
                        strList.Add(x.ZX.ToStrUnit());
                        strList.Add(x.AsX.ToStrUnit());
                        strList.Add(x.AsY.ToStrUnit());

                        strList.Add(j.ToStrUnit());
                        strList.Add(iw.ToStrUnit());

                        // The check resolves the steel grades again on its own and receives H, B,
                        // tw and tf as p1 to p4 in that order.
                        var checkWithThicknessRatioFlg = checkWidthThicknessRatio(
                                CrossSectionElementType.S_Girder,
                                mr_inputFile.MR_Material.梁フランジ鋼材種別,
                                mr_inputFile.MR_Material.梁ウェブ鋼材種別,
                                girderSection.フランジ鋼材種別,
                                girderSection.ウェブ鋼材種別,
                                x.断面形状,
                                h,
                                b,
                                tw,
                                tf
                            );

                        // A failed check adds the warning as one extra cell at the end of this
                        // section's row.
                        if (!checkWithThicknessRatioFlg)
                        {
                            strList.Add("幅厚比の制限値を超えています");
                        }
                        csvDatas_S_Girder.Add(strList);
                    }

                    // Girder rows are built in a local list and appended as a block. The column
                    // branch appends straight to ret, which leaves the same order.
                    ret.CsvDatas.AddRange(csvDatas_S_Girder);
                }
                else if (xGroup.Key == CrossSectionElementType.S_Column)
                {
                    // Column header block. It has one formula set for H, channel, angle and box
                    // shapes and a second set for round tubes, with RS taken as the larger of the
                    // two shear ratios.
                    var csvDatas_S_Column = new List<List<string>>()
                    {
                        new List<string>{S_COLUMN_KEYWORD},
                        new List<string>{"断面算定方法"},
                        new List<string>{"柱", "H形鋼強軸、H形鋼弱軸、溝形鋼、L形鋼、矩形、箱型鋼管" },
                        new List<string>{"", "RM=AF/(A*f)+BMX/(ZX*fbX)+BMY/(ZY*fbY)"},
                        new List<string>{"", "RSX1=SQR{(AF/A+BMX/ZX+BMY/ZY)^2+3*(SFX/AWX)^2}/ft"},
                        new List<string>{"", "RSX2=SFX/(AWX*fs)"},
                        new List<string>{"", "RSY1=SQR{(AF/A+BMX/ZX+BMY/ZY)^2+3*(SFY/AWY)^2}/ft"},
                        new List<string>{"", "RSY2=SFY/(AWY*fs)"},
                        new List<string>{"", "RS=Max(RS1_RS2)"},
                        new List<string>{"", "円形、鋼管"},
                        new List<string>{"", "RM=AF/(A*f)+SQR(BMX^2+BMY^2)/(Z*fb)"},
                        new List<string>{"", "RS1=SQR{(AF/A+SQR(BMX^2+BMY^2)/Z)^2+3*(SQR(SFX^2+SFY^2)/AWX)^2}/ft"},
                        new List<string>{"", "RS2=SQR(SFX^2+SFY^2)/(AWX*fs)"},
                        new List<string>{"", "RS=Max(RS1_RS2)"},
                    };

                    // The column branch adds the same path, case and section-table rows as the
                    // girder branch, in the same order.
                    ret.CsvDatas.AddRange(csvDatas_S_Column);

                    ret.CsvDatas.Add(new List<string> { "応力解析入力データ", filePath });
                    var caseD1 = mr_inputFile.MR_Control.Case1;
                    var caseD2 = mr_inputFile.MR_Control.Case2;
                    var caseD3 = mr_inputFile.MR_Control.Case3;
                    var caseD4 = mr_inputFile.MR_Control.Case4;
                    var caseD5 = mr_inputFile.MR_Control.Case5;

                    // 解析ケース1,2,3,4,5
                    ret.CsvDatas.Add(new List<string> { "長期応力解析結果データ", "解析ケース", $"{caseD1}" });
                    ret.CsvDatas.Add(new List<string> { "X方向正載荷時短期応力解析結果データ", "解析ケース", $"{caseD2.ToStrOrEmpty()}" });
                    ret.CsvDatas.Add(new List<string> { "X方向負載荷時短期応力解析結果データ", "解析ケース", $"{caseD3.ToStrOrEmpty()}" });
                    ret.CsvDatas.Add(new List<string> { "Y方向正載荷時短期応力解析結果データ", "解析ケース", $"{caseD4.ToStrOrEmpty()}" });
                    ret.CsvDatas.Add(new List<string> { "Y方向負載荷時短期応力解析結果データ", "解析ケース", $"{caseD5.ToStrOrEmpty()}" });

                    // 断面算定用入力テーブル
                    ret.CsvDatas.Add(new List<string> { "断面算定用入力画面" });
                    ret.CsvDatas.Add(new List<string>
                    {
                            "断面符号", "F種", "W種", "形状", "H (mm)", "B (mm)", "t1 (mm)",
                            "t2 (mm)", "r (mm)", "A (mm2)", "ZX (mm3)", "ZY (mm3)", "AWX (mm2)",
                            "AWY (mm2)", "J(-)", "Iw(-)"
                    });

                    // Same per-section logic as the girder loop, except that the grade defaults
                    // come from the column material settings and the check uses column limits.
                    foreach (var columnSection in mr_inputFile.MR_Sections.Where(x => x.部材種別 == CrossSectionElementType.S_Column).ToList())
                    {
                        var section = datFile.Sections.Find(x => x.断面ID == columnSection.断面ID);
                        var vertifications = mr_propertyFile.Datas.Where(x => x.断面ID == columnSection.断面ID);

                        if (section == null || vertifications == null || vertifications.Count() == 0)
                        {
                            continue;
                        }

                        var x = vertifications.First(x => x.検定方向 == VerificationAngleType.X);
                        var y = vertifications.First(x => x.検定方向 == VerificationAngleType.Y);
                        setJIW(x.断面形状, x, y, out double j, out double iw);

                        var h = x.H;
                        var b = x.B;
                        var tw = x.Tw;
                        var tf = x.Tf;
                        var r = x.R;

                        var flangeSteelType = mr_inputFile.MR_Material.柱フランジ鋼材種別.ToString();
                        var webSteelType = mr_inputFile.MR_Material.柱ウェブ鋼材種別.ToString();
                        if (columnSection.フランジ鋼材種別 != null && columnSection.フランジ鋼材種別 != SteelType.共通)
                        {
                            flangeSteelType = $"{columnSection.フランジ鋼材種別}";
                        }

                        if (columnSection.ウェブ鋼材種別 != null && columnSection.ウェブ鋼材種別 != SteelType.共通)
                        {
                            webSteelType = $"{columnSection.ウェブ鋼材種別}";
                        }

                        var strList = new List<string>();
                        strList.Add(x.断面ID);
                        strList.Add(flangeSteelType);
                        strList.Add(webSteelType);
                        strList.Add($"{x.断面形状}");
                        strList.Add(h.ToString());
                        strList.Add(b.ToString());
                        strList.Add(tw.ToString());
                        strList.Add(tf.ToString());
                        strList.Add(r.ToString());
                        strList.Add(x.A.ToStrUnit());
                        strList.Add(x.ZY.ToStrUnit());
                        strList.Add(x.ZX.ToStrUnit());
                        strList.Add(x.AsX.ToStrUnit());
                        strList.Add(x.AsY.ToStrUnit());
                        strList.Add(j.ToStrUnit());
                        strList.Add(iw.ToStrUnit());

                        var checkWithThicknessRatioFlg = checkWidthThicknessRatio(
                            CrossSectionElementType.S_Column,
                            mr_inputFile.MR_Material.柱フランジ鋼材種別,
                            mr_inputFile.MR_Material.柱ウェブ鋼材種別,
                            columnSection.フランジ鋼材種別,
                            columnSection.ウェブ鋼材種別,
                            x.断面形状,
                            h,
                            b,
                            tw,
                            tf
                        );

                        if (!checkWithThicknessRatioFlg)
                        {
                            strList.Add("幅厚比の制限値を超えています");
                        }
                        ret.CsvDatas.Add(strList);
                    }
                }
                else
                {
                    continue;
                }

                // Both accumulators start fresh for each member kind. The first getCsvData pass
                // below fills them, and they drive the grouping, the ranking and the histogram
                // printed for this kind.
                var maxCounter = new MR_LSTFileManager.MaxCounter();
                var sectionRmRsMaxis = new List<SectionMaxData>();
                // Splits this kind's rows by element type (frame member or truss) and then by
                // member number. Each member's full set of rows goes to one getCsvData call.
                foreach (var xTrussGroup in xGroup.Value
                    .ToLookup(x => x.要素種別)
                    .ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()))
                {
                    foreach (var xMenbarNoGroup in xTrussGroup.Value
                        .ToLookup(x => x.部材番号)
                        .ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()))
                    {
                        // The rows this call returns are discarded. It runs only to add one
                        // histogram count per member and to record that member's RM, RS and
                        // combined maxima.
                        getCsvData(
                            xMenbarNoGroup.Key,
                            xMenbarNoGroup.Value,
                            xTrussGroup.Key,
                            datFile,
                            xGroup.Key,
                            mr_inputFile,
                            maxCounter,
                            sectionRmRsMaxis,
                            analysisCaseStrDic);
                    }
                }

                // 断面種別でまとめる
                foreach (var sections in sectionRmRsMaxis.ToLookup(x =>
                {
                    // Groups the collected maxima by the default section of each member, looked up
                    // by member number. A member number missing from the maps throws
                    // KeyNotFoundException, and any other element type throws 想定外.
                    switch (x.要素種別)
                    {
                        case MemberTrussType.MEMBER:
                            return dicMemberDefaultSection[x.部材番号];
                        case MemberTrussType.TRUSS:
                            return dicTrussDefaultSection[x.部材番号];
                        default:
                            throw new Exception("想定外");
                    }
                }).ToList())
                {
                    // Highest combined ratio first. OrderByDescending is stable, so members with
                    // equal ratios keep the order in which they were collected.
                    var sortedSections = sections
                        .OrderByDescending(x => x.RMRSMax)
                        .ToList();
                    // Blank separator row before each section group.
                    ret.CsvDatas.Add(Common.NEW_LINE_LIST);

                    // Because the list is sorted, this finds the highest-ranked entry whose 断面ID
                    // equals the group key. When no entry matches, the overall highest in the
                    // group is reported instead.
                    var firstOrDefault = sortedSections
                        .Where(x => sections.Key == x.断面ID)
                        .FirstOrDefault();
                    if (firstOrDefault == null)
                    {
                        firstOrDefault = sortedSections.First();
                    }

                    ret.CsvDatas.Add(new List<string>() { "断面符号", "最大検定値の要素種別", "最大検定値の部材番号", "最大検定値" });
                    ret.CsvDatas.Add(new List<string>()
                        {
                            firstOrDefault.断面ID,
                            firstOrDefault.要素種別.ToString(),
                            firstOrDefault.部材番号.ToString(),
                            firstOrDefault.RMRSMax.ToString(),
                        });

                    // Number of members printed in full. All of them are printed when
                    // OutputTopSectionElem is 0 or not smaller than the group size; otherwise only
                    // that many are. For example, with 10 members and a setting of 3, members 1 to
                    // 3 get full detail and the other 7 are summarized.
                    var roopCountRmrsMax = 0;

                    if (mr_inputFile.MR_Control.OutputTopSectionElem == 0 ||
                        sortedSections.Count <= mr_inputFile.MR_Control.OutputTopSectionElem)
                    {
                        roopCountRmrsMax = sortedSections.Count;
                    }
                    else
                    {
                        roopCountRmrsMax = mr_inputFile.MR_Control.OutputTopSectionElem;
                    }

                    for (int i = 0; i < roopCountRmrsMax; i++)
                    {
                        var sectionElem = sortedSections[i];
                        // Second pass. This re-selects the original rows for this member from the
                        // whole result set and builds its detail rows. Passing null for the
                        // counter and the list keeps the histogram and the maxima from counting
                        // the member twice.
                        var filterMR_ps_outData = mr_ps_outFile.Datas
                            .Where(x => x.部材種別 == sectionElem.部材種別
                                && x.要素種別 == sectionElem.要素種別
                                && x.部材番号 == sectionElem.部材番号).ToList();
                        var filterMR_ps_out_csvData = getCsvData(
                            sectionElem.部材番号,
                            filterMR_ps_outData,
                            sectionElem.要素種別,
                            datFile,
                            sectionElem.部材種別,
                            mr_inputFile,
                            maxCounter: null,
                            sectionRmRsMaxis: null,
                            analysisCaseStrDic: analysisCaseStrDic);

                        ret.CsvDatas.AddRange(filterMR_ps_out_csvData);
                    }

                    // 以降の要素は検定値の降順に4つずつ並べる
                    ret.CsvDatas.Add(Common.NEW_LINE_LIST);

                    // Members past the detailed ones are summarized as five cells each (blank,
                    // number, element type, RM, RS), with up to four members per row.
                    List<string> strList = new List<string>();
                    for (int i = roopCountRmrsMax; i < sortedSections.Count; i++)
                    {
                        var topRsRmSection = sortedSections[i];

                        // Written once, before the first summary member. It holds one header group
                        // per member on the widest row, capped at 4. With 7 remaining members that
                        // is 4 groups; with 2, it is 2. When every member was detailed, this loop
                        // never runs and no summary rows appear.
                        if (i == roopCountRmrsMax)
                        {
                            var roopCount = sortedSections.Count - roopCountRmrsMax;
                            var colRoop = roopCount < 4 ? roopCount : 4;
                            List<string> scvRowList1 = new List<string>();
                            for (int j = 0; j < colRoop; j++)
                            {
                                scvRowList1.AddRange(new List<string>
                                {
                                    Common.EMPTY, "部材番号", "要素種別", "RM", "RS"
                                });
                            }
                            ret.CsvDatas.Add(scvRowList1);
                        }

                        strList.AddRange(new List<string>
                        {
                            Common.EMPTY,
                            topRsRmSection.部材番号.ToString(),
                            topRsRmSection.要素種別.ToString(),
                            topRsRmSection.RmMax.ToString(),
                            topRsRmSection.RsMax.ToString(),
                        });

                        // resR is the member's 1-based position among the summarized members. The
                        // row is flushed after every fourth member and after the last one. For
                        // example, with 3 detailed members out of 10, i runs from 3 to 9: the row
                        // flushes at i=6 (resR 4) and at i=9, giving rows of 4 and 3 members.
                        var resR = i - roopCountRmrsMax + 1;
                        if (resR % 4 == 0 || i == sortedSections.Count - 1)
                        {
                            // A copy is added because strList is cleared and reused for the next
                            // row.
                            ret.CsvDatas.Add(strList.ToList());
                            strList.Clear();
                        }
                    }
                }

                // The histogram is appended once per member kind, after all of that kind's section
                // groups.
                var maxCounterCsvDatas = maxCounter.GetMaxCounterCsvStr();
                ret.CsvDatas.AddRange(maxCounterCsvDatas);
            }

            return ret;
        }

        /// <summary>
        /// 節点の関連づけを行う
        /// </summary>
        /// <param name="outData"></param>
        /// <param name="datFile"></param>
        /// <returns></returns>
        public static NodeSet GetNodeSet(List<MR_PS_OUTData> outData, DatFile datFile)
        {
            // Memberにはどちらかが入る
            // Trussにはどちらかが入る
            int nodeNoI = -1;
            // Both node numbers stay -1 when no member or truss has the first row's member number,
            // or when the element type matches neither case.
            int nodeNoJ = -1;

            // Only the first row is read, so all rows are taken to belong to one member. An empty
            // list throws ArgumentOutOfRangeException. The scans do not stop early, so if member
            // numbers repeat, the last match wins.
            switch (outData[0].要素種別)
            {
                case MemberTrussType.MEMBER:
                    foreach (var member in datFile.Members)
                    {
                        if (member.部材番号 == outData[0].部材番号)
                        {
                            nodeNoI = member.NodeNoI;
                            nodeNoJ = member.NodeNoJ;
                        }
                    }
                    break;

                case MemberTrussType.TRUSS:
                    foreach (var truss in datFile.Trusses)
                    {
                        if (truss.部材番号 == outData[0].部材番号)
                        {
                            nodeNoI = truss.NodeNoI;
                            nodeNoJ = truss.NodeNoJ;
                        }
                    }
                    break;
            }

            return GetNodeSet(nodeNoI, nodeNoJ, datFile);
        }

        /// <summary>
        /// Same resolution as the other overloads, for a model member whose end node numbers are
        /// already known.
        /// </summary>
        public static NodeSet GetNodeSet(StanModel_Member member, DatFile datFile)
        {
            var nodeNoI = member.NodeNoI;
            var nodeNoJ = member.NodeNoJ;
            return GetNodeSet(nodeNoI, nodeNoJ, datFile);
        }

        /// <summary>
        /// 節点の関連づけを行う
        /// </summary>
        /// <param name="nodeNoI"></param>
        /// <param name="nodeNoJ"></param>
        /// <param name="datFile"></param>
        /// <returns></returns>
        public static NodeSet GetNodeSet(int nodeNoI, int nodeNoJ, DatFile datFile)
        {
            // Node numbers are used as keys of Nodes, so a member's node numbers must be
            // present in that dictionary.
            var nodeI = datFile.Nodes[nodeNoI];
            // The node numbers stored on the result use each node's own No rather than the lookup
            // keys.
            var nodeJ = datFile.Nodes[nodeNoJ];

            // Straight-line distance between the two end nodes in model units. For example, nodes
            // at (0,0,0) and (3,4,0) give 5. getCsvData scales this by the length factor of the
            // unit combination.
            var dist = Math.Pow(Math.Pow(nodeI.X - nodeJ.X, 2) + Math.Pow(nodeI.Y - nodeJ.Y, 2) + Math.Pow(nodeI.Z - nodeJ.Z, 2), 0.5);

            return new NodeSet(nodeI.No, nodeJ.No, dist);
        }

        /// <summary>
        /// 鉄骨梁・鉄骨柱の断面算定結果を案内文に置き換えて削除し、連続する空行を削除する
        /// </summary>
        /// <param name="filePath"></param>
        public static void EditOldLstFile(string filePath)
        {
            // The whole file is read into memory with Shift-JIS encoding and written back to the
            // same path at the end.
            var updateLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();
            // isDelete is true from a steel keyword line until a line with an RC or SRC keyword.
            // counterDelteEmptyLine counts consecutive kept blank lines.
            var isDelete = false;

            // Removed lines and the inserted notice lines skip the counter update, so neither one
            // resets the blank-line count.
            var counterDelteEmptyLine = 0;

            // 鉄骨部材の断面算定を探す。削除フラグを立てる
            for (int i = 0; i < updateLines.Count; i++)
            {
                var line = updateLines[i];

                // Find returns the first keyword contained in the line. The girder keyword is
                // tested before the column keyword.
                var findKeyword = S_KEYWORD.Find(x => line.Contains(x));

                if (findKeyword != null)
                {
                    // The keyword line is swapped for a notice naming the result menu. The
                    // continue then moves past the notice, so it is kept while deletion mode
                    // removes the lines after it.
                    isDelete = true;
                    updateLines.RemoveAt(i);

                    if (findKeyword == S_GIRDER_KEYWORD)
                    {
                        updateLines.Insert(i, $"{S_GIRDER_KEYWORD}結果は、{Common.SECTIONCALCRESULT_MENU}にて確認ください。{Common.NEW_LINES_6}");
                    }
                    else
                    {
                        updateLines.Insert(i, $"{S_COLUMN_KEYWORD}結果は、{Common.SECTIONCALCRESULT_MENU}にて確認ください。{Common.NEW_LINES_6}");
                    }
                    continue;
                }

                // SRC梁, RC梁, SRC柱, RC柱の断面算定があれば、削除フラグを折る
                if (RC_SRC_KEYWORD.Any(rc_src_keyword => line.Contains(rc_src_keyword)))
                {
                    isDelete = false;
                }

                if (isDelete)
                {
                    // RemoveAt shifts the next line into index i. The decrement cancels the loop
                    // increment so that line is examined next.
                    updateLines.RemoveAt(i);
                    i--;
                    continue;
                }

                // 空行であればカウンターを立てる
                if (string.IsNullOrEmpty(line))
                {
                    // The blank-line counter rises on a blank line and resets on a non-blank line.
                    counterDelteEmptyLine++;
                }
                else
                {
                    counterDelteEmptyLine = 0;
                }

                // 空行が30行を超えて続いていれば、行を削除する
                if (30 < counterDelteEmptyLine)
                {
                    updateLines.RemoveAt(i);
                    i--;
                }
            }

            // 書き込んで終了
            File.WriteAllLines(filePath, updateLines, Common.SHIFT_JIS);
        }

        /// <summary>
        /// 引張部材
        /// </summary>
        /// <param name="mr_sections"></param>
        /// <param name="断面位置"></param>
        /// <param name="mr_ps_out_sectionID"></param>
        /// <returns></returns>
        private static bool checkTensionElement(List<StanModel_M_Section> mr_sections, SectionPositionType 断面位置, string mr_ps_out_sectionID, double N)
        {
            // Find returns null when no section has this ID, and reading TensionElement then
            // throws. The section ID must therefore exist in the input sections.
            var tensionElement = mr_sections.Find(x => x.断面ID == mr_ps_out_sectionID).TensionElement;

            if (tensionElement == TensionElementType.Tension)
            {
                if (断面位置 == SectionPositionType.I_Node || 断面位置 == SectionPositionType.I_Joint)
                {
                    if (Math.Sign(N) == -1)
                    {
                        //符号がマイナス
                        return true;
                    }
                }

                if (断面位置 == SectionPositionType.J_Node || 断面位置 == SectionPositionType.J_Joint)
                {
                    if (Math.Sign(N) == 1)
                    {
                        //符号がプラス
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// 5.3.1 鉄骨柱部材, 鉄骨梁部材は, 断面性状に基づき, 文献 11)に示された幅厚比の制
        /// 限値を満足することを確認する。
        /// </summary>
        /// <param name="defaultFlangeSteelType"></param>
        /// <param name="defaultWebSteelType"></param>
        /// <param name="customFlangeSteelType"></param>
        /// <param name="customWebSteelType"></param>
        /// <param name="sectionProportion"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        private static bool checkWidthThicknessRatio(
            CrossSectionElementType girderCoumnType,
            SteelType defaultFlangeSteelType,
            SteelType defaultWebSteelType,
            SteelType? customFlangeSteelType,
            SteelType? customWebSteelType,
            dat_SectionProportionType sectionProportion,
            double? p1,
            double? p2,
            double? p3,
            double? p4
            )
        {
            // Resolves the grades the same way as ConvertFile: a per-section grade is used unless
            // it is null or 共通, and otherwise the material default applies.
            SteelType flangeSteelType;
            if (customFlangeSteelType != null && customFlangeSteelType != SteelType.共通)
            {
                flangeSteelType = customFlangeSteelType.Value;
            }
            else
            {
                flangeSteelType = defaultFlangeSteelType;
            }

            SteelType webSteelType;
            if (customWebSteelType != null && customWebSteelType != SteelType.共通)
            {
                webSteelType = customWebSteelType.Value;
            }
            else
            {
                webSteelType = defaultWebSteelType;
            }


            // 鋼材の制限値
            var isFlangeThin = p4 <= 40;
            var isWebThin = p3 <= 40;

            var fFlange = Util.GetFValue(flangeSteelType, isFlangeThin);
            var fWeb = Util.GetFValue(webSteelType, isWebThin);

            // Both flags start true, so a failed check needs an explicit limit below. If any of p1
            // to p4 is null, the method returns true without checking.
            var retLimit = true;
            var retUseflange = true;

            if (p1 != null && p2 != null && p3 != null && p4 != null)
            {
                switch (sectionProportion)
                {
                    // Direct-input and concrete-filled shapes pass without a check.
                    case dat_SectionProportionType.DIRECT:
                        return true;
                    case dat_SectionProportionType.FILLBOX:
                    case dat_SectionProportionType.FILLPIPE:
                        return true;
                    // Diameter over thickness must not exceed 0.114·E/F. For example, if E/F were
                    // 1000 the limit would be 114, so a 300 mm tube with a 6 mm wall (ratio 50)
                    // passes.
                    case dat_SectionProportionType.PIPE:
                        // p1. 直径
                        // p2. 板厚
                        var kLp = p1 / p2;
                        var klpValue = 0.114 * (Common.STEEL_YOUNG_MODULUS / fFlange);
                        retLimit = kLp <= klpValue;
                        retUseflange = true;
                        break;
                    // Each of p1/p3 and p2/p4 must be within 1.6·√(E/F). Both limits use the
                    // flange F value, and both must hold.
                    case dat_SectionProportionType.BOX:
                        // p1. B
                        // p2. H
                        // p3. tw
                        // p4. tf
                        var bt1 = p1 / p3;
                        var box_b_value = 1.6 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fFlange);

                        var ht2 = p2 / p4;
                        var box_h_value = 1.6 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fFlange);

                        var box_b = bt1 <= box_b_value;
                        var box_h = ht2 <= box_h_value;

                        retLimit = box_b && box_h;
                        retUseflange = true;
                        break;
                    // The flange outstand d is p2 for channels and p2/2 otherwise, and d/tf sets
                    // the flange result. The web depth b is p1 minus two flange thicknesses,
                    // divided by tw. For example, with p1=400, p2=200, p3=8 and p4=13 on an H
                    // shape, d/tf is 100/13 ≈ 7.7 and b/tw is 374/8 ≈ 46.8. If √(E/F) were 30, the
                    // limits would be 15.9 for the flange, 72 for a girder web and 48 for a column
                    // web, and all would pass.
                    case dat_SectionProportionType.I:
                    case dat_SectionProportionType.H:
                    case dat_SectionProportionType.C:

                        var d = sectionProportion == dat_SectionProportionType.C ? p2 : p2 / 2;
                        // pltファイル上の値から、B - 2p4となる値を求める
                        var b = p1 - (2 * p4);
                        var dt2 = d / p4;
                        var ihc_b_value = 0.53 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fFlange);
                        retLimit = dt2 <= ihc_b_value;

                        if (girderCoumnType == CrossSectionElementType.S_Girder)
                        {
                            //梁
                            var bt4 = b / p3;
                            var ihc_h_value = 2.4 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fWeb);
                            retUseflange = bt4 <= ihc_h_value;
                        }
                        else
                        {
                            //柱
                            var bt4 = b / p3;
                            var ihc_h_value = 1.6 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fWeb);
                            retUseflange = bt4 <= ihc_h_value;
                        }
                        break;
                    // Angle legs: p1/p3 is checked against the flange F and p2/p4 against the web
                    // F, both with the factor 0.44.
                    case dat_SectionProportionType.L:
                        // form pltFile
                        // B = p1
                        // H = p2
                        // t1 = p3
                        // t2 = p4
                        var bt3 = (p1 / p3);
                        var l_b = 0.44 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fFlange);
                        retLimit = bt3 <= l_b;

                        var ht4 = (p2 / p4);
                        var l_h = 0.44 * Math.Sqrt(Common.STEEL_YOUNG_MODULUS / fWeb);
                        retUseflange = ht4 <= l_h;
                        break;
                    // Any other shape leaves both flags true and passes.
                    default:
                        // ここに入らない
                        break;
                }
            }

            // Only true when both the flange-side and web-side limits hold.
            return retLimit && retUseflange;
        }

        /// <summary>
        /// ファイルに書き込むcsv形式のStringを取得する
        /// </summary>
        /// <param name="filterMR_ps_outData"></param>
        /// <returns></returns>
        private static List<List<string>> getCsvData(
            int 部材番号,
            List<MR_PS_OUTData> filterMR_ps_outData,
            MemberTrussType 要素種別,
            DatFile datFile,
            CrossSectionElementType 部材種別,
            MR_inputFile mr_inputFile,
            MaxCounter maxCounter,
            List<SectionMaxData> sectionRmRsMaxis,
            Dictionary<int, string> analysisCaseStrDic)
        {
            // Builds one member's rows: a header row, a member info row, and then, for each
            // checking position, a position row, a column header row and one row per analysis case
            // and direction. Non-null accumulators also receive this member's maxima.
            var ret = new List<List<string>>();

            // The first header cell carries the Common.NEW_LINE prefix so that each member's block
            // starts apart from the previous one.
            ret.Add(new List<string>()
            {
                $"{Common.NEW_LINE}要素種別",
                "部材番号",
                "デフォルト断面符号",
                "I端節点",
                "J端節点",
                "L (mm)",
                "Lk (mm)",
                "fcL (N/mm2)"
            });

            var strList1 = new List<string>();

            strList1.Add(要素種別.ToString());
            strList1.Add(部材番号.ToString());

            // AXIS-VMのpltファイルとは異なり、デフォルトの断面symbol
            var nodeSet = GetNodeSet(filterMR_ps_outData, datFile);

            // pltファイルは単位組合せを参照する
            UnitUtil.UnitCombination.BuildUnitCombination(
                datFile.Control,
                out var inputUnit,
                out var outputUnit
            );

            UnitUtil.UnitCombination.FactorToMR(
                inputUnit,
                out var forceFactor,
                out var lengthFactor,
                out var stressFactor
            );

            // Find returns null when the member number is absent, and reading 断面ID then throws.
            // Each member must exist in the model data under its element type.
            var defaultSectionSymbol = string.Empty;
            switch (要素種別)
            {
                case MemberTrussType.MEMBER:
                    defaultSectionSymbol = datFile.Members.Find(x => x.部材番号 == 部材番号).断面ID;
                    break;
                case MemberTrussType.TRUSS:
                    defaultSectionSymbol = datFile.Trusses.Find(x => x.部材番号 == 部材番号).断面ID;
                    break;
                default:
                    break;
            }


            strList1.Add(defaultSectionSymbol);
            strList1.Add(nodeSet.NodeI.ToString());
            strList1.Add(nodeSet.NodeJ.ToString());
            strList1.Add((nodeSet.Length * lengthFactor).ToStrUnit());

            // Girders show "-" for buckling length. Columns show LK from the first row.
            if (部材種別 == CrossSectionElementType.S_Girder)
            {
                // 梁の場合はLk(mm) -
                strList1.Add("-");
            }
            else if (部材種別 == CrossSectionElementType.S_Column)
            {
                strList1.Add(filterMR_ps_outData[0].LK.ToStrUnit());
            }

            strList1.Add(filterMR_ps_outData[0].fcL.ToStrUnit());

            ret.Add(strList1);

            // The remaining rows are grouped by checking position (ends, joints, centre), one
            // block per position.
            var dicSectionPositionType = filterMR_ps_outData
                .ToLookup(x => x.断面位置)
                .ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList());

            // The largest of RM and RS across every position, case and direction of this member.
            // It is the single value added to the histogram for this call.
            double rmForSection = 0;

            foreach (var xPostionTypeGroup in dicSectionPositionType)
            {
                // Maxima for one position. They are merged into the member's SectionMaxData after
                // that position's rows are written.
                double x_rm = 0;
                double xs_rs = 0;
                double rm_or_rs_max = 0;

                ret.Add(new List<string>() { "", "検定位置", "断面符号" });

                var strList2 = new List<string>();
                strList2.Add("");

                // A position not listed here leaves the row with only the leading blank cell
                // before the section ID.
                switch (xPostionTypeGroup.Key)
                {
                    case SectionPositionType.I_Node:
                        strList2.Add("始端");
                        break;
                    case SectionPositionType.I_Joint:
                        strList2.Add("I端側ジョイント位置");
                        break;
                    case SectionPositionType.Center:
                        strList2.Add("中央");
                        break;
                    case SectionPositionType.J_Joint:
                        strList2.Add("J端側ジョイント位置");
                        break;
                    case SectionPositionType.J_Node:
                        strList2.Add("終端");
                        break;
                }

                // The section ID shown for a position is taken from that position's first row.
                var sectionId = xPostionTypeGroup.Value[0].断面ID;
                strList2.Add(sectionId);
                ret.Add(strList2);

                // The column header has one more cell than the girder header, the axial force AF,
                // placed before BMX.
                switch (部材種別)
                {

                    case CrossSectionElementType.S_Girder:
                        ret.Add(new List<string>()
                        {
                            "", "", "解析ケース番号", "荷重種別", "検定方向", "BMX (N*mm)",
                            "BMY (N*mm)", "SFX (N)", "SFY (N)", "C", "fbX (N/mm2)", "fbY (N/mm2)", "RM", "RS"
                        });
                        break;
                    case CrossSectionElementType.S_Column:
                        ret.Add(new List<string>()
                        {
                            "", "", "解析ケース番号", "荷重種別", "検定方向", "AF (N)", "BMX (N*mm)",
                            "BMY (N*mm)", "SFX (N)", "SFY (N)", "C", "fbX (N/mm2)", "fbY (N/mm2)", "RM", "RS"
                        });
                        break;
                }

                // Rows are split by analysis case and then by check direction. Only the first row
                // of each direction group is shown.
                foreach (var xAnalysisCaseNoGroup in xPostionTypeGroup.Value
                    .ToLookup(x => x.CalculationCaseNo)
                    .ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()))
                {
                    foreach (var xDirectionGroup in xAnalysisCaseNoGroup.Value
                        .ToLookup(x => x.検定方向)
                        .ToDictionary(xGroup => xGroup.Key, xGroup => xGroup.ToList()))
                    {
                        double rm = 0;
                        double rs = 0;

                        var strListRm = new List<string>();
                        strListRm.Add("");
                        strListRm.Add("");

                        strListRm.Add(xAnalysisCaseNoGroup.Key.ToString());

                        // The indexer throws KeyNotFoundException when a case number is missing
                        // from the label map.
                        var strAnalysisCase = analysisCaseStrDic[xAnalysisCaseNoGroup.Key];
                        strListRm.Add(strAnalysisCase);

                        strListRm.Add(xDirectionGroup.Key.ToString());

                        // A C value of zero is shown as "-".
                        var strC = xDirectionGroup.Value[0].C != 0 ? xDirectionGroup.Value[0].C.ToStrUnit() : "-";

                        // 引張部材かどうか判断する
                        var isTensionElement = false;

                        // Both element types use the same test: the section ID of the case group's
                        // first row and N from the direction group's first row.
                        switch (要素種別)
                        {
                            case MemberTrussType.MEMBER:
                                isTensionElement = checkTensionElement(
                                    mr_inputFile.MR_Sections,
                                    xPostionTypeGroup.Key,
                                    xAnalysisCaseNoGroup.Value[0].断面ID,
                                    xDirectionGroup.Value[0].N);
                                break;
                            case MemberTrussType.TRUSS:
                                isTensionElement = checkTensionElement(
                                    mr_inputFile.MR_Sections,
                                    xPostionTypeGroup.Key,
                                    xAnalysisCaseNoGroup.Value[0].断面ID,
                                    xDirectionGroup.Value[0].N);
                                break;
                        }

                        switch (部材種別)
                        {
                            case CrossSectionElementType.S_Girder:

                                switch (要素種別)
                                {
                                    case MemberTrussType.MEMBER:
                                        // In the X direction the MY, QX and Y-axis fb values come
                                        // first. In the Y direction the pairs are written in the
                                        // opposite order. fb comes from the long-term values (fbL)
                                        // for Case1 and from the short-term values (fbS) for every
                                        // other case.
                                        if (xDirectionGroup.Key == VerificationAngleType.X)
                                        {
                                            strListRm.Add(xDirectionGroup.Value[0].MY.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].MX.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QX.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QY.ToStrUnit());
                                            strListRm.Add(strC);

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLY.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSY.ToStrUnit()
                                            );

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLX.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSX.ToStrUnit()
                                            );
                                        }
                                        else if (xDirectionGroup.Key == VerificationAngleType.Y)
                                        {
                                            strListRm.Add(xDirectionGroup.Value[0].MX.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].MY.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QY.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QX.ToStrUnit());

                                            strListRm.Add(strC);

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLX.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSX.ToStrUnit()
                                            );

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLY.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSY.ToStrUnit()
                                            );
                                        }

                                        // For a tension-side element the cell shows αc while rm
                                        // stays 0, so that ratio does not raise any maximum.
                                        if (isTensionElement)
                                        {
                                            strListRm.Add(xDirectionGroup.Value[0].αc.ToStrUnit());
                                        }
                                        else
                                        {
                                            rm = xDirectionGroup.Value[0].αb;
                                            strListRm.Add(rm.ToStrUnit());
                                        }

                                        // RS is shown as "-" at the centre position, but its value
                                        // still counts toward the maxima.
                                        rs = xDirectionGroup.Value[0].αs;
                                        strListRm.Add(xPostionTypeGroup.Key != SectionPositionType.Center ? rs.ToStrUnit() : "-");
                                        break;
                                    // A truss girder row puts N under the BMX heading and fills
                                    // the remaining force and stress cells with "-". RM is αc, and
                                    // rs stays 0.
                                    case MemberTrussType.TRUSS:
                                        strListRm.Add(xDirectionGroup.Value[0].N.ToStrUnit());
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        rm = xDirectionGroup.Value[0].αc;
                                        strListRm.Add(rm.ToStrUnit());
                                        strListRm.Add("-");
                                        break;
                                }

                                break;
                            case CrossSectionElementType.S_Column:
                                switch (要素種別)
                                {
                                    case MemberTrussType.MEMBER:
                                        if (xDirectionGroup.Key == VerificationAngleType.X)
                                        {
                                            strListRm.Add(xDirectionGroup.Value[0].N.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].MY.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].MX.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QX.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QY.ToStrUnit());
                                            strListRm.Add(strC);

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLY.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSY.ToStrUnit()
                                            );

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLX.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSX.ToStrUnit()
                                            );
                                        }
                                        else if (xDirectionGroup.Key == VerificationAngleType.Y)
                                        {
                                            strListRm.Add(xDirectionGroup.Value[0].N.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].MX.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].MY.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QY.ToStrUnit());
                                            strListRm.Add(xDirectionGroup.Value[0].QX.ToStrUnit());
                                            strListRm.Add(strC);

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLX.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSX.ToStrUnit()
                                            );

                                            strListRm.Add(xAnalysisCaseNoGroup.Key == mr_inputFile.MR_Control.Case1
                                                ? xDirectionGroup.Value[0].fbLY.ToStrUnit()
                                                : xDirectionGroup.Value[0].fbSY.ToStrUnit()
                                            );
                                        }

                                        if (isTensionElement)
                                        {
                                            strListRm.Add(xDirectionGroup.Value[0].αc.ToStrUnit());
                                        }
                                        else
                                        {
                                            // Column RM is the larger of bending and combined
                                            // ratios. For example, αb 0.42 and αcb 0.55 give 0.55.
                                            rm = Math.Max(xDirectionGroup.Value[0].αb, xDirectionGroup.Value[0].αcb);
                                            strListRm.Add(rm.ToStrUnit());
                                        }

                                        // Column RS is the larger of the shear ratio and the
                                        // combined shear ratio.
                                        rs = Math.Max(xDirectionGroup.Value[0].αs, xDirectionGroup.Value[0].αcbs);
                                        strListRm.Add(xPostionTypeGroup.Key != SectionPositionType.Center ? rs.ToStrUnit() : "-");
                                        break;
                                    // A truss column row puts N under AF. Its seven dashes keep
                                    // the row the same length as the column header. RM is αc, and
                                    // rs stays 0.
                                    case MemberTrussType.TRUSS:
                                        strListRm.Add(xDirectionGroup.Value[0].N.ToStrUnit());
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        strListRm.Add("-");
                                        rm = xDirectionGroup.Value[0].αc;
                                        strListRm.Add(rm.ToStrUnit());
                                        strListRm.Add("-");
                                        break;
                                }

                                break;
                        }

                        // All four maxima start at 0, so a negative ratio never raises any of
                        // them.
                        if (rmForSection < Math.Max(rm, rs))
                        {
                            rmForSection = Math.Max(rm, rs);
                        }

                        if (x_rm < rm)
                        {
                            x_rm = rm;
                        }

                        if (xs_rs < rs)
                        {
                            xs_rs = rs;
                        }

                        if (rm_or_rs_max < Math.Max(rm, rs))
                        {
                            rm_or_rs_max = Math.Max(rm, rs);
                        }

                        ret.Add(strListRm);
                    }
                }

                // This is only done in the first pass. The first position of a member creates its
                // entry, and that entry keeps the section ID of that position. Later positions
                // raise each maximum on its own.
                if (sectionRmRsMaxis != null)
                {
                    var existing =
                        sectionRmRsMaxis.Find(x => x.部材種別 == 部材種別 && x.要素種別 == 要素種別 && x.部材番号 == 部材番号);
                    if (existing == null)
                    {
                        sectionRmRsMaxis.Add(new SectionMaxData(部材種別, 要素種別, 部材番号, defaultSectionSymbol, sectionId, x_rm, xs_rs, rm_or_rs_max));
                    }
                    else
                    {
                        if (existing.RmMax < x_rm)
                        {
                            existing.RmMax = x_rm;
                        }

                        if (existing.RsMax < xs_rs)
                        {
                            existing.RsMax = xs_rs;
                        }

                        if (existing.RMRSMax < rm_or_rs_max)
                        {
                            existing.RMRSMax = rm_or_rs_max;
                        }
                    }
                }
            }

            // Only the first pass counts, once per member.
            if (maxCounter != null)
            {
                maxCounter.SetCounter(rmForSection);
            }

            return ret;
        }

        /// <summary>
        /// 各解析ケースに応じた結果表示タイトルを設定する
        /// </summary>
        /// <param name="caseNo"></param>
        /// <param name="analysisCaseStrDic"></param>
        /// <param name="exp"></param>
        private static void setAnalysisCaseStrDic(int? caseNo, Dictionary<int, string> analysisCaseStrDic, string exp)
        {
            // Null and zero case numbers are ignored. A number that is already present keeps its
            // first label.
            if (caseNo != null && caseNo != 0 && !analysisCaseStrDic.ContainsKey(caseNo.Value))
            {
                analysisCaseStrDic.Add(caseNo.Value, exp);
            }
        }

        /// <summary>
        /// J,IWの値取得
        /// </summary>
        /// <param name="sectionProportion"></param>
        /// <param name="property_x"></param>
        /// <param name="property_y"></param>
        /// <param name="j"></param>
        /// <param name="iw"></param>
        private static void setJIW(dat_SectionProportionType sectionProportion, MR_propertyData property_x, MR_propertyData property_y, out double j, out double iw)
        {
            switch (sectionProportion)
            {
                case dat_SectionProportionType.H:
                    j = property_x.J;
                    iw = property_x.Iw;
                    break;
                case dat_SectionProportionType.I:
                case dat_SectionProportionType.C:
                    j = property_y.J;
                    iw = property_y.Iw;
                    break;
                default:
                    j = 0;
                    iw = 0;
                    break;
            }
        }
    }
}
