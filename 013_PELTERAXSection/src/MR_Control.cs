
/*
 * Holds the control-condition block as a flat set of properties: the analysis cases to combine,
 * the calculation type, the end stress positions to adopt for long-term and horizontal loads, and
 * separate steel beam and column options for bolt holes, web loss, web bending strength, bracing
 * and buckling length. It has no constructor, so every value starts at its language default until
 * something fills it in.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [制御条件]部に該当するクラスです。
    /// </summary>
    public class MR_Control
    {
        public AnalysisCaseSetType AnalysisCaseSetType { get; set; }
        /// <summary>
        /// Case1 is a plain int defaulting to 0, while Case2 to Case5 are nullable and stay null
        /// when not assigned.
        /// </summary>
        public int Case1 { get; set; }
        public int? Case2 { get; set; }
        public int? Case3 { get; set; }
        public int? Case4 { get; set; }
        public int? Case5 { get; set; }
        public CalcType CalcType { get; set; }
        public EdgeStressType 長期荷重時端部応力採用位置 { get; set; }
        public EdgeStressType 水平荷重時端部応力採用位置 { get; set; }
        public int OutputTopSectionElem { get; set; }
        public int Prop11 { get; set; }
        public int Prop12 { get; set; }
        public double Prop13 { get; set; }
        public double Prop14 { get; set; }
        public double? Prop15 { get; set; }
        public int? Prop16 { get; set; }
        public int Prop17 { get; set; }
        public double Prop18 { get; set; }
        public double Prop19 { get; set; }
        public double Prop20 { get; set; }
        public double Prop21 { get; set; }
        public double? Prop22 { get; set; }
        public STANEnableType S梁_ウェブ曲げ耐力の考慮 { get; set; }
        public int Prop24 { get; set; }
        public STANEnableType S梁_ボルト穴欠損考慮 { get; set; }
        public STANEnableType S梁_ウェブ欠損考慮 { get; set; }
        /// <summary>
        /// Bolt diameter, maximum bracing spacing and the flange widths for bolt-count checks are
        /// nullable, so null stays distinct from a zero value.
        /// </summary>
        public int? S梁_ボルト径 { get; set; }
        public double S梁_ウェブ低減率 { get; set; }
        public TransverseStiffenerType S梁_横補剛種別 { get; set; }
        public double? S梁_横補剛間隔の最大 { get; set; }
        public int? Prop31 { get; set; }
        public STANEnableType S柱_ウェブ曲げ耐力の考慮 { get; set; }
        public int Prop33 { get; set; }
        public STANEnableType S柱_ボルト穴欠損考慮 { get; set; }
        public STANEnableType S柱_ウェブ欠損考慮 { get; set; }
        public int? S柱_ボルト径 { get; set; }
        public double S柱_ウェブ低減率 { get; set; }
        public double S柱_X軸回り用座屈長倍率 { get; set; }
        public double S柱_Y軸回り用座屈長倍率 { get; set; }
        public double? S梁_ボルト本数判定用フランジ幅 { get; set; }
        public double? S柱_ボルト本数判定用フランジ幅 { get; set; }
    }
}
