namespace PELTERA.XSection {
    /// <summary>
    /// S or Wの鉄骨の種類
    /// </summary>
    public enum XSectionType {
        /// <summary>
        /// Steel kind S is zero and W one.
        /// </summary>
        S = 0,
        W = 1
    }
}
