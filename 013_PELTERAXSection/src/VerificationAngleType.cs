/*
 * Declares the two check directions X (0) and Y (1).
 */
namespace PELTERA.XSection {
    public enum VerificationAngleType {
        X = 0,
        Y = 1,
    }
}
