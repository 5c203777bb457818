/*
 * Holds the 3D display choices for each member type as plain settable properties: on/off flags,
 * colors and a text size. The constructor is the only logic, and it fixes the defaults so that a
 * fresh instance shows every member and load layer with its labels hidden.
 */
using System.Drawing;

namespace PELTERA.STAN_Print
{
    /// <summary>
    /// 3Dで部材種別ごとの表示設定
    /// 
    /// 将来サーバで利用するので、System.WindowsForm を利用しない
    /// </summary>
    public class DisplaySetting
    {
        public DisplaySetting()
        {
            // The four label flags (sections and load names) start off, and the seven layer flags
            // below start on.
            ColumnSection = false;
            GirderSection = false;
            WallLoadName = false;
            FloorLoadName = false;
            ColumnUpper = true;
            ColumnLower = true;
            Girder = true;
            WallMagnification = true;
            WallLoadUpper = true;
            WallLoad = true;
            FloorLoad = true;
            ColumnUpperColor = Color.Pink;
            ColumnColor = Color.BurlyWood;
            ColumnLowerColor = Color.Black;
            GirderColor = Color.Black;
            WallMagnificationColor = Color.Black;
            WallLoadUpperColor = Color.Pink;
            // Alpha 255 makes the wall load fill fully opaque; FromArgb takes the channels in
            // alpha, red, green, blue order.
            WallLoadColor = Color.FromArgb(255, 160, 200, 230);
            // This rebuilds Gray with alpha forced to 255. Gray is already opaque, so the channels
            // match, but the result is not a named color, so it does not compare equal to
            // Color.Gray.
            FloorLoadColor = Color.FromArgb(255, Color.Gray);
            BackgroundColor = Color.White;
            DxfColor = Color.Gray;
            AxisColor = Color.Gray;

            PrintValueFontSize = 10;
        }

        public bool ColumnSection { get; set; }

        public bool GirderSection { get; set; }

        public bool WallLoadName { get; set; }

        public bool FloorLoadName { get; set; }

        /// <summary>柱上部表示</summary>
        public bool ColumnUpper { get; set; }

        /// <summary>柱下部表示</summary>
        public bool ColumnLower { get; set; }

        public bool Girder { get; set; }

        public bool WallMagnification { get; set; }

        /// <summary>壁倍率上部表示</summary>
        public bool WallLoadUpper { get; set; }

        public bool WallLoad { get; set; }

        public bool FloorLoad { get; set; }

        public Color ColumnUpperColor { get; set; }

        public Color ColumnColor { get; set; }

        public Color ColumnLowerColor { get; set; }

        public Color GirderColor { get; set; }

        public Color WallMagnificationColor { get; set; }

        public Color WallLoadUpperColor { get; set; }

        public Color WallLoadColor { get; set; }

        public Color FloorLoadColor { get; set; }

        /// <summary>背景</summary>
        public Color BackgroundColor { get; set; }

        /// <summary>
        /// 読込んだdxfのれ色
        /// </summary>
        public Color DxfColor { get; set; }

        /// <summary>
        /// 軸色
        /// </summary>
        public Color AxisColor { get; set; }

        /// <summary>
        /// 表示文字サイズ
        /// </summary>
        public int PrintValueFontSize { get; set; }
    }
}
