/*
 * Draws the basic marks of a structural plot page: support crosses, ground hatching, moment and
 * distributed-load diagrams along members, filled polygons and numeric labels that can be
 * straight, rotated or aligned to a member. It also decodes support restraint lists and member-end
 * component codes into symbol kinds, directions and signs, and converts model coordinates into
 * axis numbers and page points. Most drawing methods branch on DrawingModeIsPrint: in print mode
 * the points are used as given, and otherwise each point is first passed through ToPicture. The
 * numeric label overloads format their value to a string and hand it to the string overloads,
 * which create and dispose a font for every call. The decoding methods read StoryType and
 * SubStoryType, so their results depend on which pair of axes the page shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PELTERA.Post;

namespace PELTERA.Post
{
    public partial class PlotPage
    {
        /// <summary>
        /// Draws a square of side size centred on pt with lines from the centre to all four
        /// corners, eight lines in all. The shape is symmetric, so it looks the same whichever way
        /// the Y axis points.
        /// </summary>
        public void DrawSquareCross(Graphics g, PointF pt, float size)
        {
            if (DrawingModeIsPrint)
            {

                var p1 = pt;
                var p2 = new PointF(pt.X - size / 2.0f, pt.Y + size / 2.0f); //左上
                var p3 = new PointF(pt.X + size / 2.0f, pt.Y + size / 2.0f); //右上
                var p4 = new PointF(pt.X - size / 2.0f, pt.Y - size / 2.0f); //左下
                var p5 = new PointF(pt.X + size / 2.0f, pt.Y - size / 2.0f); //右下

                // The corners are used directly as drawing coordinates in print mode. The four
                // centre-to-corner lines come first, then the four edges.
                g.DrawLine(Pens.Black, p1, p2);
                g.DrawLine(Pens.Black, p1, p3);
                g.DrawLine(Pens.Black, p2, p3);
                g.DrawLine(Pens.Black, p1, p4);
                g.DrawLine(Pens.Black, p1, p5);
                g.DrawLine(Pens.Black, p4, p5);
                g.DrawLine(Pens.Black, p2, p4);
                g.DrawLine(Pens.Black, p3, p5);
            }
            else
            {
                // On screen, the centre and each corner are mapped through ToPicture separately,
                // so size is measured in the same units as pt, not in pixels.
                var p1 = ToPicture(pt);
                var p2 = ToPicture(new PointF(pt.X - size / 2.0f, pt.Y + size / 2.0f)); //左上
                var p3 = ToPicture(new PointF(pt.X + size / 2.0f, pt.Y + size / 2.0f)); //右上
                var p4 = ToPicture(new PointF(pt.X - size / 2.0f, pt.Y - size / 2.0f)); //左下
                var p5 = ToPicture(new PointF(pt.X + size / 2.0f, pt.Y - size / 2.0f)); //右下

                g.DrawLine(Pens.Black, p1, p2);
                g.DrawLine(Pens.Black, p1, p3);
                g.DrawLine(Pens.Black, p2, p3);
                g.DrawLine(Pens.Black, p1, p4);
                g.DrawLine(Pens.Black, p1, p5);
                g.DrawLine(Pens.Black, p4, p5);
                g.DrawLine(Pens.Black, p2, p4);
                g.DrawLine(Pens.Black, p3, p5);
            }
        }

        /// <summary>
        /// 拘束条件リストから支点記号の種類を判定する
        /// </summary>
        /// <param name="bound">拘束条件リスト</param>
        /// <returns>----15,333XYZ ※ リストの順番は XXYYZZ</returns>
        public int GetSupportMark(List<int> bound)
        {
            // The result starts as Hinge and is only replaced by a matched case. The list must
            // hold at least six entries, because indices 3 to 5 are read once the Max test passes.
            int nMark = (int)FawSectionList.eSupportType.Hinge;  // 判定用ローカル変数

            bool under3IsZero = false;

            // 変位が１つでも拘束されていたら矢印記号無し
            if (bound.Max() > 1)
            {
                // Any entry above 1 ends the check with None before any index is read. An empty
                // list never gets this far, because LINQ Max throws on an empty sequence.
                return (int)FawSectionList.eSupportType.None;
            }

            // The triangle marks below are only considered when the last three entries are all 0.
            if (bound[3] == 0 && bound[4] == 0 && bound[5] == 0)
            {
                under3IsZero = true;
            }
            // 一致するかどうか（全て自由）
            if (bound.All(x => x == 1))
            {
                // Six 1s give Roller. This test comes before the triangle branch, so it wins even
                // though under3IsZero is false in that case.
                nMark = (int)FawSectionList.eSupportType.Roller;
            }
            else if (under3IsZero)    //三角記号
            {
                //ローラー
                if (bound[0] == 1 && bound[1] == 1 && bound[2] == 1)//全て固定
                {
                    nMark = (int)FawSectionList.eSupportType.RollerRotate;
                }
                else if (bound[0] == 1 && bound[1] == 1 && bound[2] == 0)//XY固定+①
                {
                    // In each branch below, the first three entries pick the restraint pattern,
                    // and the plane of the page picks the symbol: Z with X, Z with Y, and any
                    // other pair of axes.
                    if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
                    {
                        nMark = (int)FawSectionList.eSupportType.HingeX;
                    }
                    else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
                    {
                        nMark = (int)FawSectionList.eSupportType.HingeX;
                    }
                    else
                    {
                        nMark = (int)FawSectionList.eSupportType.YRotate;
                    }
                }
                else if (bound[0] == 1 && bound[1] == 0 && bound[2] == 1)//X-Z-①
                {
                    if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
                    {
                        nMark = (int)FawSectionList.eSupportType.RollerRotate;
                    }
                    else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
                    {
                        nMark = (int)FawSectionList.eSupportType.XRotate;
                    }
                    else
                    {
                        nMark = (int)FawSectionList.eSupportType.HingeX;
                    }
                }
                else if (bound[0] == 1 && bound[1] == 0 && bound[2] == 0)//X-①
                {
                    if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
                    {
                        nMark = (int)FawSectionList.eSupportType.HingeX;
                    }
                    else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
                    {
                        nMark = (int)FawSectionList.eSupportType.None;
                    }
                    else
                    {
                        nMark = (int)FawSectionList.eSupportType.HingeX;
                    }
                }
                else if (bound[0] == 0 && bound[1] == 1 && bound[2] == 1)//Y-Z-①
                {
                    if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
                    {
                        nMark = (int)FawSectionList.eSupportType.XRotate;
                    }
                    else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
                    {
                        nMark = (int)FawSectionList.eSupportType.RollerRotate;
                    }
                    else
                    {
                        nMark = (int)FawSectionList.eSupportType.XRotate;
                    }
                }
                else if (bound[0] == 0 && bound[1] == 1 && bound[2] == 0)//Y-①
                {
                    if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
                    {
                        nMark = (int)FawSectionList.eSupportType.None;
                    }
                    else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
                    {
                        nMark = (int)FawSectionList.eSupportType.HingeX;
                    }
                    else
                    {
                        nMark = (int)FawSectionList.eSupportType.XRotate;
                    }
                }
                else if (bound[0] == 0 && bound[1] == 0 && bound[2] == 1)//Z-①
                {
                    if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
                    {
                        nMark = (int)FawSectionList.eSupportType.XRotate;
                    }
                    else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
                    {
                        nMark = (int)FawSectionList.eSupportType.XRotate;
                    }
                    else
                    {
                        nMark = (int)FawSectionList.eSupportType.None;
                    }
                }
            }
            // Patterns that match no branch keep Hinge. For example, {0,0,0,0,0,0} sets
            // under3IsZero, but its first three entries match no case, and {0,0,0,1,0,0} fails
            // under3IsZero, so both return Hinge.
            return nMark;
        }

        /// <summary>
        /// 材端バネ、URBリスト(FAWから出力する形式)から、XZなど方向と-+指示を抜く
        /// </summary>
        /// <returns>bool....valid</returns>
        public bool GetMemberComponent(List<string> comp, ref string YZ, ref double sign, ref double signM, ref bool ijReverse)
        {
            // comp holds one code per plane, in the order (Z,Y), (Z,X), (Y,X). A usable code needs
            // at least four characters: kind, direction, force sign and moment sign.
            bool valid = true;
            string memberComponent = "";

            // The page's axis pair chooses which of the three codes applies. Any other pair
            // returns false at once and leaves every ref argument unchanged.
            if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.Y)
            {
                memberComponent = comp[0];
            }
            else if (this.StoryType == AxisType.Z && this.SubStoryType == AxisType.X)
            {
                memberComponent = comp[1];
            }
            else if (this.StoryType == AxisType.Y && this.SubStoryType == AxisType.X)
            {
                memberComponent = comp[2];
            }
            else
            {
                return false;
            }
            // 材端バネのリストから、ＸＺなど、方向と−＋指示を抜く
            if (memberComponent.Substring(0, 1) == "N")
            {
                // An N code is reported as invalid, and YZ, sign and signM keep the values the
                // caller passed in.
                valid = false;
            }
            else
            {
                // For example, "TZ+-" gives YZ "Z", sign 1 and signM 1, and ijReverse becomes true
                // because the code starts with T.
                YZ = memberComponent.Substring(1, 1);
                sign = (memberComponent.Substring(2, 1) == "+") ? 1 : -1;       //1:+ -1:-
                // The moment sign is inverted relative to the force sign: "+" yields -1 and "-"
                // yields 1.
                signM = (memberComponent.Substring(3, 1) == "+") ? -1 : 1;      //1:- -1:+
            }
            //材端方向によってijが逆になる場合はの処理
            if (memberComponent.Substring(0, 1) == "T" || memberComponent.Substring(0, 1) == "R")
            {
                // ijReverse is only ever set to true here, never cleared, so the caller decides
                // its starting value.
                ijReverse = true;
            }
            return valid;
        }

        /// <summary>
        /// i端とj端を逆にする場合
        /// </summary>
        public List<double> GetMomentIJReverse(List<double> ijcList)
        {
            // Swaps the first two values and keeps the third. This matches the i end, j end,
            // centre order that DrawMoment reads, and it needs at least three entries.
            return new List<double>() { ijcList[1], ijcList[0], ijcList[2] };
        }

        /// <summary>
        /// Draws a horizontal line of length size centred on pt, with four parallel hatch strokes.
        /// Each stroke starts at a quarter point of the line (from the second point to the right
        /// end) and runs size/4 to the left and size/2 along Y.
        /// </summary>
        public void DrawEarth(Graphics g, PointF pt, float size)
        {
            if (DrawingModeIsPrint)
            {
                var p1 = new PointF(pt.X - size / 2.0f, pt.Y);
                var p2 = new PointF(pt.X - size / 4.0f, pt.Y);
                var p3 = new PointF(pt.X, pt.Y);
                var p4 = new PointF(pt.X + size / 4.0f, pt.Y);
                var p5 = new PointF(pt.X + size / 2.0f, pt.Y);
                var p6 = new PointF(pt.X - size / 2.0f, pt.Y + size / 2.0f);
                var p7 = new PointF(pt.X - size / 4.0f, pt.Y + size / 2.0f);
                var p8 = new PointF(pt.X, pt.Y + size / 2.0f);
                var p9 = new PointF(pt.X + size / 4.0f, pt.Y + size / 2.0f);

                // The first line is the base. Each later line pairs a base point with the point
                // size/4 to its left on the offset row, so all strokes share one slant.
                g.DrawLine(Pens.Black, p1, p5);
                g.DrawLine(Pens.Black, p2, p6);
                g.DrawLine(Pens.Black, p3, p7);
                g.DrawLine(Pens.Black, p4, p8);
                g.DrawLine(Pens.Black, p5, p9);
            }
            else
            {
                var p1 = ToPicture(new PointF(pt.X - size / 2.0f, pt.Y));
                var p2 = ToPicture(new PointF(pt.X - size / 4.0f, pt.Y));
                var p3 = ToPicture(new PointF(pt.X, pt.Y));
                var p4 = ToPicture(new PointF(pt.X + size / 4.0f, pt.Y));
                var p5 = ToPicture(new PointF(pt.X + size / 2.0f, pt.Y));
                var p6 = ToPicture(new PointF(pt.X - size / 2.0f, pt.Y + size / 2.0f));
                var p7 = ToPicture(new PointF(pt.X - size / 4.0f, pt.Y + size / 2.0f));
                var p8 = ToPicture(new PointF(pt.X, pt.Y + size / 2.0f));
                var p9 = ToPicture(new PointF(pt.X + size / 4.0f, pt.Y + size / 2.0f));

                g.DrawLine(Pens.Black, p1, p5);
                g.DrawLine(Pens.Black, p2, p6);
                g.DrawLine(Pens.Black, p3, p7);
                g.DrawLine(Pens.Black, p4, p8);
                g.DrawLine(Pens.Black, p5, p9);
            }
        }

        /// <summary>
        /// Draws a curve through offset points at the i end, at the midpoint when useCenter is
        /// true, and at the j end, then closes it to the member ends with straight lines. The
        /// points are used as given, with no ToPicture step in either mode. moments must hold at
        /// least two values, or three when useCenter is true.
        /// </summary>
        public void DrawMoment(Graphics g, PointF pt1, PointF pt2, List<double> moments, double expand, bool useCenter = true, Pen pen = null)
        {
            // evデータをもとに格点から格点にモーメントのグラフを描く。

            double angle = Angle(pt1, pt2);
            double memLength = Distance(pt1, pt2);
            List<PointF> pts = new List<PointF>();
            PointF s = pt1;
            PointF v = pt2;
            // The centre point starts at the member midpoint, found by stepping half the member
            // length from pt1 along the member direction.
            PointF c = PolerOffset(pt1, (memLength / 2.0f), angle);
            // The angle is compared against ±π/2, so it is in radians. Members pointing into the
            // right half-plane use this branch.
            if (-Math.PI / 2.0 < angle && angle <= Math.PI / 2.0)
            {
                if (moments[0] > 0)
                {
                    // In this half-plane, a positive i moment is offset by its magnitude on the
                    // -90° side and a negative one on the +90° side. For example, at angle 0 with
                    // moments[0] = 2 and expand = 10, s moves 20 toward -π/2.
                    s = PolerOffset(s, Math.Abs(moments[0]) * expand, angle - Math.PI / 2.0);
                }
                else
                {
                    s = PolerOffset(s, Math.Abs(moments[0]) * expand, angle + Math.PI / 2.0);
                }

                pts.Add(s);
                if (useCenter)
                {
                    if (moments[2] > 0)
                    {
                        c = PolerOffset(c, Math.Abs(moments[2]) * expand, angle - Math.PI / 2.0);
                    }
                    else
                    {
                        c = PolerOffset(c, Math.Abs(moments[2]) * expand, angle + Math.PI / 2.0);
                    }
                    pts.Add(c);
                }
                // The j end uses the signed value on the +90° side, which is the opposite
                // convention to the i end. So equal i and j values plot on opposite sides of the
                // member.
                v = PolerOffset(v, moments[1] * expand, angle + Math.PI / 2.0);
                pts.Add(v);
            }
            else
            {
                // In this half-plane the i-end offset uses the signed value on the +90° side, so a
                // negative value lands on the -90° side.
                s = PolerOffset(s, moments[0] * expand, angle + Math.PI / 2.0);
                pts.Add(s);
                if (useCenter)
                {
                    if (moments[2] > 0)
                    {
                        c = PolerOffset(c, Math.Abs(moments[2]) * expand, angle + Math.PI / 2.0);
                    }
                    else
                    {
                        c = PolerOffset(c, Math.Abs(moments[2]) * expand, angle - Math.PI / 2.0);
                    }

                    pts.Add(c);
                }
                // Both branches use the signed value on the -90° side, mirroring the j end of the
                // other half-plane, so a negative j moment lands opposite a positive one.
                if (moments[1] > 0)
                {
                    v = PolerOffset(v, moments[1] * expand, angle - Math.PI / 2.0);
                }
                else
                {
                    v = PolerOffset(v, moments[1] * expand, angle - Math.PI / 2.0);
                }
                pts.Add(v);
            }
            // A null pen falls back to the shared black pen, which is a system pen and is not
            // disposed here.
            if (pen == null)
            {
                pen = Pens.Black;
            }
            // With useCenter false, only two points reach DrawCurve, so the diagram between the
            // ends is a straight segment.
            g.DrawCurve(pen, pts.ToArray());
            g.DrawLine(pen, pt1, s);
            g.DrawLine(pen, pt2, v);
        }

        /// <summary>
        /// Draws a distributed-load diagram in the same shape as DrawMoment. Here every point is
        /// offset by its signed value times expand, all on the same side of the member.
        /// </summary>
        public void DrawDistribution(Graphics g, PointF pt1, PointF pt2, List<double> moments, double expand, bool useCenter = true, Pen pen = null)
        {
            // evデータをもとに格点から格点に分布荷重のグラフを描く。

            double angle = Angle(pt1, pt2);
            double memLength = Distance(pt1, pt2);
            List<PointF> pts = new List<PointF>();
            PointF s = pt1;
            PointF v = pt2;
            PointF c = PolerOffset(pt1, (memLength / 2.0f), angle);

            // The split is at -3π/4 and π/4. The offset is taken toward +90° inside that range and
            // toward -90° outside it. Two directions π apart fall into opposite ranges, so the
            // same member drawn from either end puts a positive value on the same side: (a+π)-π/2
            // equals a+π/2.
            if (-Math.PI / 4.0 * 3.0 < angle && angle <= Math.PI / 4.0)
            {
                s = PolerOffset(s, (moments[0]) * expand, angle + Math.PI / 2.0);
                pts.Add(s);
                if (useCenter)
                {
                    c = PolerOffset(c, moments[2] * expand, angle + Math.PI / 2.0);
                    pts.Add(c);
                }
                v = PolerOffset(v, moments[1] * expand, angle + Math.PI / 2.0);
                pts.Add(v);
            }
            else
            {
                s = PolerOffset(s, moments[0] * expand, angle - Math.PI / 2.0);
                pts.Add(s);
                if (useCenter)
                {
                    c = PolerOffset(c, moments[2] * expand, angle - Math.PI / 2.0);
                    pts.Add(c);
                }
                v = PolerOffset(v, moments[1] * expand, angle - Math.PI / 2.0);
                pts.Add(v);
            }
            if (pen == null)
            {
                pen = Pens.Black;
            }
            // The end lines join each member end to its offset point, closing the diagram against
            // the member.
            g.DrawCurve(pen, pts.ToArray());
            g.DrawLine(pen, pt1, s);
            g.DrawLine(pen, pt2, v);
        }

        /// <summary>
        /// Formats the value with ConvertRound to the given number of digits and rounding mode,
        /// then draws it rotated by angle degrees.
        /// </summary>
        public void DrawValue(Graphics g, double rValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, float angle, int digits = 1, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            // 小数点を指定してstring型に変換
            string sVal = ConvertRound.ToString(rValue, digits, roundType);
            DrawValue(g, sVal, pt, hAliment, vAliment, angle);
        }
        /// <summary>
        /// Same as the rotated DrawValue, but formats with ConvertRound.ToStringN.
        /// </summary>
        public void DrawValueN(Graphics g, double rValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, float angle, int digits = 1, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            // 小数点を指定してstring型に変換
            string sVal = ConvertRound.ToStringN(rValue, digits, roundType);
            DrawValue(g, sVal, pt, hAliment, vAliment, angle);
        }

        /// <summary>
        /// Unrotated form: formats the value, then draws it with the given horizontal and vertical
        /// alignment about pt.
        /// </summary>
        public void DrawValue(Graphics g, double rValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, int digits = 1, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            string sVal = ConvertRound.ToString(rValue, digits, roundType);
            DrawValue(g, sVal, pt, hAliment, vAliment);
        }
        public void DrawValueN(Graphics g, double rValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, int digits = 1, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            string sVal = ConvertRound.ToStringN(rValue, digits, roundType);
            DrawValue(g, sVal, pt, hAliment, vAliment);
        }

        /// <summary>
        /// For integers, digits and roundType are accepted but not used, because "D0" writes every
        /// digit with no padding.
        /// </summary>
        public void DrawValue(Graphics g, int nValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, float angle, int digits = 0, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            string sVal = nValue.ToString("D0");
            DrawValue(g, sVal, pt, hAliment, vAliment, angle);
        }

        public void DrawValue(Graphics g, int nValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, int digits = 0, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            string sVal = nValue.ToString("D0");
            DrawValue(g, sVal, pt, hAliment, vAliment);
        }
        /// <summary>
        /// Integer value drawn in red through the string highlight overload. digits and roundType
        /// are ignored.
        /// </summary>
        public void DrawValueHighlight(Graphics g, int nValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, int digits = 0, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            string sVal = nValue.ToString("D0");
            DrawValueHighlight(g, sVal, pt, hAliment, vAliment);
        }

        /// <summary>
        /// Alignment is relative to the anchor point, so for example Center with Far places the
        /// text centred on pt with its bottom on pt.
        /// </summary>
        public void DrawValue(Graphics g, string sValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment)
        {
            if (DrawingModeIsPrint)
            {
                // A new font is created with FONT_NAME and ValueFontSize on every call and
                // disposed at the end of the using block.
                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = hAliment;
                    stringFormat.LineAlignment = vAliment;

                    g.DrawString(sValue, font, Brushes.Black, pt, stringFormat);
                }
            }
            else
            {
                // On screen, only the anchor point is converted by ToPicture. The font size is not
                // scaled with it.
                var pf = ToPicture(pt);

                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = hAliment;
                    stringFormat.LineAlignment = vAliment;

                    g.DrawString(sValue, font, Brushes.Black, pf, stringFormat);
                }
            }
        }
        /// <summary>
        /// Identical to the string DrawValue except that the text uses the red brush.
        /// </summary>
        public void DrawValueHighlight(Graphics g, string sValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment)
        {
            if (DrawingModeIsPrint)
            {
                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = hAliment;
                    stringFormat.LineAlignment = vAliment;

                    g.DrawString(sValue, font, Brushes.Red, pt, stringFormat);
                }
            }
            else
            {
                var pf = ToPicture(pt);

                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = hAliment;
                    stringFormat.LineAlignment = vAliment;

                    g.DrawString(sValue, font, Brushes.Red, pf, stringFormat);
                }
            }
        }

        /// <summary>
        /// 回転させて値を表示する
        /// </summary>
        public void DrawValue(Graphics g, string sValue, PointF pt, StringAlignment hAliment, StringAlignment vAliment, float angle)
        {
            // An angle of 180 or more is folded back by one half turn, so 350 becomes 170.
            // Negative angles are left as they are.
            if (angle >= 180)
            {
                angle -= 180;
            }

            var point = new PointF(0, 0);

            if (DrawingModeIsPrint)
            {
                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    // Saving and then resetting the transform lets pt be used as a plain device
                    // position. The text is drawn at the origin of a frame moved to pt and turned
                    // by the angle, and Restore puts back whatever transform the caller had.
                    var gs = g.Save();
                    g.ResetTransform();
                    g.TranslateTransform(pt.X, pt.Y);
                    // The rotation is negated so that a positive angle turns the text
                    // counter-clockwise as seen on the page.
                    g.RotateTransform(-angle);

                    stringFormat.Alignment = hAliment;
                    stringFormat.LineAlignment = vAliment;

                    g.DrawString(sValue, font, Brushes.Black, point, stringFormat);

                    g.Restore(gs);
                }
            }
            else
            {
                var pf = ToPicture(pt);
                // A point that ToPicture returns as NaN is skipped entirely, with no text drawn.
                if (float.IsNaN(pf.X) || float.IsNaN(pf.Y))
                {
                    return;
                }

                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    var gs = g.Save();
                    g.ResetTransform();
                    g.TranslateTransform(pf.X, pf.Y);
                    g.RotateTransform(-angle);

                    stringFormat.Alignment = hAliment;
                    stringFormat.LineAlignment = vAliment;

                    g.DrawString(sValue, font, Brushes.Black, point, stringFormat);

                    g.Restore(gs);
                }
            }
        }

        /// <summary>
        /// 中間指示欄に小数点以下指定数の数値を表示する
        /// </summary>
        public void DrawValueMid(Graphics g, double rValue, PointF pt1, PointF pt2, StringAlignment vAliment, int digits = 1, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND, fontColor fontColor = fontColor.Normal)
        {
            // Formats with ConvertRound and passes fontColor through, so only this overload can
            // draw in the alert or warning colour.
            string sVal = ConvertRound.ToString(rValue, digits, roundType);
            DrawValueMid(g, sVal, pt1, pt2, vAliment, fontColor);
        }

        /// <summary>
        /// 中間指示欄に小数点無しの数値を表示する
        /// </summary>
        public void DrawValueMid(Graphics g, int nValue, PointF pt1, PointF pt2, StringAlignment vAliment, int digits = 0, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            // The integer form always uses the default Normal colour. digits and roundType are not
            // used.
            string sVal = nValue.ToString("D0");
            DrawValueMid(g, sVal, pt1, pt2, vAliment);
        }

        public void DrawValueMidHighlight(Graphics g, int nValue, PointF pt1, PointF pt2, StringAlignment vAliment, int digits = 0, ConvertRound.RoundType roundType = ConvertRound.RoundType.ROUND)
        {
            string sVal = nValue.ToString("D0");
            DrawValueMidHighlight(g, sVal, pt1, pt2, vAliment);
        }

        /// <summary>
        /// Writes the text centred on the midpoint between two points and rotated to follow the
        /// line between them. vAliment decides whether the text sits on, above or below that line.
        /// </summary>
        public void DrawValueMid(Graphics g, string sValue, PointF pt1, PointF pt2, StringAlignment vAliment, fontColor fontColor = fontColor.Normal)
        {
            // Alert selects red and Warning selects deep pink. Any other value keeps black.
            var brushes = Brushes.Black;
            if(fontColor == fontColor.Alert)
            {
                brushes = Brushes.Red;
            }
            else if (fontColor == fontColor.Warning)
            {
                brushes = Brushes.DeepPink;
            }
            var point = new PointF(0, 0);  //ここを中点ベースで移動させ格点に表示できるようにする

            if (DrawingModeIsPrint)
            {
                // The midpoint is taken before any swap, so swapping the ends later does not move
                // it.
                PointF pt = new PointF((pt1.X + pt2.X) / 2.0f, (pt1.Y + pt2.Y) / 2.0f);  //格点中点
                float angle = (float)DegAngle(pt1, pt2);
                // An angle outside (-90, 90] would turn the text upside down. Reversing the two
                // points turns the direction by 180°, so 135 becomes about -45.
                if (angle > 90 || angle <= -90)
                {
                    //文字が下を向かないようにする　上下を入れ替える
                    Swap(ref pt1, ref pt2);
                    angle = (float)DegAngle(pt1, pt2);
                }
                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = vAliment;

                    var gs = g.Save();
                    g.ResetTransform();
                    g.TranslateTransform(pt.X, pt.Y);
                    g.RotateTransform(-angle);

                    g.DrawString(sValue, font, brushes, point, stringFormat);

                    g.Restore(gs);
                }
            }
            else
            {
                // On screen, both ends are converted by ToPicture before the midpoint and angle
                // are found. This branch uses the angle between the converted points without the
                // upright check.
                PointF pf1 = ToPicture(pt1);
                PointF pf2 = ToPicture(pt2);
                PointF pt = new PointF((pf1.X + pf2.X) / 2.0f, (pf1.Y + pf2.Y) / 2.0f);  //格点中点
                float angle = (float)DegAngle(pf1, pf2);

                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = vAliment;

                    var gs = g.Save();
                    g.ResetTransform();
                    g.TranslateTransform(pt.X, pt.Y);
                    g.RotateTransform(-angle);

                    g.DrawString(sValue, font, brushes, point, stringFormat);

                    g.Restore(gs);
                }
            }
        }
        /// <summary>
        /// Same layout as DrawValueMid, always drawn in red.
        /// </summary>
        public void DrawValueMidHighlight(Graphics g, string sValue, PointF pt1, PointF pt2, StringAlignment vAliment)
        {
            var point = new PointF(0, 0);  //ここを中点ベースで移動させ格点に表示できるようにする

            if (DrawingModeIsPrint)
            {
                PointF pt = new PointF((pt1.X + pt2.X) / 2.0f, (pt1.Y + pt2.Y) / 2.0f);  //格点中点
                float angle = (float)DegAngle(pt1, pt2);
                if (angle > 90 || angle <= -90)
                {
                    //文字が下を向かないようにする　上下を入れ替える
                    Swap(ref pt1, ref pt2);
                    angle = (float)DegAngle(pt1, pt2);
                }
                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = vAliment;

                    var gs = g.Save();
                    g.ResetTransform();
                    g.TranslateTransform(pt.X, pt.Y);
                    g.RotateTransform(-angle);

                    g.DrawString(sValue, font, Brushes.Red, point, stringFormat);

                    g.Restore(gs);
                }
            }
            else
            {
                PointF pf1 = ToPicture(pt1);
                PointF pf2 = ToPicture(pt2);
                PointF pt = new PointF((pf1.X + pf2.X) / 2.0f, (pf1.Y + pf2.Y) / 2.0f);  //格点中点
                float angle = (float)DegAngle(pf1, pf2);

                using (Font font = new Font(FONT_NAME, ValueFontSize))
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = vAliment;

                    var gs = g.Save();
                    g.ResetTransform();
                    g.TranslateTransform(pt.X, pt.Y);
                    g.RotateTransform(-angle);

                    g.DrawString(sValue, font, Brushes.Red, point, stringFormat);

                    g.Restore(gs);
                }
            }
        }

        /// <summary>
        /// Fills the polygon in light gray, then outlines it in black when border is true.
        /// </summary>
        public void DrawPolygon(Graphics g, List<PointF> points,bool border)
        {
            if (DrawingModeIsPrint)
            {
                g.FillPolygon(Brushes.LightGray, points.ToArray());
                if (border)
                {
                    g.DrawPolygon(Pens.Black, points.ToArray());
                }
            }
            else
            {
                // The query is deferred, so each ToArray call runs ToPicture over every point
                // again. With a border, the points are converted twice.
                var pps = from p in points select ToPicture(p);
                g.FillPolygon(Brushes.LightGray, pps.ToArray());
                if (border)
                {
                    g.DrawPolygon(Pens.Black, pps.ToArray());
                }
            }
        }

        /// <summary>
        /// For example, 2.5 becomes 2500.
        /// </summary>
        private double mm(double rVal)
        {
            // モデルサイズをメートル(m)からミリメートル(mm)に変換する
            return rVal * 1000.0f;
        }

        #region 座標let関係のメソッド

        /// <summary>
        /// 格点値（m mm単位　オフセットなし0基準）から通り名に変換
        /// </summary>
        /// <returns>該当する通りが無ければ false</returns>
        public bool CoordToAxisNumber(double x, double y, out Point ptNumber)
        {
            // ptNumber is set before any test, so a false result leaves it at (0, 0).
            ptNumber = new Point();

            // The first sub-story whose Coord lies within 1e-5 of x is used. If none matches, the
            // method returns false without checking y.
            var axisX = (from p in m_SubStories where (Math.Abs(p.Coord - x) < 1e-5) select p).FirstOrDefault();
            if (axisX == null)
            {
                return false;
            }
            var axisY = (from p in m_Stories where (Math.Abs(p.Coord - y) < 1e-5) select p).FirstOrDefault();
            if (axisY == null)
            {
                return false;
            }

            // X takes the sub-story number and Y the story number.
            ptNumber.X = axisX.Number;
            ptNumber.Y = axisY.Number;

            return true;
        }

        /// <summary>
        /// 図面上に指定した座標が存在するか
        /// </summary>
        public bool CoordOnPlotArea(double x, double y)
        {
            // The test accepts one grid unit beyond each end of the range, limits included. For
            // example, with SubStoryMin 0, SubStoryMax 5 and Scale 1000, x must lie in [-1000,
            // 6000].
            if (x < (SubStoryMin - 1) * Scale || (SubStoryMax + 1) * Scale < x)
            {
                return false;
            }
            if (y < (StoryMin - 1) * Scale || (StoryMax + 1) * Scale < y)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// [図面上に指定した座標が存在するか]＋[指定した座標を印刷用ピクチャー座標に変換]
        /// </summary>
        /// <returns>ピクチャー上の座標</returns>
        public bool CoordOnPlotArea(double x, double y, out PointF ptPrint)
        {
            // The integer Point converts to a PointF of (0, 0), which is what a false result
            // leaves in ptPrint.
            ptPrint = new Point();
            if (x < (SubStoryMin - 1) * Scale || (SubStoryMax + 1) * Scale < x)
            {
                return false;
            }
            if (y < (StoryMin - 1) * Scale || (StoryMax + 1) * Scale < y)
            {
                return false;
            }
            // Points that pass the range test are mapped with the scaled page mapping against the
            // stored page bounds m_PageBound.
            ptPrint = mapPrint(x, y, m_PageBound);

            return true;
        }

        /// <summary>
        /// 指定した座標値を印刷用ピクチャー座標に変換
        /// </summary>
        /// <returns>ピクチャー上の座標</returns>
        public PointF mapPrintRaw(double x, double y, Rectangle pageBound)
        {
            // Unlike mapPrint, there is no scaling here: x and y are taken as offsets from the
            // plot origin.
            float x1, y1;
            if (this.DrawingModeIsPrint)
            {
                // x is measured right from the page's left edge, plus Origin.X and LeftMargin.
                x1 = pageBound.X + Origin.X + LeftMargin + (float)(x);
                // y is measured up from a baseline that sits Origin.Y + BottomMargin above the
                // page bottom, so a larger y gives a smaller page Y.
                y1 = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)(y);

                return new PointF(x1, y1);
            }
            else
            {
                x1 = pageBound.X + Origin.X + LeftMargin + (float)(x);
                y1 = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)(y);
                
                // On screen, the same page point is then passed through ToPicture.
                return ToPicture(new PointF(x1, y1));
            }
        }

        /// <summary>
        /// 指定した座標値を印刷用ピクチャー座標に変換
        /// </summary>
        /// <returns>ピクチャー上の座標</returns>
        public PointF mapPrint(double x, double y, Rectangle pageBound)
        {
            //２つの縮尺を求める！
            double SubStoryRate, StoryRate;
            // Both branches below compute the same page point, and neither calls ToPicture.
            float x1, y1;

            if (DrawingModeIsPrint)
            {
                // Each rate is the usable page length divided by the model extent in that
                // direction.
                SubStoryRate = (pageBound.Width - (LeftMargin + RightMargin + Origin.X)) / (SubStoryWidth * Scale);
                StoryRate = (pageBound.Height - (TopMargin + BottomMargin + Origin.Y)) / (StoryWidth * Scale);
                // The smaller rate is used for both axes, which keeps the aspect ratio. For
                // example, if the usable width is 900 for an extent of 9000 (rate 0.1) and the
                // usable height is 600 for an extent of 3000 (rate 0.2), both axes use 0.1.
                if (SubStoryRate < StoryRate)
                {
                    StoryRate = SubStoryRate;
                }
                else
                {
                    SubStoryRate = StoryRate;
                }

                //印刷用.・・・・・
                x1 = pageBound.X + Origin.X + LeftMargin + (float)((x - SubStoryMin * Scale) * SubStoryRate);
                // y is measured from StoryMin * Scale and flipped upward from the bottom margin.
                // With the 0.1 rate above, a y of StoryMin * Scale + 1000 lands 100 units above
                // the baseline.
                y1 = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)((y - StoryMin * Scale) * StoryRate);
                return new PointF(x1, y1);
            }
            else
            {
                // Same rate calculation as in print mode.
                SubStoryRate = (pageBound.Width - (LeftMargin + RightMargin + Origin.X)) / (SubStoryWidth * Scale);
                StoryRate = (pageBound.Height - (TopMargin + BottomMargin + Origin.Y)) / (StoryWidth * Scale);
                if (SubStoryRate < StoryRate)
                {
                    StoryRate = SubStoryRate;
                }
                else
                {
                    SubStoryRate = StoryRate;
                }

                // The result is in the same page units as in print mode.
                x1 = pageBound.X + Origin.X + LeftMargin + (float)((x - SubStoryMin * Scale) * SubStoryRate);
                y1 = pageBound.Y + pageBound.Height - (Origin.Y + BottomMargin) - (float)((y - StoryMin * Scale) * StoryRate);
                return new PointF(x1, y1);
            }
        }
        #endregion 座標let関係のメソッド
    }
}
