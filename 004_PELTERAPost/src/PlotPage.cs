/*
 * Builds the two lists of plot axes for a page, the stories and the sub-stories, and then draws
 * the page. The axes come from a list of axis items sorted by coordinate within each of the X, Y
 * and Z types. SetStory1x1 puts every item of the two chosen axis types into the lists, and
 * SetStory2x2 first cuts each range into two halves and keeps only the chosen half. Both methods
 * replace m_Stories and m_SubStories, set StoryType and SubStoryType to match, and return false
 * when either list has fewer than two entries. Draw returns at once when Setting is null;
 * otherwise it records the page bounds, then computes the plot area and unit ratio before drawing
 * the title, measurements and nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PELTERA.Post
{
    public partial class PlotPage
    {
        /// <summary>
        /// Picks one cell of a 2x2 split: the story axis range is cut into two halves and half v (1
        /// or 2) is kept, and the sub-story axis range is cut into two halves and half h (1 or 2)
        /// is kept. The axis types that are split depend on item.Type, or on item.Dir when the type
        /// is File. The bool tells whether both kept halves have at least two axes.
        /// </summary>
        public bool SetStory2x2(AxisItem item, List<AxisItem> plotDatas, int h, int v)
        {
            // nx is the number of halves for the story axis and ny the number for the sub-story
            // axis; the arrays below are sized by them, so h and v must lie in 1..2.
            int ny = 2;
            int nx = 2;

            // These are deferred LINQ queries over plotDatas, so every Min, Max and Where below
            // scans and sorts the list again; items with equal coordinates are all kept.
            var xs = plotDatas.Where(p => p.Type == AxisType.X).OrderBy(p => p.Coord);
            var ys = plotDatas.Where(p => p.Type == AxisType.Y).OrderBy(p => p.Coord);
            var zs = plotDatas.Where(p => p.Type == AxisType.Z).OrderBy(p => p.Coord);

            #region Get maximum and minimum X Y Z coordinate
            // All six bounds are computed before the switch, so the list must hold at least one X,
            // one Y and one Z item whatever the case; Enumerable.Min and Max throw
            // InvalidOperationException on an empty sequence.
            double xMin = xs.Min(p => p.Coord);
            double xMax = xs.Max(p => p.Coord);
            double yMin = ys.Min(p => p.Coord);
            double yMax = ys.Max(p => p.Coord);
            double zMin = zs.Min(p => p.Coord);
            double zMax = zs.Max(p => p.Coord);
            #endregion

            // New lists each call, so the result of any earlier SetStory call is dropped even when
            // this call returns false.
            m_Stories = new List<PlotAxis>();
            m_SubStories = new List<PlotAxis>();
            switch (item.Type)
            {
                case AxisType.X:
                    {
                        // Each half's nominal end is its start plus (zMax - zMin) / 2, clamped to
                        // zMax. The half then spans from the largest Z coordinate not above its
                        // start to the smallest Z coordinate not below its end. For Z coordinates
                        // 0, 3, 5, 10 the step is 5: half 1 is [0, 3, 5] and half 2 is [5, 10].
                        List<AxisItem>[] divListX_Z = new List<AxisItem>[nx];
                        double zDivStart = zMin;
                        double zStep = (zMax - zMin) / nx;
                        for (int i = 1; i <= nx; i++)
                        {
                            double zDivEnd = zDivStart + zStep;
                            if (zDivEnd > zMax) zDivEnd = zMax;
                            // xStart and xEnd hold Z coordinates here. Both lookups always find an
                            // item, because the start is zMin or an existing coordinate and the
                            // end is clamped to zMax.
                            double xStart = zs.Where(p => p.Coord <= zDivStart).Max(p => p.Coord);
                            double xEnd = zs.Where(p => p.Coord >= zDivEnd).Min(p => p.Coord);
                            divListX_Z[i - 1] = new List<AxisItem>(zs.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                            // The next half starts at the snapped end coordinate, not at zMin +
                            // zStep. The item at that boundary therefore belongs to both halves.
                            // With coordinates 0, 4, 10, half 1 becomes [0, 4, 10] and half 2 only
                            // [10].
                            zDivStart = xEnd;
                        }

                        // v is 1-based; any value other than 1 or 2 throws
                        // IndexOutOfRangeException.
                        foreach (var x in divListX_Z[v - 1])
                            m_Stories.Add(new PlotAxis(x));

                        #region 按 Y 分两等分
                        // The Y range is split the same way, and h picks the half that becomes the
                        // sub-story list.
                        List<AxisItem>[] divListX_Y = new List<AxisItem>[ny];
                        double yDivStart = yMin;
                        double yStep = (yMax - yMin) / ny;
                        for (int i = 1; i <= ny; i++)
                        {
                            double yDivEnd = yDivStart + yStep;
                            if (yDivEnd > yMax) yDivEnd = yMax;
                            double xStart = ys.Where(p => p.Coord <= yDivStart).Max(p => p.Coord);
                            double xEnd = ys.Where(p => p.Coord >= yDivEnd).Min(p => p.Coord);
                            divListX_Y[i - 1] = new List<AxisItem>(ys.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                            yDivStart = xEnd;
                        }

                        foreach (var y in divListX_Y[h - 1])
                            m_SubStories.Add(new PlotAxis(y));
                        #endregion

                        // In this case the stories come from Z items and the sub-stories from Y
                        // items.
                        StoryType = AxisType.Z;
                        SubStoryType = AxisType.Y;
                        break;
                    }
                case AxisType.Y:
                    {
                        List<AxisItem>[] divListY_Z = new List<AxisItem>[nx];
                        double zDivStart = zMin;
                        double zStep = (zMax - zMin) / nx;
                        for (int i = 1; i <= nx; i++)
                        {
                            double zDivEnd = zDivStart + zStep;
                            if (zDivEnd > zMax) zDivEnd = zMax;
                            double zStart = zs.Where(p => p.Coord <= zDivStart).Max(p => p.Coord);
                            double zEnd = zs.Where(p => p.Coord >= zDivEnd).Min(p => p.Coord);
                            divListY_Z[i - 1] = new List<AxisItem>(zs.Where(p => zStart <= p.Coord && p.Coord <= zEnd));
                            zDivStart = zEnd;
                        }

                        foreach (var y in divListY_Z[v - 1])
                            m_Stories.Add(new PlotAxis(y));

                        #region 按 X 分两等分
                        List<AxisItem>[] divListY_X = new List<AxisItem>[ny];
                        double xDivStart = xMin;
                        double xStep = (xMax - xMin) / ny;
                        for (int i = 1; i <= ny; i++)
                        {
                            double xDivEnd = xDivStart + xStep;
                            if (xDivEnd > xMax) xDivEnd = xMax;
                            double xStart = xs.Where(p => p.Coord <= xDivStart).Max(p => p.Coord);
                            double xEnd = xs.Where(p => p.Coord >= xDivEnd).Min(p => p.Coord);
                            divListY_X[i - 1] = new List<AxisItem>(xs.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                            xDivStart = xEnd;
                        }

                        foreach (var x in divListY_X[h - 1])
                            m_SubStories.Add(new PlotAxis(x));
                        #endregion

                        // In this case the stories are Z items and the sub-stories are X items.
                        StoryType = AxisType.Z;
                        SubStoryType = AxisType.X;
                        break;
                    }
                case AxisType.Z:
                    {
                        List<AxisItem>[] divListZ_Y = new List<AxisItem>[nx];
                        double yDivStart = yMin;
                        double yStep = (yMax - yMin) / nx;
                        for (int i = 1; i <= nx; i++)
                        {
                            double yDivEnd = yDivStart + yStep;
                            if (yDivEnd > yMax) yDivEnd = yMax;
                            double yStart = ys.Where(p => p.Coord <= yDivStart).Max(p => p.Coord);
                            double yEnd = ys.Where(p => p.Coord >= yDivEnd).Min(p => p.Coord);
                            divListZ_Y[i - 1] = new List<AxisItem>(ys.Where(p => yStart <= p.Coord && p.Coord <= yEnd));
                            yDivStart = yEnd;
                        }

                        foreach (var z in divListZ_Y[v - 1])
                            m_Stories.Add(new PlotAxis(z));

                        #region 按 X 分两等分
                        List<AxisItem>[] divListZ_X = new List<AxisItem>[ny];
                        double xDivStart = xMin;
                        double xStep = (xMax - xMin) / ny;
                        for (int i = 1; i <= ny; i++)
                        {
                            double xDivEnd = xDivStart + xStep;
                            if (xDivEnd > xMax) xDivEnd = xMax;
                            double xStart = xs.Where(p => p.Coord <= xDivStart).Max(p => p.Coord);
                            double xEnd = xs.Where(p => p.Coord >= xDivEnd).Min(p => p.Coord);
                            divListZ_X[i - 1] = new List<AxisItem>(xs.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                            xDivStart = xEnd;
                        }

                        foreach (var x in divListZ_X[h - 1])
                            m_SubStories.Add(new PlotAxis(x));
                        #endregion

                        // In this case the stories are Y items and the sub-stories are X items.
                        StoryType = AxisType.Y;
                        SubStoryType = AxisType.X;
                        break;
                    }
                case AxisType.File:
                    {
                        // For File items the split pair follows item.Dir. With Dir X the
                        // sub-stories are X halves, unlike AxisType.X above, which uses Y. A Dir
                        // that matches none of the cases leaves both lists empty, so the method
                        // returns false.
                        switch (item.Dir)
                        {
                            case X:
                                {
                                    List<AxisItem>[] divListX_Z = new List<AxisItem>[nx];
                                    double zDivStart = zMin;
                                    double zStep = (zMax - zMin) / nx;
                                    for (int i = 1; i <= nx; i++)
                                    {
                                        double zDivEnd = zDivStart + zStep;
                                        if (zDivEnd > zMax) zDivEnd = zMax;
                                        double xStart = zs.Where(p => p.Coord <= zDivStart).Max(p => p.Coord);
                                        double xEnd = zs.Where(p => p.Coord >= zDivEnd).Min(p => p.Coord);
                                        divListX_Z[i - 1] = new List<AxisItem>(zs.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                                        zDivStart = xEnd;
                                    }

                                    foreach (var x in divListX_Z[v - 1])
                                        m_Stories.Add(new PlotAxis(x));

                                    #region 按 X 分两等分
                                    // The X range is halved here and half h becomes the
                                    // sub-stories, paired with the Z stories chosen above.
                                    List<AxisItem>[] divListX_X = new List<AxisItem>[ny];
                                    double xDivStart = xMin;
                                    double xStep = (xMax - xMin) / ny;
                                    for (int i = 1; i <= ny; i++)
                                    {
                                        double xDivEnd = xDivStart + xStep;
                                        if (xDivEnd > xMax) xDivEnd = xMax;
                                        double xStart = xs.Where(p => p.Coord <= xDivStart).Max(p => p.Coord);
                                        double xEnd = xs.Where(p => p.Coord >= xDivEnd).Min(p => p.Coord);
                                        divListX_X[i - 1] = new List<AxisItem>(xs.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                                        xDivStart = xEnd;
                                    }

                                    foreach (var x in divListX_X[h - 1])
                                        m_SubStories.Add(new PlotAxis(x));
                                    #endregion

                                    StoryType = AxisType.Z;
                                    SubStoryType = AxisType.X;
                                    break;
                                }
                            case Y:
                                {
                                    List<AxisItem>[] divListY_Z = new List<AxisItem>[nx];
                                    double zDivStart = zMin;
                                    double zStep = (zMax - zMin) / nx;
                                    for (int i = 1; i <= nx; i++)
                                    {
                                        double zDivEnd = zDivStart + zStep;
                                        if (zDivEnd > zMax) zDivEnd = zMax;
                                        double zStart = zs.Where(p => p.Coord <= zDivStart).Max(p => p.Coord);
                                        double zEnd = zs.Where(p => p.Coord >= zDivEnd).Min(p => p.Coord);
                                        divListY_Z[i - 1] = new List<AxisItem>(zs.Where(p => zStart <= p.Coord && p.Coord <= zEnd));
                                        zDivStart = zEnd;
                                    }

                                    foreach (var y in divListY_Z[v - 1])
                                        m_Stories.Add(new PlotAxis(y));

                                    #region 按 Y 分两等分
                                    // The Y range is halved for the sub-stories, so Dir Y pairs Z
                                    // stories with Y sub-stories.
                                    List<AxisItem>[] divListY_Y = new List<AxisItem>[ny];
                                    double yDivStart = yMin;
                                    double yStep = (yMax - yMin) / ny;
                                    for (int i = 1; i <= ny; i++)
                                    {
                                        double yDivEnd = yDivStart + yStep;
                                        if (yDivEnd > yMax) yDivEnd = yMax;
                                        double yStart = ys.Where(p => p.Coord <= yDivStart).Max(p => p.Coord);
                                        double yEnd = ys.Where(p => p.Coord >= yDivEnd).Min(p => p.Coord);
                                        divListY_Y[i - 1] = new List<AxisItem>(ys.Where(p => yStart <= p.Coord && p.Coord <= yEnd));
                                        yDivStart = yEnd;
                                    }

                                    foreach (var y in divListY_Y[h - 1])
                                        m_SubStories.Add(new PlotAxis(y));
                                    #endregion

                                    StoryType = AxisType.Z;
                                    SubStoryType = AxisType.Y;
                                    break;
                                }
                            case Z:
                                {
                                    // Dir Z splits Y for the stories and X for the sub-stories,
                                    // the same as AxisType.Z.
                                    List<AxisItem>[] divListZ_Y = new List<AxisItem>[nx];
                                    double yDivStart = yMin;
                                    double yStep = (yMax - yMin) / nx;
                                    for (int i = 1; i <= nx; i++)
                                    {
                                        double yDivEnd = yDivStart + yStep;
                                        if (yDivEnd > yMax) yDivEnd = yMax;
                                        double yStart = ys.Where(p => p.Coord <= yDivStart).Max(p => p.Coord);
                                        double yEnd = ys.Where(p => p.Coord >= yDivEnd).Min(p => p.Coord);
                                        divListZ_Y[i - 1] = new List<AxisItem>(ys.Where(p => yStart <= p.Coord && p.Coord <= yEnd));
                                        yDivStart = yEnd;
                                    }

                                    foreach (var z in divListZ_Y[v - 1])
                                        m_Stories.Add(new PlotAxis(z));

                                    #region 按 X 分两等分
                                    List<AxisItem>[] divListZ_X = new List<AxisItem>[ny];
                                    double xDivStart = xMin;
                                    double xStep = (xMax - xMin) / ny;
                                    for (int i = 1; i <= ny; i++)
                                    {
                                        double xDivEnd = xDivStart + xStep;
                                        if (xDivEnd > xMax) xDivEnd = xMax;
                                        double xStart = xs.Where(p => p.Coord <= xDivStart).Max(p => p.Coord);
                                        double xEnd = xs.Where(p => p.Coord >= xDivEnd).Min(p => p.Coord);
                                        divListZ_X[i - 1] = new List<AxisItem>(xs.Where(p => xStart <= p.Coord && p.Coord <= xEnd));
                                        xDivStart = xEnd;
                                    }

                                    foreach (var x in divListZ_X[h - 1])
                                        m_SubStories.Add(new PlotAxis(x));
                                    #endregion

                                    StoryType = AxisType.Y;
                                    SubStoryType = AxisType.X;
                                    break;
                                }
                        }
                        break;
                    }
            }
            // This also covers an item.Type that matches no case: both lists stay empty, StoryType
            // and SubStoryType keep their old values, and false is returned.
            if (m_SubStories.Count() <= 1 || m_Stories.Count <= 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same pairing of axis types as SetStory2x2, but every item of each chosen type is used in
        /// ascending coordinate order. No Min or Max is taken, so a missing axis type gives an
        /// empty list and a false result instead of an exception.
        /// </summary>
        public bool SetStory1x1(AxisItem item, List<AxisItem> plotDatas)
        {
            var xs = plotDatas.Where(p => p.Type == AxisType.X).OrderBy(p => p.Coord);
            var ys = plotDatas.Where(p => p.Type == AxisType.Y).OrderBy(p => p.Coord);
            var zs = plotDatas.Where(p => p.Type == AxisType.Z).OrderBy(p => p.Coord);

            m_Stories = new List<PlotAxis>();
            m_SubStories = new List<PlotAxis>();
            switch (item.Type)
            {
                case AxisType.X:
                    {
                        // For an X item the Z items become stories and the Y items sub-stories.
                        foreach (var x in zs)
                            m_Stories.Add(new PlotAxis(x));
                        foreach (var x in ys)
                            m_SubStories.Add(new PlotAxis(x));
                        StoryType = AxisType.Z;
                        SubStoryType = AxisType.Y;
                        break;
                    }
                case AxisType.Y:
                    {
                        // For a Y item the Z items become stories and the X items sub-stories.
                        foreach (var y in zs)
                            m_Stories.Add(new PlotAxis(y));
                        foreach (var y in xs)
                            m_SubStories.Add(new PlotAxis(y));
                        StoryType = AxisType.Z;
                        SubStoryType = AxisType.X;
                        break;
                    }
                case AxisType.Z:
                    {
                        // For a Z item the Y items become stories and the X items sub-stories.
                        foreach (var z in ys)
                            m_Stories.Add(new PlotAxis(z));
                        foreach (var z in xs)
                            m_SubStories.Add(new PlotAxis(z));
                        StoryType = AxisType.Y;
                        SubStoryType = AxisType.X;
                        break;
                    }
                case AxisType.File:
                    {
                        switch (item.Dir)
                        {
                            // File item with Dir X: Z items are the stories and X items the
                            // sub-stories.
                            case X:
                                {
                                    foreach (var x in zs)
                                        m_Stories.Add(new PlotAxis(x));
                                    foreach (var x in xs)
                                        m_SubStories.Add(new PlotAxis(x));
                                    StoryType = AxisType.Z;
                                    SubStoryType = AxisType.X;
                                    break;
                                }
                            // With Dir Y, the sub-stories are filled from ys and SubStoryType is
                            // set to Y.
                            case Y:
                                {
                                    foreach (var y in zs)
                                        m_Stories.Add(new PlotAxis(y));
                                    foreach (var y in ys)
                                        m_SubStories.Add(new PlotAxis(y));
                                    StoryType = AxisType.Z;
                                    SubStoryType = AxisType.Y;
                                    break;
                                }
                            case Z:
                                {
                                    // File item with Dir Z: Y items are the stories and X items
                                    // the sub-stories, as for AxisType.Z.
                                    foreach (var z in ys)
                                        m_Stories.Add(new PlotAxis(z));
                                    foreach (var z in xs)
                                        m_SubStories.Add(new PlotAxis(z));
                                    StoryType = AxisType.Y;
                                    SubStoryType = AxisType.X;
                                    break;
                                }
                        }
                        break;
                    }
            }

            // At least two stories and two sub-stories are needed for a true result; an unmatched
            // Type or Dir ends here with empty lists.
            if (m_SubStories.Count() <= 1 || m_Stories.Count <= 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws one page into pageBound. Rectangle is a struct, so the height change below alters
        /// only this method's copy and not the caller's rectangle.
        /// </summary>
        public void Draw(Graphics g, Rectangle pageBound)
        {
            // Without Setting nothing is drawn and the page fields below keep their earlier
            // values.
            if (Setting == null) return;

            // The page origin and size are stored from the full rectangle before its height is cut
            // by 50, so they keep the full page height.
            PageOrg = new Point(pageBound.X, pageBound.Y);
            PageWidth = pageBound.Width;
            PageHeight = pageBound.Height;
            pageBound.Height = pageBound.Height - 50;

            // GetPlotArea and ConvertRatioByUnit run before any drawing call, and all the drawing
            // calls receive the shortened rectangle.
            GetPlotArea(g, pageBound);
            ConvertRatioByUnit();

            // The title is drawn only in print mode; measurements and nodes are drawn in both
            // modes.
            if (DrawingModeIsPrint)
                DrawTitle(g, pageBound);
            DrawMeasurement(g, pageBound);
            DrawNode(g, pageBound);
        }
    }
}
