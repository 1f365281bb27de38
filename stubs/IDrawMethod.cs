// 替身：宿主程序（MainFormWithIterface）加载绘制方法的接口；宿主程序无法获得，只留插件实现的这一个成员
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        //返回名称和绘制动作（字符串参数、数值参数、id 列表）
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
