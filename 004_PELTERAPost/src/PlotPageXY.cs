/*
 * Draws XY plan pictures onto a page: grid-line dimensions with labelled axis circles, the node
 * grid view, and the view of one member group, plus the geometry and drawing helpers they use.
 * Axis or node coordinates go through mapPrint to become page points, and those points are
 * collected in dictionaries that the plot helpers receive together with the selected load case.
 * Every primitive checks DrawingModeIsPrint: in print mode it draws the given coordinates as they
 * are, otherwise it first maps them through ToPicture with PlotScale and PlotOffset. DrawMemberXY
 * changes the shared SubStoryWidth, StoryWidth, SubStoryMin and StoryMin while it maps points, so
 * these values depend on the order of calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace PELTERA.Post
{
    partial class PlotPage
    {

        /// <summary>
        /// Makes three passes. The first draws horizontal dimensions between printed sub-story
        /// axes. The second draws vertical dimensions between printed stories. The third draws a
        /// label circle and a short tick at one end of each printed member group, placed along the
        /// direction of that group.
        /// </summary>
        public void DrawMeasurementPictureXY(Graphics g, Rectangle pageBound)
        {
            // For file-type axes with a non-zero rotation angle, nothing is drawn at all.
            if (Setting.Type == AxisType.File
                && Setting.Angle != 0.0) return;


            // The first printed axis has no neighbour before it, so it gets only its tick and
            // label. The flag is cleared only by a printed axis, because hidden axes hit the
            // continue before reaching it.
            var beginfrag = true;
            // All horizontal dimensions lie along the line of the first story, so m_Stories must
            // hold at least one entry.
            var BaseCoord = (float)m_Stories[0].Coord;
            var LowerCoord = 0.0;
            foreach (var axis in m_SubStories)
            {
                var BeginCoord = axis.Coord;

                // Hidden axes are skipped before LowerCoord is updated, so the next span is
                // measured from the last printed axis, not from the hidden one.
                if (axis.IsPrint == 1) continue;

                var BasePt = mapPrint((float)BeginCoord, BaseCoord, pageBound);
                if (beginfrag)
                    beginfrag = false;
                else
                {
                    // Both ends get the same Y offset, which keeps the dimension line parallel to
                    // the axis row and away from the grid.
                    var Begin = offset(BasePt, 0, PICTURE_MESURMENT_OFFSET);
                    var EndPt = mapPrint((float)LowerCoord, BaseCoord, pageBound);
                    var End = offset(EndPt, 0, PICTURE_MESURMENT_OFFSET);
                    DrawLine(g, Begin, End);

                    //寸法値
                    var posValue = new PointF((Begin.X + End.X) / 2, Begin.Y);
                    // The converted value is the one passed to DrawValue on the next line.
                    var dimValue = UnitTypeToMM(BeginCoord - LowerCoord); // 値の単位とタオル座標系単位変換

                    // Example: printed axes at 0, 6000 and 13500, with a hidden axis at 9000. The
                    // second axis draws a span 6000 back to 0. The third draws a span from 13500
                    // back to 6000, and its value is UnitTypeToMM(7500).
                    DrawValue(g, dimValue, posValue, StringAlignment.Center, StringAlignment.Far);

                }

                // The tick runs from two steps inside the dimension offset to one step beyond it,
                // so it crosses the dimension line. The axis name and its circle of radius 10 *
                // PlotScale are centred two steps beyond the line.
                var s1 = offset(BasePt, 0, PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP - PICTURE_MESURMENT_STEP);
                var e1 = offset(BasePt, 0, PICTURE_MESURMENT_OFFSET + PICTURE_MESURMENT_STEP);
                DrawLine(g, s1, e1);

                //通り情報
                var TextPos = offset(BasePt, 0, PICTURE_MESURMENT_OFFSET + PICTURE_MESURMENT_STEP + PICTURE_MESURMENT_STEP);
                DrawValue(g, axis.Name, TextPos, StringAlignment.Center, StringAlignment.Center, 3);

                DrawCircle(g, TextPos, 10 * PlotScale);

                // Saved only after drawing, so the next printed axis measures back to this one.
                LowerCoord = BeginCoord;

            }

            // Resets the state so the vertical pass starts with no previous story.
            beginfrag = true;
            LowerCoord = 0.0;
            // Vertical dimensions lie along the largest sub-story coordinate. Max throws if
            // m_SubStories is empty.
            var maxSubStoryCoord = m_SubStories.Max(p => p.Coord);
            foreach (var axis in m_Stories)
            {
                if (axis.IsPrint == 1) continue;

                var BeginCoord = axis.Coord;
                var BasePt = mapPrint(maxSubStoryCoord, BeginCoord, pageBound);
                if (beginfrag)
                    beginfrag = false;
                else
                {
                    // The vertical pass mirrors the horizontal one, but shifts in X instead of Y
                    // and measures along story coordinates.
                    var Begin = offset(BasePt, PICTURE_MESURMENT_OFFSET, 0);
                    var EndPt = mapPrint(maxSubStoryCoord, (float)LowerCoord, pageBound);
                    var End = offset(EndPt, PICTURE_MESURMENT_OFFSET, 0);
                    DrawLine(g, Begin, End);

                    //寸法値
                    var posValue = new PointF(Begin.X, (Begin.Y + End.Y) / 2);
                    // As in the horizontal pass, the converted value is what gets drawn.
                    var dimValue = UnitTypeToMM(BeginCoord - LowerCoord); // 値の単位とタオル座標系単位変換

                    DrawValue(g, dimValue, posValue, StringAlignment.Center, StringAlignment.Far, 90);
                }

                var s1 = offset(BasePt, PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP - PICTURE_MESURMENT_STEP, 0);
                var e1 = offset(BasePt, PICTURE_MESURMENT_OFFSET + PICTURE_MESURMENT_STEP, 0);
                DrawLine(g, s1, e1);

                //通り情報
                var TextPos = offset(BasePt, PICTURE_MESURMENT_OFFSET + PICTURE_MESURMENT_STEP + PICTURE_MESURMENT_STEP, 0);
                DrawValue(g, axis.Name, TextPos, StringAlignment.Center, StringAlignment.Center);

                DrawCircle(g, TextPos, 10 * PlotScale);

                LowerCoord = BeginCoord;
            }
            // Groups are read from the NrPost singleton, and any group with IsPrint equal to 1 is
            // left out.
            foreach (var memdata in NrPost.GetInstance().memDatas.Where(p => p.IsPrint != 1))
            {
                // For X-direction groups, the angle runs from the minimum end to the maximum end.
                // The negative distances then push the label and tick behind the minimum end, away
                // from the group.
                if (memdata.Dir == eDirection.X)
                {
                    var minCoord = getMinCoord(memdata.MemDatas).ToArray();
                    var maxCoord = getMaxCoord(memdata.MemDatas).ToArray();
                    var minPt = mapPrint(minCoord[0], minCoord[1], pageBound);
                    var maxPt = mapPrint(maxCoord[0], maxCoord[1], pageBound);

                    var rAngle = Angle(minPt, maxPt);

                    // Example: if maxPt lies directly to the right of minPt, rAngle is 0. The
                    // label then sits PICTURE_MESURMENT_OFFSET to the left of minPt, and the tick
                    // spans from one step to two steps closer to minPt.
                    var Value = PolerOffset(minPt, -PICTURE_MESURMENT_OFFSET, rAngle);
                    var MeasPnt1 = PolerOffset(minPt, -(PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP), rAngle);
                    var MeasPnt2 =
                        PolerOffset(minPt, -(PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP * 2), rAngle);

                    DrawValue(g, memdata.Text, Value, StringAlignment.Center, StringAlignment.Center);
                    DrawCircle(g, Value, 10 * PlotScale);

                    DrawLine(g, MeasPnt1, MeasPnt2);
                }

                // For Y-direction groups, the angle is reversed from maxPt to minPt, so the label
                // lands beyond the maximum end instead.
                if (memdata.Dir == eDirection.Y)
                {
                    var minCoord = getMinCoord(memdata.MemDatas).ToArray();
                    var maxCoord = getMaxCoord(memdata.MemDatas).ToArray();
                    var minPt = mapPrint(minCoord[0], minCoord[1], pageBound);
                    var maxPt = mapPrint(maxCoord[0], maxCoord[1], pageBound);

                    var rAngle = Angle(maxPt, minPt);

                    var Value = PolerOffset(maxPt, -PICTURE_MESURMENT_OFFSET, rAngle);
                    var MeasPnt1 = PolerOffset(maxPt, -(PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP), rAngle);
                    var MeasPnt2 =
                        PolerOffset(maxPt, -(PICTURE_MESURMENT_OFFSET - PICTURE_MESURMENT_STEP * 2), rAngle);

                    DrawValue(g, memdata.Text, Value, StringAlignment.Center, StringAlignment.Center);

                    DrawCircle(g, Value, 10 * PlotScale);


                    DrawLine(g, MeasPnt1, MeasPnt2);
                }
            }
        }


        /// <summary>
        /// Builds a page point for every story and sub-story grid crossing. It then hands the
        /// points to the plot helpers for trusses, node values, member values, truss values and,
        /// depending on Kind, shear and moment data.
        /// </summary>
        public void DrawNodeXY(Graphics g, Rectangle pageBound)
        {
            // Keys are (sub-story Number, story Number) pairs. If two axes share numbers, the
            // first crossing found keeps the key and later ones are dropped.
            var mapPoints = new Dictionary<Point, PointF>();
            // These are the coordinate indices the plot helpers use for the horizontal and
            // vertical page axes.
            int x = 0, y = 1;

            var StoryCoord = 0f;
            foreach (var axis1 in m_Stories)
            {
                StoryCoord = (float)axis1.Coord;
                foreach (var axis2 in m_SubStories)
                {
                    var SubStoryCoord = (float)axis2.Coord;
                    var _pt = mapPrint(SubStoryCoord, StoryCoord, pageBound);
                    var point = new Point(axis2.Number, axis1.Number);
                    if (!mapPoints.ContainsKey(point))
                        mapPoints.Add(point, _pt);
                }
            }

            // The truss lines are drawn before any values, so the values are painted on top of
            // them.
            plotTruss(g, mapPoints, x, y);


            // Load case 0 is used when Force is empty. Otherwise the key is the first
            // LoadCaseNames entry whose name equals Force, and First throws if no entry matches.
            var load = 0;
            if (!string.IsNullOrEmpty(Force))
                load = m_data.LoadCaseNames.First(p => p.Value == Force).Key;

            PlotValueNodes(g, load, mapPoints, 2, x, y);

            PlotValueMembers(g, load, mapPoints, x, y, true);

            PlotValueTrusses(g, load, mapPoints, x, y);

            // MandQValue satisfies both checks, so the Q data (true) and then the M data (false)
            // are both drawn.
            if (Kind == PlotKind.QValue || Kind == PlotKind.MandQValue)
            {
                PlotValuePLMData(g, load, mapPoints, x, y, true);
            }

            if (Kind == PlotKind.MValue || Kind == PlotKind.MandQValue)
            {
                PlotValuePLMData(g, load, mapPoints, x, y, false);

            }

        }

        /// <summary>
        /// Draws the member group named by Setting.Name. It gathers the group's node coordinates,
        /// rotates them by Setting.Angle about the group's minimum corner, maps them onto the
        /// current page tile, and then plots walls, trusses and values keyed by node number.
        /// </summary>
        public void DrawMemberXY(Graphics g, Rectangle pageBound)
        {
            // The group is chosen by matching its Text against Setting.Name.
            var memDatas =
                m_data.memDatas.FirstOrDefault(p => p.Text == Setting.Name).MemDatas;
            var mapCoords = new Dictionary<int, List<double>>();
            var mapPoints = new Dictionary<int, PointF>();
            int x = 0, y = 1;
            // Every non-wall element adds only its first two nodes. A node shared between elements
            // is stored once.
            foreach (var memData in memDatas.Where(p => p.memType != eElementType.Wall))
            {
                if (m_data.MemberDatas.ContainsKey(memData.No))
                {
                    var nodeNos = m_data.MemberDatas[memData.No];
                    foreach (var no in nodeNos.Take(2))
                    {
                        var coord = m_data.Nodes[no];
                        if (!mapCoords.ContainsKey(no))
                            mapCoords.Add(no, coord);
                    }
                }
            }

            // Walls add all of their nodes, skipping any node already collected from members.
            foreach (var memData in memDatas.Where(p => p.memType == eElementType.Wall))
            {
                if (m_data.WallDatas.ContainsKey(memData.No))
                {
                    var nodeNos = m_data.WallDatas[memData.No];
                    foreach (var no in nodeNos)
                    {
                        var coord = m_data.Nodes[no];
                        if (!mapCoords.ContainsKey(no))
                            mapCoords.Add(no, coord);
                    }
                }
            }

            // If no node was found, nothing is drawn.
            if (!mapCoords.Any()) return;


            // The rotation pivot is taken from elements typed Member or Wall only. The collection
            // above takes every non-wall type.
            var minCoord = getMinCoord(memDatas).ToArray();

            var minPoint = new PointF((float)minCoord[0], (float)minCoord[1]);
            // Setting.Angle is in degrees. For example, 30 becomes about 0.5236 rad.
            var radAngle = Setting.Angle * Math.PI / 180;

            var mapCoords1 = new Dictionary<int, List<double>>();
            foreach (var pair in mapCoords)
            {
                var key = pair.Key;
                // With a zero angle, Rotate returns the node's own list, so mapCoords1 then shares
                // list objects with m_data.Nodes.
                var coord = Rotate(radAngle, minPoint, pair.Value);
                mapCoords1.Add(key, coord);
            }

            // The widths are saved so they can be put back after mapping. Example: SubStoryWidth
            // 30 with PageHCount 3 and PageH 2 gives a width of 10, and SubStoryMin grows by 10,
            // so this page shows the middle third.
            var origWidth = StoryWidth;
            var origSubWidth = SubStoryWidth;

            if (PageHCount != 1)
            {
                SubStoryWidth /= PageHCount;
                SubStoryMin += SubStoryWidth * (PageH - 1);
            }

            if (PageVCount != 1)
            {
                StoryWidth /= PageVCount;
                StoryMin += StoryWidth * (PageV - 1);
            }

            // These page points are keyed by node number, while DrawNodeXY keys its points by
            // axis-number pairs.
            foreach (var pair in mapCoords1)
            {
                var coord = pair.Value;
                var pt1 = mapPrint(coord[x], coord[y], pageBound);
                mapPoints.Add(pair.Key, pt1);
            }


            SubStoryWidth = origSubWidth;
            StoryWidth = origWidth;

            // The same load-case lookup as in DrawNodeXY, which also throws when Force names no
            // load case.
            var load = 0;
            if (!string.IsNullOrEmpty(Force))
                load = m_data.LoadCaseNames.First(p => p.Value == Force).Key;

            // Walls and trusses are drawn first, and node, member, wall and truss values follow on
            // top of them.
            plotWall(g, mapPoints, x, y, true, memDatas);
            plotTruss(g, mapPoints, x, y, true, memDatas);

            PlotValueNodes(g, load, mapPoints, 2, x, y, true, memDatas);

            PlotValueMembers(g, load, mapPoints, x, y, true, memDatas);

            PlotValueWalls(g, load, mapPoints, x, y, memDatas);

            PlotValueTrusses(g, load, mapPoints, x, y, memDatas);

            if (Kind == PlotKind.QValue || Kind == PlotKind.MandQValue)
            {
                PlotValuePLMData(g, load, mapPoints, x, y, memDatas, true);
            }


            if (Kind == PlotKind.MValue || Kind == PlotKind.MandQValue)
            {
                PlotValuePLMData(g, load, mapPoints, x, y, memDatas, false);
            }


        }
        //さまざまな座標
        private void checkMinCoord(ref List<double> minCoord, List<double> coord)
        {
            // Keeps the point with the smallest X. A tie on X keeps the larger Y, and Z is
            // minimised on its own. Example: (0,5,1), (0,8,2), (3,-1,0) starting from MaxValue
            // gives (0,8,0).
            if (coord[0] == minCoord[0])
            {
                if (minCoord[1] == Double.MaxValue || coord[1] > minCoord[1])
                    //同じ絶対座標だったら、localZが大きい方は原点側
                    minCoord[1] = coord[1];
            }
            else
            {
                if (coord[0] < minCoord[0])
                {
                    minCoord[0] = coord[0];
                    minCoord[1] = coord[1];
                }
            }

            if (coord[2] < minCoord[2])
                minCoord[2] = coord[2];
        }

        /// <summary>
        /// Starts from MaxValue sentinels and feeds checkMinCoord the first two nodes of each
        /// Member element and every node of each Wall element. Other element types are ignored, and
        /// if nothing matches, the sentinels come back unchanged.
        /// </summary>
        private List<double> getMinCoord(List<NrMemData> memDatas)
        {
            var instance = NrPost.GetInstance();
            var minCoord = new List<double> { Double.MaxValue, Double.MaxValue, Double.MaxValue };
            foreach (var nrMemberData in memDatas.Where(p => p.memType == eElementType.Member))
            {
                var No = nrMemberData.No;
                if (instance.MemberDatas.ContainsKey(No))
                {
                    var nodeNos = instance.MemberDatas[No];
                    foreach (var nodeNo1 in nodeNos.Take(2))
                    {
                        var coord = instance.Nodes[nodeNo1];
                        checkMinCoord(ref minCoord, coord);
                    }
                }
            }

            foreach (var nrMemberData in memDatas.Where(p => p.memType == eElementType.Wall))
            {
                var No = nrMemberData.No;
                if (instance.WallDatas.ContainsKey(No))
                {
                    var nodeNos = instance.WallDatas[No];
                    foreach (var nodeNo1 in nodeNos)
                    {
                        var coord = instance.Nodes[nodeNo1];
                        checkMinCoord(ref minCoord, coord);
                    }
                }
            }

            return minCoord;
        }

        /// <summary>
        /// Applies the same minimum rule over a set of coordinates. Because ties on X are settled
        /// by comparing Y, the result does not depend on dictionary order.
        /// </summary>
        private List<double> getMinCoord(Dictionary<int, List<double>> mapCoords)
        {
            var minCoord = new List<double> { Double.MaxValue, Double.MaxValue, Double.MaxValue };
            foreach (var coord in mapCoords.Values)
            {
                checkMinCoord(ref minCoord, coord);
            }

            return minCoord;
        }
        private void checkMaxCoord(ref List<double> maxCoord, List<double> coord)
        {
            // The mirror of checkMinCoord: it keeps the largest X, breaks a tie on X toward the
            // smaller Y, and maximises Z on its own. Example: (0,5,1), (3,4,0), (3,2,2) gives
            // (3,2,2).
            if (coord[0] == maxCoord[0])
            {
                if (maxCoord[1] == Double.MinValue || coord[1] < maxCoord[1])
                    //同じ絶対座標だったら、localZが小さい方は原点から遠い
                    maxCoord[1] = coord[1];
            }
            else
            {
                if (coord[0] > maxCoord[0])
                {
                    maxCoord[0] = coord[0];
                    maxCoord[1] = coord[1];
                }
            }

            if (coord[2] > maxCoord[2])
                maxCoord[2] = coord[2];
        }

        /// <summary>
        /// Works like the list form of getMinCoord, but starts from MinValue sentinels, so an empty
        /// selection returns all MinValue.
        /// </summary>
        private List<double> getMaxCoord(List<NrMemData> memDatas)
        {
            var instance = NrPost.GetInstance();
            var maxCoord = new List<double> { Double.MinValue, Double.MinValue, Double.MinValue };
            foreach (var nrMemberData in memDatas.Where(p => p.memType == eElementType.Member))
            {
                var No = nrMemberData.No;
                if (instance.MemberDatas.ContainsKey(No))
                {
                    var nodeNos = instance.MemberDatas[No];
                    foreach (var nodeNo1 in nodeNos.Take(2))
                    {
                        var coord = instance.Nodes[nodeNo1];
                        checkMaxCoord(ref maxCoord, coord);
                    }
                }
            }

            foreach (var nrMemberData in memDatas.Where(p => p.memType == eElementType.Wall))
            {
                var No = nrMemberData.No;
                if (instance.WallDatas.ContainsKey(No))
                {
                    var nodeNos = instance.WallDatas[No];
                    foreach (var nodeNo1 in nodeNos)
                    {
                        var coord = instance.Nodes[nodeNo1];
                        checkMaxCoord(ref maxCoord, coord);
                    }
                }
            }

            return maxCoord;
        }

        /// <summary>
        /// The maximum counterpart of the dictionary form of getMinCoord.
        /// </summary>
        private List<double> getMaxCoord(Dictionary<int, List<double>> mapCoords)
        {
            var instance = NrPost.GetInstance();
            var maxCoord = new List<double> { Double.MinValue, Double.MinValue, Double.MinValue };
            foreach (var coord in mapCoords.Values)
            {
                checkMaxCoord(ref maxCoord, coord);
            }

            return maxCoord;
        }

        /// <summary>
        /// ptOrigin を回転中心として、節点座標を回転
        /// </summary>
        public List<double> Rotate(double rRadAngle, PointF ptOrigin, List<double> coord)
        {
            // Rotates X and Y about ptOrigin in the usual anticlockwise sense, and passes Z
            // through unchanged. A zero angle returns the input list itself, not a new one.
            if (rRadAngle == 0) return coord;
            var x1 = (coord[0] - ptOrigin.X);
            var y1 = (coord[1] - ptOrigin.Y);
            // Example: angle π/2, origin (0,0), coord (1,0,5) gives about (0,1,5). Because the
            // origin is a PointF, it carries only float precision.
            var x2 = Math.Cos(rRadAngle) * x1 - Math.Sin(rRadAngle) * y1 + ptOrigin.X;
            var y2 = Math.Sin(rRadAngle) * x1 + Math.Cos(rRadAngle) * y1 + ptOrigin.Y;
            var z1 = coord[2];
            return new List<double> { x2, y2, z1 };
        }

        /// <summary>
        /// Straight-line page distance between two points.
        /// </summary>
        public double Distance(PointF pt1, PointF pt2)
        {
            var x = pt1.X - pt2.X;
            var y = pt1.Y - pt2.Y;
            return Math.Sqrt(x * x + y * y);
        }
        public double Angle(PointF pt1, PointF pt2)
        {
            // Measures dy as the change in distance from the page bottom, which flips the downward
            // page Y into an upward Y. Example: bottom 200, pt1 (0,100), pt2 (10,90) gives dy 10,
            // dx 10, so the angle is π/4. The result lies between -π and π.
            var dx = pt2.X - pt1.X;
            var dy = Math.Abs((PageOrg.Y + PageHeight) - (pt2.Y)) -
                     Math.Abs((PageOrg.Y + PageHeight) - (pt1.Y));
            return Math.Atan2(dy, dx);
        }

        public double DegAngle(PointF pt1, PointF pt2)
        {
            return Angle(pt1, pt2) * 180 / Math.PI;
        }

        public PointF offset(PointF pt, float x, float y)
        {
            return new PointF(pt.X + x, pt.Y + y);
        }

        public PointF PolerOffset(PointF pt, double dist, double angle)
        {
            // Subtracts the sine part from Y, which matches the upward angle returned by Angle. A
            // negative dist therefore moves the point opposite to that direction.
            var x = (float)(dist * Math.Cos(angle));
            var y = (float)(dist * Math.Sin(angle));
            return new PointF(pt.X + x, pt.Y - y);
        }

        //描画
        private PointF ToPicture(PointF pt)
        {
            // Used only when not printing. It converts page coordinates into picture coordinates
            // with PlotScale and PlotOffset.
            var x = pt.X * PlotScale + PlotOffset.X;
            var y = pt.Y * PlotScale + PlotOffset.Y;
            return new PointF(x, y);
        }
        //破線を描画
        public void DrawDashLine(Graphics g, PointF pt1, PointF pt2)
        {
            // In both modes a dotted black pen is created and disposed. Only the point mapping
            // differs.
            if (DrawingModeIsPrint)
            {

                using (var pen = new Pen(Brushes.Black))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawLine(pen, pt1, pt2);

                }
            }
            else
            {
                var pt1t = ToPicture(pt1);
                var pt2t = ToPicture(pt2);

                using (var pen = new Pen(Brushes.Black))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawLine(pen, pt1t, pt2t);
                }
            }

        }
        /// <summary>
        /// The same as DrawDashLine, but with a red pen.
        /// </summary>
        public void DrawDashLineHighlight(Graphics g, PointF pt1, PointF pt2)
        {
            if (DrawingModeIsPrint)
            {

                using (var pen = new Pen(Brushes.Red))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawLine(pen, pt1, pt2);

                }
            }
            else
            {
                var pt1t = ToPicture(pt1);
                var pt2t = ToPicture(pt2);

                using (var pen = new Pen(Brushes.Red))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawLine(pen, pt1t, pt2t);
                }
            }

        }
        //線を描画
        public void DrawLine(Graphics g, PointF pt1, PointF pt2)
        {
            // Print mode draws the given points directly. Otherwise both ends go through
            // ToPicture.
            if (DrawingModeIsPrint)
            {
                g.DrawLine(Pens.Black, pt1, pt2);
                return;
            }

            g.DrawLine(Pens.Black, ToPicture(pt1), ToPicture(pt2));
        }
        public void DrawLineHighlight(Graphics g, PointF pt1, PointF pt2)
        {
            if (DrawingModeIsPrint)
            {
                g.DrawLine(Pens.Red, pt1, pt2);
                return;
            }

            g.DrawLine(Pens.Red, ToPicture(pt1), ToPicture(pt2));
        }
        //円を描画
        public void DrawCircle(Graphics g, PointF pt, float rRadius)
        {
            // Only the centre goes through ToPicture, and the radius is used as given. This is why
            // callers pass 10 * PlotScale.
            if (DrawingModeIsPrint)
            {
                g.DrawEllipse(Pens.Black, pt.X - rRadius, pt.Y - rRadius, rRadius * 2, rRadius * 2);
                return;
            }
            var ptn = ToPicture(pt);
            g.DrawEllipse(Pens.Black, ptn.X - rRadius, ptn.Y - rRadius, rRadius * 2, rRadius * 2);
        }

        //丸を2つ描画
        public void DrawDoubleCircle(Graphics g, PointF pt, float rRadius)
        {
            // Draws an outer circle of radius rRadius and an inner circle of half that radius
            // around the same centre.
            if (DrawingModeIsPrint)
            {
                g.DrawEllipse(Pens.Black, pt.X - rRadius, pt.Y - rRadius, rRadius * 2, rRadius * 2);
                g.DrawEllipse(Pens.Black, pt.X - rRadius / 2, pt.Y - rRadius / 2, rRadius, rRadius);
                return;
            }

            var ptn = ToPicture(pt);
            g.DrawEllipse(Pens.Black, ptn.X - rRadius, ptn.Y - rRadius, rRadius * 2, rRadius * 2);
            g.DrawEllipse(Pens.Black, ptn.X - rRadius / 2, ptn.Y - rRadius / 2, rRadius, rRadius);
        }

        //点を描画
        public void DrawDot(Graphics g, PointF pt, float rRadius)
        {
            // A filled black disc. As with DrawCircle, the radius is not scaled.
            if (DrawingModeIsPrint)
            {
                g.FillEllipse(Brushes.Black, pt.X - rRadius, pt.Y - rRadius, rRadius * 2, rRadius * 2);
                return;
            }

            var ptn = ToPicture(pt);
            g.FillEllipse(Brushes.Black, ptn.X - rRadius, ptn.Y - rRadius, rRadius * 2, rRadius * 2);
        }
        /// <summary>
        /// The same as DrawDot, but filled red.
        /// </summary>
        public void DrawDotHighlight(Graphics g, PointF pt, float rRadius)
        {
            if (DrawingModeIsPrint)
            {
                g.FillEllipse(Brushes.Red, pt.X - rRadius, pt.Y - rRadius, rRadius * 2, rRadius * 2);
                return;
            }

            var ptn = ToPicture(pt);
            g.FillEllipse(Brushes.Red, ptn.X - rRadius, ptn.Y - rRadius, rRadius * 2, rRadius * 2);
        }


        //三角形を描画。頂点がpt
        public void DrawTriangle(Graphics g, PointF pt, float size)
        {
            // The apex is at pt and the base lies (size/2)*1.73 lower on the page. Since 1.73 is
            // close to √3, all three sides come out about equal to size. Example: size 10 gives
            // base corners (x-5, y+8.65) and (x+5, y+8.65).
            if (DrawingModeIsPrint)
            {
                var pts = pt;
                var pt1 = new PointF((float)(pt.X - (size / 2)), (float)(pt.Y + ((size / 2) * 1.73)));
                var pt2 = new PointF((float)(pt.X + (size / 2)), (float)(pt.Y + ((size / 2) * 1.73)));
                g.DrawLine(Pens.Black, pts, pt1);
                g.DrawLine(Pens.Black, pts, pt2);
                g.DrawLine(Pens.Black, pt1, pt2);
                return;
            }
            var pt0t = ToPicture(pt);
            var pt1t = ToPicture(new PointF((float)(pt.X - (size / 2)), (float)(pt.Y + ((size / 2) * 1.73))));
            var pt2t = ToPicture(new PointF((float)(pt.X + (size / 2)), (float)(pt.Y + ((size / 2) * 1.73))));
            g.DrawLine(Pens.Black, pt0t, pt1t);
            g.DrawLine(Pens.Black, pt0t, pt2t);
            g.DrawLine(Pens.Black, pt1t, pt2t);
        }
        /// <summary>
        /// X軸回転の固定支点を描画
        /// </summary>
        public void DrawTriangleBar(Graphics g, PointF pt, float size)
        {
            // Draws the same triangle as DrawTriangle, plus a bar of equal width at (size/2)*2.2
            // below the apex. Example: size 10 puts the bar at y+11, just under the base at
            // y+8.65.
            if (DrawingModeIsPrint)
            {
                var pts = pt;
                var pt1 = new PointF((float)(pt.X - (size / 2)), (float)(pt.Y + (size / 2) * 1.73));
                var pt2 = new PointF((float)(pt.X + (size / 2)), (float)(pt.Y + (size / 2) * 1.73));
                var pt3 = new PointF((float)(pt.X - (size / 2)), (float)(pt.Y + (size / 2) * 2.2));
                var pt4 = new PointF((float)(pt.X + (size / 2)), (float)(pt.Y + (size / 2) * 2.2));
                g.DrawLine(Pens.Black, pts, pt1);
                g.DrawLine(Pens.Black, pts, pt2);
                g.DrawLine(Pens.Black, pt1, pt2);
                g.DrawLine(Pens.Black, pt3, pt4);
                return;
            }

            var pt0t = ToPicture(pt);
            var pt1t = ToPicture(new PointF((float)(pt.X - (size / 2)),
                (float)(pt.Y + ((size / 2) * 1.73))));
            var pt2t =
                ToPicture(new PointF((float)(pt.X + (size / 2)), (float)(pt.Y + ((size / 2) * 1.73))));
            var pt3t = ToPicture(new PointF((float)(pt.X - (size / 2)), (float)(pt.Y + ((size / 2)) * 2.2)));
            var pt4t = ToPicture(new PointF((float)(pt.X + (size / 2)), (float)(pt.Y + ((size / 2)) * 2.2)));
            g.DrawLine(Pens.Black, pt0t, pt1t);
            g.DrawLine(Pens.Black, pt0t, pt2t);
            g.DrawLine(Pens.Black, pt1t, pt2t);
            g.DrawLine(Pens.Black, pt3t, pt4t);
        }

        /// <summary>
        /// Z軸回転の固定支点を描画
        /// </summary>
        public void DrawTriangleBarZ(Graphics g, PointF pt, float size)
        {
            // The same shape turned sideways: the apex at pt points toward smaller X. The base
            // lies (size/2)*1.73 to the right, and the bar (size/2)*2.2 to the right.
            if (DrawingModeIsPrint)
            {
                var pts = pt;
                var pt1 = new PointF((float)(pt.X + (size / 2) * 1.73), (float)(pt.Y - (size / 2)));
                var pt2 = new PointF((float)(pt.X + (size / 2) * 1.73), (float)(pt.Y + (size / 2)));
                var pt3 = new PointF((float)(pt.X + (size / 2) * 2.2), (float)(pt.Y - (size / 2)));
                var pt4 = new PointF((float)(pt.X + (size / 2) * 2.2), (float)(pt.Y + (size / 2)));
                g.DrawLine(Pens.Black, pts, pt1);
                g.DrawLine(Pens.Black, pts, pt2);
                g.DrawLine(Pens.Black, pt1, pt2);
                g.DrawLine(Pens.Black, pt3, pt4);
                return;
            }

            var pt0t = ToPicture(pt);
            var pt1t = ToPicture(new PointF((float)(pt.X + ((size / 2) * 1.73)), (float)(pt.Y - (size / 2))));
            var pt2t = ToPicture(new PointF((float)(pt.X + ((size / 2) * 1.73)), (float)(pt.Y + (size / 2))));
            var pt3t = ToPicture(new PointF((float)(pt.X + ((size / 2) * 2.2)), (float)(pt.Y - (size / 2))));
            var pt4t = ToPicture(new PointF((float)(pt.X + ((size / 2) * 2.2)), (float)(pt.Y + (size / 2))));
            g.DrawLine(Pens.Black, pt0t, pt1t);
            g.DrawLine(Pens.Black, pt0t, pt2t);
            g.DrawLine(Pens.Black, pt1t, pt2t);
            g.DrawLine(Pens.Black, pt3t, pt4t);
        }
    }
}
