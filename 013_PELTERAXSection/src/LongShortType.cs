/*
 * Declares the long-term (0) and short-term (1) choice with explicit values.
 */
namespace PELTERA.XSection {
    public enum LongShortType {
        長期 = 0,
        短期 = 1
    }
}
