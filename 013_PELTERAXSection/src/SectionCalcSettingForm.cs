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

        private bool IsValidDatas { get; set; }

        public SectionCalcSettingForm()
        {
            InitializeComponent();
            IsValidDatas = true;
        }

        public void SetFile(MR_inputFile mr_inputFile, DatFile datFile)
        {
            DatFile = datFile;
            MR_inputFile = mr_inputFile;
            MR_AnalysisCaseResult = mr_inputFile.MR_AnalysisCases;
            MR_AnalysisCaseResult_Wood = mr_inputFile.MR_AnalysisCases_Wood;
            MR_ControlResult_Wood = mr_inputFile.MR_Control_Wood;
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
