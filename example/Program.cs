// 示例：代替宿主程序，按 key=value 参数调用绘制方法，再打印 Mrx 替身中的图
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

class Program
{
    static void Main(string[] args)
    {
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // At most two parts keeps any later '=' inside the value; an argument with no '=' has
            // no kv[1] and throws.
            var kv = arg.Split(new[] { '=' }, 2);
            //能解析为数的进数值参数，其余进字符串参数
            if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
            {
                // The invariant culture makes 0.5 and 1e3 parse alike on any machine; a repeated
                // key keeps its last value.
                d[kv[0]] = value;
            }
            else
            {
                s[kv[0]] = kv[1];
            }
        }
        IDrawMethod method = new DrawMethod_FBT_ZT_TS_N.DrawMethod_FBT_ZT_TS_N();
        var (names, action) = method.DrawMethod();
        Console.WriteLine("绘制方法: " + string.Join(", ", names));
        // The action fills the static CCreateObject.Drawing table that the loop below prints; the
        // id list is passed empty.
        action(s, d, new List<ulong>());
        foreach (var o in CCreateObject.Drawing)
        {
            Console.WriteLine($"对象 {o.Key}  颜色 {o.Value.Color}");
            // 0.## shows at most two decimals and drops trailing zeros, so 1500 prints as 1500.
            Console.WriteLine("顶点: " + string.Join(" ", o.Value.Points.Select(p => $"({p.X:0.##}, {p.Y:0.##}, {p.Z:0.##})")));
            Console.WriteLine("XData: " + string.Join(", ", o.Value.XData.Select(x => x.Key + "=" + x.Value)));
        }
    }
}
