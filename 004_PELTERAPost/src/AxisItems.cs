/*
 * Holds one print entry, either an axis line or a member print file, together with the page layout
 * it is printed on. The constructors fill an AxisItem from an NrAxis, from an NrMemFileData or
 * from plain values. Its layout methods turn PaperSize into a printer PaperKind, an orientation
 * and a page count per sheet. ConvertPaperSize adds extension methods on PaperSizeType that give a
 * display label and how many times the sheet is divided across and down. Every switch over
 * PaperSizeType covers all nine enum values and throws ArgumentOutOfRangeException for anything
 * else, such as an out-of-range integer cast to the enum.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace PELTERA.Post
{
  /// <summary>
  /// Mutable entry whose constructors split the fields by kind: axis constructors set FilePath to
  /// null and Angle to 0, while the member constructor sets Coord and ConsiderRange to 0.
  /// </summary>
  public class AxisItem
  {
    public AxisType Type  { get; set; }
    public int Number     { get; set; }
    public string Name    { get; set; }
    public string FilePath { get; set; }
    public double Coord   { get; set; }
    /// <summary>
    /// Integer direction code. The axis constructors derive it from Type (Y gives 0, X and File
    /// give 1, Z gives 2), while member entries take the cast value of their eDirection.
    /// </summary>
    public int Dir        { get; set; }
    public double Angle   { get; set; }
    public int IsPrint    { get; set; }
    public int ConsiderRange { get; set; }
    public PaperSizeType PaperSize { get; set; }

    /// <summary>
    /// Only the sheet size survives this mapping: landscape, portrait and two-page layouts all
    /// collapse to A4 or A3, so orientation must come from IsLandscape. For example, A4Lx2V gives
    /// A4 here and true from IsLandscape.
    /// </summary>
    public PaperKind ToPaperKind()
    {
      switch (PaperSize)
      {
        case PaperSizeType.A4L:
          return PaperKind.A4;
        case PaperSizeType.A4P:
          return PaperKind.A4;
        case PaperSizeType.A3L:
          return PaperKind.A3;
        case PaperSizeType.A3P:
          return PaperKind.A3;
        case PaperSizeType.A4Lx2H:
          return PaperKind.A4;
        case PaperSizeType.A4Lx2V:
          return PaperKind.A4;
        case PaperSizeType.A3Lx2H:
          return PaperKind.A3;
        case PaperSizeType.A4Px2V:
          return PaperKind.A4;
        case PaperSizeType.A4Px2H:
          return PaperKind.A4;
        default:
          throw new System.ArgumentOutOfRangeException("e");
      }
    }

    //--------------------------------------------
    public bool IsLandscape()
    {
      switch (PaperSize)
      {
        case PaperSizeType.A4L:
          return true;
        case PaperSizeType.A4P:
          return false;
        case PaperSizeType.A3L:
          return true;
        case PaperSizeType.A3P:
          return false;
        case PaperSizeType.A4Lx2H:
          return true;
        case PaperSizeType.A4Lx2V:
          return true;
        case PaperSizeType.A3Lx2H:
          return true;
        case PaperSizeType.A4Px2V:
          return false;
        case PaperSizeType.A4Px2H:
          return false;
        default:
          throw new System.ArgumentOutOfRangeException("e");
      }
    }

    //--------------------------------------------
    public int PageOnPaper()
    {
      switch (PaperSize)
      {
        case PaperSizeType.A4L:
          return 1;
        case PaperSizeType.A4P:
          return 1;
        case PaperSizeType.A3L:
          return 1;
        case PaperSizeType.A3P:
          return 1;
        case PaperSizeType.A4Lx2H:
          return 2;
        case PaperSizeType.A4Lx2V:
          return 2;
        case PaperSizeType.A3Lx2H:
          return 2;
        case PaperSizeType.A4Px2V:
          return 2;
        case PaperSizeType.A4Px2H:
          return 2;
        default:
          throw new System.ArgumentOutOfRangeException("e");
      }
    }

    //--------------------------------------------
    public AxisItem()
    {
    }

    //--------------------------------------------
    /// <summary>
    /// 通り芯コピーコンストラクタです
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_axis"></param>
    public AxisItem( AxisType _type, NrAxis _axis)
    {
      Type = _type;
      Number = _axis.No;
      Name = _axis.Text;
      // Dir is chosen from the axis type. AxisType.None matches no case and keeps the default 0,
      // the same value as Y.
      switch (Type)
      {
        case AxisType.X:
          Dir = 1;
          break;
        case AxisType.Y:
          Dir = 0;
          break;
        case AxisType.Z:
          Dir = 2;
          break;
        case AxisType.File:
          Dir = 1;
          break;
      }
      FilePath = null;
      Angle = 0.0;
      Coord = _axis.Coord;
      IsPrint = _axis.IsPrint;
      ConsiderRange = _axis.ConsiderRange;
      // NrAxis carries its own PaperSize, but this constructor starts every axis entry at A4L
      // instead of copying it.
      PaperSize = PaperSizeType.A4L;
    }

    //--------------------------------------------
    /// <summary>
    /// 部材コピーコンストラクタです
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_mem"></param>
    public AxisItem( AxisType _type, NrMemFileData _mem)
    {
      Type = _type;
      Number = _mem.No;
      Name = _mem.Text;
      // The cast copies the eDirection's underlying integer, so Dir for member entries follows
      // that enum's numbering, not the type-based mapping used for axes.
      Dir = (int)_mem.Dir;
      FilePath = _mem.filePath;
      Angle = _mem.Angle;
      // Coord and ConsiderRange are zeroed because NrMemFileData carries neither value.
      Coord = 0.0;
      IsPrint = _mem.IsPrint;
      ConsiderRange = 0;
      PaperSize = _mem.PaperSize;
    }

    //--------------------------------------------
    /// <summary>
    /// 芯の通常コンストラクタです
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_num"></param>
    /// <param name="_name"></param>
    /// <param name="_Coord"></param>
    /// <param name="_isprint"></param>
    /// <param name="_size"></param>
    /// <param name="_ConsiderRange"></param>
    public AxisItem( AxisType _type, int _num, string _name, double _Coord, int _isprint, PaperSizeType _size, int _ConsiderRange = 0)
    {
      Type = _type;
      Number = _num;
      Name = _name;
      // Same Dir mapping as the NrAxis constructor. When _ConsiderRange is omitted, it defaults to
      // 0.
      switch (Type)
      {
        case AxisType.X:
          Dir = 1;
          break;
        case AxisType.Y:
          Dir = 0;
          break;
        case AxisType.Z:
          Dir = 2;
          break;
        case AxisType.File:
          Dir = 1;
          break;
      }
      FilePath = null;
      Angle = 0.0;
      Coord = _Coord;
      IsPrint = _isprint;
      ConsiderRange = _ConsiderRange;
      PaperSize = _size;
    }

    //--------------------------------------------
    /// <summary>
    /// 部材とファイルの通常コンストラクタです
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_num"></param>
    /// <param name="_name"></param>
    /// <param name="_filepath"></param>
    /// <param name="_dir"></param>
    /// <param name="_Angle"></param>
    /// <param name="_isprint"></param>
    /// <param name="_size"></param>
    public AxisItem( AxisType _type, int _num, string _name, string _filepath, int _dir, double _Angle, int _isprint, PaperSizeType _size)
    {
      // Coord and ConsiderRange are not assigned here, so they stay at 0 from their defaults.
      Type = _type;
      Number = _num;
      Name = _name;
      Dir = _dir;
      FilePath = _filepath;
      Angle = _Angle;
      IsPrint = _isprint;
      PaperSize = _size;
    }

    //--------------------------------------------
    public string dump()
    {
      // FilePath is not part of this string, so two member entries that differ only by file look
      // the same.
      return string.Format( "Type={0}, Number={1}, Name={2}, Coord={3}, Dir={4}, Angle={5}, IsPrint={6}, Size={7}, ConsiderRange={8}", Type, Number, Name, Coord, Dir, Angle, IsPrint, PaperSize, ConsiderRange);
    }
  }

  //----------------------------------------------------------
  public static class ConvertPaperSize
  {
    /// <summary>
    /// Japanese display text, with one label for each layout value.
    /// </summary>
    public static string ToLabel( this PaperSizeType e)
    {
      switch (e)
      {
        case PaperSizeType.A4L:
          return "A4横";
        case PaperSizeType.A4P:
          return "A4縦";
        case PaperSizeType.A3L:
          return "A3横";
        case PaperSizeType.A3P:
          return "A3縦";
        case PaperSizeType.A4Lx2H:
          return "A4横2枚左右";
        case PaperSizeType.A4Lx2V:
          return "A4横2枚上下";
        case PaperSizeType.A3Lx2H:
          return "A3横2枚左右";
        case PaperSizeType.A4Px2V:
          return "A42枚左右";
        case PaperSizeType.A4Px2H:
          return "A4縦2分割";
        default:
          throw new System.ArgumentOutOfRangeException(nameof(e));
      }
    }

    /// <summary>
    /// Number of pages placed side by side on the sheet: 2 for A4Lx2H, A3Lx2H and A4Px2V, and 1 for
    /// the rest.
    /// </summary>
    public static int HDivide( this PaperSizeType  e)
    {
      switch (e)
      {
        case PaperSizeType.A4L:
          return 1;
        case PaperSizeType.A4P:
          return 1;
        case PaperSizeType.A3L:
          return 1;
        case PaperSizeType.A3P:
          return 1;
        case PaperSizeType.A4Lx2H:
          return 2;
        case PaperSizeType.A4Lx2V:
          return 1;
        case PaperSizeType.A3Lx2H:
          return 2;
        case PaperSizeType.A4Px2V:
          return 2;
        case PaperSizeType.A4Px2H:
          return 1;
        default:
          throw new System.ArgumentOutOfRangeException(nameof(e));
      }
    }

    /// <summary>
    /// Number of pages stacked top to bottom: 2 only for A4Lx2V.
    /// </summary>
    public static int VDivide(this PaperSizeType e)
    {
      switch (e)
      {
        case PaperSizeType.A4L:
          return 1;
        case PaperSizeType.A4P:
          return 1;
        case PaperSizeType.A3L:
          return 1;
        case PaperSizeType.A3P:
          return 1;
        case PaperSizeType.A4Lx2H:
          return 1;
        case PaperSizeType.A4Lx2V:
          return 2;
        case PaperSizeType.A3Lx2H:
          return 1;
        case PaperSizeType.A4Px2V:
          return 1;
        case PaperSizeType.A4Px2H:
          return 1;
        default:
          throw new System.ArgumentOutOfRangeException(nameof(e));
      }
    }

    /// <summary>
    /// Unlike the other methods, this never throws: every value other than A4Px2H returns false,
    /// including out-of-range casts.
    /// </summary>
    public static bool Is2up( this PaperSizeType e)
    {
      if(e == PaperSizeType.A4Px2H)
  {
        return true;
      }
      return false;
    }
  }

  //----------------------------------------------------------
  /// <summary>
  /// The street an axis item belongs to; written to the axis file as its integer value.
  /// </summary>
  public enum AxisType
  {
    /// <summary>
    /// Members take implicit values from 0 in this order (X = 0 through None = 4). Because the
    /// stored form is the integer, reordering or inserting members shifts what existing data means.
    /// </summary>
    X,
    Y,
    Z,
    File,
    None,
  }

  //----------------------------------------------------------
  /// <summary>
  /// Page layout on the sheet; written to the axis file as its integer value.
  /// </summary>
  public enum PaperSizeType
  {
    /// <summary>
    /// Implicit values run from A4L = 0 to A4Px2H = 8. A new layout needs a case in every switch
    /// above, or those methods throw for it.
    /// </summary>
    A4L,
    A4P,
    A3L,
    A3P,
    A4Lx2H,
    A4Lx2V,
    A3Lx2H,
    A4Px2V,
    A4Px2H,
  }
}
