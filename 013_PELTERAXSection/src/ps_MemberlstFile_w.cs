/*
 * Holds per-member wood verification results in a dictionary keyed by member number, element type,
 * section name and analysis case, so each combination maps to one data row. The key class has no
 * equality of its own; the comparer passed in the constructor supplies it.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 断面検定結果の出力:木造(部材別リスト出力)(.lstファイル)に該当するクラスです。
    /// </summary>
    public class MR_W_MemberLSTFile
    {
        public Dictionary<MR_W_MemberKey, MR_W_MemberLSTData> MR_W_MemberLSTDataDic { get; set; }

        public MR_W_MemberLSTFile()
        {
            // Without this comparer, two keys built from the same values would be separate
            // entries, because MR_W_MemberKey compares by reference.
            MR_W_MemberLSTDataDic = new Dictionary<MR_W_MemberKey, MR_W_MemberLSTData>(
                new MR_W_MemberKeyComparer()
            );
        }
    }

    /// <summary>
    /// 断面検定結果の出力(.lstファイル)について、データ行1行分を表すクラスです。
    /// </summary>
    public class MR_W_MemberLSTData
    {
        public double Lk { get; set; }
        public double Lk_orthogonal { get; set; }
        public double λ { get; set; }
        public double η { get; set; }
        public double fb { get; set; }
        public double fc { get; set; }
        public double fs { get; set; }
        public double ft { get; set; }
        public double αb { get; set; }
        public double αc { get; set; }
        public double αcb { get; set; }
        public double αs { get; set; }
        public double αt { get; set; }
        public double αtb { get; set; }
        public double σb { get; set; }
        public double σct { get; set; }
        public double τ { get; set; }
    }

    /// <summary>
    /// 断面検定結果の出力(.lstファイル)について、
    /// 1行に重複のないレコードかチェックを行うための識別子です。
    /// </summary>
    public class MR_W_MemberKey
    {
        /// <summary>
        /// Private setters fix the key after construction, which keeps its hash stable while it
        /// sits in the dictionary.
        /// </summary>
        public int MemberNo { get; private set; }
        public MemberTrussType MemberTrussType { get; private set; }
        public string SectionName { get; private set; }
        public int AnalysisCase { get; private set; }

        public MR_W_MemberKey(int memberNo,
            MemberTrussType memberTrussType,
            string sectionName,
            int analysisCase)
        {
            MemberNo = memberNo;
            MemberTrussType = memberTrussType;
            SectionName = sectionName;
            AnalysisCase = analysisCase;
        }
    }

    /// <summary>
    /// 断面検定結果の出力(.lstファイル)について、
    /// 1行に重複のないレコードかチェックを行うための識別子です。
    /// </summary>
    class MR_W_MemberKeyComparer : IEqualityComparer<MR_W_MemberKey>
    {
        public bool Equals(MR_W_MemberKey x, MR_W_MemberKey y)
        {
            // All four fields must match; SectionName uses string equality, so two null names
            // count as equal.
            return x.MemberNo == y.MemberNo &&
                x.MemberTrussType == y.MemberTrussType &&
                x.SectionName == y.SectionName &&
                x.AnalysisCase == y.AnalysisCase;
        }
        public int GetHashCode(MR_W_MemberKey obj)
        {
            // Builds the comma-joined text of the same four fields that Equals compares. For
            // example, member 12, section G1 and case 3 give 12,<type name>,G1,3, so equal keys
            // always hash alike.
            return (string.Format("{0},{1},{2},{3}",
                obj.MemberNo,
                obj.MemberTrussType,
                obj.SectionName,
                obj.AnalysisCase)).GetHashCode();
        }
    }
}
