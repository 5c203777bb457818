
namespace PELTERA.XSection
{
    /// <summary>
    /// mr_inputFile.datに関する列挙体のExtendedMethodをまとめたクラスです。
    /// </summary>
    internal static class MR_inputFileExt
    {
        /// <summary>
        /// CommandType型を文字列に変換します。
        /// </summary>
        /// <param name="type">CommandType型値。</param>
        /// <returns></returns>
        public static string GetStr(this MR_inputFile.CommandType type)
        {
            // Index lookups rely on each enum value's integer matching its position in the string
            // table; reordering either breaks the mapping.
            return MR_inputFile.COMMAND_TYPE_STR[(int)type];
        }

        /// <summary>
        /// AnalysisCaseSetType型を文字列に変換します。
        /// </summary>
        /// <param name="type">AnalysisCaseSetType型値。</param>
        /// <returns></returns>
        public static string GetStr(this AnalysisCaseSetType type)
        {
            return MR_inputFile.AnalysisCaseSetType_STR[(int)type];
        }

        /// <summary>
        /// 計算種別型を文字列に変換します。
        /// </summary>
        /// <param name="type">計算種別型値。</param>
        /// <returns></returns>
        public static string GetStr(this CalcType type)
        {
            return MR_inputFile.CalcType_STR[(int)type];
        }
    }
}
