/*
 * Loads saved labels from a binary file in the app folder, opens a borderless transparent window
 * sized from two system metrics, draws each label on it and runs the WPF message loop. LabelLoad
 * and LabelSave share the path from LabelFile and the formatter passed in, so what one writes the
 * other reads back. WPFData.LabelData and WPFData.WindowData must both be set before the drawing
 * loop uses them.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.Xml.Schema;

/// <summary>
/// Label Pot's own part of Module1; the Win32 imports and the WPF helpers stand in Common/Module1.cs.
/// </summary>
internal static unsafe partial class Module1
{
    [STAThread]
    internal static void Main()
    {
        Application app = new Application();
        WPFData.LabelData = LabelLoad(WPFData.BFormatter);
        CreateWPF("ラベルポット");
        foreach (var ld in WPFData.LabelData)
        {
            // LabelLoad never returns an empty array, so at least one label is drawn.
            WPFData.WindowData.LabelDraw(ld);
        }
        app.Run();
    }

    //ラベルファイル
    internal static string LabelFile()
    {
        return SAppFolder() + "label.lpd";
    }

    //ラベルの読み込み（WPFData.LabelData へ）
    internal static LABELDATA[] LabelLoad(BinaryFormatter BFormatter)
    {
        var LabelData = new LABELDATA[0];
        if (File.Exists(LabelFile()))
        {
            var fs = new FileStream(LabelFile(), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            // The file holds one serialized LABELDATA array, as written by LabelSave.
            LabelData = BFormatter.Deserialize(fs) as LABELDATA[];
            fs.Close();
        }

        //ラベルが無ければ最初のラベル（ボードはラベルの上でしか右クリックできない）
        if (LabelData.Length == 0)
        {
            var ld = new LABELDATA();
            ld.Color = 1;
            ld.lp = new Point(100, 100);
            ld.Text = "ラベルポット";
            LabelData = new LABELDATA[] { ld };
        }
        return LabelData;
    }

    //ラベルの保存（WPFData.LabelData を）
    internal static void LabelSave(LABELDATA[] LabelData, BinaryFormatter BFormatter)
    {
        // Creating the folder first lets the first save succeed when it is missing; it does
        // nothing if the folder exists.
        Directory.CreateDirectory(SAppFolder());
        // FileMode.Create truncates an existing file, so each save replaces the whole label set.
        var fs = new FileStream(LabelFile(), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        BFormatter.Serialize(fs, LabelData);
        fs.Close();
    }

    /// <summary>
    /// WPF系统
    /// </summary>
    internal static void CreateWPF(string WindowTitle)
    {
        WPFData.WindowData = new WPF(WindowTitle, Module1.GetSystemMetrics(0x3D), Module1.GetSystemMetrics(0x3E));

        WPFData.WindowData.ResizeMode = ResizeMode.NoResize;//禁止调整大小
        WPFData.WindowData.WindowStyle = WindowStyle.None;//禁止绘画任何窗体
        // WPF accepts AllowsTransparency only with WindowStyle.None, and both must be set before
        // MainWindowShow shows the window.
        WPFData.WindowData.AllowsTransparency = true;//开启透明

        WPFData.WindowData.Background = new SolidColorBrush(Colors.Transparent);//透明
        WPFData.WindowData.MainWindowShow();
    }
}
