using System;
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
    /// <summary>
    /// WPF系统
    /// </summary>
    internal static void CreateWPF(string WindowTitle)
    {
        // GetSystemMetrics 0x3D and 0x3E are SM_CXMAXIMIZED and SM_CYMAXIMIZED, so the window is
        // sized to a maximized top-level window on the primary monitor, in device pixels rather
        // than WPF units.
        WPFData.WindowData = new WPF(WindowTitle, Module1.GetSystemMetrics(0x3D), Module1.GetSystemMetrics(0x3E));

        WPFData.WindowData.ResizeMode = ResizeMode.NoResize;//禁止调整大小
        WPFData.WindowData.WindowStyle = WindowStyle.None;//禁止绘画任何窗体
        // AllowsTransparency only takes effect when WindowStyle is None, and it must be set before
        // the window is shown; setting it after MainWindowShow throws, so keep these assignments
        // ahead of the show call.
        WPFData.WindowData.AllowsTransparency = true;//开启透明

        // A fully transparent background lets only the controls placed on the canvas be seen.
        System.Windows.Media.Color cr = Colors.Transparent;//透明
        WPFData.WindowData.Background = new SolidColorBrush(cr);
        WPFData.WindowData.MainWindowShow();
    }
}
