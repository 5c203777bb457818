
/*
 * Holds per-member wood verification inputs: adjustment and reduction factors, burn margins,
 * buckling length magnifications, lateral buckling lengths with their factors, and the site type,
 * exposed through IMember_Truss_Wood.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [荷重時断面検定用応力度等の計算_木造]部の部材要素に該当するクラスです。
    /// </summary>
    public class MR_Member_Wood : IMember_Truss_Wood
    {
        public int MemberNumber { get; set; }
        public double ScaleEffectFactor { get; set; }
        public double SystemFactor { get; set; }
        public double MoistureContentEffectFactor { get; set; }
        public double ReduceFactor_A { get; set; }
        public double ReduceFactor_I { get; set; }
        public double ReduceFactor_Z { get; set; }
        public double BurnMargin_X { get; set; }
        public double BurnMargin_Y { get; set; }
        public double BucklingLengthMagnification_X { get; set; }
        public double BucklingLengthMagnification_Y { get; set; }
        public double LateralBucklingLength_X { get; set; }
        public double LateralBucklingLength_Y { get; set; }
        public double ValidLateralBucklingLengthFactor_X { get; set; }
        public double ValidLateralBucklingLengthFactor_Y { get; set; }
        public SiteType Site { get; set; }

        public MR_Member_Wood()
        {
            // Only the buckling values get defaults here; the scale, system, moisture and
            // reduction factors and the burn margins stay 0.0 until assigned, unlike
            // MR_Section_Wood, which presets them.
            BucklingLengthMagnification_X = 1.0;
            BucklingLengthMagnification_Y = 1.0;
            LateralBucklingLength_X = 0.0;
            LateralBucklingLength_Y = 0.0;
            ValidLateralBucklingLengthFactor_X = 1.9;
            ValidLateralBucklingLengthFactor_Y = 1.9;
        }
    }
}
