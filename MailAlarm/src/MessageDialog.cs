/*
 * Builds a message box in code with an optional picture and system sound, a message and one of
 * four button sets, centred on its owner or, when there is none, on the screen. Without an owner
 * it is shown modelessly and returns at once; with one it is modal. As in DialogBox2, the text is
 * assigned on Loaded, the TextBlock's size sets the canvas size and window position, and the
 * canvas size places the buttons and picture. Clicks leave 1, 2 or 0 in the shared
 * Module1.MessageDialogReturn and close the window. Only in the OK and YesNo modes is the Close
 * command removed and a close with result 0 refused.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Interop;
using System.Media;
using System;

class MessageDialog : Window, IDisposable
{
    private const uint SC_CLOSE = 0xF060;
    private const uint MF_GRAYED = 0x1;

    public Canvas WindowCanvas;
    public TextBlock msg;
    public string Message;
    /// <summary>
    /// Button mode is "OK", "OKCancel", "YesNo" or "YesNoCancel". Any other value still creates
    /// Button1 and Button2 but gives them no captions and no bottom placement.
    /// </summary>
    public string DButton;
    public Button Button1;
    public Button Button2;
    public Button Button3;
    public Image Pic;

    /// <summary>
    /// WPFData.WindowData is read for the font in every case and for the icon when owner is null,
    /// so it must be set before any MessageDialog is built.
    /// </summary>
    public MessageDialog(Window owner, string WindowTitle, string WindowMessage, string icon, string WindowButton)
    {
        Message = WindowMessage;
        DButton = WindowButton;

        BeginInit();
        {
            // ウィンドウキャンバスの設定
            WindowCanvas = new();
            WindowCanvas.BeginInit();
            NameScope.SetNameScope(WindowCanvas, new NameScope());
            WindowCanvas.Width = 10d;
            WindowCanvas.Height = 10d;
            WindowCanvas.Background = SystemColors.MenuBarBrush;
            WindowCanvas.EndInit();

            // このイベントはInitEvent()より前に起こる
            WindowCanvas.SizeChanged += new SizeChangedEventHandler(SizeChangeEvent);

            // ウィンドウのプロパティを設定
            Title = WindowTitle;
            if (owner is null)
            {
                // メインウィンドウを待つ場合、
                Icon = WPFData.WindowData.Icon;
                // GetSystemMetrics(0) and (1) return the primary screen's width and height. The
                // canvas is still 10 by 10 here, so a 1920 by 1080 screen gives 955 by 535;
                // TextSizeChange recomputes this with the real size.
                Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5d;
                Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5d;
                Owner = null;
            }
            else
            {
                // 親のアイコンを適用
                Icon = owner.Icon;

                // 起動座標を調整する
                if (owner.WindowState == WindowState.Minimized)
                {
                    // 最小化してる場合(通常位置から計算)
                    Left = owner.RestoreBounds.Left + owner.RestoreBounds.Width * 0.5d - WindowCanvas.Width * 0.5d;
                    // RestoreBounds is the rectangle the owner returns to when it is restored, so
                    // the dialog centres on that place instead of on the minimized window.
                    Top = owner.RestoreBounds.Top + owner.RestoreBounds.Height * 0.5d - WindowCanvas.Height * 0.5d;
                }
                else if (owner.WindowState == WindowState.Maximized)
                {
                    // 最大化してる場合(システム情報から計算)
                    Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5d;
                    Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5d;
                }
                else
                {
                    // 通常状態
                    Left = owner.Left + owner.ActualWidth * 0.5d - WindowCanvas.Width * 0.5d;
                    Top = owner.Top + owner.ActualHeight * 0.5d - WindowCanvas.Height * 0.5d;
                }
                Owner = owner;
            }
            FontFamily = WPFData.WindowData.UIFontFamily;
            FontSize = WPFData.WindowData.FontSize;
            Content = WindowCanvas;

            // ウィンドウのサイズをコンテンツで決定する
            SizeToContent = SizeToContent.WidthAndHeight;
        }
        EndInit();

        // ピクチャボックスの設定
        Pic = Module1.Init_Image(WindowCanvas, "LogoPic");
        // The exact string "Logo" uses the bundled bitmap with the Beep sound; each system icon
        // name below pairs its icon with the matching system sound.
        if (string.Compare(icon, "Logo") == 0)
        {
            Pic.Source = Module1.Init_Picture(null, "bitmap1.bmp", null);
            SystemSounds.Beep.Play();
        }
        else
        {
            // An icon name matching none of the branches leaves the handle at zero, shows no
            // picture and plays no sound.
            nint hIcon = 0;

            if (string.Compare(icon, "Error") == 0)
            {
                hIcon = System.Drawing.SystemIcons.Error.Handle;
                SystemSounds.Hand.Play();
            }
            else if (string.Compare(icon, "Information") == 0)
            {
                hIcon = System.Drawing.SystemIcons.Information.Handle;
                SystemSounds.Asterisk.Play();
            }
            else if (string.Compare(icon, "Question") == 0)
            {
                hIcon = System.Drawing.SystemIcons.Question.Handle;
                SystemSounds.Question.Play();
            }
            else if (string.Compare(icon, "Warning") == 0)
            {
                hIcon = System.Drawing.SystemIcons.Warning.Handle;
                SystemSounds.Exclamation.Play();
            }
            // Int32Rect.Empty asks CreateBitmapSourceFromHIcon for the whole icon rather than a
            // cropped region.
            var sizeBuf = System.Windows.Int32Rect.Empty;// X=0, Y=0, Width=0, Height=0
            if (hIcon != 0)
            {
                Pic.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(hIcon, sizeBuf, BitmapSizeOptions.FromEmptyOptions());
            }
        }
        // The picture is 45 wide at (20, 20); SizeChangeEvent later moves its top to a sixth of
        // the canvas height.
        Pic.Width = 45d;

        // ピクチャボックスの表示位置の設定
        Canvas.SetLeft(Pic, 20d);
        Canvas.SetTop(Pic, 20d);
        Pic.EndInit();

        // 画像をウィンドウに追加する
        WindowCanvas.Children.Add(Pic);



        // メッセージラベルの設定
        msg = new();
        msg.Name = "Text";
        WindowCanvas.RegisterName(msg.Name, msg);
        msg.BeginInit();
        Canvas.SetLeft(msg, 80d);
        Canvas.SetTop(msg, 20d);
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
        Canvas.SetTop(Button1, 75d);
        Button1.EndInit();

        // イベント
        Button1.Click += new RoutedEventHandler(ClickButton1);

        // ボタン追加
        WindowCanvas.Children.Add(Button1);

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
            Button2.Click += new RoutedEventHandler(ClickButton2);

            // ボタン追加
            WindowCanvas.Children.Add(Button2);
            if (string.Compare(DButton, "YesNoCancel") == 0)
            {
                Button3 = Module1.Init_Button(WindowCanvas, "Button3");
                Button3.Width = 75d;
                Button3.Height = 23d;

                // ボタンの表示位置の設定
                Canvas.SetLeft(Button3, 155d);
                Canvas.SetTop(Button3, 75d);
                Button3.EndInit();

                // イベント
                Button3.Click += new RoutedEventHandler(ClickButton3);

                // ボタン追加
                WindowCanvas.Children.Add(Button3);
            }
        }

        // ボタンのTextプロパティ決定
        if (string.Compare(DButton, "OK") == 0)
        {
            Button1.Content = "ＯＫ";
        }
        else if (string.Compare(DButton, "OKCancel") == 0)
        {
            Button1.Content = "ＯＫ";
            Button2.Content = "キャンセル";
        }
        else if (string.Compare(DButton, "YesNo") == 0)
        {
            Button1.Content = "はい";
            Button2.Content = "いいえ";
        }
        else if (string.Compare(DButton, "YesNoCancel") == 0)
        {
            Button1.Content = "はい";
            Button2.Content = "いいえ";
            Button3.Content = "キャンセル";
        }
    }

    /// <summary>
    /// The Close command is removed only in the OK and YesNo modes, which have no cancel choice. In
    /// OKCancel and YesNoCancel the title-bar close stays, and closing that way leaves
    /// MessageDialogReturn untouched by this class.
    /// </summary>
    public unsafe void InitEvent(object sender, RoutedEventArgs args)
    {
        // for modalless
        if (string.Compare(DButton, "OK") == 0 || string.Compare(DButton, "YesNo") == 0)
        {
            // ×ボタンを無効化する
            var hWnd = new WindowInteropHelper(this);
            Module1.EnableMenuItem(Module1.GetSystemMenu((HWND__*)hWnd.Handle, 0), SC_CLOSE, MF_GRAYED);
            Module1.DeleteMenu(Module1.GetSystemMenu((HWND__*)hWnd.Handle, 0), SC_CLOSE, 0);
        }

        // Need It
        // こいつがないと「はい」選択からプログラムコードがすっ飛ぶ
        // 何らかの理由でアクティブ化されない
        Topmost = true;
        // Switching Topmost off right after turning it on brings the window above others once
        // without leaving it on top.
        Topmost = false;

        // メッセージ
        msg.Text = Message;
    }

    /// <summary>
    /// Uses the same bottom-centre rule as DialogBox2 for OK and the two-button modes. For
    /// YesNoCancel the three 75-wide buttons sit 5 apart with Button2 centred; on the minimum 253
    /// by 110 canvas their lefts are 9, 89 and 169 and their top is 75. The picture's top becomes
    /// Height / 6, about 18.3 at that size, so it moves down as the text grows.
    /// </summary>
    public void SizeChangeEvent(object sender, SizeChangedEventArgs args)
    {
        if (string.Compare(DButton, "OK") == 0)
        {
            Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5d - 37.5d);
            Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
        }
        else if (string.Compare(DButton, "OKCancel") == 0 || string.Compare(DButton, "YesNo") == 0)
        {
            Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5d - (75d + 1.5d));
            Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
            Canvas.SetLeft(Button2, WindowCanvas.Width * 0.5d + 3.5d);
            Canvas.SetTop(Button2, WindowCanvas.Height - 35d);
        }
        else if (string.Compare(DButton, "YesNoCancel") == 0)
        {
            Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5d - (75d * 1.5d + 5d));
            Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
            Canvas.SetLeft(Button2, WindowCanvas.Width * 0.5d - 37.5d);
            Canvas.SetTop(Button2, WindowCanvas.Height - 35d);
            Canvas.SetLeft(Button3, WindowCanvas.Width * 0.5d + 42.5d);
            Canvas.SetTop(Button3, WindowCanvas.Height - 35d);
        }

        // ダイアログが大きくなると、アイコンの位置が移動する
        // 縦幅が、アイコンの縦幅より大きい時に動くと思考
        // ほんとはメッセージダイアログの仕様だが
        Canvas.SetTop(Pic, WindowCanvas.Height / 6d);
    }

    /// <summary>
    /// Height is the text height plus 66.26 above 43.74, otherwise 110. Width is the text width
    /// plus 91.8 above 161.2, otherwise 253. A 300-wide, 60-high text gives a 391.8 by 126.26
    /// canvas.
    /// </summary>
    public void TextSizeChange(object sender, SizeChangedEventArgs args)
    {
        // ウインドウ大きさの再調整
        if (msg.ActualHeight > 43.74d)
        {
            WindowCanvas.Height = msg.ActualHeight + 110d - 43.74d;
        }
        else
        {
            // 最小値
            WindowCanvas.Height = 110d;
        }
        if (msg.ActualWidth > 161.2d)
        {
            WindowCanvas.Width = msg.ActualWidth + 253d - 161.2d;
        }
        else
        {
            // 最小値
            WindowCanvas.Width = 253d;
        }

        // ウィンドウの表示位置の再調整
        if (Owner is null)
        {
            // The position is recomputed with the same owner-state rule as the constructor, now
            // using the final canvas size; Owner is the value the constructor set.
            Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5d;
            Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5d;
        }
        else
        {
            // 起動座標を調整する
            if (Owner.WindowState == WindowState.Minimized)
            {
                // 最小化してる場合(通常位置から計算)
                Left = Owner.RestoreBounds.Left + Owner.RestoreBounds.Width * 0.5d - WindowCanvas.Width * 0.5d;
                Top = Owner.RestoreBounds.Top + Owner.RestoreBounds.Height * 0.5d - WindowCanvas.Height * 0.5d;
            }
            else if (Owner.WindowState == WindowState.Maximized)
            {
                // 最大化してる場合(システム情報から計算)
                Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5d;
                Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5d;
            }
            else
            {
                // 通常状態
                Left = Owner.Left + Owner.ActualWidth * 0.5d - WindowCanvas.Width * 0.5d;
                Top = Owner.Top + Owner.ActualHeight * 0.5d - WindowCanvas.Height * 0.5d;
            }
        }
    }

    /// <summary>
    /// Only the OK and YesNo modes are guarded; OKCancel and YesNoCancel windows always close.
    /// </summary>
    public void CloseCancelEvent(object sender, CancelEventArgs args)
    {
        // for modalless
        if (string.Compare(DButton, "OK") == 0 || string.Compare(DButton, "YesNo") == 0)
        {
            // In these two modes every button sets a non-zero result, so a 0 result means no
            // button was pressed and the close is refused.
            if (Module1.MessageDialogReturn == 0)
            {
                // 閉じないようにする
                args.Cancel = true;
            }
        }
    }

    public void ClickButton1(object s, RoutedEventArgs t)
    {
        Module1.MessageDialogReturn = 1;
        Close();
    }

    /// <summary>
    /// In the Yes/No modes Button2 means いいえ and reports 2. In OKCancel it is キャンセル and reports 0
    /// like Button3, so 0 means cancel in both cancel modes.
    /// </summary>
    public void ClickButton2(object s, RoutedEventArgs t)
    {
        if (string.Compare(DButton, "OKCancel") != 0)
        {
            Module1.MessageDialogReturn = 2;
        }
        else
        {
            Module1.MessageDialogReturn = 0;
        }
        Close();
    }

    public void ClickButton3(object s, RoutedEventArgs t)
    {
        Module1.MessageDialogReturn = 0;
        Close();
    }

    // 外から呼び出す
    public void DialogShow()
    {
        // ロードイベント定義
        this.Loaded += this.InitEvent;
        Closing += new System.ComponentModel.CancelEventHandler(this.CloseCancelEvent);

        // モードレスかモーダルか
        if (Owner is null)
        {
            // Show returns at once, so Module1.MessageDialogReturn is set only later, when a
            // button is clicked.
            Show();
        }
        else
        {
            // ShowDialog blocks until the window closes, after which the result can be read.
            ShowDialog();
        }
    }

    /// <summary>
    /// Only the canvas reference is dropped; the window is not closed here.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        WindowCanvas = null;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
