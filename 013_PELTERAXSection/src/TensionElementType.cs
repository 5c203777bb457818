/*
 * Declares Normal at 0 and Tension at 1 as the two element kinds.
 */
namespace PELTERA.XSection {
    public enum TensionElementType {
        Normal = 0,
        Tension = 1
    }
}
