using PELTERA.Post;

namespace PELTERA.Post
{
    /// <summary>
    /// 壁の図形設定
    /// </summary>
    public class NrEWallSymbolSetting
    {
        /// <summary>
        /// 移動量(図2～文字)
        /// </summary>
        public int SpaceFig2ToText { get; set; }
        /// <summary>
        /// 移動量(剛域端部～図1)
        /// </summary>
        public int SpaceGirderToFig1 { get; set; }
        /// <summary>
        /// 移動量(図1～図2)
        /// </summary>
        public int SpaceFig1ToFig2 { get; set; }
        /// <summary>
        /// サイズ(図形幅)
        /// </summary>
        public int FigWidth { get; set; }
        /// <summary>
        /// サイズ(三角形図の高さ)
        /// </summary>
        public int TriangleFigHeight { get; set; }
        /// <summary>
        /// 文字サイズ
        /// </summary>
        public double FontSize { get; set; } = 2;
    }
}
