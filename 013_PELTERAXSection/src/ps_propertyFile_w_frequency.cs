using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// [フローリング床用断面性能換算データの出力]部に該当するクラスです。
    /// </summary>
    public class MR_W_property_frequencyFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_property_frequencyData> Datas { get; set; }

        public MR_W_property_frequencyFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_property_frequencyData>();
        }
    }

    /// <summary>
    /// [フローリング床用断面性能換算データの出力]部に該当するクラスです。
    /// </summary>
    public class MR_property_frequencyData
    {
        public int 部材番号 { get; set; }
        public CrossSectionElementType 部材種別 { get; set; }
        public MemberTrussType 要素種別 { get; set; }
        public string 断面記号 { get; set; }
        public int 材料番号 { get; set; }
        public VerificationAngleType 検定方向 { get; set; }
        public IsRewriteProportionType IsRewriteProportion { get; set; }
        /// <summary>
        /// A bool per row, while MR_Control_Wood keeps IsConsiderFrequencyReduceRatio as an int.
        /// </summary>
        public bool IsConsiderFrequencyRatio { get; set; }
        public bool IsSingleElement { get; set; }
        /// <summary>
        /// Like their counterparts in the flexure rows, these are nullable and stay null unless
        /// set.
        /// </summary>
        public int? SingleElementNumber { get; set; }
        public int? ReferenceSettingNum { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        public double E { get; set; }
        public double I { get; set; }
        public double L { get; set; }
        public double ReduceFactor_I { get; set; }
    }
}
