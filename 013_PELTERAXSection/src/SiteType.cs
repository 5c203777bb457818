/*
 * Declares NoSet at 0, Floor at 1 and Roof at 2 as placement choices.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// どちらの配置か
    /// </summary>
    public enum SiteType {
        NoSet = 0,
        Floor = 1,
        Roof = 2
    }
}
