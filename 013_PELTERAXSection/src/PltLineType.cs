/*
 * Declares four line kinds, from NOSET at 0 to JOINT_J_ONLY at 3.
 */
namespace PELTERA.XSection {
    public enum PltLineType {
        NOSET = 0,
        NORMAL = 1,
        JOINT_IJ = 2,
        JOINT_J_ONLY = 3
    }
}
