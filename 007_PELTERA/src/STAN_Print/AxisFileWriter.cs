/*
 * Saves the print settings held by the shared NrPost instance as comma-separated text beside the
 * Manager's data file, with the extension changed to .axs. SaveFile works out the path, removes
 * any old file, opens a writer and hands it to OutputFile. OutputFile writes sections in a fixed
 * order: axes X, Y and Z, member files, basic configuration, stress lists, test lists, then the
 * two font sizes. Each section is a header line naming it, followed by one line per record. Any
 * failure, including a null manager, is shown in a message box and SaveFile returns false instead
 * of throwing.
 */
using PELTERA.Post;
using PELTERA.Stan;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELTERA.STAN_Print
{
  /// <summary>
  /// 応力Stn印刷設定情報保存クラス
  /// </summary>
  public class AxisFileWriter
  {

    #region 初期化

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public AxisFileWriter()
    {

    }

    #endregion

    /// <summary>
    /// ファイルを保存
    /// </summary>
    /// <returns></returns>
    public bool SaveFile(Manager mng)
    {
      // Everything from the null check to the last write sits in this try, so every failure ends
      // in the same message box and false result.
      try
      {
        if (mng == null)
        {
          // Throwing here sends the null case through the catch below, so the caller sees it like
          // any other failure.
          throw new Exception("データが見つかりません。");
        }

        string dataFilePath = mng.GetDataFilePath();
        // Only the extension changes, so "C:\work\model.dat" becomes "C:\work\model.axs"; a path
        // without an extension gets ".axs" appended.
        dataFilePath = Path.ChangeExtension(dataFilePath, ".axs");

        // The settings come from the NrPost singleton, not from mng; mng only supplies the file
        // location.
        NrPost nrp = NrPost.GetInstance();


        if(File.Exists(dataFilePath))
        {
          File.Delete(dataFilePath);
        }

        // The file is written in the process's default encoding, so a reader must decode it the
        // same way; the using block closes the writer even if OutputFile throws.
        using (var sw = new StreamWriter(dataFilePath, false, Encoding.Default))
        {
            OutputFile(sw,nrp);
        }
      }
      catch (Exception ex)
      {
        // The exception is not rethrown; the message box and the false return are the only signs
        // of failure.
        System.Windows.Forms.MessageBox.Show(ex.Message);
        return false;
      }
      return true;
    }

    private void OutputFile(StreamWriter sw, NrPost post)
    {
      // One builder is reused for every section, which is why each section clears it first.
      StringBuilder sbBuf = new StringBuilder();
      // A section's trailing separator: the last record's "," and the newline AppendLine gave it.
      int cut = 1 + Environment.NewLine.Length;

      // An empty collection produces no section at all, not even its header, so a reader must
      // accept missing sections.
      if(0<post.AxisXs.Count)
      {
        sbBuf.Clear();
        // The header "AxisX," sits on its own line; AppendFormat has no placeholders here and just
        // appends the text.
        sbBuf.AppendFormat("AxisX,").AppendLine();
        for(int i=0;i<post.AxisXs.Count;i++)
        {
          NrAxis nrAxis = post.AxisXs[i];
          // Enums are written as their integer values and only Text is quoted; for example Dir 1,
          // No 3, Text X1, Coord 0, Span 6000, IsPrint true, PaperSize 2, ConsiderRange false
          // gives 1, 3, "X1", 0, 6000,True,2,False, on one line.
          sbBuf.AppendFormat("{0}, {1}, \"{2}\", {3}, {4},{5},{6},{7},", (int)nrAxis.Dir, nrAxis.No, nrAxis.Text, nrAxis.Coord, nrAxis.Span, nrAxis.IsPrint, (int)nrAxis.PaperSize, nrAxis.ConsiderRange).AppendLine();
        }
        // Each record ends with "," plus the newline; removing both gives WriteLine the section's
        // clean ending.
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      // The Y and Z sections use the same eight-field NrAxis record as X; only the header and
      // source list differ.
      if(0<post.AxisYs.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("AxisY,").AppendLine();
        for (int i=0;i<post.AxisYs.Count;i++)
        {
          NrAxis nrAxis = post.AxisYs[i];
          sbBuf.AppendFormat("{0}, {1}, \"{2}\", {3}, {4},{5},{6},{7},", (int)nrAxis.Dir, nrAxis.No, nrAxis.Text, nrAxis.Coord, nrAxis.Span, nrAxis.IsPrint, (int)nrAxis.PaperSize, nrAxis.ConsiderRange).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if (0<post.AxisZs.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("AxisZ,").AppendLine();
        for (int i = 0; i < post.AxisZs.Count; i++)
        {
          NrAxis nrAxis = post.AxisZs[i];
          sbBuf.AppendFormat("{0}, {1}, \"{2}\", {3}, {4},{5},{6},{7},", (int)nrAxis.Dir, nrAxis.No, nrAxis.Text, nrAxis.Coord, nrAxis.Span, nrAxis.IsPrint, (int)nrAxis.PaperSize, nrAxis.ConsiderRange).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if(0<post.memDatas.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("MemberFileData,").AppendLine();
        for(int i=0;i<post.memDatas.Count;i++)
        {
          NrMemFileData nrMemFileData = post.memDatas[i];
          // A member-file record starts with six fixed fields: quoted text, quoted file path,
          // direction and paper size as integers, angle and print flag.
          sbBuf.AppendFormat("\"{0}\", \"{1}\", {2}, {3}, {4},{5},", nrMemFileData.Text, nrMemFileData.filePath, (int)nrMemFileData.Dir, nrMemFileData.Angle, nrMemFileData.IsPrint, (int)nrMemFileData.PaperSize);
          // The loop stops one entry early so the last type/number pair can be appended together
          // with the line break; with an empty MemDatas the index below would be -1, so every
          // entry needs at least one pair.
          for(int j=0;j<nrMemFileData.MemDatas.Count-1;j++)
          {
            NrMemData nrMemData = nrMemFileData.MemDatas[j];
            sbBuf.AppendFormat("{0},{1},", (int)nrMemData.memType, nrMemData.No);
          }
          // For pairs (type 1, No 5) and (type 2, No 7) the record ends "1,5,2,7," before the
          // newline.
          NrMemData nrMemDataLast = nrMemFileData.MemDatas[nrMemFileData.MemDatas.Count - 1];
          sbBuf.AppendFormat("{0},{1},", (int)nrMemDataLast.memType, nrMemDataLast.No).AppendLine();
        }
        // The last record here also ends with "," plus the newline, dropped in the same way as
        // for the axis sections.
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if(0<post.PrintBasicDatas.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("BasicConfiguration,").AppendLine();

        // Lines follow the key enumeration order of PrintBasicDatas, each holding the key,
        // numberDigit and magnifyTest.
        foreach (int key in post.PrintBasicDatas.Keys)
        {
          NrBasicConfiguration po = post.PrintBasicDatas[key];
          sbBuf.AppendFormat("{0}, {1}, {2},", key, po.numberDigit, po.magnifyTest).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());

      }

      if(0<post.StressTypes.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("StressTypes,").AppendLine();
        foreach (string stresstype in post.StressTypes)
        {
          // Each stress type is one quoted value with a trailing comma on its own line.
          sbBuf.AppendFormat("\"{0}\",", stresstype).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if (0 < post.StressLoadCases.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("StressLoadCases,").AppendLine();
        foreach (string LoadCases in post.StressLoadCases)
        {
          sbBuf.AppendFormat("\"{0}\",", LoadCases).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if (0 < post.StressStreets.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("StressStreets,").AppendLine();
        foreach (NrStreetPrint sprint in post.StressStreets)
        {
          // A street record is its type as an integer, its quoted name and its print flag.
          sbBuf.AppendFormat("{0},\"{1}\",{2},", (int)sprint.streetType, sprint.streetName, sprint.isPrint).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      // The test-side sections from here on mirror the stress-side ones in layout.
      if(0<post.TestTypes.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("TestTypes,").AppendLine();
        foreach (string testtype in post.TestTypes)
        {
          sbBuf.AppendFormat("\"{0}\",", testtype).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if (0 < post.TestLoadCases.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("TestLoadCases,").AppendLine();
        foreach (string LoadCases in post.TestLoadCases)
        {
          sbBuf.AppendFormat("\"{0}\",", LoadCases).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      if(0<post.TestStreets.Count)
      {
        sbBuf.Clear();
        sbBuf.AppendFormat("TestStreets,").AppendLine();
        foreach(NrStreetPrint tprint in post.TestStreets)
        {
          sbBuf.AppendFormat("{0},\"{1}\",{2},", (int)tprint.streetType, tprint.streetName, tprint.isPrint).AppendLine();
        }
        sbBuf = sbBuf.Remove(sbBuf.Length - cut, cut);
        sw.WriteLine(sbBuf.ToString());
      }

      // フォントサイズ
      sbBuf.Clear();
      // The font size sections are written even when every collection above is empty.
      sbBuf.AppendFormat("FontSizeStress,").AppendLine();
      // The value is written alone, with no trailing comma, unlike the records above.
      sbBuf.AppendFormat("{0}", post.FontSizeStress).AppendLine();
      sbBuf = sbBuf.Remove(sbBuf.Length - 1, 1);
      sw.WriteLine(sbBuf.ToString());

      sbBuf.Clear();
      sbBuf.AppendFormat("FontSizeTest,").AppendLine();
      sbBuf.AppendFormat("{0}", post.FontSizeTest).AppendLine();
      sbBuf = sbBuf.Remove(sbBuf.Length - 1, 1);
      sw.WriteLine(sbBuf.ToString());
    }
  }
}
