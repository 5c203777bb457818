namespace PELTERA.Stan.Convert {

    /// <summary>
    /// 端部
    /// </summary>
    public enum eijTan {

        /// <summary>
        /// I端
        /// </summary>
        Itan,

        /// <summary>
        /// J端
        /// </summary>
        Jtan,
    }
}
