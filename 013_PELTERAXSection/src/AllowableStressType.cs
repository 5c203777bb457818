/*
 * Declares AllowableStressType with four members L, S, LSN and SSN, numbered 0 to 3 by order.
 */
using PELTERA.XSection;
namespace PELTERA.XSection {
    /// <summary>
    /// 許容値の種類
    /// </summary>
    public enum AllowableStressType {
        L,
        S,
        LSN,
        SSN
    }
}
