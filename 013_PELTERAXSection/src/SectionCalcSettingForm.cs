using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.XSection
{
    public partial class SectionCalcSettingForm : Form
    {
        public DatFile DatFile { get; private set; }
        public MR_inputFile MR_inputFile { get; private set; }
        public List<MR_AnalysisCase> MR_AnalysisCaseResult { get; set; }
        public List<MR_AnalysisCase_Wood> MR_AnalysisCaseResult_Wood { get; set; }
        public MR_Control_Wood MR_ControlResult_Wood { get; set; }

        public SectionCalcSettingForm()
        {
            InitializeComponent();
        }

        public void SetFile(MR_inputFile mr_inputFile, DatFile datFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;
            MR_AnalysisCaseResult = mr_inputFile.MR_AnalysisCases;
            MR_AnalysisCaseResult_Wood = mr_inputFile.MR_AnalysisCases_Wood;
            MR_ControlResult_Wood = mr_inputFile.MR_Control_Wood;
        }

        private void SectionCalcSettingForm_Load(object sender, EventArgs e)
        {
            UIUtil.SetDataGridViewComboboxColumn(dataGridView_Case, Common.ANALYSIS_CASE_TYPE_DIC.Values.ToArray(), "AnalysisCaseType", "ケース種別", 70);
            UIUtil.SetDataGridViewComboboxColumn(dataGridView_Case, Common.SNOW_STRESS_ADOPTION_DIC.Values.ToArray(), "SnowStressAdoption", "応力", 60);
            setDataGridView_Case();
            setDataGridView_Control();
        }

        private void setDataGridView_Case()
        {
            dataGridView_Case.Rows.Clear();

            foreach (var mr_case in MR_AnalysisCaseResult)
            {
                // 木質の設定は断面算定ケース番号で対応させる。無い場合は既定値
                var mr_case_wood = MR_AnalysisCaseResult_Wood.Find(x => x.CrossSectionCaseNo == mr_case.CrossSectionCaseNo) ?? new MR_AnalysisCase_Wood();

                dataGridView_Case.Rows.Add(
                    mr_case.CrossSectionCaseNo,
                    mr_case.CalculationCaseNo,
                    Common.ANALYSIS_CASE_TYPE_DIC[mr_case.AnalysisCaseType],
                    Common.SNOW_STRESS_ADOPTION_DIC[mr_case_wood.SnowStressAdoption],
                    mr_case_wood.EnableAllowableStressVerification,
                    mr_case_wood.EnableFlexureVerification,
                    mr_case_wood.EnableFrequencyVerification,
                    mr_case_wood.EnableBurnMarginVerification);
            }
        }

        /// <summary>
        /// 木質の制御値 (項目, 値) の行。考慮する/しないの3行はコンボボックス
        /// </summary>
        private void setDataGridView_Control()
        {
            dataGridView_Control.Rows.Clear();

            var mr_control_wood = MR_ControlResult_Wood;
            var values = new object[]
            {
                mr_control_wood.OutputTopSectionElem,
                mr_control_wood.BurnMarginX,
                mr_control_wood.BurnMarginY,
                Common.IS_CONSIDER_DIC[mr_control_wood.IsConsiderFlexureReduceRatio == 1],
                Common.IS_CONSIDER_DIC[mr_control_wood.IsConsiderFrequencyReduceRatio == 1],
                mr_control_wood.FlexureReduceLimitValue,
                mr_control_wood.FlexureLimitRatio_Floor_Long,
                mr_control_wood.FlexureLimitRatio_Floor_SnowShort,
                mr_control_wood.FlexureLimitRatio_Floor_SnowLong,
                mr_control_wood.FlexureLimitRatio_Roof_Long,
                mr_control_wood.FlexureLimitRatio_Roof_SnowShort,
                mr_control_wood.FlexureLimitRatio_Roof_SnowLong,
                Common.IS_CONSIDER_DIC[mr_control_wood.IsConsiderLateralBuckling == 1],
                mr_control_wood.FlexureEnlargeNomalFactor,
                mr_control_wood.FlexureEnlargeSnowFactor,
                mr_control_wood.FrequencyLimitValue,
            };

            for (int i = 0; i < values.Length; i++)
            {
                var row = dataGridView_Control.Rows[dataGridView_Control.Rows.Add(CONTROL_HEADERS[i])];
                if (values[i] is string)
                {
                    var cell = new DataGridViewComboBoxCell();
                    UIUtil.SetDataGridViewComboboxCell(cell, Common.IS_CONSIDER_DIC.Values.ToArray());
                    row.Cells[1] = cell;
                }
                row.Cells[1].Value = values[i];
            }
        }

        private static readonly string[] CONTROL_HEADERS = new string[]
        {
            "出力する上位断面数(0:全て)",
            "燃えしろX(mm)",
            "燃えしろY(mm)",
            "たわみ 断面欠損の考慮",
            "振動 断面欠損の考慮",
            "たわみ 断面欠損の限界値",
            "たわみ制限 床 長期 (1/n)",
            "たわみ制限 床 積雪時短期 (1/n)",
            "たわみ制限 床 積雪時長期 (1/n)",
            "たわみ制限 屋根 長期 (1/n)",
            "たわみ制限 屋根 積雪時短期 (1/n)",
            "たわみ制限 屋根 積雪時長期 (1/n)",
            "横座屈の考慮",
            "たわみ増大係数 常時",
            "たわみ増大係数 積雪",
            "振動 固有振動数の限界値(Hz)",
        };

        private void OKbutton_Click(object sender, EventArgs e)
        {
            string message;
            var tmpMR_AnalysisCases = new List<MR_AnalysisCase>();
            var tmpMR_AnalysisCases_Wood = new List<MR_AnalysisCase_Wood>();
            var tmpMR_Control_Wood = new MR_Control_Wood();
            if (!checkValidData(tmpMR_AnalysisCases, tmpMR_AnalysisCases_Wood, tmpMR_Control_Wood, out message))
            {
                UIUtil.ShowMessageBox(message);
            }
            else
            {
                MR_AnalysisCaseResult = tmpMR_AnalysisCases;
                MR_AnalysisCaseResult_Wood = tmpMR_AnalysisCases_Wood;
                MR_ControlResult_Wood = tmpMR_Control_Wood;
                // OKボタンにDialogResultは持たせず、正しい場合だけ閉じる
                DialogResult = DialogResult.OK;
            }
        }

        private bool checkValidData(List<MR_AnalysisCase> tmpMR_AnalysisCases, List<MR_AnalysisCase_Wood> tmpMR_AnalysisCases_Wood, MR_Control_Wood tmpMR_Control_Wood, out string message)
        {
            var strBld = new StringBuilder();
            for (int didx = 0; didx < dataGridView_Case.Rows.Count; didx++)
            {
                DataGridViewRow row = dataGridView_Case.Rows[didx];
                if (row.IsNewRow == true)
                {
                    break;
                }

                int columnNo = 0;
                try
                {
                    //断面算定ケース番号
                    var crossSectionCaseNo = int.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());
                    if (tmpMR_AnalysisCases.Any(x => x.CrossSectionCaseNo == crossSectionCaseNo))
                    {
                        strBld.AppendFormat("断面算定ケース番号が重複しています。 {0}行目" + Common.NEW_LINE, didx + 1);
                        continue;
                    }

                    //計算ケース番号(.datのCALCULATION-CASE)
                    columnNo++;
                    var calculationCaseNo = int.Parse(row.Cells[columnNo].Value.ToStrOrEmpty());
                    if (!DatFile.CalculationCases.Any(x => x.No == calculationCaseNo))
                    {
                        strBld.AppendFormat("計算ケース {0} は{1}の CALCULATION-CASE にありません。 {2}行目" + Common.NEW_LINE, calculationCaseNo, Common.DAT_FILE_EXP, didx + 1);
                        continue;
                    }

                    //ケース種別 (未選択はFirstが例外)
                    columnNo++;
                    var analysisCaseType = Common.ANALYSIS_CASE_TYPE_DIC.First(x => x.Value == row.Cells[columnNo].Value.ToStrOrEmpty()).Key;

                    //常時/積雪
                    columnNo++;
                    var snowStressAdoption = Common.SNOW_STRESS_ADOPTION_DIC.First(x => x.Value == row.Cells[columnNo].Value.ToStrOrEmpty()).Key;

                    tmpMR_AnalysisCases.Add(new MR_AnalysisCase
                    {
                        CrossSectionCaseNo = crossSectionCaseNo,
                        CalculationCaseNo = calculationCaseNo,
                        AnalysisCaseType = analysisCaseType,
                    });
                    tmpMR_AnalysisCases_Wood.Add(new MR_AnalysisCase_Wood
                    {
                        CrossSectionCaseNo = crossSectionCaseNo,
                        SnowStressAdoption = snowStressAdoption,
                        EnableAllowableStressVerification = row.Cells[4].Value as bool? ?? false,
                        EnableFlexureVerification = row.Cells[5].Value as bool? ?? false,
                        EnableFrequencyVerification = row.Cells[6].Value as bool? ?? false,
                        EnableBurnMarginVerification = row.Cells[7].Value as bool? ?? false,
                    });
                }
                catch
                {
                    strBld.AppendFormat("データの入力に誤りがあります。 {0}行目, {1}: {2}" + Common.NEW_LINE, didx + 1, dataGridView_Case.Columns[columnNo].HeaderText, row.Cells[columnNo].Value);
                }
            }

            //木質の制御値
            int controlIdx = 0;
            try
            {
                tmpMR_Control_Wood.OutputTopSectionElem = getControlInt(controlIdx, strBld);
                tmpMR_Control_Wood.BurnMarginX = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.BurnMarginY = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.IsConsiderFlexureReduceRatio = getControlFlag(++controlIdx);
                tmpMR_Control_Wood.IsConsiderFrequencyReduceRatio = getControlFlag(++controlIdx);
                tmpMR_Control_Wood.FlexureReduceLimitValue = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureLimitRatio_Floor_Long = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureLimitRatio_Floor_SnowShort = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureLimitRatio_Floor_SnowLong = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureLimitRatio_Roof_Long = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureLimitRatio_Roof_SnowShort = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureLimitRatio_Roof_SnowLong = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.IsConsiderLateralBuckling = getControlFlag(++controlIdx);
                tmpMR_Control_Wood.FlexureEnlargeNomalFactor = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FlexureEnlargeSnowFactor = getControlDouble(++controlIdx, strBld);
                tmpMR_Control_Wood.FrequencyLimitValue = getControlDouble(++controlIdx, strBld);
            }
            catch
            {
                strBld.AppendFormat("データの入力に誤りがあります。 {0}: {1}" + Common.NEW_LINE, CONTROL_HEADERS[controlIdx], dataGridView_Control.Rows[controlIdx].Cells[1].Value);
            }

            message = strBld.ToString();
            return string.IsNullOrEmpty(message);
        }

        private int getControlInt(int idx, StringBuilder strBld)
        {
            var val = int.Parse(dataGridView_Control.Rows[idx].Cells[1].Value.ToStrOrEmpty());
            if (!UIUtil.CheckPlusInt(val, strBld, CONTROL_HEADERS[idx]))
            {
                strBld.AppendLine();
            }
            return val;
        }

        private double getControlDouble(int idx, StringBuilder strBld)
        {
            var val = double.Parse(dataGridView_Control.Rows[idx].Cells[1].Value.ToStrOrEmpty());
            UIUtil.CheckPlusDouble(val, strBld, CONTROL_HEADERS[idx]);
            return val;
        }

        private int getControlFlag(int idx)
        {
            return Common.IS_CONSIDER_DIC.First(x => x.Value == dataGridView_Control.Rows[idx].Cells[1].Value.ToStrOrEmpty()).Key ? 1 : 0;
        }

        /// <summary>
        /// MR-CONTROLの計算ケース(長期, 短期X+, X-, Y+, Y-)のチェック
        /// </summary>
        public static void CheckMR_Control(DatFile datFile, MR_Control mr_control, StringBuilder sb)
        {
            // 0 は未設定(Util.setAnalysisCaseTypeと同じ)
            var cases = new List<int?> { mr_control.Case1, mr_control.Case2, mr_control.Case3, mr_control.Case4, mr_control.Case5 }
                .Select(x => x == 0 ? null : x).ToList();
            if (!cases[0].HasValue)
            {
                sb.AppendLine("MR-CONTROL 長期の計算ケースが設定されていません。");
            }
            else if (!Util.CheckFillData(cases))
            {
                sb.AppendLine("MR-CONTROL 計算ケースは前から詰めて設定して下さい。");
            }
            foreach (var caseNo in cases.Where(x => x.HasValue))
            {
                if (!datFile.CalculationCases.Any(x => x.No == caseNo.Value))
                {
                    sb.AppendFormat("MR-CONTROL 計算ケース {0} は{1}の CALCULATION-CASE にありません。" + Common.NEW_LINE, caseNo.Value, Common.DAT_FILE_EXP);
                }
            }
        }
    }
}
