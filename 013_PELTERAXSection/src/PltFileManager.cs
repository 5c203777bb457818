/*
 * Parses a Shift_JIS .plt stress file into a PltFile, keeping its raw lines and grouping numeric
 * rows by case number for the frame and truss sections. ReadFile walks the lines once. A line
 * whose first field is a known command switches the current section or stores a count, and other
 * lines are parsed as numbers into the current list. Frame joint lines are recognised by a field
 * count divisible by seven and get the member number of the last normal line put in front. A
 * missing file, or a data field that is neither a number nor one of ZERO_WORDS, shows a message
 * and returns null.
 */
using PELTERA.Stan;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PELTERA.XSection
{
    /// <summary>
    /// 応力解析結果(.plt)の読み込み。
    /// 骨組要素応力は、通常行（部材番号, 2列目, I端6成分, J端6成分, 中央3成分の17列。2列目は読まない）と、
    /// その部材の継手行（継手1か所につき位置と6成分の7列。7列ならJ側の継手のみ、14列ならI側とJ側）を読む。
    /// 継手行には直前の通常行の部材番号を先頭に付ける。
    /// </summary>
    public static class PltFileManager
    {
        // 骨組要素応力の行の長さ（読み込み後）
        public static readonly int NORMAL_LINE = 16;
        /// <summary>
        /// Row lengths after reading: a normal line has 17 fields minus the skipped second one,
        /// giving 16. Joint lines have 7 or 14 fields plus the prepended member number, giving 8
        /// and 15.
        /// </summary>
        public static readonly int JOINT_LINE1_ADD_ELEMNO = 8;
        public static readonly int JOINT_LINE2_ADD_ELEMNO = 15;

        // 通常行
        public static readonly int INDX_I_N = 1;
        /// <summary>
        /// With the second field dropped, index 0 is the member number, 1 to 6 are the I-end
        /// components, 7 to 12 the J-end ones and 13 to 15 the middle three.
        /// </summary>
        public static readonly int INDX_I_QY = 2;
        public static readonly int INDX_I_QZ = 3;
        public static readonly int INDX_I_MY = 5;
        public static readonly int INDX_I_MZ = 6;
        public static readonly int INDX_J_N = 7;
        public static readonly int INDX_J_QY = 8;
        public static readonly int INDX_J_QZ = 9;
        public static readonly int INDX_J_MY = 11;
        public static readonly int INDX_J_MZ = 12;
        public static readonly int INDX_MID_MY = 14;
        public static readonly int INDX_MID_MZ = 15;

        // 継手行（1か所目はJOINT_LINE1でもJOINT_LINE2でも同じ列）
        public static readonly int INDX_I_JOINT_N = 2;
        /// <summary>
        /// After prepending, index 0 is the member number, 1 is the first joint's position and 2 to
        /// 7 are its components. A 15-long row has the second joint's position at 8 and its
        /// components at 9 to 14.
        /// </summary>
        public static readonly int INDX_I_JOINT_QY = 3;
        public static readonly int INDX_I_JOINT_QZ = 4;
        public static readonly int INDX_I_JOINT_MY = 6;
        public static readonly int INDX_I_JOINT_MZ = 7;
        public static readonly int INDX_J_JOINT_N = 9;
        public static readonly int INDX_J_JOINT_QY = 10;
        public static readonly int INDX_J_JOINT_QZ = 11;
        public static readonly int INDX_J_JOINT_MY = 13;
        public static readonly int INDX_J_JOINT_MZ = 14;

        // トラス要素応力（部材番号, N）
        public static readonly int INDX_TRUSS_N = 1;

        /// <summary>
        /// A frame data line whose field count is a multiple of this (7 or 14) is read as a joint
        /// line; 17 is not, so normal lines stay normal.
        /// </summary>
        private const int JOINT_COLS = 7;

        /// <summary>
        /// 数値の代わりに書かれる語。0として読む
        /// </summary>
        private static readonly string[] ZERO_WORDS = { "圧縮ゼロ", "引張ゼロ", "浮き上り", "A", "N", "G", "" };

        public static PltFile ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
                return null;
            }

            var pltFile = new PltFile();
            pltFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();

            // 読み込み中の区分のデータ（骨組・トラス以外の区分はnull）
            List<List<double>> rows = null;
            bool isFrame = false;
            int memberNo = 0;
            for (int lineIndex = 0; lineIndex < pltFile.FileLines.Count; lineIndex++)
            {
                // Fields are trimmed, so padded values compare and parse without spaces. Lines
                // with fewer than two fields are ignored.
                var words = pltFile.FileLines[lineIndex].Split(Common.COMMA_CHAR).Select(x => x.Trim()).ToList();
                if (words.Count < 2)
                {
                    continue;
                }
                string head = words[0];
                int idx = System.Array.IndexOf(PltFile.COMMAND_TYPE_STR, head);
                // Only an index above 0 counts as a command. A first field not in
                // COMMAND_TYPE_STR, or found at index 0, is treated as data.
                if (idx > 0)
                {
                    switch ((PltFile.CommandType)idx)
                    {
                        case PltFile.CommandType.IN_FRAME:
                            // IN_FRAME and IN_TRUSS select the row list for the case number in the
                            // second field, creating it if needed.
                            rows = getRows(pltFile.Frames, words[1]);
                            isFrame = true;
                            break;
                        case PltFile.CommandType.IN_TRUSS:
                            rows = getRows(pltFile.Trusses, words[1]);
                            isFrame = false;
                            break;
                        case PltFile.CommandType.MEMBER_NUM:
                            pltFile.MemberNum = int.Parse(words[1]);
                            break;
                        case PltFile.CommandType.TRUSS_NUM:
                            pltFile.TrussNum = int.Parse(words[1]);
                            break;
                        case PltFile.CommandType.CASE_SUM:
                        // Case headers leave the current section and row list unchanged.
                        case PltFile.CommandType.CASE:
                            break;
                        default:
                            // Any other command ends collection, so the lines after it are skipped
                            // until the next IN_FRAME or IN_TRUSS.
                            rows = null;
                            break;
                    }
                    continue;
                }
                if (rows == null)
                {
                    continue;
                }

                var values = new List<double>();
                for (int col = 0; col < words.Count; col++)
                {
                    // 骨組の通常行の2列目は読まない
                    if (isFrame && words.Count % JOINT_COLS != 0 && col == 1)
                    {
                        continue;
                    }
                    // A ZERO_WORDS entry, including an empty field, stays 0. Anything else must
                    // parse as a double, or reading stops with the 1-based line and column in the
                    // message.
                    double value = 0;
                    if (!ZERO_WORDS.Contains(words[col]) && !double.TryParse(words[col], out value))
                    {
                        UIUtil.ShowMessageBox("{0}読み込みエラー: {1}行, {2}列", Common.PLT_FILE_EXP, lineIndex + 1, col + 1);
                        return null;
                    }
                    values.Add(value);
                }
                if (isFrame && words.Count % JOINT_COLS == 0)
                {
                    // Joint lines take the member number of the last normal line; before any
                    // normal line it is 0.
                    values.Insert(0, memberNo);
                }
                else
                {
                    // Normal frame lines and truss lines set the member number from their first
                    // value, truncated by the int cast.
                    memberNo = (int)values[0];
                }
                rows.Add(values);
            }
            return pltFile;
        }

        private static List<List<double>> getRows(Dictionary<int, List<List<double>>> dic, string caseNo)
        {
            // int.Parse throws on a non-integer case number. A repeated case header returns the
            // existing list, so its rows are appended.
            int no = int.Parse(caseNo);
            if (!dic.ContainsKey(no))
            {
                dic.Add(no, new List<List<double>>());
            }
            return dic[no];
        }
    }
}
