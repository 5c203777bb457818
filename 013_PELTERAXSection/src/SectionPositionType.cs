/*
 * Orders five positions along a member from I_Node at 0 through Center at 2 to J_Node at 4.
 */
namespace PELTERA.XSection {
    public enum SectionPositionType {
        I_Node = 0,
        I_Joint = 1,
        Center = 2,
        J_Joint = 3,
        J_Node = 4
    };
}
