/*
 * Declares Noset at 0, then Long, LongHorizon and LongShort at 1 to 3.
 */
namespace PELTERA.XSection {
    public enum AnalysisCaseSetType {
        Noset = 0,
        Long,
        LongHorizon,
        LongShort
    }
}
