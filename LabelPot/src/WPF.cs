/*
 * Shows a window pinned to the screen's top-left corner that draws coloured text labels on a
 * canvas and manages them through a right-click menu, plus the two modal dialogs that menu uses.
 * Label records live in the static array WPFData.LabelData, and each label's Rectangle keeps its
 * record in Tag. Every change is written out through Module1.LabelSave with the shared
 * BinaryFormatter. A right-click on a label first records it in ClickLabel, ClickText and
 * ClickPoint, and the menu handlers act on those fields. MessageDialog reports the pressed button
 * through Module1.MessageDialogReturn, while DialogBox1 writes text and colour straight into the
 * LABELDATA it is given.
 */
using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Microsoft.Win32;

using Drawing = System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Interop;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization.Formatters.Binary;
//---------------
//メインウインドウ
//---------------
[SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "No Problem")]
internal partial class WPF : Window, IDisposable
{
    //メインウインドウ初期化
    public WPF(string WindowTitle, double ClientWidth, double ClientHeight)
    {
        //グラデーションブラシ(1)
        Gradient1 = new LinearGradientBrush();

        // Each brush runs vertically between two close shades. Their order matches LABELDATA.Color
        // 1 to 4, as indexed in LabelDraw.
        Gradient1.StartPoint = new Point(0.5, 0);
        Gradient1.EndPoint = new Point(0.5, 1);
        Gradient1.GradientStops.Add(new GradientStop(Color.FromRgb(255,255,130), 0.0));
        Gradient1.GradientStops.Add(new GradientStop(Color.FromRgb(255,255,180), 1.0));

        //グラデーションブラシ(2)
        Gradient2 = new LinearGradientBrush();

        Gradient2.StartPoint = new Point(0.5, 0);
        Gradient2.EndPoint = new Point(0.5, 1);
        Gradient2.GradientStops.Add(new GradientStop(Color.FromRgb(255,198,205), 0.0));
        Gradient2.GradientStops.Add(new GradientStop(Color.FromRgb(255,218,225), 1.0));

        //グラデーションブラシ(3)
        Gradient3 = new LinearGradientBrush();

        Gradient3.StartPoint = new Point(0.5, 0);
        Gradient3.EndPoint = new Point(0.5, 1);
        Gradient3.GradientStops.Add(new GradientStop(Color.FromRgb(130,255,255), 0.0));
        Gradient3.GradientStops.Add(new GradientStop(Color.FromRgb(163,255,255), 1.0));


        //グラデーションブラシ(4)
        Gradient4 = new LinearGradientBrush();

        Gradient4.StartPoint = new Point(0.5, 0);
        Gradient4.EndPoint = new Point(0.5, 1);
        Gradient4.GradientStops.Add(new GradientStop(Color.FromRgb(150,255,135), 0.0));
        Gradient4.GradientStops.Add(new GradientStop(Color.FromRgb(185,255,135), 1.0));

        //フォント取得
        LoadFontFamily();

        //ウィンドウキャンバス
        WindowCanvas = new Canvas();
        WindowCanvas.BeginInit();
        // Giving the canvas its own name scope lets LabelDraw and the menu handlers look labels up
        // with WindowCanvas.FindName and drop them with UnregisterName.
        NameScope.SetNameScope(WindowCanvas, new NameScope());
        WindowCanvas.Width = ClientWidth;
        WindowCanvas.Height = ClientHeight;
        WindowCanvas.EndInit();

        BeginInit();

        //コンテキストメニュー(1)
        var MainMenu = Module1.Init_ContextMenu(WindowCanvas, "PopupMenu");
        MainMenu.EndInit();
        ContextMenu = MainMenu;


        //メニューアイテム
        //削除
        var MenuItem1 = Module1.Init_MenuItem(WindowCanvas, "P1");
        MenuItem1.IsEnabled = true;
        MenuItem1.Header = "削除";
        MenuItem1.EndInit();
        MenuItem1.Click += PopupClick1;

        MainMenu.Items.Add(MenuItem1);

        //修正
        var MenuItem2 = Module1.Init_MenuItem(WindowCanvas, "P2");
        MenuItem2.IsEnabled = true;
        MenuItem2.Header = "修正";
        MenuItem2.EndInit();
        MenuItem2.Click += PopupClick2;

        MainMenu.Items.Add(MenuItem2);

        //テキストのコピー
        var MenuItem4 = Module1.Init_MenuItem(WindowCanvas, "P4");
        MenuItem4.IsEnabled = true;
        MenuItem4.Header = "テキストのコピー";
        MenuItem4.EndInit();
        MenuItem4.Click += PopupClick4;

        MainMenu.Items.Add(MenuItem4);

        // This runs after the first three items are added and before the add-label item, so the
        // menu order is delete, edit, copy, add.
        Module1.PopupMenuBorderIn(MainMenu);


        //ラベルの追加
        var MenuItem3 = Module1.Init_MenuItem(WindowCanvas, "P3");
        MenuItem3.IsEnabled = true;
        MenuItem3.Header = "ラベルの追加";
        MenuItem3.EndInit();
        MenuItem3.Click += PopupClick3;

        MainMenu.Items.Add(MenuItem3);


        //メインウインドウ
        Title = WindowTitle;
        // If the embedded resource is missing the stream is null, and BitmapFrame.Create throws,
        // so the window cannot be built.
        Icon = BitmapFrame.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));

        Left = 0;
        Top = 0;

        // Relies on LoadFontFamily having filled UIFontFamily earlier in this constructor.
        FontFamily = UIFontFamily;
        FontSize = 12;
        Content = WindowCanvas;

        // The window sizes itself around the canvas, so ClientWidth and ClientHeight set the
        // client area rather than the outer frame.
        SizeToContent = SizeToContent.WidthAndHeight;

        Focusable = true;

        EndInit();
    }


    //ウインドウキャンバス
    public Canvas WindowCanvas;

    public FontFamily UIFontFamily;
    public FontFamily GothicFontFamily;

    public LinearGradientBrush Gradient1;
    public LinearGradientBrush Gradient2;
    public LinearGradientBrush Gradient3;
    public LinearGradientBrush Gradient4;

    /// <summary>
    /// LabelClick sets these and the delete, edit and copy handlers read them, so those handlers
    /// act on the label most recently right-clicked.
    /// </summary>
    public Rectangle ClickLabel;
    public TextBlock ClickText;

    //-------------------
    //後処理
    //-------------------
    private void CleanUpNativeData()
    {
        // Cleanup managed data.
        this.WindowCanvas = null;
    }

    private void CleanUpManagedData()
    {
        // Cleanup native data.
        this.CleanUpNativeData();
    }

    /// <summary>
    /// Both branches end in CleanUpNativeData, which only drops the reference to WindowCanvas.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.CleanUpManagedData();
        }
        else
        {
            this.CleanUpNativeData();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    //-------------------
    //フォント取得
    //-------------------
    public void LoadFontFamily()
    {
        // Font choices are read from the current user's saved settings. If the key is absent, the
        // default fonts are taken.
        var Key1 = Registry.CurrentUser.OpenSubKey(@"Software\Timer and Time Alarm\Data");

        if(Key1 != null)
        {
            //UIフォント
            switch((int)Key1.GetValue("UseUIFont", 1))
            {
                // GetValue returns the default 1 when the value is missing, and the (int) cast
                // needs a stored 32-bit integer or it throws InvalidCastException. Values 2 and 3
                // pick alternative UI fonts; 1 and every other number fall to the default, the
                // same family used when the key is absent.
                case 2:
                    UIFontFamily = new FontFamily("MeiryoKe_UIGothic");
                    break;

                case 3:
                    UIFontFamily = new FontFamily("Meiryo UI");
                    break;

                default:
                    UIFontFamily = new FontFamily("MS UI Gothic");
                    break;
            }

            //日本語太字フォント
            switch((int)Key1.GetValue("UseGothicFont", 1))
            {
                // Same scheme for the bold Japanese font, with values 2 to 4 selecting
                // alternatives.
                case 2:
                    GothicFontFamily = new FontFamily("ＭＳ ゴシック");
                    break;

                case 3:
                    GothicFontFamily = new FontFamily("MeiryoKe_Gothic");
                    break;

                case 4:
                    GothicFontFamily = new FontFamily("メイリオ");
                    break;

                default:
                    GothicFontFamily = new FontFamily("MS Gothic");
                    break;
            }

            // Closed only here because the key is null on the other branch.
            Key1.Close();
        }
        else
        {
            UIFontFamily = new FontFamily("MS UI Gothic");
            GothicFontFamily = new FontFamily("MS Gothic");
        }
    }

    //-------------------
    //メインウインドウ
    //-------------------

    public void MainWindowShow()
    {
        //メインウインドウの表示
        Closed += this.CloseEvent;
        Show();

        //アプリケーションの有効化
        Activated += this.ActivatedEvent;

        //ウインドウの移動
        LocationChanged += this.WindowMoveEvent;
    }


    //メインウインドウの移動
    public void WindowMoveEvent(object sender, EventArgs args)
    {
        // Any move or activation snaps the window back to (0, 0), so it cannot be dragged
        // elsewhere.
        Left = 0;
        Top = 0;
    }

    //メインウインドウの有効化
    public void ActivatedEvent(object sender, EventArgs args)
    {
        WindowMoveEvent(sender, args);
    }

    //メインウインドウを閉じる
    public void CloseEvent(object sender, EventArgs args)
    {
        // Saving on close as well as after each change keeps the file in step with the array at
        // exit.
        Module1.LabelSave(WPFData.LabelData, WPFData.BFormatter);
    }

    //メニューを開いた位置
    public Point ClickPoint;

    //ラベルの右クリック
    public void LabelClick(object sender, MouseButtonEventArgs args)
    {
        // Runs on right-button down over a label rectangle. The TextBlock is found through the
        // label number that LabelDraw used to name it, and ClickPoint is measured in canvas
        // coordinates.
        ClickLabel = sender as Rectangle;
        ClickText = WindowCanvas.FindName("ClickText" + (ClickLabel.Tag as LABELDATA).LabelNumber) as TextBlock;
        ClickPoint = args.GetPosition(WindowCanvas);
    }

    //ラベルの描画
    public void LabelDraw(LABELDATA ld)
    {
        // Names come from LabelNumber, so label numbers must be unique; number 3 gives ClickLabel3
        // and ClickText3.
        var Name1 = "ClickLabel" + ld.LabelNumber;
        var Name2 = "ClickText" + ld.LabelNumber;

        // Elements are created only on a label's first draw. Later calls, as after an edit, reuse
        // them and only update text, colour, position and size.
        if (WindowCanvas.FindName(Name1) == null)
        {
            var Label1 = Module1.Init_Rectangle(WindowCanvas, Name1);
            Label1.Tag = ld;
            Label1.EndInit();
            Label1.MouseRightButtonDown += this.LabelClick;
            WindowCanvas.Children.Add(Label1);

            var Text1 = Module1.Init_TextBlock(WindowCanvas, Name2);
            // The text sits above the rectangle but ignores hit tests, so a right-click on the
            // text reaches the rectangle and fires LabelClick.
            Text1.IsHitTestVisible = false;
            Text1.EndInit();
            WindowCanvas.Children.Add(Text1);
        }

        Module1.TextBlock_SetText(WindowCanvas, Name2, ld.Text);
        // The text is placed 5 units right of and below the rectangle's corner at lp.
        Module1.TextBlock_SetPosition(WindowCanvas, Name2, ld.lp.X + 5, ld.lp.Y + 5);
        // ld.Color must be 1 to 4, because it picks Gradient1 to Gradient4 from a four-element
        // array and any other value throws IndexOutOfRangeException.
        Module1.Rectangle_SetColor(WindowCanvas, Name1, Brushes.Gray, new Brush[] { Gradient1, Gradient2, Gradient3, Gradient4 }[ld.Color - 1]);
        Module1.Rectangle_SetPosition(WindowCanvas, Name1, ld.lp.X, ld.lp.Y);

        //ラベルの大きさはテキストに合わせる
        var Text2 = WindowCanvas.FindName(Name2) as TextBlock;
        var Label2 = WindowCanvas.FindName(Name1) as Rectangle;
        // Measuring with unbounded space gives the text's natural size. The rectangle adds 10 in
        // each direction, for 5 units of padding per side; text 100 by 16 gives a 110 by 26 label.
        Text2.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Label2.Width = Text2.DesiredSize.Width + 10;
        Label2.Height = Text2.DesiredSize.Height + 10;
    }

    //削除
    public void PopupClick1(object sender, RoutedEventArgs args)
    {
        // The shared result is reset so that a value left over from an earlier dialog is not read
        // as Yes. Only Yes sets it to 1.
        Module1.MessageDialogReturn = 0;
        new MessageDialog(this, Title, "このラベルを削除しますか？", "Logo", "YesNo").DialogShow();

        if (Module1.MessageDialogReturn == 1)
        {
            // Keeps every record except the clicked label's Tag object, compared by reference.
            WPFData.LabelData = Array.FindAll(WPFData.LabelData, x => x != ClickLabel.Tag);
            WindowCanvas.Children.Remove(ClickLabel);
            WindowCanvas.Children.Remove(ClickText);
            // Unregistering the names keeps LabelDraw's FindName check from finding removed
            // elements when a label with the same number is drawn later.
            WindowCanvas.UnregisterName(ClickLabel.Name);
            WindowCanvas.UnregisterName(ClickText.Name);
            Module1.LabelSave(WPFData.LabelData, WPFData.BFormatter);
        }
    }

    //修正
    public void PopupClick2(object sender, RoutedEventArgs args)
    {
        // DialogBox1 edits this record in place and writes to it only on OK; the label is redrawn
        // and saved either way.
        var ld = ClickLabel.Tag as LABELDATA;
        new DialogBox1(this, "修正", ld).DialogShow();

        LabelDraw(ld);
        Module1.LabelSave(WPFData.LabelData, WPFData.BFormatter);
    }

    //ラベルの追加
    public void PopupClick3(object sender, RoutedEventArgs args)
    {
        // Color starts at 1 so the first radio is checked. Text stays null unless OK is pressed,
        // and the check below relies on that to detect cancel.
        var ld = new LABELDATA();
        ld.Color = 1;
        // The label is placed at ClickPoint, the canvas position LabelClick last recorded.
        ld.lp = ClickPoint;
        new DialogBox1(this, "ラベルの追加", ld).DialogShow();

        //ＯＫでテキストが入る
        if (ld.Text != null)
        {
            foreach (var ld2 in WPFData.LabelData)
            {
                // The new number is one more than the largest existing number, counting from 0;
                // for existing numbers 0, 3 and 1 it becomes 4.
                ld.LabelNumber = Math.Max(ld.LabelNumber, ld2.LabelNumber + 1);
            }
            // Resizing copies the array one slot longer and the record goes into the new last
            // slot.
            Array.Resize(ref WPFData.LabelData, WPFData.LabelData.Length + 1);
            WPFData.LabelData[WPFData.LabelData.Length - 1] = ld;

            LabelDraw(ld);
            Module1.LabelSave(WPFData.LabelData, WPFData.BFormatter);
        }
    }

    //テキストのコピー
    public void PopupClick4(object sender, RoutedEventArgs args)
    {
        Clipboard.SetText(ClickText.Text);
    }
}







//---------------
//メッセージダイアログ
//---------------
[SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "No Problem")]
internal class MessageDialog : Window, IDisposable
{
    //メッセージダイアログ初期化
    public MessageDialog(Window owner, string WindowTitle, string WindowMessage, string icon, string WindowButton)
    {
        // The message is kept here and assigned to the TextBlock in InitEvent. Its size change
        // then triggers TextSizeChange, which fits the dialog around it.
        this.Message = WindowMessage;
        this.DButton = WindowButton;

        //ウィンドウ
        BeginInit();

        //ウィンドウキャンバス
        WindowCanvas = new Canvas();
        WindowCanvas.BeginInit();
        NameScope.SetNameScope(WindowCanvas, new NameScope());
        // This 10 by 10 size only serves the first centring; TextSizeChange resizes the canvas
        // once the message is set.
        WindowCanvas.Width = 10.0;
        WindowCanvas.Height = 10.0;
        WindowCanvas.Background = SystemColors.MenuBarBrush;
        WindowCanvas.EndInit();
        // Every canvas resize runs SizeChangeEvent, which lays out the buttons and icon again.
        WindowCanvas.SizeChanged += this.SizeChangeEvent;

        //ウィンドウタイトル
        Title = WindowTitle;

        //ウィンドウアイコン
        if(owner is null)
        {
            // Without an owner, the icon comes from WPFData.WindowData.
            Icon = WPFData.WindowData.Icon;

            // Half of GetSystemMetrics(0) and (1) is taken as the centre point; 1920 gives 960,
            // and with the 10-wide canvas Left becomes 955.
            var ScreenW1 = Module1.GetSystemMetrics(0) / 2;
            Left = ScreenW1 - (WindowCanvas.Width * 0.5);

            var ScreenH1 = Module1.GetSystemMetrics(1) / 2;
            Top = ScreenH1 - (WindowCanvas.Height * 0.5);

            Owner = null;
        }
        else
        {
            Icon = owner.Icon;

            if(owner.WindowState == WindowState.Minimized)
            {
                // A minimised owner is centred on through its restored rectangle. Left 100 and
                // width 400 give a centre of 300, and with the 10-wide canvas Left becomes 295.
                var Disp1 = owner.RestoreBounds;

                var OwnerW1 = Disp1.Width * 0.5;
                var OwnerX1 = Disp1.Left + OwnerW1;
                Left = OwnerX1 - (WindowCanvas.Width * 0.5);

                var OwnerH1 = Disp1.Height * 0.5;
                var OwnerY1 = Disp1.Top + OwnerH1;
                Top = OwnerY1 - (WindowCanvas.Height * 0.5);
            }
            else if(owner.WindowState == WindowState.Maximized)
            {
                // A maximised owner is handled like no owner, centring the dialog on the screen.
                var ScreenW1 = Module1.GetSystemMetrics(0) / 2;
                Left = ScreenW1 - (WindowCanvas.Width * 0.5);

                var ScreenH1 = Module1.GetSystemMetrics(1) / 2;
                Top = ScreenH1 - (WindowCanvas.Height * 0.5);
            }
            else
            {
                var OwnerW1 = owner.ActualWidth * 0.5;
                var OwnerX1 = owner.Left + OwnerW1;
                Left = OwnerX1 - (WindowCanvas.Width * 0.5);

                var OwnerH1 = owner.ActualHeight * 0.5;
                var OwnerY1 = owner.Top + OwnerH1;
                Top = OwnerY1 - (WindowCanvas.Height * 0.5);
            }

            Owner = owner;
        }
        
        //ウィンドウ
        FontFamily = WPFData.WindowData.UIFontFamily;
        FontSize = WPFData.WindowData.FontSize;
        Content = WindowCanvas;

        SizeToContent = SizeToContent.WidthAndHeight;

        EndInit();


        //アイコン(1)
        Pic = Module1.Init_Image(WindowCanvas, "LogoPic");
        //アイコン(2)。ラベルポットは特別なアイコン
        if(string.Compare(icon, "Logo") == 0)
        {
            Pic.Source = Module1.Init_Picture(null, "bitmap1.bmp", null);

            System.Media.SystemSounds.Beep.Play();
        }
        //アイコン(3)。その他のアイコン
        else
        {
            var Icon1 = IntPtr.Zero;

            if(string.Compare(icon, "Error") == 0)
            {
                Icon1 = Drawing.SystemIcons.Error.Handle;
                System.Media.SystemSounds.Hand.Play();
            }
            else if(string.Compare(icon, "Information") == 0)
            {
                Icon1 = Drawing.SystemIcons.Information.Handle;
                System.Media.SystemSounds.Asterisk.Play();
            }
            else if(string.Compare(icon, "Question") == 0)
            {
                Icon1 = Drawing.SystemIcons.Question.Handle;
                System.Media.SystemSounds.Question.Play();
            }
            else if(string.Compare(icon, "Warning") == 0)
            {
                Icon1 = Drawing.SystemIcons.Warning.Handle;
                System.Media.SystemSounds.Exclamation.Play();
            }

            // Converts the system icon handle into a WPF image source at the icon's own size.
            Pic.Source = Imaging.CreateBitmapSourceFromHIcon(Icon1, Int32Rect.Empty, 
                                                            BitmapSizeOptions.FromEmptyOptions());
        }

        Pic.Width = 45;
        Canvas.SetLeft(Pic, 20);
        Canvas.SetTop(Pic, 20);
        Pic.EndInit();
        WindowCanvas.Children.Add(Pic);


        //メッセージテキスト
        msg = new TextBlock();
        msg.Name = "Text";
        WindowCanvas.RegisterName(msg.Name, msg);
        msg.BeginInit();
        Canvas.SetLeft(msg, 80.0);
        Canvas.SetTop(msg, 20.0);
        msg.EndInit();
        msg.SizeChanged += this.TextSizeChange;
        WindowCanvas.Children.Add(msg);

        //ボタン(1)
        Button1 = Module1.Init_Button(WindowCanvas, "Button1");
        Button1.Width = 75.0;
        Button1.Height = 23.0;
        Canvas.SetLeft(Button1, 5.0);
        Canvas.SetTop(Button1, 75.0);
        Button1.EndInit();
        Button1.Click += this.ClickButton1;
        WindowCanvas.Children.Add(Button1);

        //ボタン(2)
        if(string.Compare(DButton, "OK") != 0)
        {
            // Every button set except OK gets a second button, and only YesNoCancel gets a third.
            // SizeChangeEvent moves them later, so these coordinates only apply until then.
            Button2 = Module1.Init_Button(WindowCanvas, "Button2");
            Button2.Width = 75.0;
            Button2.Height = 23.0;
            Canvas.SetLeft(Button2, 80.0);
            Canvas.SetTop(Button2, 75.0);
            Button2.EndInit();
            Button2.Click += this.ClickButton2;
            WindowCanvas.Children.Add(Button2);

            //ボタン(3)
            if(string.Compare(DButton, "YesNoCancel") == 0)
            {
                Button3 = Module1.Init_Button(WindowCanvas, "Button3");
                Button3.Width = 75.0;
                Button3.Height = 23.0;
                Canvas.SetLeft(Button3, 155.0);
                Canvas.SetTop(Button3, 75.0);
                Button3.EndInit();
                Button3.Click += this.ClickButton3;
                WindowCanvas.Children.Add(Button3);
            }
        }

        //ボタンの内容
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


    //ウインドウキャンバス
    public Canvas WindowCanvas;

    public TextBlock msg;

    public string Message;
    public string DButton;

    public Button Button1;
    public Button Button2;
    public Button Button3;

    public Image Pic;


    //-------------------
    //後処理
    //-------------------
    private void CleanUpNativeData()
    {
        // Cleanup managed data.
        this.WindowCanvas = null;
    }

    private void CleanUpManagedData()
    {
        // Cleanup native data.
        this.CleanUpNativeData();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.CleanUpManagedData();
        }
        else
        {
            this.CleanUpNativeData();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }





    //-------------------
    //ダイアログボックスの表示
    //-------------------
    public unsafe void InitEvent(object sender, RoutedEventArgs args)
    {
        // Button sets without a cancel choice have the system-menu entry 0x0F060 first disabled
        // and then deleted, which removes the close command. Together with CloseCancelEvent, this
        // leaves the buttons as the only way to close these dialogs.
        if (string.Compare(DButton, "OK") == 0 || string.Compare(DButton, "YesNo") == 0)
        {
            //閉じるボタンの無効化
            var Wih1 = new WindowInteropHelper(this);

            var SysMenu1 = Module1.GetSystemMenu((HWND__*)Wih1.Handle, 0);

            Module1.EnableMenuItem(SysMenu1, 0x0F060, 1);
            Module1.DeleteMenu(Module1.GetSystemMenu((HWND__*)Wih1.Handle, 0), 0x0F060, 0);
        }

        //このアプリを最前面に
        Topmost = true;
        Topmost = false;

        //テキスト
        msg.Text = Message;
    }

    //ウインドウのサイズ変更
    public void SizeChangeEvent(object sender, SizeChangedEventArgs args)
    {
        //ボタンの再設定
        if(string.Compare(DButton, "OK") == 0)
        {
            // A single 75-wide button is centred; a 253-wide canvas gives Left 126.5 - 37.5 = 89.
            // In every set the buttons sit 35 units above the bottom.
            Canvas.SetLeft(Button1, (WindowCanvas.Width * 0.5) - (75.0 * 0.5));
            Canvas.SetTop(Button1,  WindowCanvas.Height - 35);
        }
        else if(string.Compare(DButton, "OKCancel") == 0 || string.Compare(DButton, "YesNo") == 0)
        {
            // Two buttons sit around the centre with a 5-unit gap: the first spans centre - 76.5
            // to centre - 1.5, and the second starts at centre + 3.5.
            Canvas.SetLeft(Button1, (WindowCanvas.Width * 0.5) - 76.5);
            Canvas.SetTop(Button1,  WindowCanvas.Height - 35);
            Canvas.SetLeft(Button2, (WindowCanvas.Width * 0.5) + 3.5);
            Canvas.SetTop(Button2,  WindowCanvas.Height - 35);
        }
        else if(string.Compare(DButton, "YesNoCancel") == 0)
        {
            // With three buttons and 5-unit gaps, the middle one is centred at centre - 37.5 and
            // the others sit 80 units to either side.
            Canvas.SetLeft(Button1, (WindowCanvas.Width * 0.5) - 117.5);
            Canvas.SetTop(Button1,  WindowCanvas.Height - 35);
            Canvas.SetLeft(Button2, (WindowCanvas.Width * 0.5) - 37.5);
            Canvas.SetTop(Button2,  WindowCanvas.Height - 35);
            Canvas.SetLeft(Button3, (WindowCanvas.Width * 0.5) + 42.5);
            Canvas.SetTop(Button3,  WindowCanvas.Height - 35);
        }

        //画像の高さの再設定
        Canvas.SetTop(Pic, WindowCanvas.Height / 6.0);
    }


    public void TextSizeChange(object sender, SizeChangedEventArgs args)
    {
        //ダイアログボックスの大きさの調整
        if (msg.ActualHeight > 43.74)
        {
            // The canvas grows by however far the text exceeds 43.74 in height, with 110 as the
            // minimum; text 60 high gives 60 + 110 - 43.74 = 126.26.
            WindowCanvas.Height = msg.ActualHeight + 110 - 43.74;
        }
        else
        {
            WindowCanvas.Height = 110;
        }

        if (msg.ActualWidth > 161.2)
        {
            // Width follows the same rule with 161.2 and a minimum of 253; text 200 wide gives
            // 291.8.
            WindowCanvas.Width = msg.ActualWidth + 253 - 161.2;
        }
        else
        {
            WindowCanvas.Width = 253;
        }


        //ダイアログボックスの位置の再設定
        if(Owner is null)
        {
            // After resizing, the dialog is centred again using the same owner rules as the
            // constructor, because it grew from its old top-left corner.
            var ScreenW1 = Module1.GetSystemMetrics(0) / 2;
            Left = ScreenW1 - (WindowCanvas.Width * 0.5);

            var ScreenH1 = Module1.GetSystemMetrics(1) / 2;
            Top = ScreenH1 - (WindowCanvas.Height * 0.5);
        }
        else
        {
            if(Owner.WindowState == WindowState.Minimized)
            {
                var Disp1 = Owner.RestoreBounds;

                var OwnerW1 = Disp1.Width * 0.5;
                var OwnerX1 = Disp1.Left + OwnerW1;
                Left = OwnerX1 - (WindowCanvas.Width * 0.5);

                var OwnerH1 = Disp1.Height * 0.5;
                var OwnerY1 = Disp1.Top + OwnerH1;
                Top = OwnerY1 - (WindowCanvas.Height * 0.5);
            }
            else if(Owner.WindowState == WindowState.Maximized)
            {
                var ScreenW1 = Module1.GetSystemMetrics(0) / 2;
                Left = ScreenW1 - (WindowCanvas.Width * 0.5);

                var ScreenH1 = Module1.GetSystemMetrics(1) / 2;
                Top = ScreenH1 - (WindowCanvas.Height * 0.5);
            }
            else
            {
                var OwnerW1 = Owner.ActualWidth * 0.5;
                var OwnerX1 = Owner.Left + OwnerW1;
                Left = OwnerX1 - (WindowCanvas.Width * 0.5);

                var OwnerH1 = Owner.ActualHeight * 0.5;
                var OwnerY1 = Owner.Top + OwnerH1;
                Top = OwnerY1 - (WindowCanvas.Height * 0.5);
            }
        }
    }

    //ウインドウを閉じる
    public void CloseCancelEvent(object sender, System.ComponentModel.CancelEventArgs args)
    {
        //キャンセルボタンが無い場合は閉じない
        if (string.Compare(DButton, "OK") == 0 || string.Compare(DButton, "YesNo") == 0)
        {
            // For OK and YesNo, closing is refused until a button has set a non-zero result: OK
            // and Yes set 1, and No sets 2.
            if (Module1.MessageDialogReturn == 0)
            {
                args.Cancel = true;
            }
        }
    }


    //はい
    public void ClickButton1(object sender, RoutedEventArgs args)
    {
        // 1 means OK or Yes in every button set.
        Module1.MessageDialogReturn = 1;
        Close();
    }

    //キャンセル・OK
    public void ClickButton2(object sender, RoutedEventArgs args)
    {
        // In OKCancel the second button is Cancel and returns 0; in YesNo and YesNoCancel it is No
        // and returns 2.
        Module1.MessageDialogReturn = (string.Compare(DButton, "OKCancel") == 0) ? 0 : 2;

        Close();
    }

    //キャンセル
    public void ClickButton3(object sender, RoutedEventArgs args)
    {
        Module1.MessageDialogReturn = 0;

        Close();
    }



    //-------------------
    //ダイアログボックスの表示
    //-------------------
    public void DialogShow()
    {
        // Loaded and Closing are attached here, so InitEvent and CloseCancelEvent take effect only
        // when the dialog is shown through this method.
        Loaded += this.InitEvent;

        Closing += this.CloseCancelEvent;

        if(Owner is null)
        {
            // Without an owner the dialog is modeless and this method returns before any button is
            // pressed. MessageDialogReturn is therefore ready right after DialogShow only when an
            // owner makes the dialog modal.
            Show();
        }
        else
        {
            ShowDialog();
        }
    }
}







//---------------
//配置ダイアログボックス
//---------------
[SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "No Problem")]
internal class DialogBox1 : Window, IDisposable
{
    //配置ダイアログボックス初期化
    public DialogBox1(Window owner, string WindowTitle, LABELDATA ld)
    {
        // The record is held by reference, so what ClickButton2 writes into it is what the caller
        // sees after DialogShow returns.
        Data = ld;

        BeginInit();

        //ウィンドウキャンバス
        WindowCanvas = new Canvas();
        WindowCanvas.BeginInit();
        NameScope.SetNameScope(WindowCanvas, new NameScope());
        WindowCanvas.Width = 250.0;
        WindowCanvas.Height = 145.0;
        WindowCanvas.Background = SystemColors.MenuBarBrush;
        WindowCanvas.EndInit();

        //テキスト
        var TextBox1 = Module1.Init_TextBox(WindowCanvas, "TextBox1");
        TextBox1.Width = 230.0;
        TextBox1.Height = 60.0;
        TextBox1.AcceptsReturn = true;
        TextBox1.Text = ld.Text;
        Canvas.SetLeft(TextBox1, 10.0);
        Canvas.SetTop(TextBox1, 10.0);
        TextBox1.EndInit();
        WindowCanvas.Children.Add(TextBox1);

        //色(1)～(4)はGradient1～4
        string[] ColorName = { "黄", "ピンク", "水色", "緑" };
        for (int i = 1; i <= 4; i++)
        {
            var Radio1 = Module1.Init_RadioButton(WindowCanvas, "Radio" + i);
            Radio1.Content = ColorName[i - 1];
            // The radio matching ld.Color starts checked. All four share one parent canvas and
            // therefore one group, so at most one stays checked.
            Radio1.IsChecked = (ld.Color == i);
            // Radios sit 60 units apart from x = 10: at 10, 70, 130 and 190.
            Canvas.SetLeft(Radio1, 10.0 + ((i - 1) * 60.0));
            Canvas.SetTop(Radio1, 80.0);
            Radio1.EndInit();
            WindowCanvas.Children.Add(Radio1);
        }

        //ボタン(1)(2)
        string[] ButtonName = { "ＯＫ", "キャンセル" };
        for (int i = 1; i <= 2; i++)
        {
            var Button1 = Module1.Init_Button(WindowCanvas, "Button" + i);
            Button1.Content = ButtonName[i - 1];
            Button1.Width = 75.0;
            Button1.Height = 23.0;
            // Buttons land at x = 85 and 165. Both use ClickButton2, which tells them apart by
            // comparing the sender with Button1.
            Canvas.SetLeft(Button1, 5.0 + (i * 80.0));
            Canvas.SetTop(Button1, 110.0);
            Button1.EndInit();
            Button1.Click += this.ClickButton2;
            WindowCanvas.Children.Add(Button1);
        }

        //ウィンドウ
        Title = WindowTitle;
        // owner is used without a null check, so this dialog must be given an owner.
        Icon = owner.Icon;
        Owner = owner;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        ResizeMode = ResizeMode.NoResize;
        FontFamily = WPFData.WindowData.UIFontFamily;
        FontSize = WPFData.WindowData.FontSize;
        Content = WindowCanvas;
        SizeToContent = SizeToContent.WidthAndHeight;

        EndInit();
    }

    //ウインドウキャンバス
    public Canvas WindowCanvas;

    //入力するラベルデータ
    public LABELDATA Data;


    //-------------------
    //後処理
    //-------------------
    private void CleanUpNativeData()
    {
        // Cleanup managed data.
        this.WindowCanvas = null;
    }

    private void CleanUpManagedData()
    {
        // Cleanup native data.
        this.CleanUpNativeData();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.CleanUpManagedData();
        }
        else
        {
            this.CleanUpNativeData();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }





    //-------------------
    //ダイアログボックスの表示
    //-------------------
    public void DialogShow()
    {
        ShowDialog();
    }


    //キャンセル・OK
    public void ClickButton2(object sender, RoutedEventArgs args)
    {
        //ＯＫならテキストと色をラベルデータへ
        if (sender == WindowCanvas.FindName("Button1"))
        {
            // Only OK copies the text and colour back. Cancel leaves Data unchanged, so a new
            // record keeps its null Text.
            Data.Text = Module1.TextBox_GetText(WindowCanvas, "TextBox1");
            for (int i = 1; i <= 4; i++)
            {
                // The last checked radio wins; if none is checked, Color keeps its earlier value.
                if (Module1.RadioButton_GetChecked(WindowCanvas, "Radio" + i)) Data.Color = i;
            }
        }
        Close();
    }
}






//-----------------
//Data
//-----------------
//ラベルデータ
[Serializable]
[SuppressMessageAttribute("Microsoft.Maintainability", "CA1815: OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "No Meaning")]
internal class LABELDATA
{
    /// <summary>
    /// BinaryFormatter serialises the whole record, so the set and names of these fields form the
    /// saved file format. FileVer is written with every record.
    /// </summary>
    public int FileVer = 0;

    public int LabelNumber;
    public int Color;
    public Point lp;
    public string Text;
}






//-----------------
//Data
//-----------------
//ウインドウデータ
internal class WPFData
{
    /// <summary>
    /// Shared state for the whole program. WindowData gives the dialogs their font, font size and,
    /// for ownerless message dialogs, their icon. LabelData and BFormatter are handed to
    /// Module1.LabelSave after every change.
    /// </summary>
    public static WPF WindowData;

    //ラベルデータ
    public static LABELDATA[] LabelData = new LABELDATA[1];

    //乱数
    public static Random randint;

    //バイナリファイルの管理
    public static BinaryFormatter BFormatter = new BinaryFormatter();
}
