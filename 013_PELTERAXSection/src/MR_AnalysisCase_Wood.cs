
/*
 * Holds the wood-specific settings for one cross-section case: how snow stress is adopted and
 * which verifications are switched on.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [断面算定条件_木造]行に該当するクラスです。
    /// </summary>
    public class MR_AnalysisCase_Wood
    {
        public int CrossSectionCaseNo { get; set; }
        public SnowStressAdoption SnowStressAdoption { get; set; }
        public bool EnableAllowableStressVerification { get; set; }
        public bool EnableFlexureVerification { get; set; }
        public bool EnableFrequencyVerification { get; set; }
        public bool EnableBurnMarginVerification { get; set; }

        public MR_AnalysisCase_Wood()
        {
            // Allowable stress verification is on by default, while the flexure, frequency and
            // burn margin checks stay false until set.
            EnableAllowableStressVerification = true;
        }
    }
}
