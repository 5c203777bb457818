/*
 * Holds the flexure calculation data as text lines and parsed rows. Each row gives a member,
 * section, material, direction, B and D, I, L, E and site, and whether the member belongs to an
 * integrated section.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// [曲げ変形断面算定用データの出力]部に該当するクラスです。
    /// </summary>
    public class MR_W_property_flexureFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_property_flexureData> Datas { get; set; }

        public MR_W_property_flexureFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_property_flexureData>();
        }
    }

    /// <summary>
    /// [曲げ変形断面算定用データの出力]部に該当するクラスです。
    /// </summary>
    public class MR_property_flexureData
    {
        public int MemberNo { get; set; }
        public string SectionName { get; set; }
        public int MaterialNo { get; set; }
        public VerificationAngleType VerificationAngle { get; set; }
        public IsRewriteProportionType IsRewriteProportion { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        public double ReduceFactor_I { get; set; }
        /// <summary>
        /// This is a bool, whereas the same-named setting in MR_Control_Wood is an int.
        /// </summary>
        public bool IsConsiderFlexureReduceRatio { get; set; }
        public double I { get; set; }
        public double L { get; set; }
        public double E { get; set; }
        public SiteType Site { get; set; }
        /// <summary>
        /// SingleElementNumber and ReferenceSettingNum are nullable, like MR_SingleElement's
        /// reference number, so rows outside an integrated section can leave them null.
        /// </summary>
        public bool IsSingleElement { get; set; }
        public int? SingleElementNumber { get; set; }
        public int? ReferenceSettingNum { get; set; }
    }
}
