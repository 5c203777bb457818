/*
 * Declares three restraint kinds numbered from 1, so the enum's default value 0 names no member.
 */
namespace PELTERA {
    /// <summary>
    /// 横補剛の種類
    /// </summary>
    public enum TransverseStiffenerType {
        全体拘束 = 1,
        拘束なし = 2,
        中間拘束 = 3
    }
}
