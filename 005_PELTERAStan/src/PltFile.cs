/*
 * Containers for two result files. PltFile keeps the raw lines, numeric result rows grouped per
 * integer key for nodes, frames, trusses, walls and reactions, the member and truss counts, and
 * per-member text lists. PLMFile keeps raw lines and a list of PLMData records. PltFile pairs its
 * CommandType enum with COMMAND_TYPE_STR by index, and PltFileExt.GetStr does the lookup.
 */
using System.Collections.Generic;

namespace PELTERA.Stan
{
    public class PltFile
    {
        /// <summary>
        /// Section headings per CommandType in enum order, thirteen entries for thirteen enum
        /// members, so both must change together.
        /// </summary>
        public static readonly string[] COMMAND_TYPE_STR = new string []
        {
            "NOSET",
            "解析ケース数",
            "解析ケース",
            "節点変位",
            "骨組要素応力",
            "トラス要素応力",
            "壁要素応力",
            "支点反力",
            "骨組部材数",
            "トラス部材数",
            "平面応力要素応力",
            "板要素応力",
            "節点ばね要素応力"
        };

        public enum CommandType
        {
            NOSET,
            CASE_SUM,
            CASE,
            IN_NODAL,
            IN_FRAME,
            IN_TRUSS,
            IN_WALL,
            IN_FULCRUM,
            MEMBER_NUM,
            TRUSS_NUM,
            IN_PLANE,
            IN_PANEL,
            IN_SPRING,
        }

        public List<string> FileLines { get; set; }
        /// <summary>
        /// Each dictionary maps an integer key to a list of rows of numbers; MR_SingleElementStress
        /// expects frame rows of this shape with the member number in column 0.
        /// </summary>
        public Dictionary<int, List<List<double>>> Nodes { get; set; }
        public Dictionary<int, List<List<double>>> Frames { get; set; }
        public Dictionary<int, List<List<double>>> Trusses { get; set; }
        public Dictionary<int, List<List<double>>> Walls { get; set; }
        public Dictionary<int, List<List<double>>> Reactions { get; set; }

        public int MemberNum { get; set; }
        public int TrussNum { get; set; }

        public Dictionary<int, List<string>> MemberComponents { get; set; }

        /// <summary>
        /// All collections start empty, never null, so readers can add to them directly.
        /// </summary>
        public PltFile()
        {
            FileLines = new List<string>();
            Nodes = new Dictionary<int, List<List<double>>>();
            Frames = new Dictionary<int, List<List<double>>>();
            Trusses = new Dictionary<int, List<List<double>>>();
            Walls = new Dictionary<int, List<List<double>>>();
            Reactions = new Dictionary<int, List<List<double>>>();
            MemberComponents = new Dictionary<int, List<string>>();
        }

    }

    static class PltFileExt
    {
        /// <summary>
        /// Indexes the heading array by the enum value; for example IN_FRAME is 4, giving its
        /// heading at index 4. A value outside the enum throws IndexOutOfRangeException.
        /// </summary>
        public static string GetStr(this PltFile.CommandType commandType)
        {
            return PltFile.COMMAND_TYPE_STR[(int)commandType];
        }
    }

    public class PLMFile
    {
        public List<string> FileLines { get; set; }
        public List<PLMData> Datas { get; set; }

        public PLMFile()
        {
            FileLines = new List<string>();
            Datas = new List<PLMData>();
        }


    }

    /// <summary>
    /// Each quantity appears twice, as a double and as a string property of the same name ending in
    /// _str, and the two are set independently.
    /// </summary>
    public class PLMData
    {
        public int lineNo { get; set; }
        public int No { get; set; }
        public double LongM { get; set; }
        public double LongQ { get; set; }
        public double ShortX_M { get; set; }
        public double ShortX_Q { get; set; }
        public double ShortY_M { get; set; }
        public double ShortY_Q { get; set; }
        public double LongM_B { get; set; }
        public double LongQ_B { get; set; }
        public double ShortX_M_B { get; set; }
        public double ShortX_Q_B { get; set; }
        public double ShortY_M_B { get; set; }
        public double ShortY_Q_B { get; set; }
        public string LongM_str { get; set; }
        public string LongQ_str { get; set; }
        public string ShortX_M_str { get; set; }
        public string ShortX_Q_str { get; set; }
        public string ShortY_M_str { get; set; }
        public string ShortY_Q_str { get; set; }
        public string LongM_B_str { get; set; }
        public string LongQ_B_str { get; set; }
        public string ShortX_M_B_str { get; set; }
        public string ShortX_Q_B_str { get; set; }
        public string ShortY_M_B_str { get; set; }
        public string ShortY_Q_B_str { get; set; }
        public MemberTrussType MenberTrussType { get; set; }
    }

}
