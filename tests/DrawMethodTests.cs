/*
 * Runs the DrawMethod_FBT_ZT_TS_N plugin the way the host would and checks its name and the single
 * solid, XData and colour it leaves in the stub's static table. xUnit builds a new instance for
 * each test, so a change to s in one test does not reach the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

//替身的图是一张共用的表，测试都放在这一个类里依次运行
public class DrawMethodTests
{
    readonly Dictionary<string, string> s = new Dictionary<string, string> { ["color"] = "Red" };
    readonly Dictionary<string, double> d = new Dictionary<string, double>
    {
        ["GLH"] = 2800, ["TSH"] = 100, ["GLL2"] = 1000, ["TSL1"] = 500, ["TSL2"] = 1500, ["TSL3"] = 1200,
        ["TSW1"] = 20, ["TSW2"] = 300, ["TSW3"] = 15, ["P"] = 0, ["a"] = 90,
        ["x"] = 1000, ["y"] = 2000, ["z"] = 3000, ["北偏角"] = Math.PI / 2,
    };

    //像宿主一样经 IDrawMethod 取动作并调用，返回留在图中的唯一对象
    Entity Draw()
    {
        // Drawing is static, so it is emptied here, but lastId is not reset, so ids keep growing
        // from test to test.
        CCreateObject.Drawing.Clear();
        IDrawMethod method = new DrawMethod_FBT_ZT_TS_N.DrawMethod_FBT_ZT_TS_N();
        method.DrawMethod().Item2(s, d, new List<ulong>());
        // Single fails the test unless exactly one object is left in the table.
        return CCreateObject.Drawing.Values.Single();
    }

    [Fact]
    public void GivesItsName()
    {
        IDrawMethod method = new DrawMethod_FBT_ZT_TS_N.DrawMethod_FBT_ZT_TS_N();
        Assert.Equal(new[] { "FBT_ZT_TS_N" }, method.DrawMethod().Item1);
    }

    [Fact]
    public void LeavesOneSolidTurnedAndMoved()
    {
        var solid = Draw();
        //六个四点轮廓放样、合并
        Assert.Equal(24, solid.Points.Count);
        //a=90 时第一个轮廓首点为 (-TSW1, TSL1-GLL2, -GLH)，绕 Z 转 90° 后移到插入点
        Assert.Equal(1000 + 500, solid.Points[0].X, 6);
        // Worked: (-20, -500, -2800) turned 90° by x·cos−y·sin and x·sin+y·cos becomes (500, -20,
        // -2800), and adding (1000, 2000, 3000) gives (1500, 1980, 200); six decimals absorb
        // cos(π/2) not being exactly zero.
        Assert.Equal(2000 - 20, solid.Points[0].Y, 6);
        // A turn about Z leaves Z as it is, so only the move changes it.
        Assert.Equal(3000 - 2800, solid.Points[0].Z, 6);
    }

    [Fact]
    public void KeepsEveryParameterAsXData()
    {
        var xdata = Draw().XData;
        // One string and fifteen numeric parameters give sixteen entries.
        Assert.Equal(s.Count + d.Count, xdata.Count);
        Assert.Equal("Red", xdata["color"]);
        Assert.Equal("2800", xdata["GLH"]);
    }

    [Fact]
    public void ColoursFromColorParameter()
    {
        // 0x33, 0x66 and 0x99 are 51, 102 and 153.
        s["color"] = "#336699";
        Assert.Equal(((byte)0x33, (byte)0x66, (byte)0x99), Draw().Color);
    }

    [Fact]
    public void RefusesUnknownColour()
    {
        s["color"] = "NoSuchColour";
        // ThrowsAny accepts any exception type, so the test does not fix how the failure is
        // raised.
        Assert.ThrowsAny<Exception>(() => Draw());
    }
}
