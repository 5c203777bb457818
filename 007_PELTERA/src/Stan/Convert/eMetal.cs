namespace PELTERA.Stan.Convert {

    /// <summary>
    /// 金物種別
    /// </summary>
    public enum eMetal {
        /// <summary>
        /// 柱脚：hashira_kyaku
        /// </summary>
        ColumnTopBot,

        /// <summary>
        /// 水平構面－梁：suihei_taihi_hari
        /// </summary>
        HorizontalGirder,

        /// <summary>
        /// 柱頭：chyu_tou
        /// </summary>
        PortalFrameColumnTop,

        /// <summary>
        /// 柱脚：chyu_kyaku
        /// </summary>
        PortalFrameColumnBot,

        /// <summary>
        /// 門型フレーム
        /// </summary>
        PortalFrameGirder,

    } // enum eMetal
}
