namespace PELTERA.Post
{
    /// <summary>
    /// 図化する種類
    /// </summary>
    public enum PlotKind
    {
        NodeNumber,
        MemberNumber,
        SectionName,
        ShearForce,
        AxisForce,
        BendingMoment,
        Displacement,
        Reaction,
        MValue,
        QValue,
        MandQValue,
    }

    /// <summary>
    /// 応力図の種類: the same values as the PlotKind of the same name (ConvertPlotKindNormal casts).
    /// </summary>
    public enum PlotKindNormal
    {
        NodeNumber = PlotKind.NodeNumber,
        MemberNumber = PlotKind.MemberNumber,
        SectionName = PlotKind.SectionName,
        ShearForce = PlotKind.ShearForce,
        AxisForce = PlotKind.AxisForce,
        BendingMoment = PlotKind.BendingMoment,
        Displacement = PlotKind.Displacement,
        Reaction = PlotKind.Reaction,
    }

    /// <summary>
    /// 検定図の種類
    /// </summary>
    public enum PlotKindKenteizu
    {
        MValue = PlotKind.MValue,
        QValue = PlotKind.QValue,
    }

    /// <summary>
    /// 荷重の種類
    /// </summary>
    public enum ForceType
    {
        Long,
        ShortSnow,
        ShortWindX_Plus,
        ShortWindX_Minus,
        ShortWindY_Plus,
        ShortWindY_Minus,
        ShortSeismicX_Plus,
        ShortSeismicX_Minus,
        ShortSeismicY_Plus,
        ShortSeismicY_Minus,
        ShortMax,
    }

    /// <summary>
    /// 図化方法: to a printer (or its preview), or onto a picture through PlotScale and PlotOffset
    /// </summary>
    public enum PlotDrawingMode
    {
        PRINTER,
        PICTURE,
    }

    /// <summary>
    /// 数値の色: black, red (ratio 1.0 and above), deep pink (at the alert level)
    /// </summary>
    public enum fontColor
    {
        Normal,
        Alert,
        Warning,
    }

    public class FawSectionList
    {
        /// <summary>
        /// 支点記号: the codes PlotValueNodes draws (1 ground hatch, 2 triangle, 3 triangle with a
        /// bar below (X軸回転), 4 triangle with a bar beside (Z軸回転), 5 crossed box, 6 both bars)
        /// </summary>
        public enum eSupportType
        {
            None = 0,
            Roller = 1,
            RollerRotate = 2,
            XRotate = 3,
            HingeX = 4,
            Hinge = 5,
            YRotate = 6,
        }
    }

    /// <summary>
    /// せん断力の符号変換: sign comes from the member's component (GetMemberComponent)
    /// </summary>
    public class ShearForceConverter
    {
        public double sign = 1.0;

        public double ConvertSy(double value)
        {
            return value * sign;
        }

        /// <summary>
        /// The Z shear is taken as stored, as the member-file drawing does (PlotPage.MemberWallTrussValues.cs).
        /// </summary>
        public double ConvertSz(double value)
        {
            return value;
        }
    }

    /// <summary>
    /// 曲げモーメントの符号変換: signM comes from the member's component (GetMemberComponent)
    /// </summary>
    public class BendingMomentConverter
    {
        public double signM = 1.0;

        public double ConvertMz(double value)
        {
            return value * signM;
        }

        public double ConvertMy(double value)
        {
            return value * signM;
        }
    }
}
