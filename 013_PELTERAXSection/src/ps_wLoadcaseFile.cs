/*
 * Holds per-load-case allowable stress verification output as text lines and parsed rows. Each row
 * names its cross-section and calculation cases, load and allowable stress types, member, element
 * type and section position, then gives N, Qx, Qy, Mx and My.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// [荷重ケース別許容応力度の断面検定出力]部に該当するクラスです。
    /// </summary>
    public class MR_W_loadcaseFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_W_loadcaseData> Datas { get; set; }

        public MR_W_loadcaseFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_W_loadcaseData>();
        }
    }

    /// <summary>
    /// [荷重ケース別許容応力度の断面検定出力]部に該当するクラスです。
    /// </summary>
    public class MR_W_loadcaseData
    {
        public int crossSectionCaseNo { get; set; }
        public int calculationCaseNo { get; set; }
        public LoadCaseType 荷重種別 { get; set; }
        public AllowableStressType 許容応力度種別 { get; set; }
        public int 部材番号 { get; set; }
        public MemberTrussType 要素種別 { get; set; }
        public SectionPositionType 断面位置 { get; set; }
        /// <summary>
        /// The forces use X and Y names rather than the y and z component names used in
        /// MR_loadcaseData.
        /// </summary>
        public double N { get; set; }
        public double Qx { get; set; }
        public double Qy { get; set; }
        public double Mx { get; set; }
        public double My { get; set; }
    }
}
