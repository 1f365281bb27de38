/*
 * Builds one skirting-style solid, registered under "FBT_ZT_TS_N", from numeric dimensions. Six
 * closed four-point profiles are lofted in pairs into three solids, which are then unioned. The
 * profiles are deleted, and the union is rotated, moved and tagged with every parameter. Every key
 * read here, including s["color"], must be present or the dictionary lookup throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

using MainFormWithIterface;
namespace DrawMethod_FBT_ZT_TS_N
{
    public class DrawMethod_FBT_ZT_TS_N : MainFormWithIterface.IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "FBT_ZT_TS_N" }, (s, d, tempIds) =>
            {

                double H = d["GLH"];//房间高度
                double H2 = d["TSH"];//踢脚线高度
                double G = d["GLL2"];//房间长度L2
                double L1 = d["TSL1"];//踢脚线水平长度l1
                double L2 = d["TSL2"];//踢脚线水平长度l2
                double L3 = d["TSL3"];//踢脚线水平长度l3
                double W1 = d["TSW1"];//踢脚线垂直宽度w1
                double W2 = d["TSW2"];//踢脚线垂直宽度w2
                double W3 = d["TSW3"];//踢脚线垂直宽度w3
                // P and a come in degrees and are converted to radians; a = 0 makes sin(B) zero
                // and the widths below non-finite.
                double P = d["P"] * Math.PI / 180;//俯仰角
                double B = d["a"] * Math.PI / 180;//a角度
                double H3 = H + H2;
                // Perpendicular widths become spans along X skewed by B: W1 = 0.3 gives 0.6 at B =
                // 30° and stays 0.3 at 90°.
                double L3d = W1 / Math.Sin(B);
                double L4d = W2 / Math.Sin(B);
                double L5d = W3 / Math.Sin(B);
                // Each offset equals L3d − y·cot(B) at its profile's Y, so every profile's first
                // X, −offset, lies on one line through (−L3d, 0) at angle B; at B = 90° all three
                // offsets equal L3d.
                double offset1 = L3d + (G - L1) * Math.Tan(Math.PI / 2 - B);
                double offset2 = L3d - (L1 + L2 - G) * Math.Tan(Math.PI / 2 - B);
                double offset3 = L3d - (L1 + L2 + L3 - G) * Math.Tan(Math.PI / 2 - B);
                double x = d["x"];//插入点x
                double y = d["y"];//插入点y
                double z = d["z"];//插入点z
                // The turn adds B minus a right angle to 北偏角, so at B = 90° only 北偏角 applies.
                double angle = d["北偏角"] + B - Math.PI / 2;

                // Each profile lies at constant Y, with its top edge on z = −H/cos(P) + x·tan(P)
                // and its bottom at −H3; with P = 0 it spans −H down to −(H + H2). Profiles 1 and
                // 2 are L4d wide.
                Point[] profile1 = new Point[4] { new Point(-offset1,L1-G,-H/ Math.Cos(P)-offset1* Math.Tan(P)) , new Point(-offset1, L1 - G, -H3) , new Point(L4d - offset1, L1 - G, -H3) , new Point(L4d - offset1, L1 - G, -H / Math.Cos(P) + (L4d - offset1) * Math.Tan(P)) };
                ulong pline1 = CCreateObject.CreatePline(ref profile1[0], profile1.Length, true);
                Point[] profile2 = new Point[4] { new Point(-offset2,L2+L1-G,-H/ Math.Cos(P)-offset2* Math.Tan(P)) , new Point(-offset2, L2 + L1 - G, -H3) , new Point(L4d - offset2, L2 + L1 - G, -H3) , new Point(L4d - offset2, L2 + L1 - G, -H/ Math.Cos(P)+(L4d - offset2)* Math.Tan(P)) };
                ulong pline2 = CCreateObject.CreatePline(ref profile2[0], profile2.Length, true);
                // Profiles 3 and 4 start on the same skewed line but are L5d wide; profile 3
                // shares profile 2's Y.
                Point[] profile3 = new Point[4] { new Point(-offset2,L2+L1-G,-H / Math.Cos(P) - offset2 * Math.Tan(P)) , new Point(-offset2, L2 + L1 - G, -H3) , new Point(-(offset2 - L5d), L2 + L1 - G, -H3) , new Point(-(offset2 - L5d), L2 + L1 - G, -H / Math.Cos(P) - (offset2 - L5d) * Math.Tan(P)) };
                ulong pline3 = CCreateObject.CreatePline(ref profile3[0], profile3.Length, true);
                Point[] profile4 = new Point[4] { new Point(-offset3,L1+L2+L3-G,-H / Math.Cos(P) - offset3 * Math.Tan(P)) , new Point(-offset3, L1 + L2 + L3 - G, -H3) , new Point(-(offset3 - L5d), L1 + L2 + L3 -G, -H3) , new Point(-(offset3 - L5d), L1 + L2 + L3 - G, -H / Math.Cos(P) - (offset3 - L5d) * Math.Tan(P)) };
                ulong pline4 = CCreateObject.CreatePline(ref profile4[0], profile4.Length, true);
                // Profiles 5 and 6 cover the last L5d before the far L4d edge, at the Y values of
                // profiles 3 and 4.
                Point[] profile5 = new Point[4] { new Point(L4d -offset2- L5d,L1+L2-G,-H / Math.Cos(P) + (L4d - offset2 - L5d) * Math.Tan(P)) , new Point(L4d - offset2 - L5d, L1 + L2 - G, -H3) , new Point(L4d -offset2, L1 + L2 - G, -H3) , new Point(L4d -offset2, L1 + L2 - G, -H / Math.Cos(P) + (L4d - offset2) * Math.Tan(P)) };
                ulong pline5 = CCreateObject.CreatePline(ref profile5[0], profile5.Length, true);
                Point[] profile6 = new Point[4] { new Point(-(offset3 - L4d + L5d),L1+L2+L3-G,-H / Math.Cos(P) - (offset3 - L4d + L5d) * Math.Tan(P)) , new Point(-(offset3 - L4d + L5d), L1 + L2 + L3 - G, -H3) , new Point(-(offset3 - L4d),L1+L2+L3-G,-H3) , new Point(-(offset3 - L4d),L1+L2+L3-G,-H / Math.Cos(P) - (offset3 - L4d) * Math.Tan(P)) };
                ulong pline6 = CCreateObject.CreatePline(ref profile6[0], profile6.Length, true);
                // Pairs 1→2 span L2 in Y, and pairs 3→4 and 5→6 span L3.
                ulong[] loftIds1 = new ulong[] { pline1, pline2 };
                ulong[] loftIds2 = new ulong[] { pline3, pline4 };
                ulong[] loftIds3 = new ulong[] { pline5, pline6 };
                //拉伸构建立体边框
                ulong s1 = CCreateObject.LoftSolid(ref loftIds1[0], loftIds1.Length);
                ulong s2 = CCreateObject.LoftSolid(ref loftIds2[0], loftIds2.Length);
                ulong s3 = CCreateObject.LoftSolid(ref loftIds3[0], loftIds3.Length);

                //布尔结合板
                ulong[] unionIds = new ulong[] { s1, s2, s3 };
                ulong solid = CCreateObject.BoolUnion(ref unionIds[0], unionIds.Length);


                // The profiles serve only as loft sections and are removed once the union exists.
                CCreateObject.ObjectDelete(pline1);
                CCreateObject.ObjectDelete(pline2);
                CCreateObject.ObjectDelete(pline3);
                CCreateObject.ObjectDelete(pline4);
                CCreateObject.ObjectDelete(pline5);
                CCreateObject.ObjectDelete(pline6);
                // The rotation comes before the move, so the solid turns about the origin and then
                // its origin lands on (x, y, z).
                CCreateObject.ObjectTransform_Z(solid, angle);
                CCreateObject.ObjectMove(solid, new Point(0, 0, 0), new Point(x, y, z));

                // String parameters are stored unchanged and numeric ones via ToString, so all
                // inputs travel with the solid.
                foreach (var param in s)
                {
                    Tools.AddXData(solid, param.Key, param.Value);
                }
                foreach (var param in d)
                {
                    Tools.AddXData(solid, param.Key, param.Value.ToString());
                }

                // WebColorConverter parses s["color"], and only its R, G and B channels are
                // applied.
                Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(solid, color.R, color.G, color.B);
            }
            );
        }
    }
}
