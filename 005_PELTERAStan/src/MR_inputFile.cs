using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.Stan
{
    public class MR_inputFile
    {
        /// <summary>
        /// Each member's integer value is the index of its keyword in COMMAND_TYPE_STR, with NOSET
        /// at 0, so members must be added or reordered in step with that array.
        /// </summary>
        public enum CommandType
        {
            NOSET,
            Version,
            MR_Control,
            MR_SingleElement,
            MR_AnalysisCase,
            MR_AnalysisCase_Wood,
            MR_Control_Wood,
            MR_Section_Wood,
            MR_Material_Wood,

        }

        /// <summary>
        /// Keyword text per CommandType, read by GetStr through (int)type; entry count and order
        /// must match the enum, nine each at present.
        /// </summary>
        public static readonly string[] COMMAND_TYPE_STR = new string[]
        {
            "NOSET",
            "VERSION",
            "MR-CONTROL",
            "MR-SINGLEELEMENT",
            "MR-ANALYSISCASE",
            "MR-ANALYSISCASE-WOOD",
            "MR-CONTROL-WOOD",
            "MR-SECTION-WOOD",
            "MR-MATERIAL-WOOD",
        };

        public List<string> FileLines { get; set; }
        public MR_VersionNo MR_VersionNo { get; set; }
        public MR_Control MR_Control { get; set; }

        public List<MR_SingleElement> MR_SingleElements { get; set; }
        public List<MR_AnalysisCase> MR_AnalysisCase { get; set; }
        public List<MR_AnalysisCase_Wood> MR_AnalysisCase_Wood { get; set; }
        public MR_Control_Wood MR_Control_Wood { get; set; }
        public List<MR_Section_Wood> MR_Section_Wood { get; set; }
        public List<MR_Material_Wood> MR_Material_Wood { get; set; }

        /// <summary>
        /// Creates every list and single-record property up front, so callers can add entries or
        /// set fields without null checks; a file that lacks a command leaves its property empty or
        /// at default values rather than null.
        /// </summary>
        public MR_inputFile()
        {
            MR_VersionNo = new MR_VersionNo();
            FileLines = new List<string>();
            MR_Control = new MR_Control();
            MR_SingleElements = new List<MR_SingleElement>();
            MR_AnalysisCase = new List<MR_AnalysisCase>();
            MR_AnalysisCase_Wood = new List<MR_AnalysisCase_Wood>();
            MR_Control_Wood = new MR_Control_Wood();
            MR_Section_Wood = new List<MR_Section_Wood>();
            MR_Material_Wood = new List<MR_Material_Wood>();
        }
    }



    static class MR_inputFileExt
    {
        /// <summary>
        /// Looks up the keyword by casting the enum to its index; a value outside the defined
        /// members throws IndexOutOfRangeException. Example: MR_Control_Wood is 6, giving
        /// "MR-CONTROL-WOOD".
        /// </summary>
        public static string GetStr(this MR_inputFile.CommandType type)
        {
            return MR_inputFile.COMMAND_TYPE_STR[(int)type];
        }
    }

    public class MR_AnalysisCase
    {
        public int CrossSecrionCalcNumber { get; set; }
        public int AnalysisCaseNumber { get; set; }
        public AnalysisCaseType AnalysisCaseType { get; set; }

        public MR_AnalysisCase()
        {
        }
    }

    public class MR_AnalysisCase_Wood
    {
        public int CrossSectionCalcNumber { get; set; }
        public SnowStressAdoption SnowStressAdoption { get; set; }

        public MR_AnalysisCase_Wood()
        {
        }
    }

    public class MR_Control_Wood
    {
        public BurnMarginCase BurnMarginCase { get; set; }
        public double LossRatio { get; set; }

        public MR_Control_Wood()
        {
        }
    }

    public class MR_Section_Wood
    {
        public string 断面記号 { get; set; }
        public CrossSectionElementType 部材種別 { get; set; }
        public IsRewriteProportion IsRewriteProportion { get; set; }
        public double B { get; set; }
        public double D { get; set; }
        public double LossRatio { get; set; }
        public double BurnMargin { get; set; }

        public MR_Section_Wood()
        {
        }
    }

    public class MR_Material_Wood
    {
        public int 材料番号 { get; set; }
        public double Fc { get; set; }
        public double Ft { get; set; }
        public double Fb { get; set; }
        public double Fs { get; set; }

        public MR_Material_Wood()
        {
        }
    }

    public class MR_Control
    {
        public AnalysisCaseSetType AnalysisCaseSetType { get; set; }
        /// <summary>
        /// Case1 is a plain int while Case2 to Case5 are nullable, so an absent later case stays
        /// null and can be told apart from a case number of zero.
        /// </summary>
        public int Case1 { get; set; }
        public int? Case2 { get; set; }
        public int? Case3 { get; set; }
        public int? Case4 { get; set; }
        public int? Case5 { get; set; }
        public CalcType CalcType { get; set; }

        //断面位置採用 長期
        public EdgeStressType 長期荷重時端部応力採用位置 { get; set; }

        //断面位置採用 短期X・Y
        public EdgeStressType 水平荷重時端部応力採用位置 { get; set; }

        public int Prop10 { get; set; }
        public int Prop11 { get; set; } //[梁],降伏比による許容応力度増大率　許容曲げ上限値割増の最大値
        public int Prop12 { get; set; } //[梁],降伏比による許容応力度増大率　許容曲げ下限値割増の開始塑性率
        public double Prop13 { get; set; } //[梁],降伏比による許容応力度増大率　許容曲げ下限値割増の最大値

        //〇[梁],許容応力度　長期　低減係数  
        public double Prop14 { get; set; }

        //許容応力度　長期　低減係数b(e)
        public double? Prop15 { get; set; }

        public int? Prop16 { get; set; } //[梁],許容応力度　長期　項数

        //〇[梁]、ウェブ曲げ耐力の考慮
        public int Prop17 { get; set; }

        public double Prop18 { get; set; } //[梁],ウェブせい比の範囲

        public double Prop19 { get; set; } //[梁],ウェブ断面積比上限

        public double Prop20 { get; set; } //[梁],ウェブ断面積比下限
        public double Prop21 { get; set; } //[梁],ウェブ低減率上限
        public double? Prop22 { get; set; } //[梁],補剛区間が異なる場合のlb

        public STANEnableType S梁_ウェブ曲げ耐力の考慮 { get; set; }

        //ボルト孔においてウェブ負担軸力が生じる場合に断面性能として使用する面積をウェブ面積と2フランジの grossの和から正味断面積との和に変更する
        public int Prop24 { get; set; }

        //〇[梁],(予備)
        //壁等において,ボルト孔の位置を不明とし，設計者 の判断によりウェブにボルト孔が無いものとして負担軸力を決 定するときは1,ウェブにボルト孔があるものとして負担軸 力を決定するときは2を使用
        public STANEnableType S梁_ボルト穴欠損考慮 { get; set; }

        //S梁/ウェブの低減率の使用判断区分: 0 使わない、 1 WKの規定による低減率を使用(一般用)、 2 WKの規定による低減率を使用(壁等用)
        public STANEnableType S梁_ウェブ欠損考慮 { get; set; }

        public int? S梁_ボルト径 { get; set; }

        public double S梁_ウェブ低減率 { get; set; }

        public TransverseStiffenerType S梁_横補剛種別 { get; set; }

        public double? S梁_横補剛間隔の最大 { get; set; }

        public int? Prop31 { get; set; } //[柱],「２本の同じ形鋼」から成る圧縮材の座屈長さ 小さい方に当てはめる低減係数η

        public STANEnableType S柱_ウェブ曲げ耐力の考慮 { get; set; }

        public int Prop33 { get; set; } //[柱],鉄骨 柱脚　脚部クラック幅(0.2)以下とする場合:1, それ以外:0

        //○[柱],ボルト孔においてウェブ負担軸力が生じる場合に断面性能として使用する面積をウェブ面積と2フランジの grossの和から正味断面積との和に変更する
        public int Prop34 { get; set; }

        //○[柱],(予備)
        public STANEnableType S柱_ボルト穴欠損考慮 { get; set; }

        //○[柱],S梁/ウェブの低減率の使用判断区分: 0 使わない、 1 WKの規定による低減率を使用(一般用)、 2 WKの規定による低減率を使用(壁等用)
        public STANEnableType S柱_ウェブ欠損考慮 { get; set; }

        //ボルト穴欠損を考慮する場合のボルト経
        public int? S柱_ボルト径 { get; set; }

        public double S柱_ウェブ低減率 { get; set; }

        public double S柱_X軸回り用座屈長倍率 { get; set; }
        public double S柱_Y軸回り用座屈長倍率 { get; set; }
        public double? S梁_ボルト本数判定用フランジ幅 { get; set; }
        public double? S柱_ボルト本数判定用フランジ幅 { get; set; }

        public int? OutputTopSectionElem { get; set; }

        public MR_Control()
        {
        }
    }

    //#MR-SINGLEELEMENT,
    //# 1,2,3,                                 #Set of element
    public class MR_SingleElement
    {
        /// <summary>
        /// Null entries are kept here; MR_SingleElementStress drops them before using the list.
        /// </summary>
        public List<int?> 部材番号list { get; set; }

        public MR_SingleElement()
        {
            部材番号list = new List<int?>();
        }
    }

    public class MR_SingleElementStress
    {
        /// <summary>
        /// Pairs two node numbers with the straight distance between them, as computed by
        /// getNodeSet.
        /// </summary>
        public class NodeSet
        {
            public int NodeI { get; set; }
            public int NodeJ { get; set; }
            public double Length { get; set; }

            public NodeSet(int nodeI, int nodeJ, double length)
            {
                this.NodeI = nodeI;
                this.NodeJ = nodeJ;
                this.Length = length;
            }
        }

        /// <summary>
        /// Source of members, nodes and the unit control, read only by Length.
        /// </summary>
        StanModel m_stanModel;

        private List<int> m_memberIdList;
        /// <summary>
        /// Each map goes from member number to one moment taken from that member's frame row,
        /// filled once by the constructor.
        /// </summary>
        private Dictionary<int, double> m_dicMiy;
        private Dictionary<int,double> m_dicMiz;
        private Dictionary<int,double> m_dicMjy;
        private Dictionary<int, double> m_dicMjz;
        private Dictionary<int,double> m_dicMcy;
        private Dictionary<int,double> m_dicMcz;

        /// <summary>
        /// Keeps only non-null member numbers, in order, then for each one finds the row in
        /// frames[1] whose first column equals that number. From that row it records the I- and
        /// J-end moments about y and z at the Common column indexes. A repeated member number stays
        /// twice in the list but overwrites a single dictionary entry.
        /// </summary>
        public MR_SingleElementStress(List<int?> orgMemberIdList, StanModel stanModel,
            Dictionary<int, List<List<double>>> frames)
        {
            m_stanModel = stanModel;

            m_memberIdList = orgMemberIdList.FindAll(x => x.HasValue).ConvertAll(x => x.Value);

            m_dicMiy = new Dictionary<int, double>();
            m_dicMjy = new Dictionary<int, double>();
            m_dicMiz = new Dictionary<int, double>();
            m_dicMjz = new Dictionary<int, double>();
            m_dicMcy = new Dictionary<int, double>();
            m_dicMcz = new Dictionary<int, double>();
            foreach (var no in m_memberIdList)
            {
                var frame = frames[1].Find(x => x[0] == no);
                m_dicMiy[no] = frame[Common.INDX_I_MY];
                m_dicMjy[no] = frame[Common.INDX_J_MY];
                m_dicMiz[no] = frame[Common.INDX_I_MZ];
                m_dicMjz[no] = frame[Common.INDX_J_MZ];
                // 端部の係数による補正は行わない。
            }
        }

        /// <summary>
        /// Head and Tail are the first and last members of the chain; both need at least one
        /// non-null member number or they throw, and with one member they are the same member.
        /// </summary>
        public int Head => this.m_memberIdList[0];
        public int Tail => this.m_memberIdList[this.m_memberIdList.Count - 1];
        public double Miy => this.m_dicMiy[this.Head];
        public double Mjy => this.m_dicMjy[this.Tail];
        public double Miz => this.m_dicMiz[this.Head];
        public double Mjz => this.m_dicMjz[this.Tail];
        /// <summary>
        /// Largest-magnitude y moment at the interior ends, returned with its sign: every I-end
        /// value except Head's and every J-end value except Tail's. For chain 5,6,7 the candidates
        /// are Miy of 6 and 7 and Mjy of 5 and 6; values 2, -4, 3, 1 give -4. The strict comparison
        /// keeps the earlier value on a tie, and a single-member chain has no candidates and
        /// returns 0.
        /// </summary>
        public double Mcy
        {
            get
            {
                var maxCy = 0d;
                foreach (var no in m_dicMiy.Keys)
                {
                    if (no != this.Head)
                    {
                        var val = m_dicMiy[no];
                        if (Math.Abs(maxCy) < Math.Abs(val))
                        {
                            maxCy = val;
                        }
                    }
                }
                foreach (var no in m_dicMjy.Keys)
                {
                    if (no != this.Tail)
                    {
                        var val = m_dicMjy[no];
                        if (Math.Abs(maxCy) < Math.Abs(val))
                        {
                            maxCy = val;
                        }
                    }
                }
                return maxCy;
            }
        }
        /// <summary>
        /// Same selection as Mcy, applied to the z moments.
        /// </summary>
        public double Mcz
        {
            get
            {
                var maxCz = 0d;
                foreach (var no in m_dicMiz.Keys)
                {
                    if (no != this.Head)
                    {
                        var val = m_dicMiz[no];
                        if (Math.Abs(maxCz) < Math.Abs(val))
                        {
                            maxCz = val;
                        }
                    }
                }
                foreach (var no in m_dicMjz.Keys)
                {
                    if (no != this.Tail)
                    {
                        var val = m_dicMjz[no];
                        if (Math.Abs(maxCz) < Math.Abs(val))
                        {
                            maxCz = val;
                        }
                    }
                }
                return maxCz;
            }
        }

        public double Length
        {
            get
            {
                var headMember = this.m_stanModel.Members.Find(x => x.No == this.Head);
                var tailMember = this.m_stanModel.Members.Find(x => x.No == this.Tail);
                var setMr = getNodeSet(headMember.NodeNoI, tailMember.NodeNoJ, this.m_stanModel);
                UnitUtil.UnitCombination.BuildUnitCombination(m_stanModel.Control,
                    out UnitUtil.UnitCombination unitStan, out UnitUtil.UnitCombination unitMr);
                UnitUtil.UnitCombination.FactorToMR(unitStan,
                    out double factorForceMr, out double factorLengthMr, out double factorStressMr);
                return (setMr.Length * factorLengthMr);
            }
        }

        /// <summary>
        /// Looks up both nodes by number and returns their Euclidean distance, the square root of
        /// the summed squared coordinate differences.
        /// </summary>
        private static NodeSet getNodeSet(
            int nodeNoI,
            int nodeNoJ,
            StanModel stanModel)
        {
            var stanNodes = stanModel.Nodes;
            // The node numbers are used as keys of Nodes here, so they must be present in
            // that dictionary.
            var iNode = stanNodes[nodeNoI];
            var jNode = stanNodes[nodeNoJ];
            var length = Math.Pow(Math.Pow(iNode.X - jNode.X, 2.0)
                                          + Math.Pow(iNode.Y - jNode.Y, 2.0)
                                          + Math.Pow(iNode.Z - jNode.Z, 2.0), 0.5);
            return new NodeSet(iNode.No, jNode.No, length);
        }
    }
}
