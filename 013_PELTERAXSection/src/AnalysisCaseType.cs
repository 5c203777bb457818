/*
 * Declares five cases: Long at 0, then the four signed short X and Y cases at 1 to 4.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// 断面力算定ケースの種類 
    /// </summary>
    public enum AnalysisCaseType {
        Long,
        ShortXPlus,
        ShortXMinus,
        ShortYPlus,
        ShortYMinus
    }
}
