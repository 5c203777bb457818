/*
 * Plain data holders for axis lines, street print flags, numeric display settings and member
 * references. It also provides a loader that fills a member print file's list of members from a
 * comma-separated text file. NrAxis and NrMemFileData are the sources that the AxisItem copy
 * constructors read from. LoadMemFileData rebuilds MemDatas on every call, so the list holds only
 * the entries from the last file read.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.Post
{
  //NRの通り芯・面外の印刷や向きを管理するクラス
  public class NrAxis
  {
    /// <summary>
    /// Starts in direction X with A4L paper, zero numbers and an empty Text, so no property is
    /// null.
    /// </summary>
    public NrAxis()
    {
      Dir = eDirection.X;
      No = 0;
      Text = "";
      Coord = 0;
      Span = 0;
      IsPrint = 0;
      ConsiderRange = 0;
      PaperSize = PaperSizeType.A4L;
    }

    //--------------------------------------------
    public eDirection Dir { get; set; }
    public int No { get; set; }
    public string  Text { get; set; }
    public double Coord { get; set; }
    public double Span { get; set; }
    public int IsPrint { get; set; }
    public int ConsiderRange { get; set; }
    public PaperSizeType PaperSize { get; set; }
  }

  //NRの通り芯・面外の向きを管理するクラス
  public class NrStreetPrint
  {
    public NrStreetPrint()
    {
      // streetType starts at None, so an unset entry matches none of the real axis types.
      streetType = AxisType.None;
      streetName = string.Empty;
      isPrint = 0;
    }

    //--------------------------------------------
    public AxisType streetType { get; set; }
    public string streetName { get; set; }
    public int isPrint { get; set; }
  }

  //NRの基本構成要素を管理するクラス
  public class NrBasicConfiguration
  {
    public NrBasicConfiguration()
    {
      numberDigit = 1;
      magnifyTest = 1.0;
    }

    //数字の小数点以下桁数
    public int numberDigit { get; set; }

    //寸法線倍率
    public double magnifyTest { get; set; }
  }

  //部材データ
  public class NrMemData
  {
    public NrMemData()
    {
      memType = eElementType.Member;
      No = 0;
    }

    public NrMemData( eElementType memType, int No)
    {
      this.memType = memType;
      this.No = No;
    }

    //部材の種別
    public eElementType memType { get; set; }

    //部材の番号
    public int No { get; set; }
  }

  //部材ファイルデータ
  public class NrMemFileData
  {
    /// <summary>
    /// Text is left null, and Dir, Angle, IsPrint and PaperSize take their type defaults (A4L for
    /// PaperSize).
    /// </summary>
    public NrMemFileData()
    {
      No = 0;
      filePath = "";
      MemDatas = new List<NrMemData>();
    }

    //部材印刷ファイルの番号
    public int No { get; set; }

    //部材印刷ファイルのパス
    public string filePath { get; set; }

    public string Text { get; set; }

    public eDirection Dir { get; set; }

    public double Angle { get; set; }

    public int IsPrint { get; set; }

    public PaperSizeType PaperSize { get; set; }

    //部材印刷ファイルの含む部材情報(Mem}
    public List<NrMemData> MemDatas { get; set; }

    //--------------------------------------------
    /// <summary>
    /// 部材印刷ファイルの読み込み
    /// </summary>
    /// <param name="filePath"></param>
    public void LoadMemFileData( string filePath)
    {
      // The list is replaced before the path check, so a blank path or a missing file leaves
      // MemDatas empty rather than still holding an earlier load.
      MemDatas = new List<NrMemData>();
      if ( string.IsNullOrWhiteSpace(filePath) )
      {
        return;
      }

      try
      {
        // The parameter is what gets read; the filePath property is not changed. Only
        // FileNotFoundException is caught below, so other I/O errors, such as a missing directory
        // or denied access, reach the caller.
        string[] arrayText = System.IO.File.ReadAllLines( filePath);

        int lineCounter = 0;
        foreach (var lineBuff in arrayText)
        {
          ++ lineCounter;
          string work = lineBuff.Trim();

          //部材ファイルの1，2行目はヘッダなので無視する
          if ( lineCounter <= 2 || string.IsNullOrWhiteSpace( work) )
          {
            continue;
          }

          // Example: "1, 25" gives Member 25 and "3,7,x" gives Wall 7, while "4,2" is dropped by
          // the type switch and "2,abc" by TryParse. Fields after the second are ignored, and
          // duplicate numbers are all kept.
          string[] items = work.Split(",".ToCharArray());
          if ( items.Count() < 2 )
          {
            continue;
          }

          //部材もしくはトラスもしくは耐震壁の部類を判定
          eElementType et;
          switch ( items[0].Trim() )
          {
            case "1":
              et = eElementType.Member;
              break;
            case "2":
              et = eElementType.Truss;
              break;
            case "3":
              et = eElementType.Wall;
              break;
            default:
              // This continue leaves the switch and moves the foreach on to the next line, so
              // unknown type codes add nothing.
              continue;
          }

          //部材の番号を取得
          int nNumber;
          if ( !int.TryParse( items[1].Trim(), out nNumber) )
          {
            continue;
          }

          NrMemData newData = new NrMemData( et, nNumber);
          MemDatas.Add( newData);
        }
      }
      catch ( System.IO.FileNotFoundException)
      {
      }
    }
  }
}
