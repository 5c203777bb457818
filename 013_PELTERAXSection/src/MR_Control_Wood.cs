/*
 * Holds the wood control conditions: burn margins in X and Y, flexure and frequency switches,
 * deflection limit ratios for floor and roof under long-term and snow loads, and enlargement
 * factors, with the constructor supplying the defaults.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [制御条件]部の木造に該当するクラスです。
    /// </summary>
    public class MR_Control_Wood
    {
        public int OutputTopSectionElem { get; set; }
        public double BurnMarginX { get; set; }
        public double BurnMarginY { get; set; }
        /// <summary>
        /// These switches, and IsConsiderLateralBuckling, are ints rather than bools, and the
        /// constructor leaves them at 0.
        /// </summary>
        public int IsConsiderFlexureReduceRatio { get; set; }
        public int IsConsiderFrequencyReduceRatio { get; set; }
        public double FlexureReduceLimitValue { get; set; }
        public double FlexureLimitRatio_Floor_Long { get; set; }
        public double FlexureLimitRatio_Floor_SnowShort { get; set; }
        public double FlexureLimitRatio_Floor_SnowLong { get; set; }
        public double FlexureLimitRatio_Roof_Long { get; set; }
        public double FlexureLimitRatio_Roof_SnowShort { get; set; }
        public double FlexureLimitRatio_Roof_SnowLong { get; set; }
        public int IsConsiderLateralBuckling { get; set; }
        public double FlexureEnlargeNomalFactor { get; set; }
        public double FlexureEnlargeSnowFactor { get; set; }
        public double FrequencyLimitValue { get; set; }

        public MR_Control_Wood()
        {
            // The 90 burn margins match the defaults in MR_Section_Wood, and all six flexure limit
            // ratios start equal at 300.0, so floor and roof behave alike until changed.
            BurnMarginX = 90;
            BurnMarginY = 90;
            FlexureReduceLimitValue = 20.0;
            FlexureLimitRatio_Floor_Long = 300.0;
            FlexureLimitRatio_Floor_SnowShort = 300.0;
            FlexureLimitRatio_Floor_SnowLong = 300.0;
            FlexureLimitRatio_Roof_Long = 300.0;
            FlexureLimitRatio_Roof_SnowShort = 300.0;
            FlexureLimitRatio_Roof_SnowLong = 300.0;
            FlexureEnlargeNomalFactor = 2.0;
            FlexureEnlargeSnowFactor = 1.0;
            FrequencyLimitValue = 8.0;
        }
    }
}
