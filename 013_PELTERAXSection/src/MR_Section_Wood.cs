
/*
 * Holds one wood section row with its B and D size, adjustment and reduction factors, burn margins
 * and site type. The parameterless constructor presets the defaults, and the second constructor
 * overrides only the burn margins.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [断面諸元_木造]行に該当するクラスです。
    /// </summary>
    public class MR_Section_Wood
    {
        public string 断面記号 { get; set; }
        public CrossSectionElementType 部材種別 { get; set; }
        public IsRewriteProportionType IsRewriteProportion { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        public double ScaleEffectFactor { get; set; }
        public double SystemFactor { get; set; }
        public double MoistureContentEffectFactor { get; set; }
        public double ReduceFactor_A { get; set; }
        public double ReduceFactor_I { get; set; }
        public double ReduceFactor_Z { get; set; }
        public double BurnMargin_X { get; set; }
        public double BurnMargin_Y { get; set; }
        public SiteType Site { get; set; }

        public MR_Section_Wood()
        {
            // ScaleEffectFactor starts at 0.0, the system and moisture factors at 1.0, and the
            // three reduction factors at 0.90.
            this.ScaleEffectFactor = 0.0;
            this.SystemFactor = 1.0;
            this.MoistureContentEffectFactor = 1.0;
            this.ReduceFactor_A = 0.90;
            this.ReduceFactor_I = 0.90;
            this.ReduceFactor_Z = 0.90;
            this.BurnMargin_X = 90.0;
            this.BurnMargin_Y = 90.0;
            this.Site = SiteType.Floor;
        }

        /// <summary>
        /// Chaining to this() applies every default first, so only BurnMargin_X and BurnMargin_Y
        /// differ, taken from the control values passed in.
        /// </summary>
        public MR_Section_Wood(
            double mr_control_wood_burn_margin_x,
            double mr_control_wood_burn_margin_y) : this()
        {
            BurnMargin_X = mr_control_wood_burn_margin_x;
            BurnMargin_Y = mr_control_wood_burn_margin_y;
        }
    }
}
