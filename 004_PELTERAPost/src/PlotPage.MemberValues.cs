/*
 * Draws member overlays on the plot page: each member's line, its end symbols, and one value
 * chosen by Kind (member number, section name, axial force, shear, bending moment or
 * displacement). Two overloads of PlotValuePLMData also label members with Q or M check values.
 * Members are picked from m_data by the axis and coordinate in Setting, widened to a range when
 * NextSetting is used. MemberDatas gives each member two node ids and a type code. The node
 * coordinates at indices mapX and mapY are passed through CoordOnPlotArea, and a member with
 * either end off the plot area is skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;

namespace PELTERA.Post
{
    public partial class PlotPage
    {
        /// <summary>
        /// 部材
        /// </summary>
        /// <param name="g">対象</param>
        /// <param name="loadcase">荷重</param>
        /// <param name="mapNode">節点グローバル座標とプロット座標の連想配列</param>
        /// <param name="mapX">描画面のX座標へのマッピング</param>
        /// <param name="mapY">描画面のY座標へのマッピング</param>
        /// <param name="isPlan">平面表示かどうか</param>
        protected void PlotValueMembers(Graphics g, int loadcase, Dictionary<Point, PointF> mapNode, int mapX, int mapY, bool isPlan)
        {
            // Members to draw. It stays null when Setting.Type is not X, Y or Z, and then nothing
            // is drawn.
            List<int> list = null;
            // With ConsiderRange equal to 1 and a following setting, members between the two
            // coordinates are taken. Otherwise only the members on Setting.Coord are used.
            if (Setting.ConsiderRange == 1 && NextSetting != null)
            {
                switch (Setting.Type)
                {
                    case AxisType.X: list = m_data.GetMembersStreetX(Setting.Coord, NextSetting.Coord); break;
                    case AxisType.Y: list = m_data.GetMembersStreetY(Setting.Coord, NextSetting.Coord); break;
                    case AxisType.Z: list = m_data.GetMembersStreetZ(Setting.Coord, NextSetting.Coord); break;
                }
            }
            else
            {
                switch (Setting.Type)
                {
                    case AxisType.X: list = m_data.GetMembersStreetX(Setting.Coord); break;
                    case AxisType.Y: list = m_data.GetMembersStreetY(Setting.Coord); break;
                    case AxisType.Z: list = m_data.GetMembersStreetZ(Setting.Coord); break;
                }
            }
            // A null list ends the method. An empty list just skips the loop.
            if (list == null) return;


            foreach (int member in list)
            {
                // Index 0 and 1 are the node ids of the two ends and index 2 is the type code that
                // the switches below test.
                List<int> nodes = m_data.MemberDatas[member];

                List<double> node0 = m_data.Nodes[nodes[0]];
                PointF start;
                // Both ends must map onto the plot area. If either fails, the whole member is
                // skipped, including its symbols, its value and the wall labels at the end of the
                // loop.
                if (!CoordOnPlotArea(node0[mapX], node0[mapY], out start)) continue;
                List<double> node1 = m_data.Nodes[nodes[1]];
                PointF end;
                if (!CoordOnPlotArea(node1[mapX], node1[mapY], out end)) continue;

                // Highlighting is by member number. The section-name case below uses its own
                // SectionHighlights list.
                bool isHighlight = ElemHighlights.Any(p => p == member);

                // In plan view, type 0 draws no line. Type 3, or any other unlisted code, draws no
                // line in either view, but its value can still be plotted.
                if (isPlan)
                {
                    switch (nodes[2])
                    {
                        case 0://梁
                            break;

                        case 1://柱
                            if (isHighlight) DrawLineHighlight(g, start, end);
                            else DrawLine(g, start, end);
                            break;

                        case 2://壁
                            if (isHighlight) DrawDashLineHighlight(g, start, end);
                            else DrawDashLine(g, start, end);
                            break;
                    }
                }
                else
                {
                    switch (nodes[2])
                    {
                        case 0://梁
                            if (isHighlight) DrawLineHighlight(g, start, end);
                            else DrawLine(g, start, end);
                            break;

                        case 1://柱
                            if (isHighlight) DrawLineHighlight(g, start, end);
                            else DrawLine(g, start, end);
                            break;

                        case 2://壁
                            if (isHighlight) DrawDashLineHighlight(g, start, end);
                            else DrawDashLine(g, start, end);
                            break;
                    }
                }
                
                // angle is in radians, as the conversion to degrees on the next lines shows.
                // angleDeg is used only to rotate the value text.
                var dist = Distance(start, end);
                var angle = Angle(start, end);
                var angleDeg = angle * 180.0 / Math.PI;
                // In print mode the text angle is folded toward a readable direction. For example,
                // 135 becomes -45 and then 315, -30 becomes 330, and 45 stays 45.
                if (DrawingModeIsPrint) //左廻りになるように
                {                 
                    if (angleDeg > 90) { angleDeg -= 180; }
                    if (angleDeg < 0) { angleDeg += 360; }
                }
                // End symbols are drawn for every type except 3, and in plan view also not for
                // type 0.
                if ((!isPlan || nodes[2] != 0) && nodes[2] != 3)//梁の時は平面表示
                {
                    // Symbol index 1 is the start end. "1" draws a small circle 10 units inward
                    // along the member. Any other non-empty value except "0" draws a double circle
                    // at the same spot. An empty value or "0" draws nothing.
                    if (m_data.MemberSymbols[member][1] == "1")
                    {
                        PointF pinPoint = PolerOffset(start, 10.0, angle);
                        DrawCircle(g, pinPoint, 3);
                    }
                    else if (!string.IsNullOrEmpty(m_data.MemberSymbols[member][1]) && m_data.MemberSymbols[member][1] != "0")
                    {
                        PointF jointPoint = PolerOffset(start, 10.0, angle);
                        DrawDoubleCircle(g, jointPoint, 4);
                    }

                    // Index 2 is the same rule for the end node, offset -10 so the mark sits
                    // inside the member.
                    if (m_data.MemberSymbols[member][2] == "1")
                    {
                        PointF pinPoint = PolerOffset(end, -10.0, angle);
                        DrawCircle(g, pinPoint, 3);
                    }
                    else if (!string.IsNullOrEmpty(m_data.MemberSymbols[member][2]) && m_data.MemberSymbols[member][2] != "0")
                    {
                        PointF jointPoint = PolerOffset(end, -10.0, angle);
                        DrawDoubleCircle(g, jointPoint, 4);
                    }
                }

                // Exactly one value kind is drawn per call, chosen by Kind. Kinds not listed here
                // draw only the lines and symbols.
                switch (Kind)
                {
                    // A null TargetMemberTypes shows numbers for all types. Otherwise only the
                    // listed type codes get a number.
                    case PlotKind.MemberNumber:
						//表示する要素型の検査
						if (TargetMemberTypes?.Any(p => p == nodes[2]) ?? true) 
                        {
							if (isHighlight)
							{
								DrawValueMidHighlight(g, member, start, end, StringAlignment.Near);// 番号を表示する
							}
							else
							{
								DrawValueMid(g, member, start, end, StringAlignment.Near);// 番号を表示する
							}
						}
                        break;

                    case PlotKind.SectionName:
                        // The section name is symbol index 0. It is matched against
                        // SectionHighlights without regard to letter case through ToUpper.
                        var name = m_data.MemberSymbols[member][0];
                        var isSectionHighlight = SectionHighlights.Any(p => p.ToUpper() == name.ToUpper());
                        if (isSectionHighlight)
                        {
                            DrawValueMidHighlight(g, name, start, end, StringAlignment.Far);
                        }
                        else
                        {
                            DrawValueMid(g, name, start, end, StringAlignment.Far, fontColor.Normal);// 部材名称を表示する
                        }
                        break;

                    // This case turns angle into normalized degrees regardless of print mode, so
                    // later code in this case must convert back to radians or call Angle again.
                    case PlotKind.AxisForce:
                        angle = angle * 180.0 / Math.PI;
                        if (angle > 90)  { angle -= 180; }
                        if (angle < 0)   { angle += 360; }
                        PointF axisForceStart = PolerOffset(start, dist / 5, angle / 180.0 * Math.PI);
                        PointF axisForceEnd = PolerOffset(end, -dist / 5, angle / 180.0 * Math.PI);

                        //軸力データの取得
                        List<double> axialStresses = null;
                        // For X and Y axes every member type reads axial stresses. For Z, type 0
                        // is left out, so it gets no axial value.
                        switch (Setting.Type)
                        {
                            case AxisType.X:
                                if (m_data.MemberAxialStresses.ContainsKey(loadcase)) { axialStresses = m_data.MemberAxialStresses[loadcase][member]; }
                                break;
                            case AxisType.Y:
                                if (m_data.MemberAxialStresses.ContainsKey(loadcase)) { axialStresses = m_data.MemberAxialStresses[loadcase][member]; }
                                break;
                            case AxisType.Z:
                                if (nodes[2] != 0 && m_data.MemberAxialStresses.ContainsKey(loadcase)) { axialStresses = m_data.MemberAxialStresses[loadcase][member]; }
                                break;
                        }

                        //軸力データがあるなら軸力を表示
                        if (axialStresses != null && axialStresses.Count() >= 2)
                        {
                            // The end with the larger magnitude wins; the start value is
                            // sign-flipped and the end value is used as is. For example, -5 and 3
                            // give 5, and 2 and -7 give -7.
                            double value = Math.Abs(axialStresses[0]) > Math.Abs(axialStresses[1]) ?
                                           -1.0 * axialStresses[0] : axialStresses[1] ;    // NULL値以外を表示
                            DrawValue(g, value, PolerOffset(start, dist * 0.5, Angle(start, end)), StringAlignment.Center, StringAlignment.Far,
                                      (float)angleDeg, FormatNumAxisForce);
                            // The same value at both ends draws a band of constant height scaled
                            // by AxisForceRatio.
                            DrawDistribution(g, start, end, new List<double>() { value, value }, AxisForceRatio, false, Pens.Orange);
                        }
                        break;

                    case PlotKind.ShearForce:
                        {
                            ShearForceConverter shearForce = new ShearForceConverter();
                            // Label anchors are 10 units in from each end. PolerOffset takes
                            // radians, so the degree angle is converted back.
                            angle = angle * 180.0 / Math.PI;
                            if (angle > 90) { angle -= 180; }
                            if (angle < 0) { angle += 360; }
                            PointF shearForceStart = PolerOffset(start, 10, angle / 180.0 * Math.PI);
                            PointF shearForceEnd = PolerOffset(end, -10, angle / 180.0 * Math.PI);

                            //部材力データの取得
                            List<double> shearValues = null;
                            string ComponentDir = "";
                            // GetMemberComponent fills in the component direction, shear sign,
                            // moment sign and swap flag. Here the shear sign goes to
                            // shearForce.sign and the moment sign is not used.
                            shearForce.sign = 1.0;
                            double momentSign = 1.0;
                            bool swap = false;
                            // When GetMemberComponent returns false, shearValues stays null and
                            // nothing is drawn for this member.
                            if (GetMemberComponent(m_data.MemberComponents[member], ref ComponentDir, ref shearForce.sign, ref momentSign, ref swap))
                            {
                                // Direction "Y" reads the Sy table and direction "Z" reads the Sz
                                // table. Each value passes through the converter with the sign set
                                // above. A missing load case leaves the values null.
                                if (ComponentDir == "Y" && m_data.MemberShearForceSys.ContainsKey(loadcase))
                                {
                                    shearValues = m_data.MemberShearForceSys[loadcase][member].Select(shearForce.ConvertSy).ToList();
                                }
                                else if (ComponentDir == "Z" && m_data.MemberShearForceSzs.ContainsKey(loadcase))
                                {
                                    shearValues = m_data.MemberShearForceSzs[loadcase][member].Select(shearForce.ConvertSz).ToList();
                                }
                                // On swap the end points trade places and the label anchors are
                                // recomputed. The values are reversed in place so index 0 still
                                // belongs to the drawn start.
                                if (swap)
                                {
                                    Swap(ref start, ref end);
                                    shearForceStart = PolerOffset(start, 10, angle / 180.0 * Math.PI);
                                    shearForceEnd = PolerOffset(end, -10, angle / 180.0 * Math.PI);
                                    shearValues?.Reverse();
                                }
                            }

                            //部材力データと図の色を表示
                            if (shearValues != null && shearValues.Count() >= 2)
                            {
                                DrawValue(g, shearValues[0], shearForceStart, StringAlignment.Near, StringAlignment.Near,
                                          (float)angleDeg, FormatNumShearForce);
                                DrawValue(g, shearValues[1], shearForceEnd, StringAlignment.Far, StringAlignment.Near,
                                          (float)angleDeg, FormatNumShearForce);
                                // The third entry is the mean of the two end values. For type 0
                                // the two end entries are negated before drawing.
                                if(nodes[2] == 0)
                                {
                                    DrawMoment(g, start, end, new List<double>() { -1.0 * shearValues[0], -1.0 * shearValues[1], (shearValues[0] + shearValues[1]) * 0.5 },
                                               ShearForceRatio, false, Pens.SkyBlue);
                                }
                                else
                                {
                                    DrawMoment(g, start, end, new List<double>() { shearValues[0], shearValues[1], (shearValues[0] + shearValues[1]) * 0.5 },
                                               ShearForceRatio, false, Pens.SkyBlue);
                                }
                                
                            }
                        }
                        break;

                    case PlotKind.BendingMoment:
                        {
                            // The moment sign from GetMemberComponent is written straight into
                            // bending.signM, which ConvertMz and ConvertMy use.
                            BendingMomentConverter bending = new BendingMomentConverter();
                            List<double> bendingValues = null;

                            string ComponentDir = "";
                            double shearSign = 1.0;
                            bending.signM = 1.0;
                            bool swap = false;
                            // Here the moment sign goes to bending.signM and the shear sign
                            // is not used.
                            if (GetMemberComponent(m_data.MemberComponents[member], ref ComponentDir, ref shearSign, ref bending.signM, ref swap))
                            {
                                // Direction "Y" plots Mz values and direction "Z" plots My values.
                                // A false return or a missing load case leaves bendingValues null
                                // and skips drawing.
                                if (ComponentDir == "Y" && m_data.MemberBendingMomentMzs.ContainsKey(loadcase))
                                { 
                                    bendingValues = m_data.MemberBendingMomentMzs[loadcase][member].Select(bending.ConvertMz).ToList();
                                }
                                else if (ComponentDir == "Z" && m_data.MemberBendingMomentMys.ContainsKey(loadcase))
                                {
                                    bendingValues = m_data.MemberBendingMomentMys[loadcase][member].Select(bending.ConvertMy).ToList();
                                }
                                // After swapping the ends, angle is recomputed in radians from the
                                // new order. GetMomentIJReverse reorders the values to match.
                                if (swap)
                                {
                                    Swap(ref start, ref end);
                                    angle = Angle(start, end);
                                    bendingValues = GetMomentIJReverse(bendingValues);
                                }
                            }

                            //モーメントが取得できている場合
                            if (bendingValues != null)
                            {
                                //図の中央から曲げモーメント(i端)を表示
                                PointF iPos = PolerOffset(start, 10, angle);
                                // bendingValues must hold at least three entries: index 0 is the i
                                // end, index 1 the j end and index 2 the centre. The labels are
                                // placed 10 units from start, at half the length and 10 units from
                                // end.
                                DrawValue(g, bendingValues[0], iPos, StringAlignment.Near, StringAlignment.Far,
                                          (float)angleDeg, FormatNumBendingMoment);

                                //節点間から中央に曲げモーメント(中央値)を表示
                                PointF cPos = PolerOffset(start, dist / 2, angle);
                                DrawValue(g, bendingValues[2], cPos, StringAlignment.Center, StringAlignment.Near,
                                          (float)angleDeg, FormatNumBendingMoment);

                                //図の中央から曲げモーメント(j端)を表示
                                PointF jPos = PolerOffset(end, -10, angle);
                                DrawValue(g, bendingValues[1], jPos, StringAlignment.Far, StringAlignment.Far,
                                          (float)angleDeg, FormatNumBendingMoment);

                                //部材を曲げモーメント図を表示
                                DrawMoment(g, start, end, bendingValues, BendingMomentRatio, true, Pens.DarkBlue);
                            }
                        }
                        break;

                    // Only two cases draw displacement: type 0 outside plan view, and type 1 in
                    // plan view. The load case and both end nodes must exist in NodeDisplacements.
                    case PlotKind.Displacement:
                        if (!isPlan && nodes[2] == 0) //X/Y軸が選択中かつ梁
                        {
                            if(m_data.NodeDisplacements.Any(p => p.Key == loadcase) &&
                               m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[0]) &&
                               m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[1]))
                            {
                                var disp0 = m_data.NodeDisplacements[loadcase][nodes[0]];
                                var disp1 = m_data.NodeDisplacements[loadcase][nodes[1]];
                                double dispValue0 = 0;
                                double dispValue1 = 0;
                                // The component comes from StoryType and SubStoryType. Component 0
                                // is used for sub-type X and component 1 otherwise. When StoryType
                                // is not Z both values stay 0, so a flat distribution is drawn.
                                if (StoryType == AxisType.Z)
                                {
                                    if(SubStoryType == AxisType.X)
                                    {
                                        dispValue0 = disp0[0];
                                        dispValue1 = disp1[0];
                                    }
                                    else
                                    {
                                        dispValue0 = disp0[1];
                                        dispValue1 = disp1[1];
                                    }
                                }

                                var pen = new Pen(Color.Black);
                                pen.DashStyle = DashStyle.Dash;
                                DrawDistribution(g, start, end, new List<double>() { dispValue0, dispValue1 }, DisplacementRatio, false, pen);
                            }                         
                        }
                        else if (isPlan && nodes[2] == 1)//Z軸が選択中かつ柱
                        {
                            // In plan view each column end is moved by its displacement times
                            // DisplacementRatio. The Y component is negated because the drawing
                            // surface's Y axis points down.
                            if (m_data.NodeDisplacements.Any(p => p.Key == loadcase) &&
                               m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[0]) &&
                               m_data.NodeDisplacements[loadcase].Any(p => p.Key == nodes[1]))
                            {
                                var disp0 = m_data.NodeDisplacements[loadcase][nodes[0]];
                                var disp1 = m_data.NodeDisplacements[loadcase][nodes[1]];
                                PointF offset0 = offset(start, (float)(disp0[0] * DisplacementRatio), (float)(-disp0[1] * DisplacementRatio));
                                PointF offset1 = offset(end, (float)(disp1[0] * DisplacementRatio), (float)(-disp1[1] * DisplacementRatio));
                                var pen = new Pen(Color.Black);
                                pen.DashStyle = DashStyle.Dash;
                                g.DrawLine(pen, offset0, offset1);
                            }
                        }
                        break;
                }
                // Wall numbers are labelled only when printing a picture in plan view with member
                // numbers shown. This block sits inside the member loop, so it runs once for each
                // member that reaches this point.
                if (DrawingMode == PlotDrawingMode.PICTURE & isPlan && Kind == PlotKind.MemberNumber)
                {
                    // Unlike the member-number filter, a null TargetMemberTypes here means no wall
                    // labels.
                    if (TargetMemberTypes?.Any(p => p == 3) ?? false)
                    {
                        foreach (var wall in m_data.GetWallsLowerZ(Setting.Coord))
                        {
                            // The label is placed on the diagonal of the wall's bounding box,
                            // built from node coordinate indices 0 and 1 rather than mapX and
                            // mapY.
                            var xs = m_data.WallDatas[wall].Select(p => m_data.Nodes[p][0]);
                            var ys = m_data.WallDatas[wall].Select(p => m_data.Nodes[p][1]);

                            List<double> node0Coord = m_data.Nodes[nodes[0]];
                            PointF startPoint;
                            // A wall whose lower or upper corner lies off the plot area is
                            // skipped, but the other walls are still labelled.
                            if (!CoordOnPlotArea(xs.Min(), ys.Min(), out startPoint)) continue;

                            List<double> node1Coord = m_data.Nodes[nodes[1]];
                            PointF endPoint;
                            if (!CoordOnPlotArea(xs.Max(), ys.Max(), out endPoint)) continue;

                            DrawValueMid(g, wall, startPoint, endPoint, StringAlignment.Far);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 検討表示
        /// </summary>
        /// <param name="g">対象</param>
        /// <param name="loadcase">荷重</param>
        /// <param name="mapNode">節点グローバル座標とプロット座標の連想配列</param>
        /// <param name="mapX">描画面のX座標へのマッピング</param>
        /// <param name="mapY">描画面のY座標へのマッピング</param>
        /// <param name="isQValue">検討表示の種別</param>
        protected void PlotValuePLMData(Graphics g, int loadcase, Dictionary<Point, PointF> mapNode, int mapX, int mapY,
                                        bool isQValue = true)
        {
            //検討度の取得
            if (isQValue)
            {
                // With no Q values, or in the other mode no M values, for this load case there is
                // nothing to draw.
                if (!m_data.QValues[eElementType.Member].ContainsKey(loadcase)) { return; }
            }
            else
            {
                if (!m_data.MValues[eElementType.Member].ContainsKey(loadcase)) { return; }
            }

            //対象の部材リストを検索
            List<int> list = null;
            if (Setting.ConsiderRange == 1 && NextSetting != null)
            {
                switch (Setting.Type)
                {
                    case AxisType.X: list = m_data.GetMembersStreetX(Setting.Coord, NextSetting.Coord); break;
                    case AxisType.Y: list = m_data.GetMembersStreetY(Setting.Coord, NextSetting.Coord); break;
                    case AxisType.Z: list = m_data.GetMembersStreetZ(Setting.Coord, NextSetting.Coord); break;
                }
            }
            else
            {
                switch (Setting.Type)
                {
                    case AxisType.X: list = m_data.GetMembersStreetX(Setting.Coord); break;
                    case AxisType.Y: list = m_data.GetMembersStreetY(Setting.Coord); break;
                    case AxisType.Z: list = m_data.GetMembersStreetZ(Setting.Coord); break;
                }
            }
            if (list == null) return;

            // The loop runs over the values stored for the load case, not over the member list.
            // Members outside the list, unknown members, type 2 and members off the plot area are
            // all skipped.
            var memberQValues = isQValue ? m_data.QValues[eElementType.Member] : m_data.MValues[eElementType.Member];
            // Q values are placed with Near alignment and M values with Far alignment, so the two
            // kinds land at different points along the member.
            var valueAlignment = isQValue ? StringAlignment.Near : StringAlignment.Far;
            foreach (var memberQValue in memberQValues[loadcase])
            {
                var member = memberQValue.Key;
                var qValue = memberQValue.Value;
                //対象の部材
                if (!list.Any(p => p == member) || !m_data.MemberDatas.ContainsKey(member)) continue;
                List<int> nodes = m_data.MemberDatas[member];

                //壁は除外
                if (nodes[2] == 2) { continue; }

                //節点表示準備：始点
                List<double> node0 = m_data.Nodes[nodes[0]];
                PointF start;
                // Either end off the plot area skips the member.
                if (!CoordOnPlotArea(node0[mapX], node0[mapY], out start)) continue;

                //節点表示準備：終点
                List<double> node1 = m_data.Nodes[nodes[1]];
                PointF end;
                if (!CoordOnPlotArea(node1[mapX], node1[mapY], out end)) continue;

                //フォントの色判定
                fontColor color = fontColor.Normal;
                // A value of 1.0 or more is always Alert. An alertLevel of 0 turns off the Warning
                // colour. Otherwise a value at or above alertLevel is Warning. For example, with
                // alertLevel 0.8, 1.2 is Alert, 0.85 is Warning and 0.5 is Normal.
                if (1.0 <= qValue) { color = fontColor.Alert; }
                else if (alertLevel == 0.0) { color = fontColor.Normal; }
                else if (alertLevel <= qValue) { color = fontColor.Warning; }

                //検討度の描画
                DrawValueMid(g, qValue, start, end, valueAlignment, FormatNumKenteizu, ConvertRound.RoundType.ROUND, color);
            }
        }

        /// <summary>
        /// 検討表示
        /// </summary>
        /// <param name="g">対象</param>
        /// <param name="loadcase">荷重</param>
        /// <param name="mapNodes">節点番号とプロット座標の連想配列</param>
        /// <param name="mapX">描画面のX座標へのマッピング</param>
        /// <param name="mapY">描画面のY座標へのマッピング</param>
        /// <param name="memDatas">対象の要素</param>
        /// <param name="isQValue">検討表示の種別</param>
        protected void PlotValuePLMData(Graphics g, int loadcase, Dictionary<int, PointF> mapNodes, int mapX, int mapY,
                                        List<NrMemData> memDatas, bool isQValue = true)
        {
            //検討度の取得
            if (isQValue)
            {
                if (!m_data.QValues[eElementType.Member].ContainsKey(loadcase)) { return; }
            }
            else
            {
                if (!m_data.MValues[eElementType.Member].ContainsKey(loadcase)) { return; }
            }

            //対象の部材リストを検索
            List<int> list = new List<int>();
            // Members come from memDatas rather than the axis setting. Only entries of member type
            // are kept. Duplicates can enter the list but only affect the lookup, not how many
            // labels are drawn.
            foreach (NrMemData memData in memDatas.Where(p => p.memType == eElementType.Member))
            {
                var member = memData.No;
                //対象の部材
                if (!m_data.MemberDatas.ContainsKey(member)) continue;
                List<int> nodes = m_data.MemberDatas[member];

                List<double> node0 = m_data.Nodes[nodes[0]];
                List<double> node1 = m_data.Nodes[nodes[1]];
                // A member is kept only if both of its end nodes are keys in mapNodes and both
                // ends lie on the plot area. This is why the drawing loop below can index mapNodes
                // without checking.
                if (mapNodes.ContainsKey(nodes[0]))
                {
                    //節点表示準備：始点
                    List<double> node = m_data.Nodes[nodes[0]];
                    PointF start;
                    if (!CoordOnPlotArea(node[mapX], node[mapY], out start)) continue;
                    // The horizontal position comes from mapNodes, while the vertical position
                    // comes from CoordOnPlotArea.
                    start.X = mapNodes[nodes[0]].X;

                    //節点表示準備：終点
                    if (!mapNodes.ContainsKey(nodes[1])) continue;
                    PointF end;
                    if (!CoordOnPlotArea(node1[mapX], node1[mapY], out end)) continue;
                    end.X = mapNodes[nodes[1]].X;

                    // Unless StoryType is Z, members of type 0 are left out of the list.
                    if (StoryType == AxisType.Z || nodes[2] != 0)
                        list.Add(member);
                }
            }
            var memberQValues = isQValue ? m_data.QValues[eElementType.Member] : m_data.MValues[eElementType.Member];
            var valueAlignment = isQValue ? StringAlignment.Near : StringAlignment.Far;
            // This loop matches the first overload except that each end's X is taken from
            // mapNodes.
            foreach (var memberQValue in memberQValues[loadcase])
            {
                var member = memberQValue.Key;
                var qValue = memberQValue.Value;
                //対象の部材
                if (!list.Any(p => p == member) || !m_data.MemberDatas.ContainsKey(member)) continue;
                List<int> nodes = m_data.MemberDatas[member];

                //壁は除外
                if (nodes[2] == 2) { continue; }

                //節点表示準備：始点
                List<double> node0 = m_data.Nodes[nodes[0]];
                PointF start;
                if (!CoordOnPlotArea(node0[mapX], node0[mapY], out start)) continue;
                // mapNodes holds both end nodes here, because only members that passed that check
                // were added to list.
                start.X = mapNodes[nodes[0]].X;

                //節点表示準備：終点
                List<double> node1 = m_data.Nodes[nodes[1]];
                PointF end;
                if (!CoordOnPlotArea(node1[mapX], node1[mapY], out end)) continue;
                end.X = mapNodes[nodes[1]].X;

                //フォントの色判定
                fontColor color = fontColor.Normal;
                // The colour rule is the same as in the first overload: Alert at 1.0 or more, and
                // Warning at or above a non-zero alertLevel.
                if (1.0 <= qValue) { color = fontColor.Alert; }
                else if (alertLevel == 0.0) { color = fontColor.Normal; }
                else if (alertLevel <= qValue) { color = fontColor.Warning; }

                //検討度の描画
                DrawValueMid(g, qValue, start, end, valueAlignment, FormatNumKenteizu, ConvertRound.RoundType.ROUND, color);

            }
        }
    }
}
