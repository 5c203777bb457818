/*
 * Declares a single error kind, ConsiderBurnMargin_ZeroArea, with value 0.
 */
namespace PELTERA.XSection {
    public enum ErrorType {
        ConsiderBurnMargin_ZeroArea = 0,
    }
}
