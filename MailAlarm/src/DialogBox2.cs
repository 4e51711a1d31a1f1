/*
 * Builds a small dialog entirely in code, with a logo picture, a message and either one OK button
 * or a Yes/No pair, and shows it modally with the window's Close command removed. The message text
 * is assigned only once the window has loaded. That change resizes the TextBlock, whose handler
 * sizes the canvas and places the window relative to Module1.MainWindowLeft and MainWindowTop, and
 * the canvas resize in turn re-centres the buttons and the logo. A button writes 1 or 2 into the
 * shared Module1.DialogBox2Return before closing, and a close is cancelled while that value is 0.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;

class DialogBox2 : Window, System.IDisposable
{
    /// <summary>
    /// Win32 system-menu values: SC_CLOSE identifies the window's Close command and MF_GRAYED the
    /// greyed state, and InitEvent passes both to this window's system menu.
    /// </summary>
    private const uint SC_CLOSE = 0xF060;
    private const uint MF_GRAYED = 0x1;

    public Canvas WindowCanvas;
    public FontFamily UIFontFamily;
    public FontFamily GothicFontFamily;
    public TextBlock msg;
    /// <summary>
    /// Held until the Loaded event rather than applied in the constructor. Assigning it then makes
    /// the TextBlock's size change fire TextSizeChange, so the window is sized and placed only once
    /// it exists.
    /// </summary>
    public string Message;
    /// <summary>
    /// Button mode: exactly "OK" gives a single button and any other value creates Button2. Only
    /// "YesNo" gives both buttons captions, and only "OK" and "YesNo" are repositioned in
    /// SizeChangeEvent.
    /// </summary>
    public string DButton;
    public Button Button1;
    public Button Button2;
    public Image Pic;

    public DialogBox2(string WindowTitle, string WindowMessage, string WindowButton)
    {
        if (WPFData.WindowData is not null)
        {
            // Invoke runs the delegate on the main window's dispatcher thread and waits for it to
            // finish, since that window may belong to a different thread than this dialog; with no
            // main window the call is skipped.
            WPFData.WindowData.Dispatcher.Invoke(DispatcherPriority.Normal, new WPFDelegate(Module1.GetMainWindowPosition));
        }

        // Must run before the fonts are applied below; if the registry key is missing, the
        // default fonts are taken.
        LoadFontFamily();
        Message = WindowMessage;
        DButton = WindowButton;
        BeginInit();
        {
            // ウィンドウキャンバスの設定
            WindowCanvas = new();
            WindowCanvas.BeginInit();
            System.Windows.NameScope.SetNameScope(WindowCanvas, new System.Windows.NameScope());
            // A 10 by 10 placeholder; TextSizeChange replaces it with at least 185 wide by 230
            // high once the text is set.
            WindowCanvas.Width = 10d;
            WindowCanvas.Height = 10d;
            WindowCanvas.Background = SystemColors.MenuBarBrush;
            WindowCanvas.EndInit();
            // このイベントはInitEvent()より前に起こる
            WindowCanvas.SizeChanged += new SizeChangedEventHandler(SizeChangeEvent);

            // ウィンドウのプロパティを設定
            Title = WindowTitle;
            Icon = BitmapFrame.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
            // スタートアップだとメッセージボックスが
            // 画面外に出る
            Left = 1d;
            Top = 1d;
            FontFamily = UIFontFamily;
            FontSize = 12d;
            Content = WindowCanvas;

            // ウィンドウのサイズをコンテンツで決定する
            SizeToContent = SizeToContent.WidthAndHeight;
        }
        EndInit();

        // ピクチャボックスの設定
        Pic = Module1.Init_Image(WindowCanvas, "LogoPic");
        // The logo is 65 wide. The left of 0 set below lasts only until SizeChangeEvent centres it
        // at Width / 2 - 32, for example 60.5 on the minimum 185-wide canvas.
        Pic.Source = Module1.Init_Picture(null, "bitmap1.bmp", null);
        Pic.Width = 65d;

        // ピクチャボックスの表示位置の設定
        Canvas.SetLeft(Pic, 0d);
        Canvas.SetTop(Pic, 11d);
        Pic.EndInit();

        // 画像をウィンドウに追加する
        WindowCanvas.Children.Add(Pic);

        // メッセージラベルの設定
        msg = new();
        msg.Name = "Text";
        WindowCanvas.RegisterName(msg.Name, msg);
        msg.BeginInit();
        // The message alone uses the Gothic family from the registry; the rest of the window
        // inherits the UIFontFamily set above.
        msg.FontFamily = GothicFontFamily;

        Canvas.SetLeft(msg, 12d);
        Canvas.SetTop(msg, 80d);
        msg.EndInit();

        // ラベルのサイズが変更
        msg.SizeChanged += new SizeChangedEventHandler(TextSizeChange);

        // ラベルをウィンドウに追加
        WindowCanvas.Children.Add(msg);
        Button1 = Module1.Init_Button(WindowCanvas, "Button1");
        Button1.Width = 75d;
        Button1.Height = 23d;

        // ボタンの表示位置の設定
        Canvas.SetLeft(Button1, 5d);
        // These are starting positions only: once the canvas size changes, SizeChangeEvent moves
        // the buttons to the bottom centre in the "OK" and "YesNo" modes.
        Canvas.SetTop(Button1, 75d);
        Button1.EndInit();

        // イベント
        Button1.Click += new System.Windows.RoutedEventHandler(ClickButton1);

        // ボタン追加
        WindowCanvas.Children.Add(Button1);

        // OKボタンがなければ
        if (string.Compare(DButton, "OK") != 0)
        {
            Button2 = Module1.Init_Button(WindowCanvas, "Button2");
            Button2.Width = 75d;
            Button2.Height = 23d;

            // ボタンの表示位置の設定
            Canvas.SetLeft(Button2, 80d);
            Canvas.SetTop(Button2, 75d);
            Button2.EndInit();

            // イベント
            Button2.Click += new System.Windows.RoutedEventHandler(ClickButton2);

            // ボタン追加
            WindowCanvas.Children.Add(Button2);
        }

        // ボタンのTextプロパティ決定
        if (string.Compare(DButton, "OK") == 0)
        {
            Button1.Content = "ＯＫ";
        }
        else if (string.Compare(DButton, "YesNo") == 0)
        {
            Button1.Content = "はい";
            Button2.Content = "いいえ";
        }
    }

    public unsafe void InitEvent(object sender, RoutedEventArgs args)
    {
        // ×ボタンを無効化する
        var hWnd = new WindowInteropHelper(this);
        // This runs from Loaded because WindowInteropHelper.Handle holds a window handle only
        // after the window has been created. The Close item is first greyed, then deleted from the
        // system menu.
        Module1.EnableMenuItem(Module1.GetSystemMenu((HWND__*)hWnd.Handle, 0), SC_CLOSE, MF_GRAYED);
        Module1.DeleteMenu(Module1.GetSystemMenu((HWND__*)hWnd.Handle, 0), SC_CLOSE, 0);

        // メッセージ
        msg.Text = Message;
    }

    /// <summary>
    /// Keeps the 75-wide buttons 35 above the canvas bottom and centred. On the minimum 185 by 230
    /// canvas, OK puts Button1 at (55, 195). YesNo puts Button1 at left 16 and Button2 at left 96,
    /// leaving a 5-unit gap between them.
    /// </summary>
    public void SizeChangeEvent(object sender, SizeChangedEventArgs args)
    {
        if (string.Compare(DButton, "OK") == 0)
        {
            Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5d - 37.5d);
            Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
        }
        else if (string.Compare(DButton, "YesNo") == 0)
        {
            Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5d - (75d + 1.5d));
            Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
            Canvas.SetLeft(Button2, WindowCanvas.Width * 0.5d + 3.5d);
            Canvas.SetTop(Button2, WindowCanvas.Height - 35d);
        }

        // ダイアログが大きくなると、アイコンの位置が移動する
        // ほんとはメッセージダイアログの仕様だが
        Canvas.SetLeft(Pic, WindowCanvas.Width * 0.5d - 32d);
    }

    /// <summary>
    /// Sizes the canvas from the rendered text. Above 102.06 high the height is the text height
    /// plus 127.94, otherwise 230; above 158.1 wide the width is the text width plus 26.9,
    /// otherwise 185, so both grow smoothly from the minimum. A 150-high, 200-wide text gives 226.9
    /// by 277.94. Left and Top are then offset by half the canvas size, not the window size: with
    /// MainWindowLeft 500 and a 185-wide canvas, Left is 407.5.
    /// </summary>
    public void TextSizeChange(object sender, SizeChangedEventArgs args)
    {
        // ウインドウ大きさの再調整
        if (msg.ActualHeight > 102.06d)
        {
            WindowCanvas.Height = msg.ActualHeight + 230d - 102.06d;
        }
        else
        {
            // 最小値
            WindowCanvas.Height = 230d;
        }
        if (msg.ActualWidth > 158.1d)
        {
            WindowCanvas.Width = msg.ActualWidth + 185d - 158.1d;
        }
        else
        {
            // 最小値
            WindowCanvas.Width = 185d;
        }

        // ウィンドウの表示位置の再調整
        // この場合親はないので、メインウィンドウ表示位置を参照する
        // メインウィンドウは非表示だと座標が(-32000, -32000)
        Left = Module1.MainWindowLeft - WindowCanvas.Width * 0.5d;
        Top = Module1.MainWindowTop - WindowCanvas.Height * 0.5d;
    }

    public void CloseCancelEvent(object sender, CancelEventArgs args)
    {
        // The buttons set a non-zero result before calling Close, so a 0 here means the close came
        // from somewhere else. The value is a shared static that this class never resets, so it
        // must be 0 before the dialog is shown for this guard to hold.
        if (Module1.DialogBox2Return == 0)
        {
            // 閉じないようにする
            args.Cancel = true;
        }
    }

    public void ClickButton1(object s, RoutedEventArgs t)
    {
        // 1 for the first button (ＯＫ or はい) and 2 for the second (いいえ). The choice stays in the
        // shared Module1.DialogBox2Return, where it can be read after ShowDialog returns.
        Module1.DialogBox2Return = 1;
        Close();
    }

    public void ClickButton2(object s, RoutedEventArgs t)
    {
        Module1.DialogBox2Return = 2;
        Close();
    }

    /// <summary>
    /// Maps two values under HKEY_CURRENT_USER to font families. UseUIFont 2 and 3 pick the
    /// alternatives, and every other value, including a missing one read as 1, gives MS UI Gothic.
    /// </summary>
    public void LoadFontFamily()
    {
        RegistryKey RK;
        RK = Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Data", false);
        if (RK is not null)
        {
            int iBuf;
            // GetValue returns an object, so a value stored as anything other than a DWORD makes
            // this unboxing cast throw InvalidCastException.
            iBuf = (int)RK.GetValue("UseUIFont", 1);
            switch (iBuf)
            {
                default:
                    {
                        UIFontFamily = new FontFamily("MS UI Gothic");
                        break;
                    }

                case 2:
                    {
                        UIFontFamily = new FontFamily("MeiryoKe_UIGothic");
                        break;
                    }

                case 3:
                    {
                        UIFontFamily = new FontFamily("Meiryo UI");
                        break;
                    }
            }

            // UseGothicFont 2 to 4 pick the alternatives; any other value falls back to MS Gothic.
            iBuf = (int)RK.GetValue("UseGothicFont", 1);
            switch (iBuf)
            {
                default:
                    {
                        GothicFontFamily = new FontFamily("MS Gothic");
                        break;
                    }

                case 2:
                    {
                        GothicFontFamily = new FontFamily("ＭＳ ゴシック");
                        break;
                    }

                case 3:
                    {
                        GothicFontFamily = new FontFamily("MeiryoKe_Gothic");
                        break;
                    }

                case 4:
                    {
                        GothicFontFamily = new FontFamily("メイリオ");
                        break;
                    }
            }

            RK.Close();
        }
        else
        {
            UIFontFamily = new FontFamily("MS UI Gothic");
            GothicFontFamily = new FontFamily("MS Gothic");
        }
    }

    // 外から呼び出す
    public void DialogShow()
    {
        // ロードイベント定義
        this.Loaded += this.InitEvent;

        // 閉じる際のイベント
        Closing += new System.ComponentModel.CancelEventHandler(this.CloseCancelEvent);
        // The Loaded and Closing handlers are attached on each call, so a second call would attach
        // them twice. ShowDialog blocks until a button closes the window.
        ShowDialog();
    }

    /// <summary>
    /// Only the canvas reference is dropped; the window is neither closed nor otherwise released
    /// here.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        WindowCanvas = null;
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
