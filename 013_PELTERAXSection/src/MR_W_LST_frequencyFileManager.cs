/*
 * Builds CSV rows for timber members. Rows from MR_W_LST_flexureFileManager.SetSingleElementDatas
 * come first, then two blank rows, then a frequency check section built from the frequency output
 * file. That section has a title, two note rows and a 22-column header, then one row per output
 * record in input order. Single-element records that repeat an earlier key are dropped, and each
 * row carries a length mark and a frequency mark computed from its own record.
 */
using PELTERA;
using PELTERA.XSection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.XSection
{
    /// <summary>
    /// パラメータファイル(木材用)の管理クラス
    /// </summary>
    public static class MR_W_LST_frequencyFileManager
    {
        #region メンバー

        /// <summary> 判定基準長さ </summary>
        private static readonly double LENGTH_LIMIT = 6000; // [mm]

        #endregion メンバー

        /// <summary>
        /// MR形式データコンバート
        /// </summary>
        /// <param name="mr_inputFile">入力データ(MR_inputFile、_M_input.dam)</param>
        /// <param name="mr_ps_out_frequencyFile">振動数検定の出力結果(MR_PS_OUT_frequencyFile、_M_W_frequency_PS_OUT.csv)</param>
        public static List<List<string>> ConvertFile(MR_inputFile mr_inputFile, MR_PS_OUT_frequencyFile mr_ps_out_frequencyFile)
        {
            var resultCsvDatas = new List<List<string>>();

            // Resultシートの出力
            MR_W_LST_flexureFileManager.SetSingleElementDatas(mr_inputFile, resultCsvDatas);

            // 振動数検定
            resultCsvDatas.Add(Common.EMPTY_COLS);
            resultCsvDatas.Add(Common.EMPTY_COLS);
            setFrequencyDatas(mr_ps_out_frequencyFile, resultCsvDatas);

            return resultCsvDatas;
        }


        // 振動数検定
        private static void setFrequencyDatas(MR_PS_OUT_frequencyFile mr_ps_out_frequencyFile, List<List<string>> resultCsvDatas)
        {
            // 振動数検定
            resultCsvDatas.Add(new List<string> { "振動数検定" });
            resultCsvDatas.Add(new List<string> { "①材長制限: ①Lが6mを超えている場合、\"※\"を表記します。" });
            resultCsvDatas.Add(new List<string> { "②振動数制限: ②振動数制限(Hz) ≦ ②f(Hz) を満たさない場合、\"※\"を表記します。" });
            resultCsvDatas.Add(new List<string> { Common.EMPTY, "部材番号", "断面記号", "材料番号", "断面算定番号", "解析ケース番号", "検定方向", "B(mm)", "D(mm)", "①L(mm)", 
            "断面低減係数_I", "断面低減係数の考慮", "I(mm4)", "E(N/mm2)", "QL(N)", "QR(N)", "w(N/mm)",
            "①材長制限", "T(s)", "②f(=1/T)(Hz)", "②振動数制限(Hz)", "②振動数制限" });

            // Holds the keys already written for single elements in this call. Contains scans the
            // whole list for each record.
            List<LST_SingleElement> singleElements = new List<LST_SingleElement>();

            foreach (var data in mr_ps_out_frequencyFile.Datas)
            {
                // Only single-element records are deduplicated, so every member record is written.
                if (data.IsSingleElement)
                {
                    var singleElement = new LST_SingleElement((int)data.SingleElementNo, data.CrossSectionCaseNo, data.VerificationAngle);
                    // A later record with the same element number, cross-section case and
                    // direction as one already written is skipped, keeping the first, insofar as
                    // LST_SingleElement equality treats the two as equal.
                    if (singleElements.Contains(singleElement))
                    {
                        continue;
                    }
                    singleElements.Add(singleElement);
                }


                string mark_MemberOrSingleElement = data.IsSingleElement ? "一本部材" : Common.EMPTY;
                // A null number gives an empty cell, because Nullable ToString returns an empty
                // string.
                int? memberOrSingleElementNo = data.IsSingleElement ? data.SingleElementNo : data.MemberNo;
                // A value with no entry in IS_CONSIDER_DIC throws KeyNotFoundException rather than
                // leaving the cell blank.
                string isConsiderFrequencyReduceRatio = Common.IS_CONSIDER_DIC[data.IsConsiderFrequencyReduceRatio];
                // 定数超過マーク
                string mark_overFrequencyLengthLimit = (LENGTH_LIMIT < data.L) ? "※" : Common.EMPTY; // 定数超過
                // 振動数計算
                string Hz = Util.CheckZero(data.T) ? "-" : Math.Round(1 / data.T, MidpointRounding.AwayFromZero).ToString();
                // 振動数検定マーク
                string mark_verificateFrequency = (data.FrequencyLimitValue <= 1 / data.T) ? Common.EMPTY : "※";

                // The columns must stay in the same order as the 22 header columns added at the
                // start of this method. The judgement marks compare unrounded values, so a
                // displayed f can equal the displayed limit and still be marked.
                List<string> cols = new List<string>();
                cols.Add(mark_MemberOrSingleElement);
                cols.Add(memberOrSingleElementNo.ToString());
                cols.Add(data.SectionID);
                cols.Add(data.MaterialNo.ToString());
                cols.Add(data.CrossSectionCaseNo.ToString());
                cols.Add(data.CalculationCaseNo.ToString());
                cols.Add(data.VerificationAngle.ToString());
                cols.Add(data.B.ToStrUnit());
                cols.Add(data.D.ToStrUnit());
                cols.Add(data.L.ToStrUnit());
                cols.Add(data.ReduceFactor_I.ToStrUnit());
                cols.Add(isConsiderFrequencyReduceRatio);
                cols.Add(data.I.ToStrUnit());
                cols.Add(data.E.ToStrUnit());
                cols.Add(data.QL.ToStrUnit());
                cols.Add(data.QR.ToStrUnit());
                cols.Add(data.W.ToStrUnit());
                // The length check is strict: an L of 6000 mm gets no mark, and 6000.1 mm gets a
                // mark.
                cols.Add(mark_overFrequencyLengthLimit);
                cols.Add(data.T.ToStrUnit());
                // f is 1/T rounded to a whole number away from zero, so T = 0.4 s gives 2.5 and
                // shows 3. A T that Util.CheckZero treats as zero shows "-".
                cols.Add(Hz);
                // The limit is rounded the same way for display only, so 7.5 shows 8.
                cols.Add(Math.Round(data.FrequencyLimitValue, MidpointRounding.AwayFromZero).ToString());
                // The frequency check is inclusive: a 10 Hz limit with T = 0.1 s gives f = 10 and
                // no mark. With T exactly 0.0, 1/T is positive infinity, so no mark is set.
                cols.Add(mark_verificateFrequency);

                resultCsvDatas.Add(cols);
            }
        }
    }
}
