using PELTERA.Post;
using PELTERA.STAN_Print.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PELTERA.STAN_Print
{
  /// <summary>
  /// 応力Stn印刷設定情報読込クラス
  /// Reads the axis file that AxisFileWriter writes back into NrPost.
  /// </summary>
  public class AxisDataCreator
  {
    /// <summary>
    /// The section names AxisFileWriter writes, each on a line of its own followed by a comma.
    /// </summary>
    static readonly string[] SECTIONS =
    {
      "AxisX", "AxisY", "AxisZ", "MemberFileData", "BasicConfiguration",
      "StressTypes", "StressLoadCases", "StressStreets",
      "TestTypes", "TestLoadCases", "TestStreets",
      "FontSizeStress", "FontSizeTest",
    };

    /// <summary>
    /// ファイルを読込
    /// The lists the file holds are replaced, since the writer leaves empty ones out; any line
    /// that does not parse makes the whole read fail.
    /// </summary>
    public bool ReadFile(string filePath)
    {
      try
      {
        NrPost post = NrPost.GetInstance();
        post.AxisXs = new List<NrAxis>();
        post.AxisYs = new List<NrAxis>();
        post.AxisZs = new List<NrAxis>();
        post.memDatas = new List<NrMemFileData>();
        post.PrintBasicDatas = new Dictionary<int, NrBasicConfiguration>();
        post.StressTypes = new List<string>();
        post.StressLoadCases = new List<string>();
        post.StressStreets = new List<NrStreetPrint>();
        post.TestTypes = new List<string>();
        post.TestLoadCases = new List<string>();
        post.TestStreets = new List<NrStreetPrint>();

        var parser = new LineParser();
        string section = string.Empty;
        // Written with Encoding.Default by AxisFileWriter, so read back with the same code page.
        foreach (string line in File.ReadAllLines(filePath, Encoding.Default))
        {
          if (string.IsNullOrWhiteSpace(line))
          {
            continue;
          }
          string[] items = parser.GetItems(line);
          if (items.Length == 2 && items[1] == string.Empty && SECTIONS.Contains(items[0]))
          {
            section = items[0];
            continue;
          }

          switch (section)
          {
            case "AxisX":
              post.AxisXs.Add(ToAxis(items));
              break;
            case "AxisY":
              post.AxisYs.Add(ToAxis(items));
              break;
            case "AxisZ":
              post.AxisZs.Add(ToAxis(items));
              break;
            case "MemberFileData":
              post.memDatas.Add(ToMemFileData(items));
              break;
            case "BasicConfiguration":
              var config = new NrBasicConfiguration();
              config.numberDigit = int.Parse(items[1]);
              config.magnifyTest = double.Parse(items[2]);
              post.PrintBasicDatas[int.Parse(items[0])] = config;
              break;
            case "StressTypes":
              post.StressTypes.Add(items[0]);
              break;
            case "StressLoadCases":
              post.StressLoadCases.Add(items[0]);
              break;
            case "StressStreets":
              post.StressStreets.Add(ToStreet(items));
              break;
            case "TestTypes":
              post.TestTypes.Add(items[0]);
              break;
            case "TestLoadCases":
              post.TestLoadCases.Add(items[0]);
              break;
            case "TestStreets":
              post.TestStreets.Add(ToStreet(items));
              break;
            case "FontSizeStress":
              post.FontSizeStress = int.Parse(items[0]);
              break;
            case "FontSizeTest":
              post.FontSizeTest = int.Parse(items[0]);
              break;
            default:
              // A data line before any section name.
              return false;
          }
        }
      }
      catch (Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// direction, number, text, coordinate, span, print flag, paper size, range flag
    /// </summary>
    private NrAxis ToAxis(string[] items)
    {
      var axis = new NrAxis();
      axis.Dir = (eDirection)int.Parse(items[0]);
      axis.No = int.Parse(items[1]);
      axis.Text = items[2];
      axis.Coord = double.Parse(items[3]);
      axis.Span = double.Parse(items[4]);
      axis.IsPrint = int.Parse(items[5]);
      axis.PaperSize = (PaperSizeType)int.Parse(items[6]);
      axis.ConsiderRange = int.Parse(items[7]);
      return axis;
    }

    /// <summary>
    /// text, file path, direction, angle, print flag, paper size, then a type,number pair for
    /// every member
    /// </summary>
    private NrMemFileData ToMemFileData(string[] items)
    {
      var mem = new NrMemFileData();
      mem.Text = items[0];
      mem.filePath = items[1];
      mem.Dir = (eDirection)int.Parse(items[2]);
      mem.Angle = double.Parse(items[3]);
      mem.IsPrint = int.Parse(items[4]);
      mem.PaperSize = (PaperSizeType)int.Parse(items[5]);
      for (int i = 6; i + 1 < items.Length; i += 2)
      {
        mem.MemDatas.Add(new NrMemData((eElementType)int.Parse(items[i]), int.Parse(items[i + 1])));
      }
      return mem;
    }

    /// <summary>
    /// street type, street name, print flag
    /// </summary>
    private NrStreetPrint ToStreet(string[] items)
    {
      var street = new NrStreetPrint();
      street.streetType = (AxisType)int.Parse(items[0]);
      street.streetName = items[1];
      street.isPrint = int.Parse(items[2]);
      return street;
    }
  }
}
