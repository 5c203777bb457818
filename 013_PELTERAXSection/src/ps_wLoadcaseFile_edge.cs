/*
 * Holds member-end allowable stress verification output as text lines and parsed rows. Each row
 * gives the cases, load and stress types and member, the shears and moments at the i and j ends,
 * and the flexure and frequency limit values.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// [荷重ケース別許容応力度　材端用の断面検定出力]部に該当するクラスです。
    /// </summary>
    public class MR_W_loadcase_edgeFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_W_loadcase_edgeData> Datas { get; set; }

        public MR_W_loadcase_edgeFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_W_loadcase_edgeData>();
        }
    }

    /// <summary>
    /// [荷重ケース別許容応力度　材端用の断面検定出力]部に該当するクラスです。
    /// </summary>
    public class MR_W_loadcase_edgeData
    {
        public int crossSectionCaseNo { get; set; }
        public int calculationCaseNo { get; set; }
        public LoadCaseType 荷重種別 { get; set; }
        public AllowableStressType 許容応力度種別 { get; set; }
        public int 部材番号 { get; set; }
        public double Qxi { get; set; }
        public double Qyi { get; set; }
        public double Mxi { get; set; }
        public double Myi { get; set; }
        public double Qxj { get; set; }
        public double Qyj { get; set; }
        public double Mxj { get; set; }
        public double Myj { get; set; }
        /// <summary>
        /// The four flexure values are nullable and stay null unless set, while FrequencyLimitValue
        /// and GravityAcc are plain doubles. Each row holds one floor ratio and one roof ratio,
        /// where MR_Control_Wood keeps three of each.
        /// </summary>
        public double? FlexureReduceLimitValue { get; set; }
        public double? FlexureLimitRatio_Floor { get; set; }
        public double? FlexureLimitRatio_Roof { get; set; }
        public double? FlexureEnlargeFactor { get; set; }
        public double FrequencyLimitValue { get; set; }
        public double GravityAcc { get; set; }
    }
}
