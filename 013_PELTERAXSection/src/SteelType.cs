/*
 * Lists steel grades numbered 1 to 6, with Noset at -1 and a common entry at 0.
 */
namespace PELTERA.XSection {
    public enum SteelType {
        Noset = -1,
        共通 = 0,
        SS400 = 1,
        SN400A = 2,
        SN400BC = 3,
        SM490 = 4,
        SN490 = 5,
        SM520 = 6,
    }
}
