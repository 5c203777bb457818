/*
 * Declares four check kinds with explicit values 0 to 3.
 */
namespace PELTERA.XSection {
    public enum VerificationType {
        AllowableStress = 0,
        BurnMargin = 1,
        Flexure = 2,
        Frequency = 3
    }
}
