/*
 * Declares a two-way consider or not-consider setting with values 0 and 1.
 */
namespace PELTERA.XSection {
    public enum STANEnableType {
        考慮する = 0,
        考慮しない = 1,
    }
}
