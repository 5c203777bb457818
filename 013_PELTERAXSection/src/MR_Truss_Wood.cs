namespace PELTERA.XSection
{
    /// <summary>
    /// [荷重時断面検定用応力度等の計算_木造]部のトラスに該当するクラスです。
    /// </summary>
    public class MR_Truss_Wood : IMember_Truss_Wood
    {
        public int TrussNumber { get; set; }
        public double SystemFactor { get; set; }
        public double MoistureContentEffectFactor { get; set; }
        public double ReduceFactor_A { get; set; }
        public double BurnMargin_X { get; set; }
        public double BurnMargin_Y { get; set; }
        public double BucklingLengthMagnification_X { get; set; }
        public double BucklingLengthMagnification_Y { get; set; }

        public MR_Truss_Wood()
        {
            // Only the magnifications default to 1.0; the other values stay 0.0.
            BucklingLengthMagnification_X = 1.0;
            BucklingLengthMagnification_Y = 1.0;
        }
    }
}
