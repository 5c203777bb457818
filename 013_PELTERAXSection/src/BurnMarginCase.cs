namespace PELTERA.XSection {
    /// <summary>
    /// 耐火検定を行うかどうか 
    /// </summary>
    public enum BurnMarginCase {
        /// <summary>
        /// Zero means no fire check, so a default value skips it.
        /// </summary>
        検定しない = 0,
        検定する = 1
    };
}
