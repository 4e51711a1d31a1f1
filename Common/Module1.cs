/*
 * Gives every program one way to build its WPF controls and one way to reach them again later.
 * Most Init_ methods create an element, set its Name, register that name in the namescope reached
 * from the given canvas and call BeginInit. Init_Canvas is the only one that also calls EndInit,
 * so for the rest EndInit is left to the caller. The lookup helpers later find the element by that
 * registered name through FindName and change or read one property. While WPFData.WindowData is
 * null they do nothing and return false, 0 or null. Init_Picture decodes the bitmaps that
 * Image_ChangePicture puts into an Image, and the structs at the end give the Win32 imports their
 * pointer types.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

/// <summary>
/// The part of Module1 that every program of the suite links: the Win32 imports, the data folder,
/// the dialog results and the generic control helpers. Each helper finds its control by name on the
/// given canvas, or on the program's main window (WPFData.WindowData) when the canvas is null.
/// </summary>
internal static unsafe partial class Module1
{
    /// <summary>
    /// These imports use StdCall and the wide-character (W) entry points, so every char* argument
    /// must point to a NUL-terminated UTF-16 string that stays fixed in memory during the call.
    /// SetLastError = true keeps each call's error code for Marshal.GetLastWin32Error.
    /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk on .NET Framework.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DestroyWindow(HWND__* hWnd);

    /// <summary>
    /// Nonzero means the message matched an accelerator and was already sent as a command, so a
    /// message loop must not translate or dispatch it again.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int TranslateAcceleratorW(HWND__* hWnd, HACCEL__* hAccTable, tagMSG* lpMsg);

    /// <summary>
    /// Posts WM_QUIT with nExitCode to the calling thread's queue; a message loop that receives it
    /// ends.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void PostQuitMessage(int nExitCode);

    /// <summary>
    /// Queues the message for the window's thread and returns at once without waiting for it to be
    /// handled; nonzero means it was queued.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    /// <summary>
    /// Either string may be null to match any class or any title; the result is null when no
    /// top-level window matches.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HWND__* FindWindowW(char* lpClassName, char* lpWindowName);

    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// Turns key-down messages into character messages on the queue, so in a message loop it comes
    /// before DispatchMessageW.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int TranslateMessage(tagMSG* lpMsg);

    /// <summary>
    /// Returns the class atom, or 0 when registration fails, for example when this module has
    /// already registered the class name.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ushort RegisterClassExW(tagWNDCLASSEXW* lpwcx);

    /// <summary>
    /// Returns nonzero when a message was waiting and never blocks. wRemoveMsg decides whether that
    /// message is taken off the queue (PM_REMOVE) or left there (PM_NOREMOVE).
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int PeekMessageW(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HWND__* CreateWindowExW(uint dwExStyle, char* lpClassName, char* lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__* hWndParent, HMENU__* hMenu, HINSTANCE__* hInstance, void* lpParam);

    /// <summary>
    /// With a name, a second call from any process opens the same mutex, and the last-error code
    /// then reports ERROR_ALREADY_EXISTS; a null result means the call failed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, char* lpName);

    /// <summary>
    /// Gives the default handling for any message that a window procedure does not handle itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DefWindowProcW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DispatchMessageW(tagMSG* lpMsg);

    /// <summary>
    /// With bRevert 0 the result is a handle to the window's own copy of the system menu, which
    /// DeleteMenu and EnableMenuItem can then change; nonzero restores the default menu instead.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern HMENU__* GetSystemMenu(HWND__* hWnd, int bRevert);

    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DeleteMenu(HMENU__* hMenu, uint uPosition, uint uFlags);

    /// <summary>
    /// uEnable combines MF_BYCOMMAND or MF_BYPOSITION with MF_ENABLED, MF_GRAYED or MF_DISABLED.
    /// The result is the item's previous state, or -1 when the item does not exist.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int EnableMenuItem(HMENU__* hMenu, uint uIDEnableItem, uint uEnable);

    /// <summary>
    /// nIndex picks one metric, such as a screen dimension in pixels; an unknown index returns 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int nIndex);

    /// <summary>
    /// Blocks the calling thread; if called on the WPF thread, rendering and input stop for the
    /// whole wait.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint dwMilliseconds);

    /// <summary>
    /// The button that closed the last MessageDialog: 1 for the first button, 2 for No, 0 for Cancel.
    /// </summary>
    internal static int MessageDialogReturn;

    /// <summary>
    /// The button that closed the last DialogBox2: 1 or 2.
    /// </summary>
    internal static int DialogBox2Return;

    /// <summary>
    /// 程序文件夹
    /// </summary>
    internal static string SAppFolder()
    {
        // Only builds the path and does not create the folder. The path lies under the roaming
        // ApplicationData folder and ends with a backslash, so a caller appends a file name
        // directly.
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Timer and Time Alarm\";
    }

    internal static void LegalProgramComparison(int lParam)
    {
    }

    /// <summary>
    /// A picture from UriName when it is given, else from the program's embedded resource
    /// ResourceName. Pixels of TransparentColor (a System.Windows.Media.Color), when given, become
    /// transparent.
    /// </summary>
    internal static BitmapSource Init_Picture(string UriName, string ResourceName, System.ValueType TransparentColor = null)
    {
        // When UriName is given, ResourceName is ignored. A ResourceName missing from the entry
        // assembly yields a null stream, and BitmapFrame.Create then throws. OnLoad decodes the
        // whole stream at once, so nothing reads it after this method returns.
        BitmapSource bs;
        if (UriName != null)
            bs = new BitmapImage(new Uri(UriName, UriKind.RelativeOrAbsolute));
        else
            bs = BitmapFrame.Create(System.Reflection.Assembly.GetEntryAssembly().GetManifestResourceStream(ResourceName), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
        if (TransparentColor is Color tc)
        {
            // Converting to Bgra32 gives every pixel four bytes in blue, green, red, alpha order
            // whatever the source format, so one loop handles any input.
            FormatConvertedBitmap fc = new FormatConvertedBitmap(bs, PixelFormats.Bgra32, null, 0);
            // Example: a 100 by 50 picture has a stride of 400 bytes and a buffer of 20,000 bytes.
            int stride = fc.PixelWidth * 4;
            byte[] px = new byte[stride * fc.PixelHeight];
            fc.CopyPixels(px, stride, 0);
            for (int i = 0; i < px.Length; i += 4)
            {
                // Only the three colour bytes are compared, so the colour's own alpha is ignored,
                // and there is no tolerance, so a near match stays opaque. Example: with R 255, G
                // 0, B 255, the bytes 255, 0, 255, A become 255, 0, 255, 0; only alpha changes.
                if (px[i] == tc.B && px[i + 1] == tc.G && px[i + 2] == tc.R) px[i + 3] = 0;
            }
            // The new bitmap keeps the source DPI, so it is drawn at the same size as the
            // unchanged picture.
            bs = BitmapSource.Create(fc.PixelWidth, fc.PixelHeight, fc.DpiX, fc.DpiY, PixelFormats.Bgra32, null, px, stride);
        }
        // A frozen bitmap is read-only and usable from any thread. A BitmapImage still downloading
        // from a remote Uri cannot be frozen and is returned unfrozen.
        if (bs.CanFreeze) bs.Freeze();
        return bs;
    }

	internal static System.Windows.Controls.Label Init_Label(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Label val = new System.Windows.Controls.Label();
		val.Name = Name;
		// The name goes into the namescope that RegisterName finds from WindowCanvas upward, which
		// is where the lookup helpers search. Registering a name already present there throws, so
		// each name must be unique within its scope.
		WindowCanvas.RegisterName(val.Name, val);
		// BeginInit is left open: the caller sets the properties and must call EndInit, otherwise
		// IsInitialized stays false and Initialized is never raised.
		val.BeginInit();
		return val;
	}

	internal static void Label_SetContent(System.Windows.Controls.Canvas WindowCanvas, string name, string text)
	{
		if (WPFData.WindowData != null)
		{
			// FindName searches from WindowCanvas when one is given, else from the main window's
			// canvas. An unregistered name gives null and the next line throws; a control of
			// another type makes the cast throw.
			System.Windows.Controls.Label val = ((WindowCanvas != null) ? ((System.Windows.Controls.Label)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Label)WPFData.WindowData.WindowCanvas.FindName(name)));
			// A Label reads an underscore in string content as an access key: "_Save" shows "Save"
			// with S as the Alt shortcut.
			val.Content = text;
		}
	}

	internal static void Label_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Label val = ((WindowCanvas != null) ? ((System.Windows.Controls.Label)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Label)WPFData.WindowData.WindowCanvas.FindName(name)));
			val.IsEnabled = enable;
		}
	}

	internal static void Label_SetVisible(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool visible)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Label val = ((WindowCanvas != null) ? ((System.Windows.Controls.Label)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Label)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Hidden still keeps the label's space in layout, unlike Collapsed, so neighbouring
			// controls do not move.
			val.Visibility = (visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden);
		}
	}

	internal static System.Windows.Controls.ContextMenu Init_ContextMenu(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.ContextMenu val = new System.Windows.Controls.ContextMenu();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static System.Windows.Controls.MenuItem Init_MenuItem(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.MenuItem val = new System.Windows.Controls.MenuItem();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		// An explicit Style replaces any implicit MenuItem style from resources. Its setter caps
		// each item at 22 device-independent units, and a MaxHeight set locally on the item still
		// wins over it.
		System.Windows.Style style = new System.Windows.Style(typeof(System.Windows.Controls.MenuItem));
		style.Setters.Add(new System.Windows.Setter(System.Windows.FrameworkElement.MaxHeightProperty, 22.0));
		val.Style = style;
		return val;
	}

	internal static void MenuItem_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.MenuItem val = ((WindowCanvas != null) ? ((System.Windows.Controls.MenuItem)WindowCanvas.FindName(name)) : ((System.Windows.Controls.MenuItem)WPFData.WindowData.WindowCanvas.FindName(name)));
			val.IsEnabled = enable;
		}
	}

	internal static System.Windows.Controls.Canvas Init_Canvas(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Canvas val = new System.Windows.Controls.Canvas();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		// Unlike the other Init_ methods, the canvas is finished here, so it can be handed
		// straight to Add_TabItem as a page and have children added afterwards.
		val.EndInit();
		return val;
	}

	internal static System.Windows.Controls.TabControl Init_TabControl(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.TabControl val = new System.Windows.Controls.TabControl();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void Add_TabItem(System.Windows.Controls.TabControl Tab, string Name, System.Windows.Controls.Canvas TabCanvas)
	{
		System.Windows.Controls.TabItem val = new System.Windows.Controls.TabItem();
		val.BeginInit();
		val.Header = Name;
		val.Content = TabCanvas;
		val.EndInit();
		// The TabItem gets no name, so the lookup helpers cannot find it. Its position in the
		// order of Add_TabItem calls is the index that TabControl_SetSelectedIndex uses.
		Tab.Items.Add(val);
	}

	internal static void TabControl_SetSelectedIndex(System.Windows.Controls.Canvas WindowCanvas, string name, int index)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.TabControl val = ((WindowCanvas != null) ? ((System.Windows.Controls.TabControl)WindowCanvas.FindName(name)) : ((System.Windows.Controls.TabControl)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Example: after three Add_TabItem calls, index 2 shows the third page; a changed
			// index raises SelectionChanged.
			val.SelectedIndex = index;
		}
	}

	internal static System.Windows.Controls.GroupBox Init_GroupBox(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.GroupBox val = new System.Windows.Controls.GroupBox();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static System.Windows.Controls.Button Init_Button(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Button val = new System.Windows.Controls.Button();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void Button_SetContent(System.Windows.Controls.Canvas WindowCanvas, string name, string text)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Button val = ((WindowCanvas != null) ? ((System.Windows.Controls.Button)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Button)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The default Button template also reads an underscore in string content as an access
			// key.
			val.Content = text;
		}
	}

	internal static void Button_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Button val = ((WindowCanvas != null) ? ((System.Windows.Controls.Button)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Button)WPFData.WindowData.WindowCanvas.FindName(name)));
			// A disabled button raises no Click and draws its content greyed.
			val.IsEnabled = enable;
		}
	}

	internal static System.Windows.Controls.RadioButton Init_RadioButton(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.RadioButton val = new System.Windows.Controls.RadioButton();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool RadioButton_GetChecked(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		bool result = false;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.RadioButton val = ((WindowCanvas != null) ? ((System.Windows.Controls.RadioButton)WindowCanvas.FindName(name)) : ((System.Windows.Controls.RadioButton)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The cast needs IsChecked to be true or false; a three-state button left at null
			// (indeterminate) makes it throw.
			if ((bool)val.IsChecked == true)
			{
				result = true;
			}
		}
		return result;
	}

	internal static void RadioButton_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.RadioButton val = ((WindowCanvas != null) ? ((System.Windows.Controls.RadioButton)WindowCanvas.FindName(name)) : ((System.Windows.Controls.RadioButton)WPFData.WindowData.WindowCanvas.FindName(name)));
			val.IsEnabled = enable;
		}
	}

	internal static System.Windows.Controls.CheckBox Init_CheckBox(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.CheckBox val = new System.Windows.Controls.CheckBox();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void CheckBox_SetChecked(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool check)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.CheckBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.CheckBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.CheckBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// A changed value raises Checked or Unchecked at once, so their handlers run before
			// this returns; setting the current value raises nothing.
			val.IsChecked = check;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CheckBox_GetChecked(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		bool result = false;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.CheckBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.CheckBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.CheckBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Same cast as in RadioButton_GetChecked, so a null IsChecked throws here as well.
			if ((bool)val.IsChecked == true)
			{
				result = true;
			}
		}
		return result;
	}

	internal static void CheckBox_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.CheckBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.CheckBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.CheckBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			val.IsEnabled = enable;
		}
	}

	internal static System.Windows.Controls.Border Init_Border(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Border val = new System.Windows.Controls.Border();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static System.Windows.Controls.ComboBox Init_ComboBox(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.ComboBox val = new System.Windows.Controls.ComboBox();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void Add_ComboBoxItem(System.Windows.Controls.ComboBox Combobox, string Name)
	{
		System.Windows.Controls.ComboBoxItem val = new System.Windows.Controls.ComboBoxItem();
		val.BeginInit();
		val.Content = Name;
		val.EndInit();
		// The item has no name; ComboBox indexes follow the order of Add_ComboBoxItem calls,
		// starting at 0.
		Combobox.Items.Add(val);
	}

	internal static void ComboBox_SetSelectedIndex(System.Windows.Controls.Canvas WindowCanvas, string name, int index)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ComboBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.ComboBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ComboBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// An index of -1 clears the selection; a changed index raises SelectionChanged.
			val.SelectedIndex = index;
		}
	}

	internal static int ComboBox_GetSelectedIndex(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		int result = 0;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ComboBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.ComboBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ComboBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The result is -1 when nothing is selected. It is 0 when WPFData.WindowData is null,
			// which cannot be told apart from a selected first item.
			result = val.SelectedIndex;
		}
		return result;
	}

	internal static void ComboBox_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ComboBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.ComboBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ComboBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			val.IsEnabled = enable;
		}
	}

	internal static System.Windows.Controls.Image Init_Image(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Image val = new System.Windows.Controls.Image();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void Image_ChangePicture(System.Windows.Controls.Canvas WindowCanvas, string name, string UriName, string ResourceName, System.ValueType TransparentColor)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Image val = ((WindowCanvas != null) ? ((System.Windows.Controls.Image)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Image)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The picture is decoded again on every call; nothing is cached between calls.
			val.Source = Init_Picture(UriName, ResourceName, TransparentColor);
		}
	}

	internal static System.Windows.Controls.TextBox Init_TextBox(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.TextBox val = new System.Windows.Controls.TextBox();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void TextBox_SetText(System.Windows.Controls.Canvas WindowCanvas, string name, string text)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.TextBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.TextBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.TextBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// TextChanged is raised when the new text differs, whether it came from code or from
			// typing.
			val.Text = text;
		}
	}

	internal static string TextBox_GetText(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		string result = null;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.TextBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.TextBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.TextBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// A found TextBox gives an empty string rather than null when it holds no text, so
			// null here means WPFData.WindowData was null.
			result = val.Text;
		}
		return result;
	}

	internal static void TextBox_SetEnabled(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.TextBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.TextBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.TextBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			val.IsEnabled = enable;
		}
	}

	internal static System.Windows.Controls.Expander Init_Expander(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Expander val = new System.Windows.Controls.Expander();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static void Expander_SetExpand(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool open)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Expander val = ((WindowCanvas != null) ? ((System.Windows.Controls.Expander)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Expander)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Expanded or Collapsed is raised when the state actually changes.
			val.IsExpanded = open;
		}
	}

	internal static System.Windows.Controls.ListView Init_ListView(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.ListView val = new System.Windows.Controls.ListView();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	internal static int ListView_GetSelectedIndex(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		int result = 0;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ListView val = ((WindowCanvas != null) ? ((System.Windows.Controls.ListView)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ListView)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The result is -1 when nothing is selected; with several items selected, it is the
			// first one selected.
			result = val.SelectedIndex;
		}
		return result;
	}

	internal static System.Windows.Controls.GridView Init_GridView(System.Windows.Media.SolidColorBrush Color, [MarshalAs(UnmanagedType.U1)] bool Move)
	{
		System.Windows.Controls.GridView val = new System.Windows.Controls.GridView();
		// Move decides whether the user may drag column headers to reorder them.
		val.AllowsColumnReorder = Move;
		// The header style is built and all its setters are added here, before the GridView is
		// used, because WPF seals a Style once it is applied and adding setters after that throws.
		val.ColumnHeaderContainerStyle = new System.Windows.Style(typeof(System.Windows.Controls.GridViewColumnHeader));
		if (Color != null)
		{
			// A null brush keeps the theme's header background.
			val.ColumnHeaderContainerStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.BackgroundProperty, Color));
		}
		// Left alignment puts each header's text at its left edge instead of centring it.
		val.ColumnHeaderContainerStyle.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.HorizontalContentAlignmentProperty, System.Windows.HorizontalAlignment.Left));
		return val;
	}

	internal static System.Windows.Controls.GridViewColumn Init_GridViewColumn(System.Windows.Controls.Canvas WindowCanvas, string Name, string BindingName, string HeaderName, double Width)
	{
		System.Windows.Controls.GridViewColumn val = new System.Windows.Controls.GridViewColumn();
		// GridViewColumn has no Name property, so the name only exists for FindName. No BeginInit
		// is called, so the column is ready as returned.
		WindowCanvas.RegisterName(Name, val);
		// Each row shows the item's property named BindingName as text; an item without that
		// property shows an empty cell.
		val.DisplayMemberBinding = new System.Windows.Data.Binding(BindingName);
		val.Header = HeaderName;
		// Width is in device-independent units; double.NaN makes the column size itself to its
		// content.
		val.Width = Width;
		return val;
	}

	internal static System.Windows.Controls.WebBrowser Init_WebBrowser(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.WebBrowser val = new System.Windows.Controls.WebBrowser();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

    /// <summary>
    /// TextBlock
    /// </summary>
    internal static TextBlock Init_TextBlock(Canvas WindowCanvas, string Name)
    {
        TextBlock tb = new TextBlock();
        tb.Name = Name;
        WindowCanvas.RegisterName(tb.Name, tb);
        tb.BeginInit();
        return tb;
    }

    /// <summary>
    /// 调整指定文本内容
    /// </summary>
    internal static void TextBlock_SetText(Canvas WindowCanvas, string name, string text)
    {
        if (WPFData.WindowData != null)
        {
            TextBlock tx;
            if (WindowCanvas == null)
                tx = WPFData.WindowData.WindowCanvas.FindName(name) as TextBlock;
            else tx = WindowCanvas.FindName(name) as TextBlock;
            // The as cast gives null for a missing name or a control of another type, and setting
            // Text then throws.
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
            // Canvas.Left and Canvas.Top only place the element when its parent is a Canvas. X =
            // 10 and Y = 20 put its top-left corner 10 units right of and 20 units below the
            // parent canvas's corner.
            Canvas.SetLeft(tx, X);
            Canvas.SetTop(tx, Y);
        }
    }

    /// <summary>
    /// 弹出菜单分隔线
    /// </summary>
    internal static void PopupMenuBorderIn(ContextMenu MI)
    {
        Separator sr = new Separator();
        Style st = new Style(typeof(Separator));
        // The separator is capped at 12 units high and appended after the existing items, so it
        // splits what was added before it from what is added next.
        st.Setters.Add(new Setter(Separator.MaxHeightProperty, 12.0));
        sr.Style = st;
        MI.Items.Add(sr);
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
            // A null brush draws no outline or no fill; the outline uses Shape's default thickness
            // of 1 unless StrokeThickness was set.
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
            // The position is relative to the parent canvas, as in TextBlock_SetPosition.
            Canvas.SetLeft(rt, X);
            Canvas.SetTop(rt, Y);
        }
    }

	internal static ListBox Init_ListBox(Canvas WindowCanvas, string Name)
	{
		ListBox listBox = new ListBox();
		listBox.Name = Name;
		WindowCanvas.RegisterName(listBox.Name, listBox);
		listBox.BeginInit();
		return listBox;
	}

	internal static void Add_ListBoxItem(ListBox Listbox, string Name)
	{
		ListBoxItem listBoxItem = new ListBoxItem();
		listBoxItem.BeginInit();
		listBoxItem.Content = Name;
		listBoxItem.EndInit();
		// The string is wrapped in a ListBoxItem, so the list's items are these containers and not
		// the strings.
		Listbox.Items.Add(listBoxItem);
	}

	internal static void Insert_ListBoxItem(ListBox Listbox, string Name, uint newindex)
	{
		ListBoxItem listBoxItem = new ListBoxItem();
		listBoxItem.BeginInit();
		listBoxItem.Content = Name;
		listBoxItem.EndInit();
		// A newindex of 0 puts the item first and Items.Count appends it. A larger value throws,
		// and a value above int.MaxValue turns negative in the default unchecked cast and throws
		// as well.
		Listbox.Items.Insert((int)newindex, listBoxItem);
	}

	internal static Line Init_Line(Canvas WindowCanvas, string Name)
	{
		Line line = new Line();
		line.Name = Name;
		WindowCanvas.RegisterName(line.Name, line);
		line.BeginInit();
		return line;
	}

	internal static int ListBox_GetSelectedIndex(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		int result = 0;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ListBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.ListBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ListBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The result is -1 when nothing is selected, and 0 also comes back when
			// WPFData.WindowData is null.
			result = val.SelectedIndex;
		}
		return result;
	}

	internal static object ListBox_GetSelectedItem(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		object result = null;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ListBox val = ((WindowCanvas != null) ? ((System.Windows.Controls.ListBox)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ListBox)WPFData.WindowData.WindowCanvas.FindName(name)));
			// For items added by Add_ListBoxItem or Insert_ListBoxItem this is the ListBoxItem
			// itself, so the text is in its Content; it is null when nothing is selected.
			result = val.SelectedItem;
		}
		return result;
	}

	internal static object ListView_GetSelectedItem(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		object result = null;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ListView val = ((WindowCanvas != null) ? ((System.Windows.Controls.ListView)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ListView)WPFData.WindowData.WindowCanvas.FindName(name)));
			// The result is the object held in Items or ItemsSource, for example the row object
			// whose properties the GridView columns bind to.
			result = val.SelectedItem;
		}
		return result;
	}

	internal static void ListView_SetSelectedItem(System.Windows.Controls.Canvas WindowCanvas, string name, object item)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ListView val = ((WindowCanvas != null) ? ((System.Windows.Controls.ListView)WindowCanvas.FindName(name)) : ((System.Windows.Controls.ListView)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Setting null clears the selection; only an object that is one of the list's items
			// can become selected.
			val.SelectedItem = item;
		}
	}

	internal static System.Windows.Controls.Primitives.ToggleButton Init_ToggleButton(System.Windows.Controls.Canvas WindowCanvas, string Name)
	{
		System.Windows.Controls.Primitives.ToggleButton val = new System.Windows.Controls.Primitives.ToggleButton();
		val.Name = Name;
		WindowCanvas.RegisterName(val.Name, val);
		val.BeginInit();
		return val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ToggleButton_GetChecked(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		bool result = false;
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Primitives.ToggleButton val = ((WindowCanvas != null) ? ((System.Windows.Controls.Primitives.ToggleButton)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Primitives.ToggleButton)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Comparing with true turns a null (indeterminate) state into false, where the
			// RadioButton and CheckBox reads throw.
			result = val.IsChecked == true;
		}
		return result;
	}

	internal static void ToggleButton_SetChecked(System.Windows.Controls.Canvas WindowCanvas, string name, [MarshalAs(UnmanagedType.U1)] bool check)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.Primitives.ToggleButton val = ((WindowCanvas != null) ? ((System.Windows.Controls.Primitives.ToggleButton)WindowCanvas.FindName(name)) : ((System.Windows.Controls.Primitives.ToggleButton)WPFData.WindowData.WindowCanvas.FindName(name)));
			// Assigning a bool never sets the indeterminate state; a changed value raises Checked
			// or Unchecked.
			val.IsChecked = check;
		}
	}
}

// The native handle types that the Win32 imports above point to.
internal struct HWND__ { public int unused; }
internal struct HMENU__ { public int unused; }
internal struct HINSTANCE__ { public int unused; }
internal struct HACCEL__ { public int unused; }
internal struct tagPOINT { public int x; public int y; }
/// <summary>
/// Structs are laid out sequentially by default, so this field order follows the Win32 MSG layout
/// that the imports read through the pointer.
/// </summary>
internal unsafe struct tagMSG { public HWND__* hwnd; public uint message; public uint wParam; public int lParam; public uint time; public tagPOINT pt; }
/// <summary>
/// cbSize must hold the size of this struct before RegisterClassExW is called, and lpfnWndProc must
/// point to a window procedure that stays callable while any window of the class exists.
/// </summary>
internal unsafe struct tagWNDCLASSEXW { public uint cbSize; public uint style; public void* lpfnWndProc; public int cbClsExtra; public int cbWndExtra; public HINSTANCE__* hInstance; public void* hIcon; public void* hCursor; public void* hbrBackground; public char* lpszMenuName; public char* lpszClassName; public void* hIconSm; }
/// <summary>
/// nLength must hold the size of this struct; passing null instead of a pointer to one gives the
/// mutex default security.
/// </summary>
internal unsafe struct _SECURITY_ATTRIBUTES { public uint nLength; public void* lpSecurityDescriptor; public int bInheritHandle; }
