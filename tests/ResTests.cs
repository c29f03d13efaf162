/*
 * Checks the file-loading helpers against real files in SaveDir. It covers ResManager loading a
 * bundle by path or by two indices, and Utils reading a data file whole or one line at a time. A
 * file that does not exist only logs an error.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResTests : Game
{
    [Fact]
    public void GetResHandsTheBundlesMainAssetToTheCallbackAndAMissingFileOnlyLogs()
    {
        string file = Path.Combine(SaveDir, "f.unity3d");
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        Object got = null;
        ResManager.GetIns().GetRes(file, o => got = o);
        // The callback arrives on a later frame, so frames keep running until it fires.
        RunUntil(() => got != null);
        Assert.Equal(new byte[] { 1, 2, 3 }, ((TextAsset)got).bytes);

        Directory.CreateDirectory(Path.Combine(SaveDir, "Prefabs/bullet"));
        File.WriteAllBytes(Path.Combine(SaveDir, "Prefabs/bullet/Torpedo.unity3d"), new byte[] { 7 });
        got = null;
        // The pair 0, 7 is resolved to Prefabs/bullet/Torpedo.unity3d under SaveDir, the file
        // written just above.
        ResManager.GetIns().GetRes(0, 7, o => got = o);
        RunUntil(() => got != null);
        Assert.Equal(new byte[] { 7 }, ((TextAsset)got).bytes);

        got = null;
        ResManager.GetIns().GetRes(Path.Combine(SaveDir, "none.unity3d"), o => got = o);
        // This callback should never fire, so the test waits a fixed 20 frames and then checks the
        // error log.
        Wait(20);
        Assert.Null(got);
        Assert.Contains(Host.Errors, e => e.Contains("文件读取失败") && e.Contains("none.unity3d"));
    }

    [Fact]
    public void GetPathDataStringReadsADataFileWholeOrOneLineAndAMissingFileOnlyLogs()
    {
        Assert.Equal("5\r\n5\r\n6", Utils.getPathDataString("passCheckPower.txt"));
        // Index 3 returns the third line, "6", so the index is 1-based. Index 9 is past the three
        // lines and returns "-1".
        Assert.Equal("6", Utils.getPathDataString("passCheckPower.txt", 3));
        Assert.Equal("-1", Utils.getPathDataString("passCheckPower.txt", 9));
        Assert.Equal("", Utils.getPathDataString("none.txt"));
        Assert.Contains(Host.Errors, e => e.Contains("none.txt"));
    }
}
