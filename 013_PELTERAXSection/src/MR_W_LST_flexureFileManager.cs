/*
 * Builds a list of text rows for the wood flexure check report, with each inner list becoming one
 * row. ConvertFile passes one shared list to two writers in a fixed order: first the
 * single-element member groups from the input file, then two empty rows, then the flexure table
 * with one row per result record. In the flexure table, results that belong to a single element
 * are written only once for each combination of element number, cross-section case and
 * verification angle. The first record seen for each combination is the one that is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.XSection
{
    public static class MR_W_LST_flexureFileManager
    {
        /// <summary>
        /// Span-to-depth limit for check ①. A row passes only when D/L is strictly greater than
        /// this value, so a ratio exactly equal to 1/12 is marked.
        /// </summary>
        private static readonly double D_PER_L_LIMIT = 1 / 12d;

        public static List<List<string>> ConvertFile(MR_inputFile mr_inputFile, MR_PS_OUT_flexureFile mr_ps_out_flexureFile)
        {
            var resultCsvDatas = new List<List<string>>();

            // 断面情報
            SetSingleElementDatas(mr_inputFile, resultCsvDatas);

            // 空行
            resultCsvDatas.Add(Common.EMPTY_COLS);
            resultCsvDatas.Add(Common.EMPTY_COLS);

            // たわみのデータ出力
            setFlexureDatas(mr_ps_out_flexureFile, resultCsvDatas);

            return resultCsvDatas;
        }

        /// <summary>
        /// Appends a title row, a header row and one row per single-element group. Each group row
        /// holds the group number, the member numbers (null entries become empty cells), and the
        /// reference member. When ReferenceSettingNum is null, the first member number is used
        /// instead, so the member list must then have at least one entry. The header names ten
        /// member columns, but each data row has as many member cells as its list holds.
        /// </summary>
        public static void SetSingleElementDatas(MR_inputFile mr_inputFile, List<List<string>> resultCsvDatas)
        {
            resultCsvDatas.Add(new List<string>() { "一本部材リスト" });

            resultCsvDatas.Add(new List<string>() { "No.",
                        "部材1",
                        "部材2",
                        "部材3",
                        "部材4",
                        "部材5",
                        "部材6",
                        "部材7",
                        "部材8",
                        "部材9",
                        "部材10",
                        "設定参照部材"
                    }
             );

            foreach (var item in mr_inputFile.MR_SingleElements)
            {
                // データリストを保持
                var rowData = new List<string>();
                // No
                rowData.Add(item.SingleElementNumber.ToString());
                // 部材番号list
                rowData.AddRange(item.部材番号list.Select(x => x.ToStrOrEmpty()));
                // 設定参照部材
                rowData.Add(item.ReferenceSettingNum != null ? item.ReferenceSettingNum.ToString() : item.部材番号list[0].ToString());

                resultCsvDatas.Add(rowData);
            }
        }

        /// <summary>
        /// Appends three title and legend rows, a 25-column header, and then one row per result
        /// record. The cells of each row must stay in the same order as the header below.
        /// </summary>
        private static void setFlexureDatas(MR_PS_OUT_flexureFile mr_ps_out_flexureFile, List<List<string>> resultCsvDatas)
        {
            resultCsvDatas.Add(new List<string>() { "たわみ検定" });
            resultCsvDatas.Add(new List<string>() { "①制限: 制限値1/12 ＜ ①D/L を満たさない場合、\"※\"を表記します。" });
            resultCsvDatas.Add(new List<string>() { "②、③制限: ②δの絶対値×変形増大係数 ≦ ②たわみ制限量、③δの絶対値×変形増大係数/L ≦ ③たわみ制限比 のいずれか1つでも満たさない場合、\"※\"を表記します。" });
            resultCsvDatas.Add(new List<string>() { Common.EMPTY,
                        "部材番号",
                        "断面記号",
                        "材料番号",
                        "断面算定番号",
                        "解析ケース番号",
                        "検定方向",
                        "積雪考慮種別",
                        "変形増大係数",
                        "B(mm)",
                        "D(mm)",
                        "L(mm)",
                        "断面低減係数_I",
                        "断面低減係数の考慮",
                        "I(mm4)",
                        "E(N/mm2)",
                        "ML(N・mm)",
                        "MR(N・mm)",
                        "MO(N・mm)",
                        "①D/Lの逆数(1/x)",
                        "①制限",
                        "②δ×変形増大係数(mm)",
                        "②たわみ制限量(mm)",
                        "③δの絶対値×変形増大係数/L の逆数(1/x)",
                        "③たわみ制限比の逆数(1/x)",
                        "②、③制限"
                    }
            );

            // 一本部材が重複しないよう、判定済みリストを保持
            var singleElementList = new List<LST_SingleElement>();
            // Records are written in their input order. The first record for a single element
            // decides that element's row, and later duplicates are dropped.
            foreach (var item in mr_ps_out_flexureFile.Datas)
            {
                // The key is the element number, the cross-section case and the angle, and
                // List.Contains compares keys with the key type's own equality. SingleElementNo
                // must have a value whenever IsSingleElement is true.
                if (item.IsSingleElement) // 一本部材であれば、
                {
                    // 一本部材データリストの該当データを作成
                    var singleElementCheckData = new LST_SingleElement(item.SingleElementNo.Value, item.CrossSectionCaseNo, item.VerificationAngle);

                    // 該当データが、一本部材データリストに含まれているか。
                    if (singleElementList.Contains(singleElementCheckData)) // 含まれている場合は、SKIP
                    {
                        continue;
                    }

                    // 一本部材データリストに無ければ、判定済みデータリストに追加
                    singleElementList.Add(singleElementCheckData);
                }

                // 一本部材
                var 一本部材 = item.IsSingleElement ? "一本部材" : Common.EMPTY;
                // 部材番号
                var 部材番号 = item.IsSingleElement ? item.SingleElementNo.Value : item.MemberNo;
                // 許容応力度種別
                var 許容応力度種別 = Common.LOADCASE_TYPE_DIC[item.AllowableStress];
                // 断面低減の有無
                var 断面低減の有無 = Common.IS_CONSIDER_DIC[item.IsConsiderFlexureReduceRatio];
                // D/L
                var D_per_l_calc = item.D / item.L;
                // For example, D=300 and L=3000 give 0.1, which is greater than 1/12≈0.0833, so
                // the cell is left blank. D=200 and L=3000 give 0.0667, so the cell gets "※".
                var Dl判定 = (D_PER_L_LIMIT < D_per_l_calc) ? Common.EMPTY : "※";
                // δ×変形増大係数
                var δx変形増大係数 = item.δ * item.FlexureEnlargeFactor;
                // たわみ制限比
                var たわみ制限比 = item.Site == SiteType.Floor ? item.FlexureLimitRatio_Floor : item.FlexureLimitRatio_Roof;
                // δの絶対値×変形増大係数/L
                var deltaAmd = Math.Abs(δx変形増大係数) / item.L;
                // The cell shows the reciprocal of |δ×factor|/L, rounded half away from zero, or
                // "-" when Util.CheckZero treats the ratio as zero. For example, δ=5, factor 2 and
                // L=3000 give 10/3000; the reciprocal is 300, so the cell shows 300.
                var deltaSrt = Util.CheckZero(deltaAmd) ? "-" : Math.Round(1 / deltaAmd, MidpointRounding.AwayFromZero).ToString();
                // 最終判定
                var 最終判定 = (Math.Abs(δx変形増大係数) <= item.FlexureReduceLimitValue) && (deltaAmd <= 1 / たわみ制限比) ? Common.EMPTY : "※";

                var rowData = new List<string>();
                // 一本部材
                rowData.Add(一本部材);
                // 部材番号
                rowData.Add(部材番号.ToString());
                // 断面記号
                rowData.Add(item.SectionID);
                // 材料番号
                rowData.Add(item.MaterialNo.ToString());
                // 断面算定番号
                rowData.Add(item.CrossSectionCaseNo.ToString());
                // 解析ケース番号
                rowData.Add(item.CalculationCaseNo.ToString());
                // 検定方向
                rowData.Add(item.VerificationAngle.ToString());
                // 積雪考慮種別
                rowData.Add(許容応力度種別);
                // 変形増大係数
                rowData.Add(item.FlexureEnlargeFactor.ToStrUnit());
                // B(mm)
                rowData.Add(item.B.ToStrUnit());
                // D(mm)
                rowData.Add(item.D.ToStrUnit());
                // L(mm)
                rowData.Add(item.L.ToStrUnit());
                // 断面低減係数_Ⅰ
                rowData.Add(item.ReduceFactor_I.ToStrUnit());
                // 断面低減処理の考慮
                rowData.Add(断面低減の有無);
                // Ⅰ(mm4)
                rowData.Add(item.I.ToStrUnit());
                // E(N/mm2)
                rowData.Add(item.E.ToStrUnit());
                // ML(N・mm)
                rowData.Add(item.ML.ToStrUnit());
                // MR(N・mm)
                rowData.Add(item.MR.ToStrUnit());
                // MO(N・mm)
                rowData.Add(item.MO.ToStrUnit());
                // ①D/Lの逆数(1/x)
                rowData.Add(Math.Round(1 / D_per_l_calc, MidpointRounding.AwayFromZero).ToString());
                // ①制限
                rowData.Add(Dl判定);
                // ②δ×変形増大係数(mm)
                rowData.Add(δx変形増大係数.ToStrUnit());
                // ②たわみ制限量(mm)
                rowData.Add(item.FlexureReduceLimitValue.ToStrUnit());
                // ③δの絶対値×変形増大係数/L の逆数(1/x)
                rowData.Add(deltaSrt);
                // ③たわみ制限比の逆数(1/x)
                rowData.Add(Math.Round(たわみ制限比, MidpointRounding.AwayFromZero).ToString());
                // ②、③制限
                rowData.Add(最終判定);

                resultCsvDatas.Add(rowData);
            }
        }
    }
}
