/*
 * Holds everything read from the MR input: the raw lines, the version, and one field for each
 * command block, general and wood. The constructor creates every object and list empty. Readers
 * such as the wood property converters can therefore enumerate MR_Sections_Wood, MR_Members_Wood
 * and the others without null checks, and an input without a block simply yields no rows for it.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 新しく配置する場合、CommandTypeの追加とparse関数を追加する。
    /// 
    /// </summary>
    public class MR_inputFile
    {


        public List<string> FileLines { get; set; }

        /// <summary>
        /// バージョン番号
        /// </summary>
        public MR_VersionNo MR_VersionNo { get; set; }


        #region コマンド名
        /// <summary>
        /// .LSTファイルでの表記順
        /// </summary>
        public static readonly string[] COMMAND_TYPE_STR = new string[]
        {
            "NOSET",

            "VERSION",                      // 静的解析結果ファイルのバージョン番号

            "MR-CONTROL",                   // 大梁断面算定プログラム制御

            "MR-MATERIAL",                  // 大梁断面算定プログラム

            "MR-SECTION",                   // 大梁断面算定プログラム

            "MR-SINGLEELEMENT",             // 大梁断面算定プログラム

            "MR-ANALYSISCASE",              // 大梁断面算定プログラム

            // 木質
            "MR-ANALYSISCASE-WOOD",         // 大梁断面算定プログラム

            "MR-CONTROL-WOOD",              // 大梁断面算定プログラム（木質用）（木質断面リスト用）

            "MR-SECTION-WOOD",              // 木質断面選定プログラム

            "MR-MATERIAL-WOOD",             // 木質断面選定プログラム

            "MR-MEMBER-WOOD",               // 木質断面検定プログラム

            "MR-TRUSS-WOOD",                 // 木質断面検定プログラム


        };

        /// <summary>
        /// コマンド名
        /// .LSTファイルでの表記順
        /// </summary>
        public enum CommandType : int
        {
            /// <summary>
            /// Each value is the index of its name in COMMAND_TYPE_STR, from 0 to 12. A new command
            /// must be added at the same position in both, or the names and values fall out of
            /// step.
            /// </summary>
            NOSET = 0,

            Version = 1,          // 静的解析結果ファイルのバージョン番号

            MR_Control = 2,       // 大梁断面算定プログラム制御

            MR_Material = 3,      // 大梁断面算定プログラム材料

            MR_Section = 4,       // 大梁断面算定プログラム

            MR_SingleElement = 5,       // 大梁断面算定プログラム一本部材

            MR_AnalysisCase = 6,   // 部材応力設定

            MR_AnalysisCase_Wood = 7,   // 木質部材応力設定

            MR_Control_Wood = 8,   // 木質専用制御

            MR_Section_Wood = 9,   // 木質断面

            MR_Material_Wood = 10,  // 木質材料

            MR_Member_Wood = 11,    // 木質部材

            MR_Truss_Wood = 12,    // 木質部材

       
        }

        #endregion

        /// <summary>
        /// 往復応力の種別
        /// 長期のみ、など複数行に折り返して入力する時があるが、規定のコマンド名でない場合はコマンドの区切りと認め、
        /// 種別じゃない場合はコマンドと認識する。
        /// コメントのsetterが初めてに行われたデータの値が反映されるので、
        /// NOSETを最初に設定したことで解決
        /// </summary>
        public static readonly string[] AnalysisCaseSetType_STR = new string[]
        {
            "NOSET",        // 未定義

            "長期のみ",

            "長期+水平",

            "長期、短期",
        };

        /// <summary>
        /// 計算種別
        /// 下から2行目
        /// </summary>
        public static readonly string[] CalcType_STR = new string[]
       {
            "選定", "検定"
       };

        /// <summary>
        /// 各プログラムの保持情報
        /// </summary>
        public MR_Control MR_Control { get; set; }

        public StanModel_M_Material MR_Material { get; set; }

        public List<StanModel_M_Section> MR_Sections { get; set; }

        /// <summary>
        /// The converters take the first group whose member list contains a member, so a member
        /// listed in two groups uses the earlier group.
        /// </summary>
        public List<MR_SingleElement> MR_SingleElements { get; set; }

        public List<MR_AnalysisCase> MR_AnalysisCases { get; set; }



        public List<MR_AnalysisCase_Wood> MR_AnalysisCases_Wood { get; set; }
        public MR_Control_Wood MR_Control_Wood { get; set; }

        public List<MR_Section_Wood> MR_Sections_Wood { get; set; }

        /// <summary>
        /// Matched by 材料番号 against the dat section's material number. A section whose material has
        /// no entry here produces no wood property rows.
        /// </summary>
        public List<MR_Material_Wood> MR_Material_Wood { get; set; }

        /// <summary>
        /// Looked up by MemberNumber. For grouped members, the converters use the entry whose
        /// number equals the group's reference setting number.
        /// </summary>
        public List<MR_Member_Wood> MR_Members_Wood { get; set; }

        /// <summary>
        /// Looked up by TrussNumber when building the wood truss rows. A miss falls back to the
        /// section defaults.
        /// </summary>
        public List<MR_Truss_Wood> MR_Trusses_Wood { get; set; }


        public MR_inputFile()
        {
            MR_VersionNo = new MR_VersionNo();

            FileLines = new List<string>();

            MR_Control = new MR_Control();

            MR_Material = new StanModel_M_Material();

            MR_Sections = new List<StanModel_M_Section>();

            MR_SingleElements = new List<MR_SingleElement>();

            MR_AnalysisCases = new List<MR_AnalysisCase>();

            // 木質
            MR_AnalysisCases_Wood = new List<MR_AnalysisCase_Wood>();

            MR_Control_Wood = new MR_Control_Wood();

            MR_Sections_Wood = new List<MR_Section_Wood>();

            MR_Material_Wood = new List<MR_Material_Wood>();

            MR_Members_Wood = new List<MR_Member_Wood>();

            MR_Trusses_Wood = new List<MR_Truss_Wood>();
            
        }
    }
}
