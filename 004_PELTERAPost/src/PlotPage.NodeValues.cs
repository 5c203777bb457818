/*
 * Draws node and joint annotations onto a plot page with System.Drawing. PlotValueNodes first
 * gathers the node ids to show from the members, walls and trusses listed in memDatas. It then
 * draws each one as a dot with an optional support symbol and, depending on Kind, its number or
 * its displacement or reaction components for the given load case. The two PlotValueJoint
 * overloads write joint verification strings at both ends of each chosen member, rotated along the
 * member's on-screen direction. All of them read model data from m_data and project coordinates
 * with CoordOnPlotArea using the axes picked by mapX and mapY; where mapNodes is given, its X
 * replaces the projected X.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PELTERA.Post
{
    public partial class PlotPage
    {
        /// <summary>
        /// Works in two passes: the member, wall and truss loops only build boundaryNodes, and the
        /// final loop draws each collected node once, in the order it was first added. loadcase
        /// selects the displacement or reaction set, and mapNodes supplies each node's horizontal
        /// screen position.
        /// </summary>
        protected void PlotValueNodes(Graphics g, int loadcase, Dictionary<int, PointF> mapNodes, int mapStory, int mapX, int mapY, bool isPlan, List<NrMemData> memDatas)
        {
            // Node ids to draw; the Contains check before each Add keeps every id in the list at
            // most once.
            var boundaryNodes = new List<int>();

            #region "DRAW MEMBER NODES"
            // Only members with an entry in m_data.MemberDatas take part; the first two entries of
            // that entry are the end node ids.
            foreach (NrMemData itemMem in memDatas.Where(p => p.memType == eElementType.Member))
            {
                int no = itemMem.No;
                if (!m_data.MemberDatas.ContainsKey(no))
                    continue;

                List<int> line = m_data.MemberDatas[no];
                List<double> start = m_data.Nodes[line[0]];
                List<double> end = m_data.Nodes[line[1]];

                #region "Mem Y"
                // Skips a member whose ends share the same mapY coordinate (within 0.00001) and
                // lie less than 10 apart along mapX; e.g. ends at (0, 5) and (3, 5) are skipped,
                // while (0, 5) and (20, 5) are kept.
                if (Math.Abs(start[mapY] - end[mapY]) < 0.00001 && Math.Abs(start[mapX] - end[mapX]) < 10)
                    continue;

                // Both ends must be in mapNodes and fall on the plot area, or the member adds no
                // nodes; the points computed here serve only as this check.
                PointF pt1;
                if (mapNodes.ContainsKey(line[0]))
                {
                    var itemJoin1 = m_data.Nodes[line[0]];
                    if (!CoordOnPlotArea(itemJoin1[mapX], itemJoin1[mapY], out pt1))
                        continue;

                    pt1.X = mapNodes[line[0]].X;
                }
                else
                    continue;

                PointF pt2;
                if (mapNodes.ContainsKey(line[1]))
                {
                    var itemJoin2 = m_data.Nodes[line[1]];
                    if (!CoordOnPlotArea(itemJoin2[mapX], itemJoin2[mapY], out pt2))
                        continue;

                    pt2.X = mapNodes[line[1]].X;
                }
                else
                    continue;

                // Both end nodes are added only after both checks pass, so a member never
                // contributes just one end.
                if (!boundaryNodes.Contains(line[0]))
                    boundaryNodes.Add(line[0]);

                if (!boundaryNodes.Contains(line[1]))
                    boundaryNodes.Add(line[1]);
                #endregion
            }
            #endregion

            #region "Draw Wall"
            // A wall's node ids come from m_data.WallDatas; its visible points are those in
            // mapNodes and on the plot area, each with X taken from mapNodes.
            foreach (NrMemData itemMem in memDatas.Where(p => p.memType == eElementType.Wall))
            {
                int no = itemMem.No;
                if (!m_data.WallDatas.ContainsKey(no))
                    continue;

                List<int> lst = m_data.WallDatas[no];
                List<PointF> pts = new List<PointF>();
                foreach (int node in lst)
                {
                    if (!mapNodes.ContainsKey(node))
                        continue;
                    var itemJoin1 = m_data.Nodes[node];
                    PointF ptTmp;

                    if (!CoordOnPlotArea(itemJoin1[mapX], itemJoin1[mapY], out ptTmp))
                        continue;

                    ptTmp.X = mapNodes[node].X;
                    pts.Add(ptTmp);
                }

                // A wall adds all its listed nodes, including any that failed the visibility
                // check, only when at least four points are visible and they do not all share one
                // screen X; a wall whose visible points stack in a single column adds nothing.
                if (pts.Count() >= 4)
                {
                    var xs = pts.GroupBy(p => p.X);
                    if (xs.Count() != 1)
                        foreach (int node in lst)
                            if (!boundaryNodes.Contains(node))
                                boundaryNodes.Add(node);
                }
            }
            #endregion

            #region "Draw Truss"
            // Trusses follow the wall logic with a lower bar: two visible points are enough, and
            // screen X is not checked.
            foreach (NrMemData itemMem in memDatas.Where(p => p.memType == eElementType.Truss))
            {
                int no = itemMem.No;
                if (!m_data.TrussDatas.ContainsKey(no))
                    continue;

                List<int> lst = m_data.TrussDatas[no];
                List<PointF> pts = new List<PointF>();
                foreach (int node in lst)
                {
                    if (!mapNodes.ContainsKey(node))
                        continue;
                    var itemJoin1 = m_data.Nodes[node];
                    PointF ptTmp;

                    if (!CoordOnPlotArea(itemJoin1[mapX], itemJoin1[mapY], out ptTmp))
                        continue;

                    ptTmp.X = mapNodes[node].X;
                    pts.Add(ptTmp);
                }

                if (pts.Count() >= 2)
                    foreach (int node in lst)
                        if (!boundaryNodes.Contains(node))
                            boundaryNodes.Add(node);
            }
            #endregion

            #region "DRAW NODES"
            // Each collected node is checked again against mapNodes and the plot area, since walls
            // and trusses may add nodes that failed those checks.
            foreach (int memNode in boundaryNodes)
            {
                var itemNode = m_data.Nodes[memNode];

                if (!mapNodes.ContainsKey(memNode))
                    continue;

                List<double> nodeCoord = m_data.Nodes[memNode];

                PointF pt;
                if (!CoordOnPlotArea(nodeCoord[mapX], nodeCoord[mapY], out pt))
                    continue;

                pt.X = mapNodes[memNode].X;
                // Nodes listed in NodeHighlights get the highlighted dot and, for node numbers,
                // the highlighted label.
                if (NodeHighlights.Any(p => p == memNode))
                    DrawDotHighlight(g, pt, 2);
                else
                    DrawDot(g, pt, 2);

                // A node with boundary data gets a support symbol of size 10 chosen by
                // GetSupportMark; mark 6 overlays both bar symbols, and a mark outside 1 to 6
                // draws none.
                if (m_data.Boundaries.ContainsKey(memNode))
                {
                    List<int> boundary = m_data.Boundaries[memNode];
                    int mark = GetSupportMark(boundary);

                    switch (mark)
                    {
                        case 1:
                            DrawEarth(g, pt, 10);
                            break;
                        case 2:
                            DrawTriangle(g, pt, 10);
                            break;
                        case 3:
                            DrawTriangleBar(g, pt, 10);
                            break;
                        case 4:
                            DrawTriangleBarZ(g, pt, 10);
                            break;
                        case 5:
                            DrawSquareCross(g, pt, 10);
                            break;
                        case 6:
                            DrawTriangleBar(g, pt, 10);
                            DrawTriangleBarZ(g, pt, 10);
                            break;
                    }
                }
                #endregion


                // Labels are drawn at pt, the node's screen point; a Kind not handled below leaves
                // only the dot and support symbol.
                switch (Kind)
                {
                    case PlotKind.NodeNumber:
                        {
                            #region "NUMBER"
                            if (NodeHighlights.Any(p => p == memNode))
                                DrawValueHighlight(g, memNode, pt, StringAlignment.Near, StringAlignment.Far);
                            else
                                DrawValue(g, memNode, pt, StringAlignment.Near, StringAlignment.Far);
                            #endregion
                            break;
                        }
                    case PlotKind.Displacement:
                        {
                            #region "VALUE"
                            // Nothing is drawn when the load case or the node has no displacement
                            // entry.
                            if ((m_data.NodeDisplacements.Any(p => p.Key == loadcase)) && (m_data.NodeDisplacements[loadcase].Any(p => p.Key == memNode)))
                            {
                                var forceValue = m_data.NodeDisplacements[loadcase][memNode];
                                using (Font fn = new System.Drawing.Font(FONT_NAME, ValueFontSize))
                                {
                                    // Two components are stacked: the first at the node and the
                                    // second one text line above it, since pt.Y moves up by the
                                    // height of a space in the value font after each value. E.g.
                                    // with StoryType Z and SubStoryType X, the Z component is
                                    // drawn at the node and the X component just above it.
                                    List<double> values = new List<double>();

                                    if (this.StoryType == AxisType.Z)
                                    {
                                        if (this.SubStoryType == AxisType.X)
                                        {
                                            values.Add(forceValue[Z]);
                                            values.Add(forceValue[X]);
                                        }
                                        else
                                        {
                                            values.Add(forceValue[Z]);
                                            values.Add(forceValue[Y]);
                                        }
                                    }
                                    else
                                    {
                                        values.Add(forceValue[Y]);
                                        values.Add(forceValue[X]);
                                    }

                                    foreach (var val in values)
                                    {
                                        DrawValue(g, val, pt, StringAlignment.Near, StringAlignment.Far, FormatNumDisplacement);
                                        pt.Y -= g.MeasureString(" ", fn).Height;
                                    }
                                    // This break leaves the switch from inside the using block, so
                                    // the font is disposed first; the break after the region
                                    // covers the case with no data.
                                    break;
                                }
                            }
                            #endregion
                            break;
                        }

                    case PlotKind.Reaction:
                        {
                            #region "VALUE"
                            // Reactions follow the same pattern with three components picked by
                            // index from the node's reaction list; which indices are used depends
                            // on StoryType and SubStoryType.
                            if ((m_data.Reactions.Any(p => p.Key == loadcase)) && (m_data.Reactions[loadcase].Any(p => p.Key == memNode)))
                            {
                                var forceValue = m_data.Reactions[loadcase][memNode];

                                using (Font fn = new System.Drawing.Font(FONT_NAME, ValueFontSize))
                                {
                                    List<double> values = new List<double>();

                                    if (this.StoryType == AxisType.Z)
                                    {
                                        if (this.SubStoryType == AxisType.X)
                                        {
                                            values.Add(forceValue[4]);
                                            values.Add(forceValue[2]);
                                            values.Add(forceValue[0]);
                                        }
                                        else
                                        {
                                            values.Add(forceValue[3]);
                                            values.Add(forceValue[2]);
                                            values.Add(forceValue[1]);
                                        }
                                    }
                                    else
                                    {
                                        values.Add(forceValue[2]);
                                        values.Add(forceValue[1]);
                                        values.Add(forceValue[0]);
                                    }

                                    // Reaction labels start 2 units right of the node and stack
                                    // upward, with the first value added lowest.
                                    pt.X += 2;
                                    foreach (var val in values)
                                    {
                                        DrawValue(g, val, pt, StringAlignment.Near, StringAlignment.Far, FormatNumReaction);
                                        pt.Y -= g.MeasureString(" ", fn).Height;
                                    }
                                    break;
                                }
                            }
                            #endregion
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Picks the members on the current section line from Setting.Type and Setting.Coord, then
        /// labels both ends of each of those members that has joint verification data. Returns
        /// without drawing when Setting.Type is none of X, Y or Z, or when the lookup returns null.
        /// </summary>
        protected void PlotValueJoint(Graphics g, Dictionary<Point, PointF> mapNode, int mapX, int mapY)
        {
            List<int> beams = null;
            switch (Setting.Type)
            {
                case AxisType.X:
                    beams = m_data.GetMembersStreetX(Setting.Coord);
                    break;
                case AxisType.Y:
                    beams = m_data.GetMembersStreetY(Setting.Coord);
                    break;
                case AxisType.Z:
                    beams = m_data.GetMembersStreetZ(Setting.Coord);
                    break;
            }
            if (beams == null) return;

            foreach (var item in m_data.JointVerificationts)
            {
                int member = item.Key;
                var val = item.Value;

                if (!beams.Any(p => p == member))
                    continue;

                var mrs = m_data.MemberDatas[member];
                // The third MemberDatas entry acts as a flag: 2 skips the member, and 0 marks a
                // locked joint, which suppresses the labels in a Z section.
                bool lockJoint = (mrs[2] == 0) ? true : false;

                if (mrs[2] == 2) continue;

                int n0 = mrs[0];
                int n1 = mrs[1];

                var itemJoint1 = m_data.Nodes[n0];
                PointF pt1;
                // Both ends must project onto the plot area; unlike the other overload, X comes
                // straight from CoordOnPlotArea.
                if (!CoordOnPlotArea(itemJoint1[mapX], itemJoint1[mapY], out pt1))
                    continue;

                var itemJoint2 = m_data.Nodes[n1];
                PointF pt2;
                if (!CoordOnPlotArea(itemJoint2[mapX], itemJoint2[mapY], out pt2))
                    continue;

                double angle = DegAngle(pt1, pt2);

                // Only in print mode, a member whose direction angle lies outside (-90, 90] has
                // its ends and node ids swapped together, so each label stays with its own node;
                // e.g. an angle of 135 triggers the swap, and angle1 is then measured from the
                // former end point.
                if (DrawingModeIsPrint)
                {
                    if ((angle > 90) || (angle <= -90))
                    {
                        Swap(ref pt1, ref pt2);
                        Swap(ref n0, ref n1);
                    }
                }

                // A node with no verification string gets an empty label.
                string s1 = (val.ContainsKey(n0)) ? val[n0] : "";
                string s2 = (val.ContainsKey(n1)) ? val[n1] : "";
                // angle1 is recomputed after any swap, so both labels are rotated along the final
                // direction; the start and end labels use mirrored alignments.
                float angle1 = (float)DegAngle(pt1, pt2);

                if (Setting.Type == AxisType.Z)
                {
                    if (!lockJoint)
                    {
                        DrawValue(g, s1, pt1, StringAlignment.Near, StringAlignment.Far, angle1);
                        DrawValue(g, s2, pt2, StringAlignment.Far, StringAlignment.Near, angle1);
                    }
                }
                else
                {
                    DrawValue(g, s1, pt1, StringAlignment.Near, StringAlignment.Far, angle1);
                    DrawValue(g, s2, pt2, StringAlignment.Far, StringAlignment.Near, angle1);
                }
            }
        }

        /// <summary>
        /// Labels members the same way as the section overload, but the members come from memDatas
        /// minus walls, X positions come from mapNodes, the angle swap applies whether or not
        /// printing, and isPlan takes the place of the Z-section test.
        /// </summary>
        protected void PlotValueJoint(Graphics g, Dictionary<int, PointF> mapNodes, int mapX, int mapY, bool isPlan, List<NrMemData> memDatas)
        {
            #region "Draw Bean"
            // memNotWalls is a deferred query, so each Any call below filters memDatas again.
            var memNotWalls = memDatas.Where(p => p.memType != eElementType.Wall);
            foreach (var item in m_data.JointVerificationts)
            {
                int member = item.Key;
                var val = item.Value;

                if (!memNotWalls.Any(p => p.No == member))
                    continue;

                var mrs = m_data.MemberDatas[member];
                // Flag value 2 skips the member before any coordinates are looked up.
                if (mrs[2] == 2) continue;

                int n0 = mrs[0];
                int n1 = mrs[1];
                bool lockJoint = (mrs[2] == 0) ? true : false;

                var itemJoint1 = m_data.Nodes[n0];
                PointF pt1;

                // The || short-circuit runs CoordOnPlotArea only for mapped nodes, so pt1 is
                // always assigned whenever the loop goes on.
                if (!mapNodes.ContainsKey(n0) || !CoordOnPlotArea(itemJoint1[mapX], itemJoint1[mapY], out pt1))
                    continue;
                pt1.X = mapNodes[n0].X;

                var itemJoint2 = m_data.Nodes[n1];
                PointF pt2;

                if (!mapNodes.ContainsKey(n1) || !CoordOnPlotArea(itemJoint2[mapX], itemJoint2[mapY], out pt2))
                    continue;
                pt2.X = mapNodes[n1].X;

                double angle = DegAngle(pt1, pt2);

                // Here the swap is unconditional: any member pointing outside (-90, 90] has its
                // ends and node ids exchanged before the labels are chosen.
                if ((angle > 90) || (angle <= -90))
                {
                    Swap(ref pt1, ref pt2);
                    Swap(ref n0, ref n1);
                }

                string s1 = (val.ContainsKey(n0)) ? val[n0] : "";
                string s2 = (val.ContainsKey(n1)) ? val[n1] : "";
                float angle1 = (float)DegAngle(pt1, pt2);

                // In plan view, locked joints (flag 0) get no labels; otherwise both ends are
                // always labelled.
                if (isPlan)
                {
                    if (!lockJoint)
                    {
                        DrawValue(g, s1, pt1, StringAlignment.Near, StringAlignment.Far, angle1);
                        DrawValue(g, s2, pt2, StringAlignment.Far, StringAlignment.Near, angle1);
                    }
                }
                else
                {
                    DrawValue(g, s1, pt1, StringAlignment.Near, StringAlignment.Far, angle1);
                    DrawValue(g, s2, pt2, StringAlignment.Far, StringAlignment.Near, angle1);
                }
            }
            #endregion
        }
    }
}
