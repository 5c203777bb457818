/*
 * This part of PlotPage lays out one page of a frame plot for a plan or elevation. GetPlotArea
 * stores the page rectangle and the story and sub-story coordinate ranges, divided by Scale. The
 * measurement methods multiply those ranges back by Scale to get pixel ratios, so GetPlotArea has
 * to run before them. DrawTitle and DrawTitlePicture stack text lines down from a point near the
 * origin and put the axis name at the right edge. DrawMeasurement and DrawNode choose an XZ, YZ or
 * XY routine from StoryType, SubStoryType and DrawingModeIsPrint. The XZ routines draw dimension
 * chains and build the node map for the value plots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace PELTERA.Post
{
  /// <summary>
  /// PlotPageはグラフのページ単位を管理するクラス。
  /// グラフ用紙の余白は、グラフの描画オブジェクト名と余白を定義したプロパティで定義される。
  /// </summary>
  public partial class PlotPage
  {
    /// <summary>
    /// 印刷範囲を取得する
    /// </summary>
    /// <param name="g">描画対象</param>
    /// <param name="pageBound">印刷範囲</param>
    public void GetPlotArea(Graphics g, Rectangle pageBound)
    {
      // Each extreme is divided by Scale. For stories at 0 and 6000 with Scale 10, StoryMin is 0,
      // StoryMax 600 and StoryWidth 600.
      float scale = this.Scale;
      m_PageBound = pageBound;

      //-------------------
      // 主通方向
      //-------------------
      this.StoryMin   = m_Stories.Min(p => p.Coord) / scale;
      this.StoryMax   = m_Stories.Max(p => p.Coord) / scale;
      this.StoryWidth = StoryMax - StoryMin;
      //-------------------
      // 副通方向
      //-------------------
      this.SubStoryMin   = m_SubStories.Min(p => p.Coord) / scale;
      this.SubStoryMax   = m_SubStories.Max(p => p.Coord) / scale;
      this.SubStoryWidth = SubStoryMax - SubStoryMin;
    }

    /// <summary>
    /// Scales only the ratio that belongs to the current Kind. Row 0 of unit_converter serves shear
    /// and axial force, row 1 displacement and row 2 bending moment. UnitType is 1-based, so it
    /// picks column UnitType - 1. Other kinds are left unchanged. The factor is multiplied in
    /// place, so every call applies it again.
    /// </summary>
    public void ConvertRatioByUnit()
    {
      switch (this.Kind)
      {
        case PlotKind.ShearForce:
          this.ShearForceRatio *= unit_converter[0,this.UnitType - 1];
          break;
        case PlotKind.AxisForce:
          this.AxisForceRatio *= unit_converter[0,this.UnitType - 1];
          break;
        case PlotKind.Displacement:
          this.DisplacementRatio *= unit_converter[1,this.UnitType - 1];
          break;
        case PlotKind.BendingMoment:
          this.BendingMomentRatio *= unit_converter[2,this.UnitType - 1];
          break;
      }
    }
    /// <summary>
    /// グラフのタイトルを描画する
    /// </summary>
    /// <param name="g"></param>
    public void DrawTitle(Graphics g, Rectangle pageBound)
    {
      int ox = Origin.X;
      // The title block starts from the page point for (Origin.X, -(Origin.Y + ARROW_LENGTH)).
      // Each text line below pushes pt.Y down by its measured height.
      int oy = -(Origin.Y + ARROW_LENGTH);
      PointF pt;
      if (this.StoryType == AxisType.Z)
      {
        pt = mapPrintRaw(ox,oy,pageBound);
      }
      else
      {
        pt = mapPrintRaw(ox,oy,pageBound);
      }
      //-------------------- 
      // 座標軸用
      //--------------------
      if (Setting.Type != AxisType.File)
      {
        // In an elevation (StoryType Z) the vertical label is Z and the horizontal one is X or Y,
        // following SubStoryType. In a plan they are Y and X.
        string vAxisLabel = "";
        string hAxisLabel = "";
        if (StoryType == AxisType.Z)
        {
          vAxisLabel = "Z";
          if (SubStoryType == AxisType.X)
          {
            hAxisLabel = "X";
          }
          else
          {
            hAxisLabel = "Y";
          }
        }
        else
        {
          vAxisLabel = "Y";
          hAxisLabel = "X";
        }
        // The axis icon sits 60 px left of and 50 px above the title point. It has two shafts of
        // ARROW_LENGTH, at angles 0 and π/2 from a common corner.
        PointF offpoint = new PointF(pt.X - 60, pt.Y - 50);
        var pt_a90 = PolerOffset(offpoint, ARROW_LENGTH, 0);
        var pt_a180 = PolerOffset(offpoint, ARROW_LENGTH, Math.PI / 2);
        DrawLine(g, offpoint, pt_a90);
        DrawLine(g, offpoint, pt_a180);

        // The arrowhead tip lies 2.5 past the shaft end along angle 0. Its two wings reach back 5
        // units at 150° and 210°, which makes a 60° filled triangle.
        var pt_a90_t = PolerOffset(pt_a90, 2.5, 0.0 / 180 * Math.PI);
        var pt_a90_t0 = PolerOffset(pt_a90_t, 5, 150.0 / 180 * Math.PI);
        var pt_a90_t1 = PolerOffset(pt_a90_t, 5, 210.0 / 180 * Math.PI);
        g.FillPolygon(Brushes.Black, new PointF[] { pt_a90_t, pt_a90_t0, pt_a90_t1});
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            sformat.Alignment = StringAlignment.Near;
            sformat.LineAlignment = StringAlignment.Center;
            // Near alignment with a centred line starts the horizontal label just right of the
            // tip, level with it.
            g.DrawString(hAxisLabel, fblack, Brushes.Black, pt_a90_t, sformat);
          }
        }
        // The same triangle is built around angle π/2, with wings at 240° and 300°.
        var pt_a180_t = PolerOffset(pt_a180, 2.5, 90.0 / 180 * Math.PI);
        var pt_a180_t0 = PolerOffset(pt_a180_t, 5, 240.0 / 180 * Math.PI);
        var pt_a180_t1 = PolerOffset(pt_a180_t, 5, 300.0 / 180 * Math.PI);
        g.FillPolygon(Brushes.Black, new PointF[] { pt_a180_t, pt_a180_t0, pt_a180_t1 });
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            sformat.Alignment = StringAlignment.Center;
            sformat.LineAlignment = StringAlignment.Far;
            // Far line alignment puts the bottom of the label at the tip, so the text sits beyond
            // the arrow and centred on it.
            g.DrawString(vAxisLabel, fblack, Brushes.Black, pt_a180_t, sformat);
          }
        }
      }

      //----------------------------
      // 建物名表題
      //----------------------------
      string htxt = this.HouseName;
      // The house name is drawn only when it has visible text, and only then does the next line
      // move down.
      if (!string.IsNullOrWhiteSpace(htxt))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            g.DrawString(htxt, fblack, Brushes.Black, pt, sformat);
            pt.Y += g.MeasureString(htxt, fblack).Height;
          }
        }
      }
      //----------------------------
      // 表題
      //----------------------------
      string ttxt = this.TitleName;
      if (!string.IsNullOrWhiteSpace(ttxt))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            g.DrawString(ttxt, fblack, Brushes.Black, pt, sformat);
            pt.Y += g.MeasureString(ttxt, fblack).Height;
          }
        }
      }
      //----------------------
      // グラフ種別
      //----------------------
      string otxt = ConvertPlotKind.ToLabel(Kind);
      // labelpage names the band in which each stacked value appears. The bands depend on the
      // plane: in an XZ elevation the displacement rows are X over Z, and in a plan they are X
      // over Y.
      string labelpage = "";

      switch (Kind)
      {
        case PlotKind.Displacement:
          if (StoryType == AxisType.Z)
          {
            if (SubStoryType == AxisType.X)
            {
              labelpage = "　上段：X方向 / 下段：Z方向";
            }
            else
            {
              labelpage = "　上段：Y方向 / 下段：Z方向";
            }
          }
          else
          {
            labelpage = "　上段：X方向 / 下段：Y方向";
          }
          break;
        case PlotKind.Reaction:
          if (StoryType == AxisType.Z)
          {
            if (SubStoryType == AxisType.X)
            {
              labelpage = "　上段：FX / 中段：FZ / 下段：MY";
            }
            else
            {
              labelpage = "　上段：FY / 中段：FZ / 下段：MX";
            }
          }
          else
          {
            labelpage = "　上段：FX / 中段：FY / 下段：FZ";
          }
          break;
        case PlotKind.MValue:
        case PlotKind.QValue:
        case PlotKind.MandQValue:
          // All three check-ratio kinds replace the label from ConvertPlotKind with one shared
          // caption and an M/Q legend. Because of this, the unit lookup further down finds no
          // match for them.
          otxt = "検定値図";
          labelpage = "　上段：M値 / 下段：Q値";
          break;
      }

      // The kind label and its band legend are printed as one line.
      if (!string.IsNullOrWhiteSpace(otxt + labelpage))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            g.DrawString(otxt + labelpage, fblack, Brushes.Black, pt, sformat);
            pt.Y += g.MeasureString(otxt, fblack).Height;
          }
        }
      }

      string ftxt = this.Force;
      if (!string.IsNullOrWhiteSpace(ftxt))
      {
        // Only AxisForce, Displacement and Reaction expand a known case code. For example, "SX"
        // becomes "SX：X方向の水平力が作用する短期荷重時". Any other code, or any other kind, prints Force
        // unchanged.
        switch (Kind)
        {
          case PlotKind.AxisForce:
          case PlotKind.Displacement:
          case PlotKind.Reaction:
            // The lookup table is rebuilt on every call. A key must match Force exactly, including
            // case and the "B_" prefix.
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
              {"L","長期荷重時"},
              {"SX","X方向の水平力が作用する短期荷重時"},
              {"SY","Y方向の水平力が作用する短期荷重時"},
              {"S","短期荷重時"},
              {"LS","全荷重ケースの最大"},
              {"B_L","燃え代_長期荷重時"},
              {"B_SX","燃え代_X方向の水平力が作用する短期荷重時"},
              {"B_SY","燃え代_Y方向の水平力が作用する短期荷重時"},
              {"B_S","燃え代_短期荷重時"},
              {"B_LS","燃え代_全荷重ケースの最大"},
            };
            // Only the check-ratio case codes have a long name here; a load case name of a normal
            // print is printed as it is, as for the other kinds.
            string longName;
            if (dic.TryGetValue(ftxt, out longName))
              ftxt = ftxt + "：" + longName;
            break;
        }
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            g.DrawString(ftxt, fblack, Brushes.Black, pt, sformat);
            pt.Y += g.MeasureString(ftxt, fblack).Height;
          }
        }
      }
      string ptxt = "";
      int uintindex = 0;

      // The unit row is chosen by substring tests on the kind label. Shear or axial force gives 1,
      // displacement 2, bending moment 3 and support reaction 4. Anything else gives 0, which
      // prints no unit line.
      if (otxt.Contains("せん断力") || otxt.Contains("軸力"))
      {
        uintindex = 1;
      }
      else if (otxt.Contains("変位"))
      {
        uintindex = 2;
      }
      else if (otxt.Contains("曲げモーメント"))
      {
        uintindex = 3;
      }
      else if (otxt.Contains("支点反力"))
      {
        uintindex = 4;
      }
      else
      {
        uintindex = 0;
      }
      // Both indices are range-checked before indexing unit_out, so unknown kinds or UnitType
      // values outside 1–12 skip the unit line. For example, a displacement plot with UnitType 3
      // reads unit_out[1,2].
      if (uintindex >= 1 && uintindex <= 4 && UnitType >= 1 && UnitType <= 12)
      {
        ptxt = this.unit_out[uintindex-1,UnitType-1];
      }

      if (!string.IsNullOrWhiteSpace(ptxt))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            g.DrawString("単位：" + ptxt, fblack, Brushes.Black, pt, sformat);
            pt.Y += g.MeasureString(otxt, fblack).Height;
          }
        }
      }

      // The second text block starts 50 px inside the page's right edge, at the same height as the
      // title. Far alignment makes each line end at that point.
      pt = mapPrintRaw(pageBound.Right - 50, oy, pageBound);

      if (!string.IsNullOrWhiteSpace(AxisName))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            sformat.Alignment = StringAlignment.Far;
            sformat.LineAlignment = StringAlignment.Near;
            // In an elevation the grid-line name is followed by 通り. In a plan AxisName is shown as
            // it is.
            if (this.StoryType == AxisType.Z)
            {
              string txt = AxisName + "通り";
              g.DrawString(txt, fblack, Brushes.Black, pt, sformat);
              pt.Y += g.MeasureString(txt, fblack).Height;
            }
            else
            {
              string txt = AxisName;
              g.DrawString(txt, fblack, Brushes.Black,pt , sformat);
              pt.Y += g.MeasureString(txt, fblack).Height;
            }
          }
        }
      }
    }

    /// <summary>
    /// This title is shorter than the one DrawTitle produces: the kind label with the load case in
    /// parentheses, for example the label followed by "(L)". There are no axis arrows, house name
    /// or unit line.
    /// </summary>
    public void DrawTitlePicture(Graphics g, Rectangle pageBound)
    {
      string title = ConvertPlotKind.ToLabel(Kind);
      if (!string.IsNullOrWhiteSpace(this.Force))
      {
        title += string.Format("({0})", this.Force);
      }

      int ox = Origin.X;
      int oy = -(Origin.Y + ARROW_LENGTH);
      PointF pt;
      if (this.StoryType == AxisType.Z)
      {
        pt = mapPrintRaw(ox, oy, pageBound);
      }
      else
      {
        pt = mapPrintRaw(ox, oy, pageBound);
      }
      //----------------------
      // グラフ種別
      //----------------------
      if (!string.IsNullOrWhiteSpace(title))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            g.DrawString(title, fblack, Brushes.Black, pt, sformat);
            pt.Y += g.MeasureString(title, fblack).Height;
          }
        }
      }
      //----------------------
      // 断面力種別表示
      //----------------------
      string msg = "";
      // Only AxisForce adds a second line, in 8 pt, describing the sign convention and row layout.
      // The advance after it is measured on title at 8 pt.
      switch (Kind)
      {
        case PlotKind.AxisForce:
          msg = @"kN-m系　　上段、軸力(+)圧縮(-)引張、下段（せん断）";
          if (!string.IsNullOrWhiteSpace(msg))
          {
            using (Font fblack = new Font(FONT_NAME, 8))
            {
              using (StringFormat sformat = new StringFormat())
              {
                g.DrawString(msg, fblack, Brushes.Black, pt, sformat);
                pt.Y += g.MeasureString(title, fblack).Height;
              }
            }
          }
          break;
      }

      // The right-edge axis name is placed exactly as in DrawTitle.
      pt = mapPrintRaw(pageBound.Right - 50, oy, pageBound);

      if (!string.IsNullOrWhiteSpace(AxisName))
      {
        using (Font fblack = new Font(FONT_NAME, 10))
        {
          using (StringFormat sformat = new StringFormat())
          {
            sformat.Alignment = StringAlignment.Far;
            sformat.LineAlignment = StringAlignment.Near;
            if (this.StoryType == AxisType.Z)
            {
              string txt = AxisName + "通り";
              g.DrawString(txt, fblack, Brushes.Black, pt, sformat);
              pt.Y += g.MeasureString(txt, fblack).Height;
            }
            else
            {
              string txt = AxisName;
              g.DrawString(txt, fblack, Brushes.Black, pt, sformat);
              pt.Y += g.MeasureString(txt, fblack).Height;
            }
          }
        }
      }
    }
    /// <summary>寸法線</summary>
    /// <param name="g"></param> 
    public void DrawMeasurement(Graphics g, Rectangle pageBound)
    {
      // With no stories there is nothing to dimension, so the method returns before any routine
      // reads m_Stories[0]. Otherwise the print or picture variant is chosen, then the plane: Z
      // with sub-story X gives XZ, Z with any other sub-story gives YZ, and any other StoryType
      // gives XY.
      if (this.m_Stories.Count == 0) { return; }
      if (this.DrawingModeIsPrint)
      {
        if (this.StoryType == AxisType.Z)
        {
          if (this.SubStoryType == AxisType.X)
            DrawMeasurementXZ(g, pageBound);
          else
            DrawMeasurementYZ(g, pageBound);
        }
        else
        {
          DrawMeasurementXY(g, pageBound);
        }
      }
      else
      {
        if (this.StoryType == AxisType.Z)
        {
          if (this.SubStoryType == AxisType.X)
            DrawMeasurementPictureXZ(g, pageBound);
          else
          {
            DrawMeasurementPictureYZ(g, pageBound);
          }
        }
        else
        {
          DrawMeasurementPictureXY(g, pageBound);
        }
      }
    }
    /// <summary>節点</summary>
    /// <param name="g"></param>
    public void DrawNode(Graphics g, Rectangle pageBound)
    {
      // For Setting.Type File, members are drawn instead of grid nodes, inside a temporary clip.
      // Otherwise the grid-node routine for the plane is used. Print and picture modes take the
      // same routes.
      if (m_Stories.Count == 0) { return; }
      if (this.DrawingModeIsPrint)
      {
        if (Setting.Type == AxisType.File)
        {
          RectangleF clipRectF = g.ClipBounds;
          // 描画範囲を制限します。
          Rectangle clipRect = pageBound;
          // The clip starts as pageBound, moves 50 px left and 20 px up, then gains 70 in width
          // and 5 in height. It therefore reaches 50 px left and 20 px right of the page, 20 px
          // above it, and stops 15 px above the page bottom.
          clipRect.Offset(-50, -20);
          clipRect.Width += 70;
          clipRect.Height += 5;
          g.SetClip(clipRect);
          if (this.StoryType == AxisType.Z)
          {
            if (this.SubStoryType == AxisType.X)
              DrawMemberXZ(g, pageBound);
            else
              DrawMemberYZ(g, pageBound);
          }
          else
          {
            DrawMemberXY(g, pageBound);
          }
          // Puts back the clip bounds saved before drawing, so later drawing is not held to the
          // member clip.
          g.SetClip(clipRectF);
        }
        else
        {
          if (this.StoryType == AxisType.Z)
          {
            if (this.SubStoryType == AxisType.X)
              DrawNodeXZ(g, pageBound);
            else
              DrawNodeYZ(g, pageBound);
          }
          else
          {
            DrawNodeXY(g, pageBound);
          }
        }
      }
      else
      {
        if (Setting.Type == AxisType.File)
        {
          RectangleF clipRectF = g.ClipBounds;
          // 描画範囲を制限します。
          Rectangle clipRect = pageBound;
          clipRect.Offset(-50, -20);
          clipRect.Width += 70;
          clipRect.Height += 5;
          g.SetClip(clipRect);
          if (this.StoryType == AxisType.Z)
          {
            if (this.SubStoryType == AxisType.X)
              DrawMemberXZ(g, pageBound);
            else
              DrawMemberYZ(g, pageBound);
          }
          else
          {
            DrawMemberXY(g, pageBound);
          }
          g.SetClip(clipRectF);
        }
        else
        {
          if (this.StoryType == AxisType.Z)
          {
            if (this.SubStoryType == AxisType.X)
              DrawNodeXZ(g, pageBound);
            else
              DrawNodeYZ(g, pageBound);
          }
          else
          {
            DrawNodeXY(g, pageBound);
          }
        }
      }
    }
    #region XZ方向に描画する

    /// <summary>
    /// X方向の寸法線を描画する
    /// </summary>
    /// <param name="g"></param>
    public void DrawMeasurementXZ(Graphics g, Rectangle pageBound)
    {
      //--------------------
      // X
      //--------------------
      bool first = true;
      // The horizontal chain is drawn only when the axes are not of the File type. It runs at the
      // level of the first story.
      if (Setting.Type != AxisType.File)
      {
        float y = (float)m_Stories[0].Coord;
        double last = 0;
        foreach (PlotAxis item in m_SubStories)
        {
          var d = item.Coord;
          // Axes with IsPrint equal to 1 are skipped completely, without updating last. For axes
          // at 0, 3000 (skipped) and 6000, one span of 6000 is drawn.
          if (item.IsPrint == 1) continue;
          PointF startMesurementLine = mapPrint((float)d, y, pageBound);

          if (first)
          {
            first = false;
          }
          else
          {
            // 上の線
            PointF start = this.offset(startMesurementLine, 0, 40);
            PointF endPt = mapPrint((float)last, y, pageBound);
            PointF end = this.offset(endPt, 0, 40);
            DrawLine(g, start, end);
            PointF pt = new PointF((start.X + end.X) / 2, start.Y);
            double subt = d - last;
            // The raw coordinate difference goes through UnitTypeToMM before being printed,
            // rounded.
            double w = UnitTypeToMM(subt);
            DrawValueN(g, w, pt, StringAlignment.Center, StringAlignment.Far, 0, ConvertRound.RoundType.ROUND);
          }
          // 下の線
          PointF yStart = this.offset(startMesurementLine, 0, 20);
          PointF yEnd = this.offset(startMesurementLine, 0, 50);
          DrawLine(g, yStart, yEnd);
          // 文字
          PointF textLocation = this.offset(startMesurementLine, 0, 60);
          DrawValue(g, item.Name, textLocation, StringAlignment.Center, StringAlignment.Center);
          DrawCircle(g, textLocation, 10);

          last = d;
        }
      }
      //--------------------
      // Y
      //--------------------
      first = true;
      // Each ratio is the usable pixel extent divided by the raw coordinate range; Width × Scale
      // undoes the division in GetPlotArea. The smaller ratio is used for both so the plot keeps
      // its proportions. For example, 800 px over 8000 gives 0.1 and 500 px over 10000 gives 0.05,
      // so both become 0.05.
      double yRatio = (pageBound.Width - (LeftMargin + RightMargin + Origin.X)) / (SubStoryWidth * Scale);
      double zRatio = (pageBound.Height - (TopMargin + BottomMargin + Origin.Y)) / (StoryWidth * Scale);
      if (yRatio < zRatio)
      {
        zRatio = yRatio;
      }
      else
      {
        yRatio = zRatio;
      }


      // StoryWidth は値、ｙはpixel
      //------
      double last2 = 0;
      // The vertical chain stands 50 px to the right of the page.
      var farPX = pageBound.Right + 50;
      foreach (var item in m_Stories)
      {
        var d = item.Coord;
        float xStart = pageBound.X + Origin.X + LeftMargin + (float)((farPX - SubStoryMin * Scale) * yRatio);
        // Coordinates are measured up from the bottom baseline. With StoryMin at 0 and zRatio
        // 0.05, a story at 3000 sits 150 px above the baseline.
        float yStart = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)((d - StoryMin * Scale) * zRatio);
        PointF startMesurementLine = new PointF(xStart, yStart);
        // Only the computed Y is used; X is replaced by farPX so every tick lines up in one
        // column.
        startMesurementLine.X = farPX;

        if (first)
        {
          first = false;
        }
        else
        {
          float xEnd = pageBound.X + Origin.X + LeftMargin + (float)((farPX - SubStoryMin * Scale) * yRatio);
          float yEnd = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)((last2 - StoryMin * Scale) * zRatio);
          PointF endMesurementLine = new PointF(xEnd, yEnd);
          endMesurementLine.X = farPX;
          // 上の線
          DrawLine(g, startMesurementLine, endMesurementLine);


          PointF tp;

          tp = new PointF(startMesurementLine.X, (startMesurementLine.Y + endMesurementLine.Y) / 2);

          var subt = d - last2;
          var w = UnitTypeToMM(subt);
          // The story height is written at the midpoint of the span and rotated 90° to run along
          // the vertical line.
          DrawValueN(g, w, tp, StringAlignment.Center, StringAlignment.Far, 90f,0, ConvertRound.RoundType.ROUND);
        }
        // 下の線
        PointF ytp = this.offset(startMesurementLine, -40, 0);
        DrawLine(g, startMesurementLine, ytp);
        // 文字
        DrawValue(g, item.Name, startMesurementLine, StringAlignment.Far, StringAlignment.Far);

        last2 = d;
      }
    }
    /// <summary>
    /// Z方向X方向の寸法線を描画する
    /// </summary>
    /// <param name="g"></param>
    /// <param name="pageBound"></param>
    public void DrawMeasurementPictureXZ(Graphics g, Rectangle pageBound)
    {
      //--------------------
      // X
      //--------------------
      bool first = true;
      // Follows the print routine step by step. The offsets come from the PICTURE_MESURMENT
      // constants, the circle grows with PlotScale, and values are drawn with DrawValue instead of
      // DrawValueN.
      if (Setting.Type != AxisType.File)
      {
        float y = (float)m_Stories[0].Coord;
        double last = 0;
        foreach (PlotAxis item in m_SubStories)
        {
          var d = item.Coord;
          if (item.IsPrint == 1) continue;
          PointF startMesurementLine = mapPrint((float)d, y, pageBound);

          if (first)
          {
            first = false;
          }
          else
          {
            // 上の線
            PointF start = this.offset(startMesurementLine, 0, PICTURE_MESURMENT_OFFSET);
            PointF endPt = mapPrint((float)last, y, pageBound);
            PointF end = this.offset(endPt, 0, PICTURE_MESURMENT_OFFSET);
            DrawLine(g, start, end);
            PointF pt = new PointF((start.X + end.X) / 2, start.Y);
            double subt = d - last;
            double w = UnitTypeToMM(subt);
            DrawValue(g, w, pt, StringAlignment.Center, StringAlignment.Far, 0, ConvertRound.RoundType.ROUND);
          }
          // 下の線
          PointF yStart = this.offset(startMesurementLine, 0, PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP - PICTURE_MESURMENT_STEP);
          PointF yEnd = this.offset(startMesurementLine, 0, PICTURE_MESURMENT_OFFSET + PICTURE_MESURMENT_STEP);
          DrawLine(g, yStart, yEnd);
          // 文字
          PointF textLocation = this.offset(startMesurementLine, 0, PICTURE_MESURMENT_OFFSET + PICTURE_MESURMENT_STEP + PICTURE_MESURMENT_STEP);
          DrawValue(g, item.Name, textLocation, StringAlignment.Center, StringAlignment.Center);
          DrawCircle(g, textLocation, 10 * PlotScale);

          last = d;
        }
      }

      //--------------------
      // Y
      //--------------------
      first = true;
      double yRatio = (pageBound.Width - (LeftMargin + RightMargin + Origin.X)) / (SubStoryWidth * Scale);
      double zRatio = (pageBound.Height - (TopMargin + BottomMargin + Origin.Y)) / (StoryWidth * Scale);
      if (yRatio < zRatio)
      {
        zRatio = yRatio;
      }
      else
      {
        yRatio = zRatio;
      }

      // StoryWidth は値、ｙはpixel
      //------
      double last2 = 0;
      // The vertical chain's distance from the page edge comes from PICTURE_MESURMENT_OFFSET_H.
      // Apart from that, the mapping matches the print routine.
      var farPX = pageBound.Right + PICTURE_MESURMENT_OFFSET_H;
      foreach (var item in m_Stories)
      {
        var d = item.Coord;
        float xStart = pageBound.X + Origin.X + LeftMargin + (float)((farPX - SubStoryMin * Scale) * yRatio);
        float yStart = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)((d - StoryMin * Scale) * zRatio);
        PointF startMesurementLine = new PointF(xStart, yStart);
        startMesurementLine.X = farPX;

        if (first)
        {
          first = false;
        }
        else
        {
          float xEnd = pageBound.X + Origin.X + LeftMargin + (float)((farPX - SubStoryMin * Scale) * yRatio);
          float yEnd = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)((last2 - StoryMin * Scale) * zRatio);
          PointF endMesurementLine = new PointF(xEnd, yEnd);
          endMesurementLine.X = farPX;
          // 上の線
          DrawLine(g, startMesurementLine, endMesurementLine);

          PointF tp;

          tp = new PointF(startMesurementLine.X, (startMesurementLine.Y + endMesurementLine.Y) / 2);

          var subt = d - last2;
          var w = UnitTypeToMM(subt);
          DrawValue(g, w, tp, StringAlignment.Center, StringAlignment.Far, 90f,0, ConvertRound.RoundType.ROUND);
        }
        // 下の線
        PointF ytp = this.offset(startMesurementLine, -40, 0);
        DrawLine(g, startMesurementLine, ytp);
        // 文字
        DrawValue(g, item.Name, startMesurementLine, StringAlignment.Far, StringAlignment.Far);

        last2 = d;
      }
    }


    public void DrawNodeXZ(Graphics g, Rectangle pageBound)
    {
      // The map keys every node by (sub-story Number, story Number) and gives its page point.
      // Every sub-story is paired with every story; if a key repeats, the first point is kept.
      System.Collections.Generic.Dictionary<System.Drawing.Point, PointF> nodeDictionary = new System.Collections.Generic.Dictionary<System.Drawing.Point, PointF>();
      //描画する節点
      var idx = 0;
      var pattern = 0;
      //----------------------
      // 座標を取得
      //----------------------
      pattern = 2;
      float y = 0;
      foreach (var story in m_Stories)
      {
        y = (float)story.Coord;
        foreach (var item in m_SubStories)
        {
          float x = (float)item.Coord;
          PointF mapPt = mapPrint(x, y, pageBound);


          var key = new System.Drawing.Point(item.Number, story.Number);
          if (!nodeDictionary.ContainsKey(key))
            nodeDictionary.Add(key, mapPt);
        }
      }
      //--------------------
      // 描く
      //--------------------
      plotWall(g, nodeDictionary, idx, pattern);

      // Walls are drawn before trusses, and both are drawn before any values.
      plotTruss(g, nodeDictionary, idx, pattern);

      //--------------------
      // 描く Node/Member変数値
      //--------------------

      int LCaseID = 0;
      // With no Force the load case id stays 0. Otherwise it is the key of the first load case
      // whose name equals Force; LINQ First throws if no name matches.
      if (!string.IsNullOrEmpty(this.Force))
      {
        LCaseID = m_data.LoadCaseNames.First(p => p.Value == Force).Key;
      }

      PlotValueNodes(g, LCaseID, nodeDictionary, 1, idx, pattern);

      PlotValueMembers(g, LCaseID, nodeDictionary, idx, pattern, false);
      PlotValueWalls(g, LCaseID, nodeDictionary, idx, pattern);
      PlotValueTrusses(g, LCaseID, nodeDictionary, idx, pattern);

      // Q values are drawn with the flag set to true and M values with it set to false. MandQValue
      // runs both passes.
      if (this.Kind == PlotKind.QValue || this.Kind == PlotKind.MandQValue)
      {
        this.PlotValuePLMData(g, LCaseID, nodeDictionary, idx, pattern, true);
      }
      if (this.Kind == PlotKind.MValue || this.Kind == PlotKind.MandQValue)
      {
        this.PlotValuePLMData(g, LCaseID, nodeDictionary, idx, pattern, false);
      }
    }

    #endregion
  }
}
