/*
 * Draws result annotations for frame members, walls and trusses on a plot page, choosing by Kind
 * between element numbers, section names, axial force, shear force, bending moment and
 * displacement. Screen points come from CoordOnPlotArea. Elements reached through a member list
 * (memDatas) take their X from mapNodes instead, and an element with a node outside mapNodes or
 * off the plot area is skipped. Walls and trusses are found either by grid line or from the member
 * list. The two wall overloads repeat the same per-kind drawing, while both truss overloads hand
 * their screen points to PlotValueTruss. Results are read from m_data per load case, and
 * ElemHighlights and SectionHighlights switch labels to their highlight draw calls.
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
        /// MemberDatas[No] holds the two node numbers, then a type code in nodes[2]. Codes 0 and 1
        /// draw solid lines, 2 draws a dashed line, and any other code draws no line; code 3 also
        /// gets no end symbols. Every skip in the loop uses continue, even inside the inner
        /// switches, so a missing node, result or component drops only that one member.
        /// </summary>
        protected void PlotValueMembers(Graphics g, int loadcase, Dictionary<int, PointF> mapNodes, int mapX, int mapY, bool isPlan, List<NrMemData> memDatas)
        {
            // Only entries of type Member are handled here; the wall and truss overloads below
            // filter the same list by their own types.
            foreach (NrMemData item in memDatas.Where(p => p.memType == eElementType.Member))
            {
                int No = item.No;
                List<int> nodes;
                // Members with no entry in MemberDatas are passed over without drawing anything.
                if (m_data.MemberDatas.ContainsKey(No))
                {
                    nodes = m_data.MemberDatas[No];
                    System.Collections.Generic.List<double> coord1 = m_data.Nodes[nodes[0]];
                    System.Collections.Generic.List<double> coord2 = m_data.Nodes[nodes[1]];

                    PointF pt1, pt2;
                    // Both nodes must be in mapNodes and on the plot area. CoordOnPlotArea
                    // supplies the Y, and the X it returns is replaced by the mapped X, so
                    // horizontal placement follows mapNodes.
                    if (mapNodes.ContainsKey(nodes[0]))
                    {
                        var temp = m_data.Nodes[nodes[0]];
                        if (!CoordOnPlotArea(temp[mapX], temp[mapY], out pt1)) continue;
                        pt1.X = mapNodes[nodes[0]].X;
                        if (mapNodes.ContainsKey(nodes[1]))
                        {
                            var temp2 = m_data.Nodes[nodes[1]];
                            if (!CoordOnPlotArea(temp2[mapX], temp2[mapY], out pt2)) continue;
                            pt2.X = mapNodes[nodes[1]].X;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }

                    // Type 0 members are left out of plan views before any line, symbol or value
                    // is drawn.
                    if (isPlan && nodes[2] == 0)
                        continue;
                    // Highlighted members use the highlight variants of the same line styles; the
                    // type code picks solid or dashed the same way in both branches.
                    if (ElemHighlights.Any(p => p == No))
                    {
                        switch (nodes[2])
                        {
                            case 0:
                                DrawLineHighlight(g, pt1, pt2);
                                break;
                            case 1:
                                DrawLineHighlight(g, pt1, pt2);
                                break;
                            case 2:
                                DrawDashLineHighlight(g, pt1, pt2);
                                break;
                        }
                    }
                    else
                    {
                        switch (nodes[2])
                        {
                            case 0:
                                DrawLine(g, pt1, pt2);
                                break;
                            case 1:
                                DrawLine(g, pt1, pt2);
                                break;
                            case 2:
                                DrawDashLine(g, pt1, pt2);
                                break;
                        }
                    }
                    // range is the on-screen length used to place labels at fractions of the
                    // member; theta is the direction from pt1 to pt2 in radians.
                    double range = Distance(pt1, pt2);
                    double theta = Angle(pt1, pt2);
                    // cos holds a text angle in degrees, not a cosine. Values above 90 are turned
                    // by 180 and negatives wrapped by 360: 120 becomes -60 and then 300, -60 also
                    // becomes 300, and 45 stays 45. Both of these opposite directions of one line
                    // therefore get the same reading angle.
                    double cos = theta * 180 / Math.PI;
                    if (cos > 90)
                    {
                        cos -= 180;
                    }
                    if (cos < 0)
                    {
                        cos += 360;
                    }

                    if (!(isPlan && nodes[2] == 0))
                    {
                        if (nodes[2] != 3)
                        {
                            // MemberSymbols[No][1] and [2] mark the i and j ends. "1" draws a
                            // single circle of radius 3, and any other non-empty value except "0"
                            // draws a double circle of radius 4. Each symbol sits 10 px inside the
                            // member along theta, and the j end uses -10 to step back from pt2.
                            if (m_data.MemberSymbols[No][1] == "1")
                            {
                                var position = PolerOffset(pt1, 10, theta);
                                DrawCircle(g, position, 3f);
                            }
                            else if (!string.IsNullOrEmpty(m_data.MemberSymbols[No][1])
                              && m_data.MemberSymbols[No][1] != "0")
                            {
                                var position = PolerOffset(pt1, 10, theta);
                                DrawDoubleCircle(g, position, 4f);
                            }
                            if (m_data.MemberSymbols[No][2] == "1")
                            {
                                var position2 = PolerOffset(pt2, -10, theta);
                                DrawCircle(g, position2, 3f);
                            }
                            else if (!string.IsNullOrEmpty(m_data.MemberSymbols[No][2])
                              && m_data.MemberSymbols[No][2] != "0")
                            {
                                var position2 = PolerOffset(pt2, -10, theta);
                                DrawDoubleCircle(g, position2, 4f);
                            }
                        }
                    }

                    switch (Kind)
                    {
                        case PlotKind.MemberNumber:
                            // A null TargetMemberTypes shows numbers for every type; otherwise
                            // only members whose type code is listed get a number.
                            if (TargetMemberTypes == null || TargetMemberTypes.Any(p => p == nodes[2]))
                            {
                                if (ElemHighlights.Any(p => p == No))
                                {
                                    DrawValueMidHighlight(g, No, pt1, pt2, StringAlignment.Near);
                                }
                                else
                                {
                                    DrawValueMid(g, No, pt1, pt2, StringAlignment.Near);
                                }

                            }

                            break;

                        case PlotKind.SectionName:
                            // MemberSymbols[No][0] is the section name; SectionHighlights matches
                            // it without regard to case through ToUpper on both sides.
                            var name = m_data.MemberSymbols[No][0];
                            DrawValueMid(g, name, pt1, pt2, StringAlignment.Far);
                            if (SectionHighlights.Any(p => p.ToUpper() == name.ToUpper()))
                            {
                                DrawValueMidHighlight(g, name, pt1, pt2, StringAlignment.Far);
                            }
                            else
                            {
                                DrawValueMid(g, name, pt1, pt2, StringAlignment.Far);
                            }
                            break;

                        case PlotKind.AxisForce:
                            cos = theta * 180 / Math.PI;
                            if (cos > 90)
                            {
                                cos -= 180;
                            }
                            if (cos < 0)
                            {
                                cos += 360;
                            }
                            var d1 = PolerOffset(pt1, range / 5, cos / 180 * Math.PI);
                            var d2 = PolerOffset(pt2, -range / 5, cos / 180 * Math.PI);
                            List<double> forces = null;
                            // All three directions read the same MemberAxialStresses entry.
                            // Direction 2 skips type 0 members, and the continue there leaves the
                            // whole member, not just this switch.
                            switch (Setting.Dir)
                            {
                                case 0:
                                    if (m_data.MemberAxialStresses.ContainsKey(loadcase))
                                        forces = m_data.MemberAxialStresses[loadcase][No];
                                    break;

                                case 1:
                                    if (m_data.MemberAxialStresses.ContainsKey(loadcase))
                                        forces = m_data.MemberAxialStresses[loadcase][No];
                                    break;

                                case 2:
                                    if (nodes[2] == 0)
                                        continue;
                                    if (m_data.MemberAxialStresses.ContainsKey(loadcase))
                                        forces = m_data.MemberAxialStresses[loadcase][No];
                                    break;
                            }
                            // At least two end values are needed; a load case missing from
                            // MemberAxialStresses leaves forces null and the member is skipped.
                            if (forces == null || forces.Count() < 2)
                                continue;
                            // The larger end in magnitude is taken, with the i-end value negated.
                            // Ends of -5 and 3 give 5, ends of 2 and -4 give -4, and equal
                            // magnitudes take the j end unchanged.
                            var axialForce = Math.Abs(forces[0]) > Math.Abs(forces[1]) ? -1 * forces[0] : forces[1];
                            var c = PolerOffset(pt1, range * 0.5, theta);
                            // The label sits at the member's midpoint, rotated by the text angle,
                            // and a constant orange band of the same value runs along the member,
                            // scaled by AxisForceRatio.
                            DrawValue(g, axialForce, c, StringAlignment.Center, StringAlignment.Far, (float)cos, FormatNumAxisForce);

                            DrawDistribution(g, pt1, pt2, new List<double> { axialForce, axialForce }, AxisForceRatio, false, Pens.Orange);
                            break;

                        case PlotKind.ShearForce:
                            cos = theta * 180 / Math.PI;
                            if (cos > 90)
                            {
                                cos -= 180;
                            }
                            if (cos < 0)
                            {
                                cos += 360;
                            }
                            // The defaults leave forces2 null, so a member whose component lookup
                            // fails is skipped at the count check below.
                            List<double> forces2 = null;
                            string forcesComponent = "";
                            double forcesSign = 1.0;
                            double momentSign = 1;
                            bool swap = false;

                            // GetMemberComponent returns the local axis ("Y" or "Z"), the shear
                            // sign, the moment sign and a reverse flag. Shear uses the value in
                            // the third argument as its sign, while bending uses the fourth. The
                            // argument order in the two calls must stay as it is.
                            if (GetMemberComponent(m_data.MemberComponents[No], ref forcesComponent, ref forcesSign, ref momentSign, ref swap))
                            {
                                d1 = PolerOffset(pt1, range / 5, cos / 180 * Math.PI);
                                d2 = PolerOffset(pt2, -range / 5, cos / 180 * Math.PI);
                                // Y reads MemberShearForceSys scaled by forcesSign; Z reads
                                // MemberShearForceSzs as stored, without the sign.
                                if (forcesComponent == "Y")
                                {
                                    if (m_data.MemberShearForceSys.ContainsKey(loadcase))
                                        forces2 = m_data.MemberShearForceSys[loadcase][No].Select(value => value * forcesSign).ToList();
                                }
                                else if (forcesComponent == "Z")
                                {
                                    if (m_data.MemberShearForceSzs.ContainsKey(loadcase))
                                        forces2 = m_data.MemberShearForceSzs[loadcase][No].ToList();
                                }
                                // A swap flips the drawing direction. The points trade places for
                                // the rest of this case, and the end values are reversed in place,
                                // so forces2[0] still belongs to pt1.
                                if (swap)
                                {
                                    Swap(ref pt1, ref pt2);
                                    d1 = PolerOffset(pt1, 10, cos / 180 * Math.PI);
                                    d2 = PolerOffset(pt2, -10, cos / 180 * Math.PI);
                                    if (forces2 != null)
                                        forces2.Reverse();
                                }
                            }
                            if (forces2 == null || forces2.Count() < 2)
                                continue;
                            // The i-end value is drawn near-aligned at pt1 and the j-end value
                            // far-aligned at pt2, both at the text angle.
                            DrawValue(g, forces2[0], pt1, StringAlignment.Near, StringAlignment.Near, (float)cos, FormatNumShearForce);

                            DrawValue(g, forces2[1], pt2, StringAlignment.Far, StringAlignment.Near, (float)cos, FormatNumShearForce);
                            // DrawMoment gets the two end values and their mean as a middle value.
                            // For type 0 members all three are negated, so ends of 4 and -2 draw
                            // as -4, 2 and -1 instead of 4, -2 and 1.
                            if (nodes[2] == 0)
                                DrawMoment(g, pt1, pt2, new List<double> { -forces2[0],-forces2[1],(forces2[0] + forces2[1]) * 0.5}, ShearForceRatio, false, Pens.SkyBlue);
                            else
                                DrawMoment(g, pt1, pt2, new List<double> { forces2[0], forces2[1], (forces2[0] + forces2[1]) * 0.5 }, ShearForceRatio, false, Pens.SkyBlue);
                            break;

                        case PlotKind.BendingMoment:
                            // In this call the fourth GetMemberComponent argument, signM, is the
                            // sign applied; the shear sign in the third argument is not used.
                            List<double> forces3 = null;

                            string forcesComponent2 = "";
                            double signM = 1;
                            double shearSign = 1;
                            bool reverse = false;

                            if (GetMemberComponent(m_data.MemberComponents[No], ref forcesComponent2, ref shearSign, ref signM, ref reverse))
                            {
                                // Y reads MemberBendingMomentMzs and Z reads
                                // MemberBendingMomentMys, both multiplied by signM.
                                if (forcesComponent2 == "Y")
                                {
                                    if (m_data.MemberBendingMomentMzs.ContainsKey(loadcase))
                                        forces3 = m_data.MemberBendingMomentMzs[loadcase][No]
                                            .Select(value => value * signM).ToList();
                                }
                                else if (forcesComponent2 == "Z")
                                {
                                    if (m_data.MemberBendingMomentMys.ContainsKey(loadcase))
                                        forces3 = m_data.MemberBendingMomentMys[loadcase][No]
                                            .Select(value => value * signM).ToList();
                                }
                                // On reverse the points are swapped, theta is recomputed from the
                                // new order, and GetMomentIJReverse reorders the values. cos keeps
                                // the value computed before the swap.
                                if (reverse)
                                {
                                    Swap(ref pt1, ref pt2);
                                    theta = Angle(pt1, pt2);
                                    forces3 = GetMomentIJReverse(forces3);
                                }
                            }
                            // Only null is checked here. The labels below read indices 0, 1 and 2,
                            // so the list is expected to hold the i end, the j end and the middle
                            // value in that order.
                            if (forces3 == null)
                                continue;

                            // The i-end value sits 10 px in from pt1, the middle value at half the
                            // length, and the j-end value 10 px back from pt2. DrawMoment then
                            // draws the diagram with its flag set to true, unlike the shear case.
                            var xx = PolerOffset(pt1, 10, theta);
                            DrawValue(g, forces3[0], xx, StringAlignment.Near, StringAlignment.Far, (float)cos, FormatNumBendingMoment);

                            xx = PolerOffset(pt1, range / 2, theta);
                            DrawValue(g, forces3[2], xx, StringAlignment.Center, StringAlignment.Near, (float)cos, FormatNumBendingMoment);

                            xx = PolerOffset(pt2, -10, theta);
                            DrawValue(g, forces3[1], xx, StringAlignment.Far, StringAlignment.Far, (float)cos, FormatNumBendingMoment);
                            DrawMoment(g, pt1, pt2, forces3, BendingMomentRatio, true, Pens.DarkBlue);
                            break;

                        case PlotKind.Displacement:
                            // Elevation views draw displacement only for type 0 members, and plan
                            // views only for type 1 members; both need the load case and both end
                            // nodes in NodeDisplacements.
                            if (!isPlan && nodes[2] == 0)
                            {
                                if (m_data.NodeDisplacements.Any(p => p.Key == loadcase) && m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[0]) && m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[1]))
                                {
                                    var dis1 = m_data.NodeDisplacements[loadcase][nodes[0]];
                                    var dis2 = m_data.NodeDisplacements[loadcase][nodes[1]];
                                    double valueY1 = 0;
                                    double valueY2 = 0;
                                    // With StoryType Z, component 0 is used when SubStoryType is X
                                    // and component 1 otherwise. Any other StoryType leaves both
                                    // values at 0.
                                    if (StoryType == AxisType.Z)
                                    {
                                        if (SubStoryType == AxisType.X)
                                        {
                                            valueY1 = dis1[0];
                                            valueY2 = dis2[0];
                                        }
                                        else
                                        {
                                            valueY1 = dis1[1];
                                            valueY2 = dis2[1];
                                        }
                                    }
                                    Pen p1 = new Pen(Color.Black);
                                    p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    DrawDistribution(g, pt1, pt2, new List<double> { valueY1, valueY2 }, DisplacementRatio, false, p1);
                                }
                            }
                            else if (isPlan && nodes[2] == 1)
                            {
                                if (m_data.NodeDisplacements.Any(p => p.Key == loadcase) && m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[0]) && m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[1]))
                                {
                                    var dis1 = m_data.NodeDisplacements[loadcase][nodes[0]];
                                    var dis2 = m_data.NodeDisplacements[loadcase][nodes[1]];
                                    // In plan, each end moves by its first two displacement
                                    // components times DisplacementRatio, with the second negated
                                    // for screen Y, and a dashed line joins the moved ends. A
                                    // ratio of 100 and displacements (0.01, 0.02) move an end 1 px
                                    // in X and -2 px in Y.
                                    var temp1 = offset(pt1, (float)(dis1[0] * DisplacementRatio), (float)(-dis1[1] * DisplacementRatio));
                                    var temp2 = offset(pt2, (float)(dis2[0] * DisplacementRatio), (float)(-dis2[1] * DisplacementRatio));
                                    Pen p1 = new Pen(Color.Black);
                                    p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    g.DrawLine(p1, temp1, temp2);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the walls on the current grid line, or between Setting and NextSetting when
        /// ConsiderRange is 1 and a next setting exists, then draws each wall's value by Kind. Only
        /// X and Y settings select walls; a Z setting leaves the list null and the method returns
        /// without drawing.
        /// </summary>
        protected void PlotValueWalls(Graphics g, int loadcase, Dictionary<Point, PointF> mapNode, int mapX, int mapY)
        {
            List<int> streets = null;
            if (Setting.ConsiderRange == 1 && NextSetting != null)
            {
                switch (Setting.Type)
                {
                    case (AxisType.Z):
                        break;

                    case (AxisType.X):
                        streets = m_data.GetWallsStreetX(Setting.Coord, NextSetting.Coord);
                        break;

                    case (AxisType.Y):
                        streets = m_data.GetWallsStreetY(Setting.Coord, NextSetting.Coord);
                        break;
                }
            }
            else
            {
                switch (Setting.Type)
                {
                    case (AxisType.X):
                        streets = m_data.GetWallsStreetX(Setting.Coord);
                        break;

                    case (AxisType.Y):
                        streets = m_data.GetWallsStreetY(Setting.Coord);
                        break;

                    case (AxisType.Z):
                        break;
                }
            }

            if (streets == null)
                return;
            foreach (var key in streets)
            {
                // Corners on the plot area are gathered together with their coordinate sum;
                // corners that CoordOnPlotArea rejects are dropped.
                List<PointF> pools = new List<PointF>();
                List<int> no = m_data.WallDatas[key];
                PointF center = new PointF(0, 0);

                foreach (var item in no)
                {
                    var node = m_data.Nodes[item];
                    PointF pt;
                    if (CoordOnPlotArea(node[mapX], node[mapY], out pt))
                    {
                        pools.Add(pt);
                        center.X += pt.X;
                        center.Y += pt.Y;
                    }
                }
                // A wall needs at least four visible corners. If they all share one X, the wall is
                // seen edge-on with no width and is skipped.
                if (pools.Count() >= 4)
                {
                    if (pools.GroupBy(p => p.X).Count() == 1)
                        continue;
                    // The sum is divided by four, so center is the mean of the corners only when
                    // exactly four are visible.
                    center.X /= 4;
                    center.Y /= 4;
                    // Value bands are inset 20 px from the wall's top and bottom. A wall shorter
                    // than 20 px uses a fifth of its height instead, so a 15 px wall gets a 3 px
                    // inset.
                    float tempY = 20;
                    float minX = pools.Min(pt => pt.X);
                    float maxX = pools.Max(pt => pt.X);
                    float minY = pools.Min(pt => pt.Y);
                    float maxY = pools.Max(pt => pt.Y);
                    // CX, the horizontal middle of the corners' bounding box, carries the vertical
                    // value bands.
                    var CX = (minX + maxX) / 2;
                    if (tempY > (maxY - minY))
                    {
                        tempY = (maxY - minY) / 5;
                    }
                    switch (Kind)
                    {
                        case PlotKind.MemberNumber:
                            // Walls count as type 3 when filtering by TargetMemberTypes.
                            if (TargetMemberTypes == null || TargetMemberTypes.Any(p => p == 3))
                            {
                                DrawValue(g, key, center, StringAlignment.Far, StringAlignment.Center);
                            }
                            break;

                        case PlotKind.SectionName:
                            var name = m_data.WallSymbols[key];
                            if (SectionHighlights.Any(p => p.ToUpper() == name.ToUpper()))
                            {
                                DrawValueHighlight(g, name, center, StringAlignment.Far, StringAlignment.Far);
                            }
                            else
                            {
                                DrawValue(g, name, center, StringAlignment.Far, StringAlignment.Far);
                            }
                            break;

                        case PlotKind.AxisForce:
                            // WallStresses[loadcase][key] holds axial force at 0, shear at 1 and
                            // the two moments at 2 and 3. It is read directly, so the load case
                            // and the wall must both have an entry.
                            var force = m_data.WallStresses[loadcase][key][0];
                            DrawValue(g, force, center, StringAlignment.Far, StringAlignment.Far, FormatNumAxisForce);

                            // The band runs vertically at CX between the two insets, with the same
                            // value at both ends.
                            DrawDistribution(g, new PointF(CX, maxY - tempY), new PointF(CX, minY + tempY), new List<double> { force, force }, AxisForceRatio, false, Pens.Orange);
                            break;

                        case PlotKind.ShearForce:
                            var force2 = m_data.WallStresses[loadcase][key][1];
                            DrawValue(g, force2, center, StringAlignment.Far, StringAlignment.Near, FormatNumShearForce);

                            DrawDistribution(g, new PointF(CX, maxY - tempY), new PointF(CX, minY + tempY), new List<double> { force2, force2 }, ShearForceRatio, false, Pens.SkyBlue);
                            break;

                        case PlotKind.BendingMoment:
                            var forces3 = m_data.WallStresses[loadcase][key];
                            var top = false;
                            // top is true when the first stored corner has the smallest Y. Then
                            // index 3 is labelled at the minY inset and index 2 at the maxY inset;
                            // otherwise it is the other way round.
                            if (Math.Abs(pools[0].Y - minY) < 0.00001)
                            {
                                top = true;
                            }
                            var upperMoment = forces3[2];
                            var lowerMoment = forces3[3];
                            var force3 = 0.0;
                            var force4 = 0.0;
                            if (top)
                            {
                                force3 = lowerMoment;
                                force4 = upperMoment;
                            }
                            else
                            {
                                force3 = upperMoment;
                                force4 = lowerMoment;
                            }
                            var pt1a = new PointF(CX, minY + tempY);
                            var pt1b = new PointF(CX, maxY - tempY);
                            DrawValue(g, force3, pt1a, StringAlignment.Near, StringAlignment.Near, FormatNumBendingMoment);
                            DrawValue(g, force4, pt1b, StringAlignment.Near, StringAlignment.Far, FormatNumBendingMoment);
                            // DrawMoment runs from the maxY point to the minY point, so the value
                            // order force4, force3 follows that direction.
                            DrawMoment(g, pt1b, pt1a, new List<double> { force4,force3 }, BendingMomentRatio, false, Pens.DarkBlue);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Draws the walls of the member file (memDatas) the way the grid-line overload draws
        /// them; node X comes from mapNodes, as for the members.
        /// </summary>
        protected void PlotValueWalls(Graphics g, int loadcase, Dictionary<int, PointF> mapNodes, int mapX, int mapY, List<NrMemData> memDatas)
        {
            foreach (NrMemData item in memDatas.Where(p => p.memType == eElementType.Wall))
            {
                int key = item.No;
                // Walls listed in memDatas but absent from WallDatas are skipped.
                if (!m_data.WallDatas.ContainsKey(key))
                    continue;
                List<PointF> pools = new List<PointF>();
                PointF center = new PointF(0, 0);
                foreach (var no in m_data.WallDatas[key])
                {
                    // A corner counts only if it is in mapNodes and on the plot area; its X then
                    // comes from mapNodes.
                    if (!mapNodes.ContainsKey(no))
                        continue;
                    var node = m_data.Nodes[no];
                    PointF pt;
                    if (CoordOnPlotArea(node[mapX], node[mapY], out pt))
                    {
                        pt.X = mapNodes[no].X;
                        pools.Add(pt);
                        center.X += pt.X;
                        center.Y += pt.Y;
                    }
                }
                // These are the grid-line overload's rules: at least four visible corners that are
                // not all on one X. The center again divides the sum by four.
                if (pools.Count() < 4 || pools.GroupBy(p => p.X).Count() == 1)
                    continue;
                center.X /= 4;
                center.Y /= 4;
                float tempY = 20;
                float minX = pools.Min(pt => pt.X);
                float maxX = pools.Max(pt => pt.X);
                float minY = pools.Min(pt => pt.Y);
                float maxY = pools.Max(pt => pt.Y);
                var CX = (minX + maxX) / 2;
                if (tempY > (maxY - minY))
                {
                    tempY = (maxY - minY) / 5;
                }
                switch (Kind)
                {
                    case PlotKind.MemberNumber:
                        if (TargetMemberTypes == null || TargetMemberTypes.Any(p => p == 3))
                        {
                            DrawValue(g, key, center, StringAlignment.Far, StringAlignment.Center);
                        }
                        break;

                    case PlotKind.SectionName:
                        var name = m_data.WallSymbols[key];
                        if (SectionHighlights.Any(p => p.ToUpper() == name.ToUpper()))
                            DrawValueHighlight(g, name, center, StringAlignment.Far, StringAlignment.Far);
                        else
                            DrawValue(g, name, center, StringAlignment.Far, StringAlignment.Far);
                        break;

                    case PlotKind.AxisForce:
                        var force = m_data.WallStresses[loadcase][key][0];
                        DrawValue(g, force, center, StringAlignment.Far, StringAlignment.Far, FormatNumAxisForce);
                        DrawDistribution(g, new PointF(CX, maxY - tempY), new PointF(CX, minY + tempY), new List<double> { force, force }, AxisForceRatio, false, Pens.Orange);
                        break;

                    case PlotKind.ShearForce:
                        var force2 = m_data.WallStresses[loadcase][key][1];
                        DrawValue(g, force2, center, StringAlignment.Far, StringAlignment.Near, FormatNumShearForce);
                        DrawDistribution(g, new PointF(CX, maxY - tempY), new PointF(CX, minY + tempY), new List<double> { force2, force2 }, ShearForceRatio, false, Pens.SkyBlue);
                        break;

                    case PlotKind.BendingMoment:
                        var forces3 = m_data.WallStresses[loadcase][key];
                        // This is the same choice as in the grid-line overload, written with
                        // conditionals. If the first corner is at minY, index 3 is labelled at the
                        // minY inset and index 2 at the maxY inset.
                        var top = Math.Abs(pools[0].Y - minY) < 0.00001;
                        var force3 = top ? forces3[3] : forces3[2];
                        var force4 = top ? forces3[2] : forces3[3];
                        var pt1a = new PointF(CX, minY + tempY);
                        var pt1b = new PointF(CX, maxY - tempY);
                        DrawValue(g, force3, pt1a, StringAlignment.Near, StringAlignment.Near, FormatNumBendingMoment);
                        DrawValue(g, force4, pt1b, StringAlignment.Near, StringAlignment.Far, FormatNumBendingMoment);
                        DrawMoment(g, pt1b, pt1a, new List<double> { force4, force3 }, BendingMomentRatio, false, Pens.DarkBlue);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws the trusses on the current grid line (or between Setting and NextSetting when
        /// ConsiderRange is 1): number, section name, or axial force as a band along the truss.
        /// </summary>
        protected void PlotValueTrusses(Graphics g, int loadcase, Dictionary<Point, PointF> mapNode, int mapX, int mapY)
        {
            // Unlike walls, trusses are also selected for a Z setting, through GetTrussesStreetZ.
            List<int> trusses = null;
            if (Setting.ConsiderRange == 1 && NextSetting != null)
            {
                switch (Setting.Type)
                {
                    case AxisType.X: trusses = m_data.GetTrussesStreetX(Setting.Coord, NextSetting.Coord); break;
                    case AxisType.Y: trusses = m_data.GetTrussesStreetY(Setting.Coord, NextSetting.Coord); break;
                    case AxisType.Z: trusses = m_data.GetTrussesStreetZ(Setting.Coord, NextSetting.Coord); break;
                }
            }
            else
            {
                switch (Setting.Type)
                {
                    case AxisType.X: trusses = m_data.GetTrussesStreetX(Setting.Coord); break;
                    case AxisType.Y: trusses = m_data.GetTrussesStreetY(Setting.Coord); break;
                    case AxisType.Z: trusses = m_data.GetTrussesStreetZ(Setting.Coord); break;
                }
            }
            if (trusses == null)
                return;
            foreach (int key in trusses)
            {
                List<int> nodes = m_data.TrussDatas[key];
                var node0 = m_data.Nodes[nodes[0]];
                var node1 = m_data.Nodes[nodes[1]];
                PointF pt1, pt2;
                // Both end nodes must lie on the plot area; the two screen points then go to
                // PlotValueTruss unchanged.
                if (!CoordOnPlotArea(node0[mapX], node0[mapY], out pt1)) continue;
                if (!CoordOnPlotArea(node1[mapX], node1[mapY], out pt2)) continue;
                PlotValueTruss(g, loadcase, key, pt1, pt2);
            }
        }

        /// <summary>
        /// Draws the trusses of the member file (memDatas); node X comes from mapNodes.
        /// </summary>
        protected void PlotValueTrusses(Graphics g, int loadcase, Dictionary<int, PointF> mapNodes, int mapX, int mapY, List<NrMemData> memDatas)
        {
            foreach (NrMemData item in memDatas.Where(p => p.memType == eElementType.Truss))
            {
                int key = item.No;
                // Trusses with no TrussDatas entry, or with an end node missing from mapNodes, are
                // skipped before any coordinates are read.
                if (!m_data.TrussDatas.ContainsKey(key))
                    continue;
                List<int> nodes = m_data.TrussDatas[key];
                if (!mapNodes.ContainsKey(nodes[0]) || !mapNodes.ContainsKey(nodes[1]))
                    continue;
                var node0 = m_data.Nodes[nodes[0]];
                var node1 = m_data.Nodes[nodes[1]];
                PointF pt1, pt2;
                if (!CoordOnPlotArea(node0[mapX], node0[mapY], out pt1)) continue;
                if (!CoordOnPlotArea(node1[mapX], node1[mapY], out pt2)) continue;
                // X is replaced by the mapped X after the plot-area check, as for members and
                // walls.
                pt1.X = mapNodes[nodes[0]].X;
                pt2.X = mapNodes[nodes[1]].X;
                PlotValueTruss(g, loadcase, key, pt1, pt2);
            }
        }

        /// <summary>
        /// One truss between pt1 and pt2, by Kind. The axial force is the first value of the load
        /// case's TrussStresses; a truss or case without one draws no force.
        /// </summary>
        void PlotValueTruss(Graphics g, int loadcase, int key, PointF pt1, PointF pt2)
        {
            // Kinds other than these three draw nothing for a truss.
            switch (Kind)
            {
                case PlotKind.MemberNumber:
                    // Truss numbers are not filtered by TargetMemberTypes; only ElemHighlights
                    // changes their style.
                    if (ElemHighlights.Any(p => p == key))
                        DrawValueMidHighlight(g, key, pt1, pt2, StringAlignment.Near);
                    else
                        DrawValueMid(g, key, pt1, pt2, StringAlignment.Near);
                    break;

                case PlotKind.SectionName:
                    var name = m_data.TrussSymbols[key];
                    // Section names are compared with SectionHighlights without regard to case.
                    if (SectionHighlights.Any(p => p.ToUpper() == name.ToUpper()))
                        DrawValueMidHighlight(g, name, pt1, pt2, StringAlignment.Far);
                    else
                        DrawValueMid(g, name, pt1, pt2, StringAlignment.Far);
                    break;

                case PlotKind.AxisForce:
                    if (!m_data.TrussStresses.ContainsKey(loadcase) || !m_data.TrussStresses[loadcase].ContainsKey(key))
                        break;
                    var force = m_data.TrussStresses[loadcase][key][0];
                    // The force label goes at the midpoint, and a constant orange band of the same
                    // value is drawn along the truss, scaled by AxisForceRatio as for member axial
                    // force.
                    DrawValueMid(g, force, pt1, pt2, StringAlignment.Far, FormatNumAxisForce);
                    DrawDistribution(g, pt1, pt2, new List<double> { force, force }, AxisForceRatio, false, Pens.Orange);
                    break;
            }
        }
    }
}
