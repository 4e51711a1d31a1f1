/*
 * Declares serializable data records, a set of static fields shared across the program, and three
 * modal WPF dialogs that build their controls in code. The static fields live on WPFStaticData and
 * are reached through WPFData. All three dialogs take their position, font and owner from
 * WPFData.WindowData, so it must be set before any of them is constructed. DialogBox4 reads three
 * DWORD settings from the current user's registry, writes them back on confirm and then asks the
 * main window to reset its timer; it can also delete and rebuild the use-conditions file.
 * DialogBox5 prefills its boxes from PrivateMode.uii when that file exists, writes a new file on
 * confirm and replaces WPFData.PrivateData. DialogBox6 only shows an embedded HTML page.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.IO.Pipes;
using System.Media;
using System.Net;
using System.Net.Mail;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// The Serializable attribute is what lets a BinaryFormatter, such as the one the BFormatter field
/// can hold, write and read instances; use is the only state.
/// </summary>
[Serializable()]
internal class COUNTDATA
{
    public bool use;
}

[Serializable()]
internal class UseConditions
{
    /// <summary>
    /// DialogBox4 enables its notice check box when either of these two flags is true, and asks a
    /// second confirmation before deleting data when either is true.
    /// </summary>
    public bool Effective;
    public bool AllEffective;
    public int StartWeek;
    public int LastWriteWeek;
    public int LastWritePosition;
    public DateTime LastWriteTime;
    /// <summary>
    /// 7 × 13 × 24 × 60 × 60 = 7,862,400 flags, about 7.5 MB because each bool array element takes
    /// one byte. Every new UseConditions allocates this array, and each index runs from 0 to one
    /// less than its bound.
    /// </summary>
    public bool [,,,,] Practicable = new bool [7, 13, 24, 60, 60];
}

[Serializable()]
public class SPSD
{
    /// <summary>
    /// DialogBox5 lists the A1 of each ServerData entry in its address combo and compares it with
    /// the saved choice.
    /// </summary>
    public string A1;
    public string A2;
    public string A3;
    public string A4;
    public string A5;
    public string A6;
    public string A7;
    public int B1;
    public int B2;
    public bool C1;
    public bool C2;
}

internal class ListData
{
    private string _ListData1;
    
    public string ListData1
    {
        get { return _ListData1; }
        set { _ListData1 = value; }
    }
    
    /// <summary>
    /// D1 becomes the initial ListData1.
    /// </summary>
    public ListData(string D1)
    {
        _ListData1 = D1;
    }
}

// ==================================================================

// 起動ファイルの管理
internal class ApplicationData
{
    /// <summary>
    /// Holds a process and its file name together. Nothing in this class starts or watches the
    /// process.
    /// </summary>
    public System.Diagnostics.Process process;
    public string filename;
}

// ウインドウ
// プログラムの基準フォルダー
internal class WPFData : WPFStaticData
{
    /// <summary>
    /// Every dialog below reads Left, Top, ActualWidth, ActualHeight, WindowCanvas and the fonts
    /// from this field and uses it as its Owner. A null value therefore throws in each dialog
    /// constructor. DialogBox4 also calls its SetUCTimer, and DialogBox5 hooks its DirectInputOnly
    /// handler.
    /// </summary>
    public static WPF WindowData;
    public static Sound player;
}

// WPF の型を持たない状態（WPF の無いところでも読み込める）
internal class WPFStaticData
{
    /// <summary>
    /// Inheritance does not copy static fields, so WPFData.ProgramFolder and
    /// WPFStaticData.ProgramFolder name this same storage. The dialogs' reads of WPFData.UCData,
    /// ServerData and PrivateData reach the fields declared in this class.
    /// </summary>
    public static string ProgramFolder;
    /// <summary>
    /// Holds 31 slots, all null until Module1.ApplicationCounterTRUE fills them.
    /// </summary>
    public static COUNTDATA[] ACData = new COUNTDATA[31];
    public static string TimeTextColorData;
    /// <summary>
    /// randint, BFormatter and WClient start null, and nothing here creates them.
    /// </summary>
    public static Random randint;
    public static BinaryFormatter BFormatter;
    public static WebClient WClient;

    // プログラム
    public static ApplicationData alm1;
    /// <summary>
    /// Twenty ApplicationData slots in all: alm1 to alm10, app1 to app6 and subapp1 to subapp4.
    /// Each stays null until something assigns it.
    /// </summary>
    public static ApplicationData alm2;
    public static ApplicationData alm3;
    public static ApplicationData alm4;
    public static ApplicationData alm5;
    public static ApplicationData alm6;
    public static ApplicationData alm7;
    public static ApplicationData alm8;
    public static ApplicationData alm9;
    public static ApplicationData alm10;
    public static ApplicationData app1;
    public static ApplicationData app2;
    public static ApplicationData app3;
    public static ApplicationData app4;
    public static ApplicationData app5;
    public static ApplicationData app6;
    public static ApplicationData subapp1;
    public static ApplicationData subapp2;
    public static ApplicationData subapp3;
    public static ApplicationData subapp4;
    /// <summary>
    /// Null until assigned. Items are ListData wrappers around single strings.
    /// </summary>
    public static ObservableCollection<ListData> ListCollection;

    /// <summary>
    /// DialogBox4 reads Effective and AllEffective through this field in its constructor and in
    /// ClickButton2, so it must be assigned before that dialog is created.
    /// </summary>
    public static UseConditions UCData;
    /// <summary>
    /// One slot, null until something assigns it.
    /// </summary>
    public static SPSD[] ServerData = new SPSD[1];
    /// <summary>
    /// DialogBox5 replaces this when it loads PrivateMode.uii and again after each save.
    /// </summary>
    public static PM PrivateData;

    public static string TabBannerTitle;
    public static string TabBannerPic;
    public static string TabBannerURL;
    public static string TabBannerNumber;

    /// <summary>
    /// The URL, title and LastNews groups share the suffixes Notice, All and A to K. The URL group
    /// also has one unsuffixed field.
    /// </summary>
    public static string PromptReportURL;
    public static string PromptReportURLNotice;
    public static string PromptReportURLAll;
    public static string PromptReportURLA;
    public static string PromptReportURLB;
    public static string PromptReportURLC;
    public static string PromptReportURLD;
    public static string PromptReportURLE;
    public static string PromptReportURLF;
    public static string PromptReportURLG;
    public static string PromptReportURLH;
    public static string PromptReportURLI;
    public static string PromptReportURLJ;
    public static string PromptReportURLK;

    public static string PromptReportTitleNotice;
    public static string PromptReportTitleAll;
    public static string PromptReportTitleA;
    public static string PromptReportTitleB;
    public static string PromptReportTitleC;
    public static string PromptReportTitleD;
    public static string PromptReportTitleE;
    public static string PromptReportTitleF;
    public static string PromptReportTitleG;
    public static string PromptReportTitleH;
    public static string PromptReportTitleI;
    public static string PromptReportTitleJ;
    public static string PromptReportTitleK;

    /// <summary>
    /// Ten news URL slots, all null until assigned.
    /// </summary>
    public static string NewsURL1;
    public static string NewsURL2;
    public static string NewsURL3;
    public static string NewsURL4;
    public static string NewsURL5;
    public static string NewsURL6;
    public static string NewsURL7;
    public static string NewsURL8;
    public static string NewsURL9;
    public static string NewsURL10;
    
    public static string LastNewsNotice;
    public static string LastNewsAll;
    public static string LastNewsA;
    public static string LastNewsB;
    public static string LastNewsC;
    public static string LastNewsD;
    public static string LastNewsE;
    public static string LastNewsF;
    public static string LastNewsG;
    public static string LastNewsH;
    public static string LastNewsI;
    public static string LastNewsJ;
    public static string LastNewsK;
}

// ==================================================================

// 起動ファイルのプロセス情報を管理
internal class RUCD : MarshalByRefObject
{
    /// <summary>
    /// Returns a new one-element array whose only element is 0. Because the class derives from
    /// MarshalByRefObject, remoting hands callers a proxy, and the call runs where the instance
    /// lives.
    /// </summary>
    public int[] ReceiveUseConditionsInfo()
    {
        return new int[1];
    }
}

// ==================================================================

internal class Threadclass
{
}

// ==================================================================

internal class NewsData
{
    /// <summary>
    /// DrawText passes each of these ten names to Module1.Label_SetContent as the label to update.
    /// </summary>
    public static string[] ID_STATIC = {"Tab7_LabelText1", "Tab7_LabelText2", "Tab7_LabelText3", "Tab7_LabelText4", "Tab7_LabelText5",
                                        "Tab7_LabelText6", "Tab7_LabelText7", "Tab7_LabelText8", "Tab7_LabelText9", "Tab7_LabelText10"};
    /// <summary>
    /// The length 10 matches ID_STATIC, so DrawText can pair ID_STATIC[i] with ID_TEXT[i] for i
    /// from 0 to 9.
    /// </summary>
    public static string[] ID_TEXT = new string[10];
    /// <summary>
    /// Passes null as the first argument to Label_SetContent. Any ID_TEXT entry that was never set
    /// goes through as null.
    /// </summary>
    public static void DrawText()
    {
        int i;

        // The upper bound 9 is fixed instead of taken from Length, so both arrays must keep at
        // least ten entries.
        for (i = 0; i <= 9; i += 1)
            Module1.Label_SetContent(null, ID_STATIC[i], ID_TEXT[i]);
    }
}

// ==================================================================

internal partial class DialogBox4 : System.Windows.Window, IDisposable
{
    /// <summary>
    /// Holds every control of the dialog. The handlers pass it with a control name to Module1
    /// helpers, and disposal sets it to null.
    /// </summary>
    public Canvas WindowCanvas;
    
    /// <summary>
    /// Reads the saved settings first, then builds the window and adds the controls in a fixed
    /// order. LabelText2 and Combo2 come after Check1 because their enabled state copies
    /// Check1.IsChecked.
    /// </summary>
    public DialogBox4()
    {
        int NoticeFlag=default(int);
        int PercentageIndex=default(int);
        int TimeIndex=default(int);
        ComboBox Combo1;
        ComboBox Combo2;
        Microsoft.Win32.RegistryKey keydata;
        CheckBox Check1;
        Button Button1;
        Button Button2;
        Label LabelText1;
        Label LabelText2;
        double TempTop, HeightGap, CenterWidth;

        // Opened read-only. When the key is absent, all three indexes keep default(int) 0, so
        // Combo1 starts at "5分毎" and Combo2 at "100％以下". When the key exists but a value is
        // missing, the defaults 1 and 5 apply instead, giving "15分毎" and "50％以下". The int casts
        // need DWORD values, which ClickButton1 writes.
        keydata = Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Data", false);
        if (!(keydata==null)) {
            TimeIndex = (int)keydata.GetValue("UseConditionsTime", 1);
            PercentageIndex = (int)keydata.GetValue("UseConditionsPercentage", 5);
            // A missing value reads as 0, so the notice is off.
            NoticeFlag = (int)keydata.GetValue("UseConditionsTRUE", 0);

            keydata.Close();
        }

        BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        // Gives the canvas its own name scope, so control names registered under it resolve within
        // this dialog and not the owner's tree.
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = 267;
        this.WindowCanvas.Height = 138;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();

        this.Title = "学習機能の設定";
        this.Icon = BitmapFrame.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
        // Worked example: owner at Left 100 and Top 50, ActualWidth 516 and canvas width 500 give
        // CenterWidth 8 and Left 108. ActualHeight 339 and canvas height 300 give HeightGap 39, so
        // Top = 50 + 39 − 8 = 81.
        CenterWidth = (WPFData.WindowData.ActualWidth - WPFData.WindowData.WindowCanvas.Width) * 0.5;
        this.Left = WPFData.WindowData.Left + CenterWidth;
        HeightGap = WPFData.WindowData.ActualHeight - WPFData.WindowData.WindowCanvas.Height;
        TempTop = WPFData.WindowData.Top + HeightGap;
        this.Top = TempTop - (WPFData.WindowData.ActualWidth - WPFData.WindowData.WindowCanvas.Width) * 0.5;

        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = WindowCanvas;
        // The window sizes itself to the 267 × 138 canvas plus its frame, so the explicit canvas
        // size sets the dialog size.
        this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        // With an Owner set, ShowDialog blocks input to the main window until this dialog closes.
        this.Owner = WPFData.WindowData;
        this.EndInit();
        
        // あれこれラベル１
        LabelText1 = Module1.Init_Label(WindowCanvas, "LabelText1");
        LabelText1.Content = "データを保存する時間";
        LabelText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(LabelText1, 10);
        Canvas.SetTop(LabelText1, 15);

        LabelText1.EndInit();
        WindowCanvas.Children.Add(LabelText1);

        // あれこれコンボ１
        Combo1 = Module1.Init_ComboBox(WindowCanvas, "Combo1");
        Combo1.Width = 120;
        Combo1.Height = 21;
        Canvas.SetLeft(Combo1, 130);
        Canvas.SetTop(Combo1, 15);
        Combo1.EndInit();
        WindowCanvas.Children.Add(Combo1);
            Module1.Add_ComboBoxItem(Combo1, "5分毎");
            Module1.Add_ComboBoxItem(Combo1, "15分毎");
            Module1.Add_ComboBoxItem(Combo1, "30分毎");
            Module1.Add_ComboBoxItem(Combo1, "60分毎");
            Module1.Add_ComboBoxItem(Combo1, "電源ON/OFF時");

        // Valid stored values are 0 to 4, matching the five items just added.
        Combo1.SelectedIndex = TimeIndex;

        // あれこれチェック１
        Check1 = Module1.Init_CheckBox(WindowCanvas, "Check1");
        Check1.Content = "任務完了率の通知を有効にする";

        // When neither flag is set, the box stays unchecked and disabled whatever NoticeFlag
        // holds, so ClickButton1 then stores 0.
        if (WPFData.UCData.Effective || WPFData.UCData.AllEffective)
        {
            if (!(NoticeFlag==0)) {
                Check1.IsChecked = true;
            }
        }
        else {
            Check1.IsEnabled = false;
        }

        Canvas.SetLeft(Check1, 15);
        Canvas.SetTop(Check1, 53);

        Check1.EndInit();
        // The handlers are attached only after IsChecked has been set, so the initial check does
        // not run NoticeTRUE. That is why LabelText2 and Combo2 set their enabled state by hand
        // below.
        Check1.Checked += NoticeTRUE;
        Check1.Unchecked += NoticeFALSE;
        WindowCanvas.Children.Add(Check1);

        // あれこれラベル２
        LabelText2 = Module1.Init_Label(WindowCanvas, "LabelText2");
        LabelText2.Content = "任務完了率を通知する上限";
        LabelText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

        if (!(Check1.IsChecked==true))
            LabelText2.IsEnabled = false;

        Canvas.SetLeft(LabelText2, 10);
        Canvas.SetTop(LabelText2, 70);

        LabelText2.EndInit();

        WindowCanvas.Children.Add(LabelText2);

        // あれこれコンボ２
        Combo2 = Module1.Init_ComboBox(WindowCanvas, "Combo2");

        if (!(Check1.IsChecked==true))
            Combo2.IsEnabled = false;

        Combo2.Width = 91;
        Combo2.Height = 21;
        Canvas.SetLeft(Combo2, 160);
        Canvas.SetTop(Combo2, 70);
        Combo2.EndInit();
        WindowCanvas.Children.Add(Combo2);
            Module1.Add_ComboBoxItem(Combo2, "100％以下");
            Module1.Add_ComboBoxItem(Combo2, "90％以下");
            Module1.Add_ComboBoxItem(Combo2, "80％以下");
            Module1.Add_ComboBoxItem(Combo2, "70％以下");
            Module1.Add_ComboBoxItem(Combo2, "60％以下");
            Module1.Add_ComboBoxItem(Combo2, "50％以下");
            Module1.Add_ComboBoxItem(Combo2, "40％以下");
            Module1.Add_ComboBoxItem(Combo2, "30％以下");

        // Valid stored values are 0 to 7, one for each of the eight items above.
        Combo2.SelectedIndex = PercentageIndex;

        // あれこれボタン１
        Button1 = Module1.Init_Button(WindowCanvas, "Button1");
        Button1.Content = "登録";
        // Neither button is the default, so pressing Enter triggers no action.
        Button1.IsDefault = false;
        Button1.Width = 75;
        Button1.Height = 23;
        Canvas.SetLeft(Button1, 96);
        Canvas.SetTop(Button1, 100);
        Button1.EndInit();
        Button1.Click += ClickButton1;
        WindowCanvas.Children.Add(Button1);

        Button2 = Module1.Init_Button(WindowCanvas, "Button2");
        Button2.Content = "データ削除";
        Button2.IsDefault = false;
        Button2.Width = 75;
        Button2.Height = 23;
        Canvas.SetLeft(Button2, 176);
        Canvas.SetTop(Button2, 100);
        Button2.EndInit();
        Button2.Click += ClickButton2;
        WindowCanvas.Children.Add(Button2);

    }
    
    /// <summary>
    /// Only drops the canvas reference. The window itself is not closed here, and handlers that
    /// read WindowCanvas find null afterwards.
    /// </summary>
    private void DisposalCore()
    {
        this.WindowCanvas = null;
    }
    
    private void DisposalCoreEx()
    {
        DisposalCore();
    }
    
    // ===============================================================

    public void NoticeTRUE(object e, RoutedEventArgs t)
    {
        // Re-enables the two controls that depend on Check1. NoticeFALSE below does the reverse
        // with the same names.
        Module1.Label_SetEnabled(WindowCanvas, "LabelText2", true);
        Module1.ComboBox_SetEnabled(WindowCanvas, "Combo2", true);
    }
    
    public void NoticeFALSE(object e, RoutedEventArgs t)
    {
        Module1.Label_SetEnabled(WindowCanvas, "LabelText2", false);
        Module1.ComboBox_SetEnabled(WindowCanvas, "Combo2", false);
    }

    // 登録：設定をレジストリに書き、保存する時間を掛け直す
    public void ClickButton1(object e, RoutedEventArgs t)
    {
        // CreateSubKey opens the key writable, or creates it, so the write works on first use too.
        Microsoft.Win32.RegistryKey keydata = Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
        keydata.SetValue("UseConditionsTime", Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo1"), RegistryValueKind.DWord);
        keydata.SetValue("UseConditionsPercentage", Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo2"), RegistryValueKind.DWord);
        // Writes true as 1 and false as 0. The constructor treats any nonzero value as checked.
        keydata.SetValue("UseConditionsTRUE", Module1.CheckBox_GetChecked(WindowCanvas, "Check1") ? 1 : 0, RegistryValueKind.DWord);
        keydata.Close();
        // Runs only after all three values are written and the key is closed.
        WPFData.WindowData.SetUCTimer();
        this.Close();
    }

    public void ClickButton2(object e, RoutedEventArgs t)
    {
        // Only a return of 1 goes on. Any other result leaves the file alone and the dialog open.
        if (Module1.ShowMessageDialog(this, "学習機能の設定", "一度データを削除し、データを再作成します。\n学習機能を使用するには約一ヶ月間データを収集しなければなりません。\n\n削除しますか？", "Question", "YesNo")==1)
        {
            // With neither flag set, one confirmation is enough. Otherwise a second warning must
            // also return 1.
            if (!WPFData.UCData.Effective && !WPFData.UCData.AllEffective)
            {
                // File.Delete does not throw for a missing file, so InitUseConditionsFile still
                // runs when upuc.ucd is absent.
                File.Delete(Module1.SAppFolder() + "upuc.ucd");
                Module1.InitUseConditionsFile();

                this.Close();
            }
            else
            {
                if (Module1.ShowMessageDialog(this, "削除の再確認", "約一ヶ月間この機能は使用できなくなります。\n\n本当に削除しますか？", "Warning", "YesNo")==1)
                {
                    File.Delete(Module1.SAppFolder() + "upuc.ucd");
                    Module1.InitUseConditionsFile();

                    this.Close();
                }
            }
        }
    }
    
    public void DialogShow()
    {
        // Blocks until the dialog is closed, for example by ClickButton1 or a successful
        // ClickButton2.
        this.ShowDialog();
    }

    // ===============================================================

    #region IDisposable Support

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // Both branches end in DisposalCore, so the disposing flag changes nothing here.
        if (disposing) {
            this.DisposalCoreEx();
        }
        else {
            this.DisposalCore();
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(ｂｏｏｌ ｄｉｓｐｏｓｉｎｇ) に記述してください。
        Dispose(true);
        // Harmless even though no finalizer is declared in this class.
        GC.SuppressFinalize(this);
    }
    
    #endregion

}

internal partial class DialogBox5 : System.Windows.Window, IDisposable
{
    public Canvas WindowCanvas;
    public string SavePath;
    /// <summary>
    /// 1 when PrivateMode.uii existed at construction, otherwise 0. The constructor uses it to
    /// choose between prefilling the boxes and starting empty.
    /// </summary>
    public int Editing;

    /// <summary>
    /// SavePath is joined to the file name by plain concatenation, so it must end with a separator.
    /// For example, "C:\Data\" gives "C:\Data\PrivateMode.uii".
    /// </summary>
    public DialogBox5(string SavePath)
    {
        PM data;
        int i;
        TextBox Textbox1;
        TextBox Textbox2;
        TextBox Textbox3;
        TextBox Textbox4;
        TextBox Textbox5;
        ComboBox Combo1;
        Button Button1;
        Label SaveText;
        Label T1;
        Label T2;
        Label T3;
        Label T4;
        Label T5;
        Label T6;
        System.IO.FileStream fs;

        Editing = 0;
        if (File.Exists(SavePath + "PrivateMode.uii")) {
            Editing = 1;

            XmlSerializer S = new XmlSerializer(typeof(PM));
            // Opened with ReadWrite sharing so another holder of the file does not block loading.
            // A malformed file makes Deserialize throw, and the stream is closed all the same.
            fs = new FileStream(SavePath + "PrivateMode.uii", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);

            XmlReaderSettings settings = new XmlReaderSettings();
            // With DTDs prohibited and no resolver, a DOCTYPE in the file makes the reader throw
            // instead of loading external content.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(fs, settings);

            using (fs)
            {
                data = S.Deserialize(reader) as PM;
            }
            // Set before the text boxes read A1 and B1 to B5 below.
            WPFData.PrivateData = data;
        }

        // The parameter hides the field, so "this." is required. ClickButton1 builds its output
        // path from this field.
        this.SavePath = SavePath;

        BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = 355;
        this.WindowCanvas.Height = 253;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();

        this.Title = "ユーザー作成";
        this.Icon = BitmapFrame.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
        this.Left = WPFData.WindowData.Left + (WPFData.WindowData.ActualWidth - WPFData.WindowData.WindowCanvas.Width) * 0.5;

        // Same arithmetic as DialogBox4, written as one expression: the dialog's top-left lands at
        // the owner's Left plus half its width gap, and its Top plus its height gap minus that
        // same half width gap.
        this.Top = WPFData.WindowData.Top + (WPFData.WindowData.ActualHeight - WPFData.WindowData.WindowCanvas.Height) - (WPFData.WindowData.ActualWidth - WPFData.WindowData.WindowCanvas.Width) * 0.5;
        
        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = WindowCanvas;
        this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        this.Owner = WPFData.WindowData;
        this.EndInit();

        SaveText = Module1.Init_Label(WindowCanvas, "SaveText");
        // Two ideographic spaces separate the caption from the path.
        SaveText.Content = "保存先\u3000\u3000" + this.SavePath;
        SaveText.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(SaveText, 5);
        Canvas.SetTop(SaveText, 5);

        SaveText.EndInit();
        WindowCanvas.Children.Add(SaveText);

        // あれこれラベル１
        T1 = Module1.Init_Label(WindowCanvas, "LabelText1");
        T1.Content = "名前";
        T1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(T1, 5);
        Canvas.SetTop(T1, 35);

        T1.EndInit();
        WindowCanvas.Children.Add(T1);

        // あれこれテキスト１
        Textbox1 = Module1.Init_TextBox(WindowCanvas, "Textbox1");
        // MaxLength limits typing only. Text prefilled from PrivateData can be longer.
        Textbox1.MaxLength = 100;
        if (Editing == 1)
            Textbox1.Text = WPFData.PrivateData.A1;



        Textbox1.BorderThickness = new Thickness(1);



        Textbox1.Width = 250;
        Textbox1.Height = 23;
        Canvas.SetLeft(Textbox1, 90);
        Canvas.SetTop(Textbox1, 35);
        Textbox1.EndInit();
        WindowCanvas.Children.Add(Textbox1);

        // メインラベル
        T6 = Module1.Init_Label(WindowCanvas, "LabelText6");
        T6.Content = "主要アドレス";
        T6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(T6, 5);
        Canvas.SetTop(T6, 65);

        T6.EndInit();
        WindowCanvas.Children.Add(T6);

        // あれこれコンボ１
        int Item;
        
        // -1 means no ServerData entry has matched the saved B1 yet.
        Item = -1;
        
        Combo1 = Module1.Init_ComboBox(WindowCanvas, "Combo1");
        Combo1.Width = 250;
        Combo1.Height = 23;
        Canvas.SetLeft(Combo1, 90);
        Canvas.SetTop(Combo1, 65);
        Combo1.EndInit();
        WindowCanvas.Children.Add(Combo1);

        // Every ServerData entry must be non-null, because A1 is read from each one.
        for (i = 0; i <= WPFData.ServerData.Length - 1; i += 1)
        {
            Module1.Add_ComboBoxItem(Combo1, WPFData.ServerData[i].A1);
            // The loop does not stop at a match, so when two entries share the same A1, the last
            // one wins. String.Compare here uses the current culture's rules.
            if (Editing == 1 && String.Compare(WPFData.PrivateData.B1, WPFData.ServerData[i].A1)==0)
                Item = i;
        }

        // When the saved value is not in the list, it is appended as an extra item. With one
        // ServerData entry, items become [A1, B1] and Item becomes 1, the index of the appended
        // value.
        if (Editing == 1 && Item==-1)
        {
            Module1.Add_ComboBoxItem(Combo1, WPFData.PrivateData.B1);
            Item = WPFData.ServerData.Length;
        }

        // New users get index 0, which is the first ServerData entry.
        if (Editing == 1)
            Combo1.SelectedIndex = Item;
        else
            Combo1.SelectedIndex = 0;

        T2 = Module1.Init_Label(WindowCanvas, "LabelText2");
        T2.Content = "メールアドレス１";
        T2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(T2, 5);
        Canvas.SetTop(T2, 95);

        T2.EndInit();
        WindowCanvas.Children.Add(T2);

        Textbox2 = Module1.Init_TextBox(WindowCanvas, "Textbox2");
        Textbox2.MaxLength = 100;
        if (Editing == 1)
            Textbox2.Text = WPFData.PrivateData.B2;



        Textbox2.BorderThickness = new Thickness(1);


        // Asks WPF to switch the input method off for address entry. The same is done for boxes 3
        // to 5.
        Textbox2.SetValue(System.Windows.Input.InputMethod.PreferredImeStateProperty, System.Windows.Input.InputMethodState.Off);
        Textbox2.Width = 250;
        Textbox2.Height = 23;
        Canvas.SetLeft(Textbox2, 90);
        Canvas.SetTop(Textbox2, 95);
        Textbox2.EndInit();
        // The owner's DirectInputOnly handler runs on every text change in this box.
        Textbox2.TextChanged += WPFData.WindowData.DirectInputOnly;
        WindowCanvas.Children.Add(Textbox2);

        // あれこれラベル３
        T3 = Module1.Init_Label(WindowCanvas, "LabelText3");
        T3.Content = "メールアドレス２";
        T3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(T3, 5);
        Canvas.SetTop(T3, 125);

        T3.EndInit();
        WindowCanvas.Children.Add(T3);

        Textbox3 = Module1.Init_TextBox(WindowCanvas, "Textbox3");
        Textbox3.MaxLength = 100;
        if (Editing == 1)
            Textbox3.Text = WPFData.PrivateData.B3;



        Textbox3.BorderThickness = new Thickness(1);


        Textbox3.SetValue(System.Windows.Input.InputMethod.PreferredImeStateProperty, System.Windows.Input.InputMethodState.Off);
        Textbox3.Width = 250;
        Textbox3.Height = 23;
        Canvas.SetLeft(Textbox3, 90);
        Canvas.SetTop(Textbox3, 125);
        Textbox3.EndInit();
        Textbox3.TextChanged += WPFData.WindowData.DirectInputOnly;
        WindowCanvas.Children.Add(Textbox3);

        T4 = Module1.Init_Label(WindowCanvas, "LabelText4");
        T4.Content = "メールアドレス３";
        T4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(T4, 5);
        Canvas.SetTop(T4, 155);

        T4.EndInit();
        WindowCanvas.Children.Add(T4);

        Textbox4 = Module1.Init_TextBox(WindowCanvas, "Textbox4");
        Textbox4.MaxLength = 100;
        if (Editing == 1)
            Textbox4.Text = WPFData.PrivateData.B4;



        Textbox4.BorderThickness = new Thickness(1);


        Textbox4.SetValue(System.Windows.Input.InputMethod.PreferredImeStateProperty, System.Windows.Input.InputMethodState.Off);
        Textbox4.Width = 250;
        Textbox4.Height = 23;
        Canvas.SetLeft(Textbox4, 90);
        Canvas.SetTop(Textbox4, 155);
        Textbox4.EndInit();
        Textbox4.TextChanged += WPFData.WindowData.DirectInputOnly;
        WindowCanvas.Children.Add(Textbox4);

        T5 = Module1.Init_Label(WindowCanvas, "LabelText5");
        T5.Content = "メールアドレス４";
        T5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
        Canvas.SetLeft(T5, 5);
        Canvas.SetTop(T5, 185);

        T5.EndInit();
        WindowCanvas.Children.Add(T5);

        Textbox5 = Module1.Init_TextBox(WindowCanvas, "Textbox5");
        Textbox5.MaxLength = 100;
        if (Editing == 1)
            Textbox5.Text = WPFData.PrivateData.B5;



        Textbox5.BorderThickness = new Thickness(1);


        Textbox5.SetValue(System.Windows.Input.InputMethod.PreferredImeStateProperty, System.Windows.Input.InputMethodState.Off);
        Textbox5.Width = 250;
        Textbox5.Height = 23;
        Canvas.SetLeft(Textbox5, 90);
        Canvas.SetTop(Textbox5, 185);
        Textbox5.EndInit();
        Textbox5.TextChanged += WPFData.WindowData.DirectInputOnly;
        WindowCanvas.Children.Add(Textbox5);

        // あれこれボタン
        Button1 = Module1.Init_Button(WindowCanvas, "Button1");
        Button1.Content = "作成";
        // IsDefault makes Enter trigger ClickButton1.
        Button1.IsDefault = true;
        Button1.Width = 75;
        Button1.Height = 23;
        Canvas.SetLeft(Button1, 140);
        Canvas.SetTop(Button1, 220);
        Button1.EndInit();
        Button1.Click += ClickButton1;
        WindowCanvas.Children.Add(Button1);
    }

    private void DisposalCore()
    {
        this.WindowCanvas = null;
    }

    private void DisposalCoreEX()
    {
        this.DisposalCore();
    }

    // 作成：PM を保存先の PrivateMode.uii に書く
    public void ClickButton1(object e, RoutedEventArgs t)
    {
        // Builds a fresh object, so fields not set below keep their defaults and are not carried
        // over from the loaded data.
        PM data = new PM();
        data.A1 = Module1.TextBox_GetText(WindowCanvas, "Textbox1");
        // FindName works because the canvas has its own name scope. Text gives what the combo
        // shows, whether it is a listed item or the appended saved value.
        data.B1 = (WindowCanvas.FindName("Combo1") as ComboBox).Text;
        data.B2 = Module1.TextBox_GetText(WindowCanvas, "Textbox2");
        data.B3 = Module1.TextBox_GetText(WindowCanvas, "Textbox3");
        data.B4 = Module1.TextBox_GetText(WindowCanvas, "Textbox4");
        data.B5 = Module1.TextBox_GetText(WindowCanvas, "Textbox5");
        XmlSerializer S = new XmlSerializer(typeof(PM));
        // FileMode.Create overwrites any existing file. The constructor deserializes this same XML
        // the next time the dialog opens.
        System.IO.FileStream fs = new FileStream(SavePath + "PrivateMode.uii", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        S.Serialize(fs, data);
        fs.Close();
        // PrivateData is replaced only after the file has been written and closed.
        WPFData.PrivateData = data;
        this.Close();
    }


    // ===============================================================

    public void DialogShow()
    {
        this.ShowDialog();
    }

    // ===============================================================

    #region IDisposable Support

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // As in DialogBox4, both branches reach DisposalCore, which only nulls WindowCanvas.
        if (disposing) {
            this.DisposalCoreEX();
        }
        else {
            this.DisposalCore();
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(ｂｏｏｌ ｄｉｓｐｏｓｉｎｇ) に記述してください。
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

}

internal class DialogBox6 : System.Windows.Window, System.IDisposable
{
    public Canvas WindowCanvas;

    /// <summary>
    /// Builds a fixed 380 × 75 canvas that holds only a WebBrowser, centred over the owner.
    /// </summary>
    public DialogBox6()
    {
        WebBrowser browser;

        this.BeginInit();
        WindowCanvas = new Canvas();
        WindowCanvas.BeginInit();
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = 380;
        this.WindowCanvas.Height = 75;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();

        this.Title = "Yahoo!辞書";
        this.Icon = BitmapFrame.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));

        double CW;
        double TempTop, CenterWidth;

        // Centres on the owner. For example, Left 100 and ActualWidth 500 put the centre at 350,
        // so Left = 350 − 190 = 160; Top is computed the same way from the height.
        CW = WPFData.WindowData.ActualWidth * 0.5;
        CenterWidth = WPFData.WindowData.Left + CW;
        this.Left = CenterWidth - (WindowCanvas.Width * 0.5);
        CW = WPFData.WindowData.ActualHeight * 0.5;
        TempTop = WPFData.WindowData.Top + CW;
        this.Top = TempTop - (WindowCanvas.Height * 0.5);

        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = WindowCanvas;
        this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        this.Owner = WPFData.WindowData;
        this.EndInit();

        browser = Module1.Init_WebBrowser(WindowCanvas, "browser");
        // The browser is sized to fill the whole canvas, so the page gets the full 380 × 75 area.
        browser.Width = WindowCanvas.Width;
        browser.Height = WindowCanvas.Height;

        Canvas.SetLeft(browser, 0);
        Canvas.SetTop(browser, 0);

        browser.EndInit();
        WindowCanvas.Children.Add(browser);

        // Loads the page from the embedded resource named dsearch.htm instead of from a URL.
        browser.NavigateToStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("dsearch.htm"));
    }

    private void DisposalCore()
    {
        this.WindowCanvas = null;
    }

    private void DisposalCoreEx()
    {
        DisposalCore();
    }

    // ===============================================================

    public void DialogShow()
    {
        this.ShowDialog();
    }

    // ===============================================================

    #region IDisposable Support

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // Both branches end in DisposalCore, which only drops the canvas reference.
        if (disposing) {
            this.DisposalCoreEx();
        }
        else {
            this.DisposalCore();
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(ｂｏｏｌ ｄｉｓｐｏｓｉｎｇ) に記述してください。
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

}
