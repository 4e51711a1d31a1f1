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
/// Holds the Win32 imports and the WPF helpers; the unsafe modifier is needed for the pointer
/// parameters in the imports.
/// </summary>
internal static unsafe class Module1
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk for these native calls.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DestroyWindow(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int TranslateAcceleratorW(HWND__* p0, HACCEL__* p1, tagMSG* p2);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PostQuitMessage(int p0);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HWND__* FindWindowW(char* p0, char* p1);

    /// <summary>
    /// Because SetLastError is true on every import, Marshal.GetLastWin32Error gives the error code
    /// of the most recent call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int TranslateMessage(tagMSG* p0);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort RegisterClassExW(tagWNDCLASSEXW* p0);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DispatchMessageW(tagMSG* p0);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HMENU__* GetSystemMenu(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DeleteMenu(HMENU__* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int p0);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// 程序文件夹
    /// </summary>
    internal static string SAppFolder()
    {
        // The path ends with a backslash so file names can be appended directly; the folder itself
        // is not created here.
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Timer and Time Alarm\";
    }

    /// <summary>
    /// This method has no body, so calling it has no effect.
    /// </summary>
    internal static void LegalProgramComparison(int lParam)
    {
    }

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
    /// <summary>
    /// TextBlock
    /// </summary>
    internal static TextBlock Init_TextBlock(Canvas WindowCanvas, string Name)
    {
        TextBlock tb = new TextBlock();
        tb.Name = Name;
        // The name is registered in the canvas name scope so the helpers below can look the
        // control up by name; registering the same name twice throws, so each name must be unique
        // per canvas.
        WindowCanvas.RegisterName(tb.Name, tb);
        // BeginInit is called here but not ended; the caller is expected to set properties and
        // call EndInit once the control is configured.
        tb.BeginInit();
        return tb;
    }
    /// <summary>
    /// 调整指定文本内容
    /// </summary>
    internal static void TextBlock_SetText(Canvas WindowCanvas, string name, string text)
    {
        // When no window has been created yet the call does nothing.
        if (WPFData.WindowData != null)
        {
            TextBlock tx;
            // A null canvas means the main window's canvas; any other canvas is searched in its
            // own name scope only.
            if (WindowCanvas == null)
                tx = WPFData.WindowData.WindowCanvas.FindName(name) as TextBlock;
            else tx = WindowCanvas.FindName(name) as TextBlock;
            // If the name is not registered or is not a TextBlock, the cast gives null and this
            // line throws.
            tx.Text = text;
        }
    }
    /// <summary>
    /// 调整指定文字
    /// </summary>
    internal static void TextBlock_SetPosition(Canvas WindowCanvas, string name, double X, double Y)
    {
        if (WPFData.WindowData != null)
        {
            TextBlock tx;
            if (WindowCanvas == null)
                tx = WPFData.WindowData.WindowCanvas.FindName(name) as TextBlock;
            else tx = WindowCanvas.FindName(name) as TextBlock;
            // Left and Top only position the element when it is a child of a Canvas; elsewhere
            // they are ignored.
            Canvas.SetLeft(tx, X);
            Canvas.SetTop(tx, Y);
        }
    }

    /// <summary>
    /// ContextMenu
    /// </summary>
    internal static ContextMenu Init_ContextMenu(Canvas WindowCanvas, string Name)
    {
        ContextMenu mi = new ContextMenu();
        mi.Name = Name;
        WindowCanvas.RegisterName(mi.Name, mi);
        mi.BeginInit();
        return mi;
    }
    /// <summary>
    /// MenuItem
    /// </summary>
    internal static MenuItem Init_MenuItem(Canvas WindowCanvas, string Name)
    {
        MenuItem mi = new MenuItem();
        mi.Name = Name;
        WindowCanvas.RegisterName(mi.Name, mi);
        mi.BeginInit();
        Style st = new Style(typeof(MenuItem));
        // The 22.0 limit keeps every menu item to a fixed row height, whatever its content.
        st.Setters.Add(new Setter(MenuItem.MaxHeightProperty, 22.0));
        mi.Style = st;
        return mi;
    }
    /// <summary>
    /// 弹出菜单分隔线
    /// </summary>
    internal static void PopupMenuBorderIn(ContextMenu MI)
    {
        Separator sr = new Separator();
        Style st = new Style(typeof(Separator));
        // The separator is capped at 12.0 so it stays thinner than a menu row.
        st.Setters.Add(new Setter(Separator.MaxHeightProperty, 12.0));
        sr.Style = st;
        // The separator is appended at the end, so call this between adding the items it should
        // divide.
        MI.Items.Add(sr);
    }

    /// <summary>
    /// Button
    /// </summary>
    internal static Button Init_Button(Canvas WindowCanvas, string Name)
    {
        Button bt = new Button();
        bt.Name = Name;
        WindowCanvas.RegisterName(bt.Name, bt);
        bt.BeginInit();
        return bt;
    }
    /// <summary>
    /// RadioButton
    /// </summary>
    internal static RadioButton Init_RadioButton(Canvas WindowCanvas, string Name)
    {
        RadioButton rb = new RadioButton();
        rb.Name = Name;
        WindowCanvas.RegisterName(rb.Name, rb);
        rb.BeginInit();
        return rb;
    }
    /// <summary>
    /// 单选按钮 - IsChecked
    /// </summary>
    internal static bool RadioButton_GetChecked(Canvas WindowCanvas, string name)
    {
        // IsChecked is a nullable bool; comparing it with true gives false for both unchecked and
        // indeterminate.
        bool s = true;
        bool d = false;

        if (WPFData.WindowData != null)
        {
            RadioButton tx;
            if (WindowCanvas == null)
                tx = WPFData.WindowData.WindowCanvas.FindName(name) as RadioButton;
            else tx = WindowCanvas.FindName(name) as RadioButton;
            // A name that does not resolve to a RadioButton leaves a null here and throws.
            if (tx.IsChecked == s) d = true;
        }

        // Without a window the result is false.
        return d;
    }

    /// <summary>
    /// Image
    /// </summary>
    internal static Image Init_Image(Canvas WindowCanvas, string Name)
    {
        Image im = new Image();
        im.Name = Name;
        WindowCanvas.RegisterName(im.Name, im);
        im.BeginInit();
        return im;
    }

    /// <summary>
    /// TextBox
    /// </summary>
    internal static TextBox Init_TextBox(Canvas WindowCanvas, string Name)
    {
        TextBox tb = new TextBox();
        tb.Name = Name;
        WindowCanvas.RegisterName(tb.Name, tb);
        tb.BeginInit();
        return tb;
    }
    /// <summary>
    /// TextBox-指定文本
    /// </summary>
    internal static string TextBox_GetText(Canvas WindowCanvas, string name)
    {
        // Stays null when no window exists, so callers must handle a null text.
        string tx = null;
        if (WPFData.WindowData != null)
        {
            TextBox dc;
            if (WindowCanvas == null)
                dc = WPFData.WindowData.WindowCanvas.FindName(name) as TextBox;
            else dc = WindowCanvas.FindName(name) as TextBox;
            // A name that does not resolve to a TextBox throws here.
            tx = dc.Text;
        }
        return tx;
    }

    /// <summary>
    /// Rectangle矩形
    /// </summary>
    internal static Rectangle Init_Rectangle(Canvas WindowCanvas, string Name)
    {
        Rectangle rt = new Rectangle();
        rt.Name = Name;
        WindowCanvas.RegisterName(rt.Name, rt);
        rt.BeginInit();
        return rt;
    }
    /// <summary>
    /// Rectangle矩形-指定属性
    /// </summary>
    internal static void Rectangle_SetColor(Canvas WindowCanvas, string name, System.Windows.Media.Brush LinColor, System.Windows.Media.Brush FaceColor)
    {
        if (WPFData.WindowData != null)
        {
            Rectangle rt;
            if (WindowCanvas == null)
                rt = WPFData.WindowData.WindowCanvas.FindName(name) as Rectangle;
            else rt = WindowCanvas.FindName(name) as Rectangle;
            // Stroke takes the line colour and Fill the face colour; a null brush leaves that part
            // undrawn.
            rt.Stroke = LinColor;
            rt.Fill = FaceColor;
        }
    }
    /// <summary>
    /// 调整指定矩形
    /// </summary>
    internal static void Rectangle_SetPosition(Canvas WindowCanvas, string name, double X, double Y)
    {
        if (WPFData.WindowData != null)
        {
            Rectangle rt;
            if (WindowCanvas == null)
                rt = WPFData.WindowData.WindowCanvas.FindName(name) as Rectangle;
            else rt = WindowCanvas.FindName(name) as Rectangle;
            Canvas.SetLeft(rt, X);
            Canvas.SetTop(rt, Y);
        }
    }
}
