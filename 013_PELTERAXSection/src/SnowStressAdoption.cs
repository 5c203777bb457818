/*
 * Declares the do-not-adopt (0) and adopt (1) choice with explicit values.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// 積雪時の許容値採用するかどうか
    /// </summary>
    public enum SnowStressAdoption {
        採用しない = 0,
        採用する = 1
    }
}
