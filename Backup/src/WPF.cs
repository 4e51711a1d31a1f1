/*
 * Builds the main window in code and drives a copy from the folder in Textbox1 to the folder in
 * Textbox2. The controls sit on one canvas and are reached by name through Module1 helpers, so the
 * names given here must match those used elsewhere, for example in Threadclass.EndThread. The
 * steps unlock in order: Button1 picks the first folder and enables Button2, and Button2 picks the
 * second and enables Button3. Button3 disables the inputs and starts the copy thread, plus an
 * animation thread that runs until the copy thread ends. The copy always goes from Textbox1 to
 * Textbox2; the backup or restore mode only changes texts, Check1 and the clean-up in CopyEnd.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;

//参照:UIAutomationTypes
//参照:WindowsBase
//参照:PresentationCore
//参照:PresentationFramework
//参照:System
//参照:System.Core
//参照:System.Xaml
//参照:System.Drawing
//参照:System.Windows.Forms

internal class WPF : Window, IDisposable
{
    public Canvas WindowCanvas;
    public FontFamily UIFontFamily;
    public FontFamily GothicFontFamily;
    public Image IconPic1;
    public Image IconPic2;
    public Image FolderPic1;
    public Image FolderPic2;
    public Image LupePic;
    public ProgressBar Progress1;
    public ProgressBar Progress2;
    public Label LabelText4;
    public Label LabelText4_2;
    public Label LabelText5;
    public Thread FileCopyThread;
    public Thread CopyAnimationThread;
    private int AnimationCount;

    /// <summary>
    /// メインウインドウ: Radio1/Radio2 でバックアップか復元を選び、Button1/Button2 でフォルダを選んで、
    /// Button3 でコピーを始める。Button4 で中止。
    /// </summary>
    public WPF(string WindowTitle, double ClientWidth, double ClientHeight)
    {
        // レジストリに設定がない時のフォント
        this.UIFontFamily = new FontFamily("MS UI Gothic");
        this.GothicFontFamily = new FontFamily("MS Gothic");
        // Runs before any control is built, so the fonts read from the registry are in place when
        // FontFamily is set below.
        this.LoadFontFamily();
        this.BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = ClientWidth;
        this.WindowCanvas.Height = ClientHeight;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();
        this.Title = WindowTitle;
        this.Icon = Module1.Init_Picture(null, "icon1.ico", null);
        this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        this.ResizeMode = ResizeMode.CanMinimize;
        this.FontFamily = this.UIFontFamily;
        this.FontSize = 12;
        this.Content = this.WindowCanvas;
        this.SizeToContent = SizeToContent.WidthAndHeight;
        this.EndInit();

        // モード
        RadioButton Radio1 = Module1.Init_RadioButton(this.WindowCanvas, "Radio1");
        Radio1.Content = "バックアップ";
        Radio1.IsChecked = true;
        Radio1.Checked += new RoutedEventHandler(this.Radio1TRUE);
        this.Put(this.WindowCanvas, Radio1, 10, 12, 0);
        RadioButton Radio2 = Module1.Init_RadioButton(this.WindowCanvas, "Radio2");
        Radio2.Content = "復元";
        Radio2.Checked += new RoutedEventHandler(this.Radio2TRUE);
        this.Put(this.WindowCanvas, Radio2, 120, 12, 0);

        // フォルダの選択
        for (int i = 1; i <= 2; i++)
        {
            Image FolderPic = Module1.Init_Image(this.WindowCanvas, "FolderPic" + i);
            FolderPic.Source = Module1.Init_Picture(null, "folder2.bmp", Color.FromRgb(1, 1, 1));
            FolderPic.Height = 32;
            // Rows are 45 apart. For i = 2, the text box and button are at y 90 and the 32-high
            // picture at 85.
            this.Put(this.WindowCanvas, FolderPic, 10, i * 45 - 5, 32);
            TextBox Textbox = Module1.Init_TextBox(this.WindowCanvas, "Textbox" + i);
            Textbox.IsReadOnly = true;
            Textbox.Height = 23;
            this.Put(this.WindowCanvas, Textbox, 50, i * 45, 280);
            Button Button = Module1.Init_Button(this.WindowCanvas, "Button" + i);
            Button.Content = "参照...";
            // Only Button1 starts enabled; ClickButton1 enables Button2 after a folder is chosen.
            Button.IsEnabled = (i == 1);
            Button.Height = 23;
            Button.Click += (i == 1) ? new RoutedEventHandler(this.ClickButton1) : new RoutedEventHandler(this.ClickButton2);
            this.Put(this.WindowCanvas, Button, 340, i * 45, 70);
        }
        // The loop's pictures are only local variables, so they are fetched back by name into the
        // fields used elsewhere.
        this.FolderPic1 = (Image)this.WindowCanvas.FindName("FolderPic1");
        this.FolderPic2 = (Image)this.WindowCanvas.FindName("FolderPic2");

        // コピー中のアニメーション
        this.IconPic1 = Module1.Init_Image(this.WindowCanvas, "IconPic1");
        this.IconPic1.Source = Module1.Init_Picture(null, "icon1.ico", null);
        this.LupePic = Module1.Init_Image(this.WindowCanvas, "LupePic");
        this.LupePic.Source = Module1.Init_Picture(null, "lupe.bmp", Color.FromRgb(1, 1, 1));
        this.IconPic2 = Module1.Init_Image(this.WindowCanvas, "IconPic2");
        this.IconPic2.Source = Module1.Init_Picture(null, "icon1.ico", null);
        Image[] Pics = { this.IconPic1, this.LupePic, this.IconPic2 };
        for (int i = 0; i < 3; i++)
        {
            Pics[i].Height = 16;
            Pics[i].Visibility = Visibility.Hidden;
            // The three 16-high images sit 25 apart at x 50, 75 and 100 and stay hidden until
            // CopyAnimation runs.
            this.Put(this.WindowCanvas, Pics[i], 50 + i * 25, 135, 16);
        }

        // 開始・中止
        Button Button3 = Module1.Init_Button(this.WindowCanvas, "Button3");
        Button3.Content = "開始";
        Button3.IsEnabled = false;
        Button3.Height = 23;
        Button3.Click += new RoutedEventHandler(this.ClickButton3);
        this.Put(this.WindowCanvas, Button3, 260, 132, 70);
        Button Button4 = Module1.Init_Button(this.WindowCanvas, "Button4");
        Button4.Content = "中止";
        Button4.IsEnabled = false;
        Button4.Height = 23;
        Button4.Click += new RoutedEventHandler(this.ClickButton4);
        this.Put(this.WindowCanvas, Button4, 340, 132, 70);

        // 進行状況
        this.LabelText4_2 = Module1.Init_Label(this.WindowCanvas, "LabelText4_2");
        this.LabelText4_2.Content = "コピー中のファイル";
        this.Put(this.WindowCanvas, this.LabelText4_2, 10, 160, 0);
        this.Progress1 = new ProgressBar();
        // This BeginInit is closed by the EndInit in Put.
        this.Progress1.BeginInit();
        this.Progress1.Height = 15;
        this.Put(this.WindowCanvas, this.Progress1, 10, 185, 400);
        this.LabelText4 = Module1.Init_Label(this.WindowCanvas, "LabelText4");
        this.Put(this.WindowCanvas, this.LabelText4, 10, 198, 400);
        this.Progress2 = new ProgressBar();
        this.Progress2.BeginInit();
        this.Progress2.Height = 15;
        this.Put(this.WindowCanvas, this.Progress2, 10, 222, 400);
        this.LabelText5 = Module1.Init_Label(this.WindowCanvas, "LabelText5");
        this.Put(this.WindowCanvas, this.LabelText5, 10, 235, 400);

        // オプション（最後に置いて、開いた時に他の上に重ねる）
        Expander Expand1 = Module1.Init_Expander(this.WindowCanvas, "Expand1");
        Expand1.Header = "オプション";
        Expand1.Background = Brushes.Transparent;
        Expand1.BorderBrush = SystemColors.ActiveCaptionBrush;
        Expand1.BorderThickness = new Thickness(0);
        Expand1.MouseEnter += new MouseEventHandler(this.MouseEnter);
        Expand1.MouseLeave += new MouseEventHandler(this.MouseLeave);
        Expand1.Collapsed += new RoutedEventHandler(this.ExpandClose);
        Canvas ExpandCanvas1 = Module1.Init_Canvas(this.WindowCanvas, "ExpandCanvas1");
        ExpandCanvas1.Height = 30;
        Expand1.Content = ExpandCanvas1;
        CheckBox Check1 = Module1.Init_CheckBox(this.WindowCanvas, "Check1");
        Check1.Content = "余分なファイルを削除";
        this.Put(ExpandCanvas1, Check1, 5, 8, 0);
        this.Put(this.WindowCanvas, Expand1, 260, 5, 150);
    }

    /// <summary>
    /// Init_* で作った部品の位置と幅（0 はそのまま）を決めて、Parent に追加する。
    /// </summary>
    private void Put(Canvas Parent, FrameworkElement Item, double X, double Y, double W)
    {
        // Put always calls EndInit, so every element passed in must still be initializing, as
        // Progress1 and Progress2 are after their BeginInit.
        if (W > 0)
        {
            Item.Width = W;
        }
        Canvas.SetLeft(Item, X);
        Canvas.SetTop(Item, Y);
        Item.EndInit();
        Parent.Children.Add(Item);
    }

    /// <summary>
    /// 開始: Textbox1 のフォルダのファイルとサブフォルダを Textbox2 のフォルダへ FileCopyThread でコピーする。
    /// </summary>
    public unsafe void ClickButton3(object sender, RoutedEventArgs e)
    {
        Module1.RadioButton_SetEnabled(this.WindowCanvas, "Radio1", false);
        Module1.RadioButton_SetEnabled(this.WindowCanvas, "Radio2", false);
        Module1.CheckBox_SetEnabled(this.WindowCanvas, "Check1", false);
        Module1.Button_SetEnabled(this.WindowCanvas, "Button1", false);
        Module1.Button_SetEnabled(this.WindowCanvas, "Button2", false);
        Module1.Button_SetEnabled(this.WindowCanvas, "Button3", false);
        Module1.Button_SetEnabled(this.WindowCanvas, "Button4", true);
        // StringToHGlobalAuto copies each path into unmanaged memory, as UTF-16 on Windows.
        // Threadclass reads the paths through these pointers when the copy thread starts.
        char* BPath = (char*)(Marshal.StringToHGlobalAuto(Module1.TextBox_GetText(this.WindowCanvas, "Textbox1"))).ToPointer();
        char* SPath = (char*)(Marshal.StringToHGlobalAuto(Module1.TextBox_GetText(this.WindowCanvas, "Textbox2"))).ToPointer();
        Threadclass classThread = new Threadclass(BPath, SPath);
        this.FileCopyThread = new Thread(new ThreadStart(classThread.FileCopy));
        this.FileCopyThread.IsBackground = true;
        this.CopyAnimationThread = new Thread(new ThreadStart(this.CopyAnimation));
        this.CopyAnimationThread.IsBackground = true;
        // CopyAnimation reads FileCopyThread, which is assigned above before either thread starts.
        this.FileCopyThread.Start();
        this.CopyAnimationThread.Start();
    }

    /// <summary>
    /// 中止: コピーのスレッドを止める。後始末（EndThread）はそのスレッドの finally が行う。
    /// </summary>
    public void ClickButton4(object sender, RoutedEventArgs e)
    {
        // Abort raises ThreadAbortException in the copy thread. Its catch skips that exception,
        // its finally restores the UI, and CopyAnimation stops once the thread is no longer alive.
        this.FileCopyThread.Abort();
    }

    /// <summary>
    /// コピー中は IconPic1、LupePic、IconPic2 を順に表示する。
    /// </summary>
    public void CopyAnimation()
    {
        // Runs on its own thread and touches the images only through Invoke. The count goes 0, 1,
        // 2, 3 and so on, and AnimationShow uses it modulo 3.
        for (this.AnimationCount = 0; this.FileCopyThread.IsAlive; this.AnimationCount++)
        {
            this.Dispatcher.Invoke(new WPFDelegate(this.AnimationShow));
            Thread.Sleep(300);
        }
        // -1 % 3 is -1 in C#, which matches no index, so every image is hidden at the end.
        this.AnimationCount = -1;
        this.Dispatcher.Invoke(new WPFDelegate(this.AnimationShow));
    }

    /// <summary>
    /// AnimationCount の順の絵だけを表示する（-1 ならどれも隠す）。
    /// </summary>
    public void AnimationShow()
    {
        Image[] Pics = { this.IconPic1, this.LupePic, this.IconPic2 };
        for (int j = 0; j < 3; j++)
        {
            // For example, count 4 gives 4 % 3 = 1, so only LupePic shows.
            Pics[j].Visibility = (j == this.AnimationCount % 3) ? Visibility.Visible : Visibility.Hidden;
        }
    }

    public void Radio1TRUE(object sender, RoutedEventArgs e)
    {
        // Check1 matters only for backup, which is the only case in which CopyEnd reads it.
        Module1.CheckBox_SetEnabled(this.WindowCanvas, "Check1", true);
    }

    public void Radio2TRUE(object sender, RoutedEventArgs e)
    {
        Module1.CheckBox_SetEnabled(this.WindowCanvas, "Check1", false);
    }

    /// <summary>
    /// コピー終了の知らせ。バックアップで Check1 がオンなら、元のフォルダにないバックアップ先のファイル
    /// （元のフォルダで削除されたファイル）を DialogBox1 で削除する。
    /// </summary>
    public void CopyEnd()
    {
        // Runs on the UI thread through Invoke from the copy thread, which waits here until both
        // dialogs have closed. The owner is this window, so the message dialog is modal.
        bool Backup = Module1.RadioButton_GetChecked(this.WindowCanvas, "Radio1");
        new MessageDialog(this, this.Title, Backup ? "バックアップが終了しました。" : "復元が終了しました。", "Information", "OK").DialogShow();
        if (Backup && Module1.CheckBox_GetChecked(this.WindowCanvas, "Check1"))
        {
            // The list is replaced before FindFiles fills it and before DialogBox1 binds to it in
            // its Loaded handler.
            WPFData.ListCollection1 = new System.Collections.ObjectModel.ObservableCollection<ListClass1>();
            // Textbox1 is the source and Textbox2 the backup, so only files found in the backup
            // and not in the source are listed.
            new Threadclass2().FindFiles(Module1.TextBox_GetText(this.WindowCanvas, "Textbox1"), Module1.TextBox_GetText(this.WindowCanvas, "Textbox2"), WPFData.ListCollection1);
            // DeleteFileDialog is set before DialogShow because FileDelete closes the dialog
            // through this field.
            WPFData.DeleteFileDialog = new DialogBox1();
            WPFData.DeleteFileDialog.DialogShow();
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DisposeManaged();
        }
        else
        {
            this.ClearCanvas();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void ClearCanvas()
    {
        this.WindowCanvas = null;
    }

    private void DisposeManaged()
    {
        this.ClearCanvas();
    }

    public void LoadFontFamily()
    {
        // With no key, the defaults set in the constructor stay. Both values are read as integers,
        // with 1 when a value is missing. UseUIFont 2 or 3 picks another UI family and any other
        // value picks the default. UseGothicFont 2, 3 or 4 picks another family and any other
        // value picks the default.
        RegistryKey DataKey = Registry.CurrentUser.OpenSubKey(@"Software\Timer and Time Alarm\Data", false);
        if (DataKey != null)
        {
            int FontNumber = (int)DataKey.GetValue("UseUIFont", 1);
            if (FontNumber != 2)
            {
                if (FontNumber != 3)
                {
                    this.UIFontFamily = new FontFamily("MS UI Gothic");
                }
                else
                {
                    this.UIFontFamily = new FontFamily("Meiryo UI");
                }
            }
            else
            {
                this.UIFontFamily = new FontFamily("MeiryoKe_UIGothic");
            }
            FontNumber = (int)DataKey.GetValue("UseGothicFont", 1);
            if (FontNumber != 2)
            {
                if (FontNumber == 3)
                {
                    this.GothicFontFamily = new FontFamily("MeiryoKe_Gothic");
                }
                else if (FontNumber != 4)
                {
                    this.GothicFontFamily = new FontFamily("MS Gothic");
                }
                else
                {
                    this.GothicFontFamily = new FontFamily("メイリオ");
                }
            }
            else
            {
                this.GothicFontFamily = new FontFamily("ＭＳ ゴシック");
            }
            DataKey.Close();
        }
    }

    /// <summary>
    /// Only Expand1 is given these handlers, so sender is always an Expander. MouseLeave keeps the
    /// highlight while the Expander is expanded.
    /// </summary>
    public void MouseEnter(object sender, MouseEventArgs e)
    {
        (sender as Expander).Background = SystemColors.MenuBarBrush;
    }

    public void MouseLeave(object sender, MouseEventArgs e)
    {
        Expander expander = sender as Expander;
        if (expander.IsExpanded != true)
        {
            expander.Background = Brushes.Transparent;
        }
    }

    public void ExpandClose(object sender, RoutedEventArgs args)
    {
        Expander expander = sender as Expander;
        // Collapsing resets the border to 0 and the width to 150, the values set when the Expander
        // was placed.
        expander.BorderThickness = new Thickness(0d);
        expander.Width = 150d;
    }

    public unsafe void ClickButton1(object sender, RoutedEventArgs e)
    {
        System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
        fbd.RootFolder = Environment.SpecialFolder.MyComputer;
        if (Module1.RadioButton_GetChecked(this.WindowCanvas, "Radio1"))
        {
            fbd.Description = "バックアップするフォルダ";
        }
        else
        {
            fbd.Description = "バックアップを保存したフォルダ";
        }
        fbd.ShowNewFolderButton = false;
        if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            Module1.TextBox_SetText(this.WindowCanvas, "Textbox1", fbd.SelectedPath);
            Module1.Image_ChangePicture(this.WindowCanvas, "FolderPic1", null, "folder1.bmp", Color.FromRgb(1, 1, 1));
            Module1.Button_SetEnabled(this.WindowCanvas, "Button2", true);
            // Scans back to the last backslash, so folder keeps the last path part with its
            // backslash. C:\Users\Docs gives \Docs, and a drive root C:\ gives \.
            for (int i = fbd.SelectedPath.Length - 1; i >= 0; i--)
            {
                if (fbd.SelectedPath[i] == '\\')
                {
                    // Each selection allocates a new HGlobal string; the previous one is freed
                    // first (freeing the initial null pointer does nothing).
                    Marshal.FreeHGlobal((IntPtr)Module1.folder);
                    Module1.folder = (char*)(Marshal.StringToHGlobalAuto(fbd.SelectedPath.Substring(i, fbd.SelectedPath.Length - i))).ToPointer();
                    break;
                }
            }
        }
    }

    public unsafe void ClickButton2(object sender, RoutedEventArgs e)
    {
        System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
        fbd.RootFolder = Environment.SpecialFolder.MyComputer;
        if (Module1.RadioButton_GetChecked(this.WindowCanvas, "Radio1"))
        {
            fbd.Description = "ファイルを保存する場所";
        }
        else
        {
            fbd.Description = "復元する場所";
        }
        fbd.ShowNewFolderButton = true;
        if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            Module1.TextBox_SetText(this.WindowCanvas, "Textbox2", fbd.SelectedPath);
            Module1.Image_ChangePicture(this.WindowCanvas, "FolderPic2", null, "folder1.bmp", Color.FromRgb(1, 1, 1));
            Module1.Button_SetEnabled(this.WindowCanvas, "Button3", true);
            // Applies the same last-part rule as ClickButton1 to the destination and stores the
            // result in Sfolder.
            for (int i = fbd.SelectedPath.Length - 1; i >= 0; i--)
            {
                if (fbd.SelectedPath[i] == '\\')
                {
                    Marshal.FreeHGlobal((IntPtr)Module1.Sfolder);
                    Module1.Sfolder = (char*)(Marshal.StringToHGlobalAuto(fbd.SelectedPath.Substring(i, fbd.SelectedPath.Length - i))).ToPointer();
                    char* SfolderPos = Module1.Sfolder;
                    short FolderChar = *((short*)Module1.folder);
                    short SfolderChar = *((short*)SfolderPos);
                    // The loop compares folder and Sfolder one UTF-16 unit at a time. It returns,
                    // leaving Textbox2 as picked, only when both are equal up to their
                    // terminators, and any difference breaks out. Both start with a backslash, so
                    // this test always passes.
                    if (FolderChar >= SfolderChar)
                    {
                        // Distance is the byte distance between the two buffers, so adding it to a
                        // position in Sfolder gives the matching position in folder.
                        int Distance = (int)((long)Module1.folder - (long)Module1.Sfolder);
                        while (FolderChar <= SfolderChar)
                        {
                            if (FolderChar == 0)
                            {
                                return;
                            }
                            SfolderPos++;
                            FolderChar = *((short*)(Distance + (long)SfolderPos));
                            SfolderChar = *((short*)SfolderPos);
                            if (FolderChar < SfolderChar)
                            {
                                break;
                            }
                        }
                    }
                    // Otherwise the source folder's last part is appended. Source C:\Users\Docs
                    // and destination D:\Backup give D:\Backup\Docs, while destination
                    // D:\Data\Docs was left unchanged above because its last part is the same.
                    string str = fbd.SelectedPath;
                    // A drive root ends in a backslash, which is dropped first: D:\ plus \Docs
                    // gives D:\Docs.
                    if (str[str.Length - 1] != '\\')
                    {
                        Module1.TextBox_SetText(this.WindowCanvas, "Textbox2", str + new string(Module1.folder));
                    }
                    else
                    {
                        Module1.TextBox_SetText(this.WindowCanvas, "Textbox2", str.Substring(0, str.Length - 1) + new string(Module1.folder));
                    }
                    break;
                }
            }
        }
    }
}
