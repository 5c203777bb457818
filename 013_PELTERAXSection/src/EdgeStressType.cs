/*
 * Declares three end-section kinds with explicit values 0, 1 and 2.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// 端部断面算定用
    /// </summary>
    public enum EdgeStressType {
        端部 = 0,
        剛域端 = 1,
        フェイス = 2
    }
}
