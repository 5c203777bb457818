/*
 * Holds the settings for a section calculation: an analysis case set with up to five case numbers,
 * the calculation type, and many numeric options. Nullable members can stay unset, while the plain
 * int and double ones read as zero until set. The constructor picks the check (検定) calculation
 * type and sets Prop29 to 2; every other member keeps its type's default.
 */
using System;

namespace PELTERA.XSection
{
    public class StanModel_M_Control
    {
        public AnalysisCaseSetType AnalysisCaseSetType { get; set; }
        public Int32 Case1 { get; set; }
        /// <summary>
        /// Case1 always holds a number (zero when never set); Case2 to Case5 are nullable, so null
        /// marks a case that is not used.
        /// </summary>
        public Int32? Case2 { get; set; }
        public Int32? Case3 { get; set; }
        public Int32? Case4 { get; set; }
        public Int32? Case5 { get; set; }
        public CalcType CalcType { get; set; }
        public Int32 Prop8 { get; set; }
        public Int32 Prop9 { get; set; }
        public Int32 Prop10 { get; set; }
        public Int32 Prop11 { get; set; }
        public Int32 Prop12 { get; set; }
        public Double Prop13 { get; set; }
        public Double Prop14 { get; set; }
        public Double? Prop15 { get; set; }
        public Int32? Prop16 { get; set; }
        public Int32 Prop17 { get; set; }
        public Double Prop18 { get; set; }
        public Double Prop19 { get; set; }
        public Double Prop20 { get; set; }
        public Double Prop21 { get; set; }
        public Double? Prop22 { get; set; }
        public Int32 Prop23 { get; set; }
        public Int32 Prop24 { get; set; }
        public Int32 Prop25 { get; set; }
        public Int32 Prop26 { get; set; }
        public Int32? Prop27 { get; set; }
        public Double Prop28 { get; set; }
        public Int32 Prop29 { get; set; }
        /// <summary>
        /// Maximum lateral bracing interval, which stays null when no limit is given.
        /// </summary>
        public Double? 横補剛間隔の最大 { get; set; }
        public Int32? Prop31 { get; set; }
        public Int32 Prop32 { get; set; }
        public Int32 Prop33 { get; set; }
        public Int32 Prop34 { get; set; }
        public Int32 Prop35 { get; set; }
        public Int32? Prop36 { get; set; }
        public Double Prop37 { get; set; }
        public Double Prop38 { get; set; }
        public Double Prop39 { get; set; }

        public StanModel_M_Control()
        {
            CalcType = CalcType.検定;
            Prop29 = 2;
        }
    }
}
