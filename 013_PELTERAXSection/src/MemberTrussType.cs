/*
 * Declares MEMBER (0) and TRUSS (1), in the PELTERA namespace rather than PELTERA.XSection.
 */
namespace PELTERA {
    public enum MemberTrussType {
        MEMBER = 0,
        TRUSS = 1
    }
}
