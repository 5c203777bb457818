
/*
 * Holds one cross-section calculation condition row, pairing a cross-section case number with a
 * calculation case number and an analysis case type.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [断面算定条件]行に該当するクラスです。
    /// </summary>
    public class MR_AnalysisCase
    {
        public int CrossSectionCaseNo { get; set; }
        public int CalculationCaseNo { get; set; }
        public AnalysisCaseType AnalysisCaseType { get; set; }

        public MR_AnalysisCase()
        {
        }
    }
}
