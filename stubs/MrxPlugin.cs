// 替身：Mrx CAD 的插件接口（Mrx.Plugin）；CAD 无法获得，图只存在内存表里，无几何内核、无渲染
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    //图中的一个对象：顶点、XData、颜色
    public class Entity
    {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B)? Color;
    }

    public static unsafe class CCreateObject
    {
        //内存中的图，按 id
        public static readonly Dictionary<ulong, Entity> Drawing = new Dictionary<ulong, Entity>();
        static ulong lastId;

        static ulong Add(IEnumerable<Point> points)
        {
            Drawing[++lastId] = new Entity { Points = points.ToList() };
            return lastId;
        }

        //从 ref 传入的第一个起连续取 count 个
        static T[] Take<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items[i] = p[i];
                }
            }
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Take(ref first, count));
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Take(ref first, count).SelectMany(id => Drawing[id].Points));
        }

        //并集取代参与的实体
        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Take(ref first, count);
            ulong union = Add(ids.SelectMany(id => Drawing[id].Points));
            foreach (var id in ids)
            {
                Drawing.Remove(id);
            }
            return union;
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Remove(id);
        }

        //绕 Z 轴旋转，弧度
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Transform(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Transform(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }

        static void Transform(ulong id, Func<Point, Point> f)
        {
            Drawing[id].Points = Drawing[id].Points.Select(f).ToList();
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Drawing[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Drawing[id].Color = (r, g, b);
        }
    }
}
