
/*
 * Plain data holder that pairs a member's classification, member number, and default and assigned
 * section IDs with three maximum values. The constructor sets everything, and afterwards only the
 * three maxima can change.
 */
namespace PELTERA.XSection
{
    class SectionMaxData
    {
        public CrossSectionElementType 部材種別 { get; private set; }
        public MemberTrussType 要素種別 { get; private set; }
        public int 部材番号 { get; private set; }
        public string デフォルト断面ID { get; private set; }
        public string 断面ID { get; private set; }

        /// <summary>
        /// Unlike the identifying properties above, these have public setters, so any code holding
        /// the object can overwrite the maxima.
        /// </summary>
        public double RmMax { get; set; }
        public double RsMax { get; set; }
        public double RMRSMax { get; set; }

        public SectionMaxData(CrossSectionElementType 部材種別
            , MemberTrussType 要素種別
            , int 部材番号
            , string デフォルト断面ID
            , string 断面ID
            , double rmMax
            , double rsMax
            , double rmRsMax)
        {
            this.部材種別 = 部材種別;
            this.要素種別 = 要素種別;
            this.部材番号 = 部材番号;
            this.デフォルト断面ID = デフォルト断面ID;
            this.断面ID = 断面ID;
            RmMax = rmMax;
            RsMax = rsMax;
            RMRSMax = rmRsMax;
        }


    }
}
