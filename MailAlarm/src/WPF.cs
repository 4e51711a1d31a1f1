/*
 * Builds the main window in code. It reads fonts from the registry and creates a canvas with its
 * own name scope. On it sit an alarm ListView bound to WPFData.ListCollection with a delete
 * context menu, and an expander for entering an alarm time and an alphanumeric password. Controls
 * are created through Module1 helpers and later reached by name through WindowCanvas, as
 * ComboSelectChange does when it reads the three time combos and writes the next matching date
 * into LabelText1. The constructor finishes by starting a background STA thread that runs
 * Threadclass.AlarmCheck.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Text;

/// <summary>
/// The main window (alarm list and alarm creation): holds the canvas that named controls are
/// looked up in, and the two font families read from the registry.
/// </summary>
class WPF : Window, System.IDisposable
{
    public Canvas WindowCanvas;
    public FontFamily UIFontFamily;
    public FontFamily GothicFontFamily;

    /// <summary>
    /// ClientWidth and ClientHeight size the canvas, and the list is laid out from them: with 600
    /// by 400 the list is 580 by 360 at (10, 30).
    /// </summary>
    public WPF(string WindowTitle, double ClientWidth, double ClientHeight)
    {
        // Must come first, because UIFontFamily, applied below, is null until this has run.
        LoadFontFamily();
        BeginInit();
        WindowCanvas = new Canvas();
        WindowCanvas.BeginInit();
        NameScope.SetNameScope(WindowCanvas, new NameScope());
        WindowCanvas.Width = ClientWidth;
        WindowCanvas.Height = ClientHeight;
        WindowCanvas.Background = SystemColors.MenuBarBrush;
        WindowCanvas.EndInit();
        Title = WindowTitle;
        Icon = System.Windows.Media.Imaging.BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
        FontFamily = UIFontFamily;
        FontSize = 12d;
        Content = WindowCanvas;
        SizeToContent = SizeToContent.WidthAndHeight;
        EndInit();

        // アラームの一覧
        ListView List1 = Module1.Init_ListView(WindowCanvas, "List1");
        // A fresh collection replaces the shared static, and ItemsSource keeps this reference.
        // Later Add and Remove calls on it therefore update List1, while assigning a new
        // collection to WPFData.ListCollection would not.
        WPFData.ListCollection = new System.Collections.ObjectModel.ObservableCollection<ListData>();
        List1.ItemsSource = WPFData.ListCollection;
        GridView Grid1 = Module1.Init_GridView(null, false);
        // 列 (ListData の項目名, 見出し)
        string[] Col = { "Number", "番号", "GroupName", "グループ", "ListData1", "名前", "ListData2", "アラーム", "ListData3", "アドレス", "ListData4", "メモ" };
        // The loop steps by 2 and numbers the columns from 1, so i = 4 makes List1Column3 from
        // ListData1 with header 名前; every column is 80 wide.
        for (int i = 0; i < Col.Length; i += 2) Grid1.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column" + (i / 2 + 1), Col[i], Col[i + 1], 80d));
        List1.View = Grid1;
        List1.Width = ClientWidth - 20d;
        List1.Height = ClientHeight - 40d;
        Canvas.SetLeft(List1, 10d);
        Canvas.SetTop(List1, 30d);
        List1.EndInit();
        WindowCanvas.Children.Add(List1);

        ContextMenu Popup1 = Module1.Init_ContextMenu(WindowCanvas, "PopupMenu");
        Popup1.EndInit();
        // Every close of the context menu disables P2, and nothing in this class enables it again.
        Popup1.Closed += PopupClose;
        List1.ContextMenu = Popup1;
        MenuItem P2 = Module1.Init_MenuItem(WindowCanvas, "P2");
        P2.Header = "削除";
        P2.EndInit();
        Popup1.Items.Add(P2);

        // アラームの作成
        Expander Expand1 = Module1.Init_Expander(WindowCanvas, "Expand1");
        Expand1.Header = "アラームの作成";
        Expand1.IsExpanded = true;
        Expand1.Background = SystemColors.MenuBarBrush;
        Expand1.BorderBrush = SystemColors.ActiveCaptionBrush;
        Expand1.BorderThickness = new Thickness(1d);
        Expand1.Width = ClientWidth;
        Canvas.SetLeft(Expand1, 0d);
        Canvas.SetTop(Expand1, 0d);
        Expand1.EndInit();
        // MouseEnter always restores the panel background, while MouseLeave clears it only when
        // the expander is collapsed, so an expanded panel keeps its background.
        Expand1.MouseEnter += MouseEnter;
        Expand1.MouseLeave += MouseLeave;
        // Collapsing removes the border and narrows the expander to 100; no handler here restores
        // them when it expands again.
        Expand1.Collapsed += ExpandClose;
        Canvas ExpandCanvas1 = Module1.Init_Canvas(WindowCanvas, "ExpandCanvas1");
        ExpandCanvas1.Height = 70d;
        Expand1.Content = ExpandCanvas1;

        Label LabelText1 = Module1.Init_Label(WindowCanvas, "LabelText1");
        Canvas.SetLeft(LabelText1, 10d);
        Canvas.SetTop(LabelText1, 5d);
        LabelText1.EndInit();
        ExpandCanvas1.Children.Add(LabelText1);
        // 時・分・秒 (選択番号がそのまま時刻になる)
        string[] Unit = { "時", "分", "秒" };
        // Combo1 holds 24 items and Combo2 and Combo3 hold 60 each, placed 70 apart starting at x
        // 200.
        for (int i = 0; i < 3; i++)
        {
            ComboBox Combo = Module1.Init_ComboBox(WindowCanvas, "Combo" + (i + 1));
            Combo.Width = 65d;
            Combo.Height = 21d;
            Canvas.SetLeft(Combo, 200d + 70d * i);
            Canvas.SetTop(Combo, 7d);
            Combo.EndInit();
            for (int ii = 0; ii < (i == 0 ? 24 : 60); ii++) Module1.Add_ComboBoxItem(Combo, ii + Unit[i]);
            // The starting selection is the current hour and minute with 0 seconds.
            // SelectionChanged is hooked only afterwards, so these selections do not fill
            // LabelText1.
            Combo.SelectedIndex = i == 0 ? System.DateTime.Now.Hour : i == 1 ? System.DateTime.Now.Minute : 0;
            Combo.SelectionChanged += ComboSelectChange;
            ExpandCanvas1.Children.Add(Combo);
        }

        Label LabelText2 = Module1.Init_Label(WindowCanvas, "LabelText2");
        LabelText2.Content = "パスワード";
        Canvas.SetLeft(LabelText2, 10d);
        Canvas.SetTop(LabelText2, 35d);
        LabelText2.EndInit();
        ExpandCanvas1.Children.Add(LabelText2);
        TextBox Textbox1 = Module1.Init_TextBox(WindowCanvas, "Textbox1");
        Textbox1.Width = 200d;
        Textbox1.Height = 23d;
        Canvas.SetLeft(Textbox1, 100d);
        Canvas.SetTop(Textbox1, 37d);
        Textbox1.EndInit();
        Textbox1.TextChanged += AlphabetNumberOnly;
        ExpandCanvas1.Children.Add(Textbox1);
        WindowCanvas.Children.Add(Expand1);

        // アラームの監視スレッド (DialogBox2 はこのスレッドで表示する)
        System.Threading.Thread AlarmThread = new System.Threading.Thread(new Threadclass().AlarmCheck);
        // A thread that creates WPF windows must be STA, and IsBackground lets the process end
        // without waiting for this thread.
        AlarmThread.SetApartmentState(System.Threading.ApartmentState.STA);
        AlarmThread.IsBackground = true;
        AlarmThread.Start();
    }

    /// <summary>
    /// Uses the same registry-to-font mapping as DialogBox2: UseUIFont 2 or 3 and UseGothicFont 2
    /// to 4 pick the alternatives, and anything else gives the defaults.
    /// </summary>
    public void LoadFontFamily()
    {
        RegistryKey RK;

        // Opened read-only; when the key is absent the default fonts are taken.
        RK = Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Data", false);
        if (RK is not null)
        {
            int iBuf;

            // A value not stored as a DWORD makes this unboxing cast throw InvalidCastException.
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

    /// <summary>
    /// Rebuilds the text from ASCII letters and digits only, so full-width characters and symbols
    /// are dropped as well. For each dropped character before the caret, the caret moves back one:
    /// "ab-c" with the caret at 4 becomes "abc" with the caret at 3. Assigning Text raises
    /// TextChanged again, and on the already filtered text nothing is removed.
    /// </summary>
    public void AlphabetNumberOnly(object sender, TextChangedEventArgs args)
    {
        TextBox txtBox = sender as TextBox;
        int caretIndex = txtBox.CaretIndex;
        string strBuf = txtBox.Text;

        // 文字列の各文字を監視
        StringBuilder sb = new(strBuf.Length);
        for (int i = 0; i < strBuf.Length; i++)
        {
            // アスキーコード 0x30 ～ 0x39、0x41 ～ 0x5A、0x61 ～ 0x7A 以外は削除
            switch (strBuf[i])
            {
                case var ch when (0x30 <= ch && ch <= 0x39) // ０～９の時
                                 || (0x61 <= ch && ch <= 0x7A):
                    {
                        // ａ～ｚの時
                        sb.Append(strBuf[i]);
                        break;
                    }

                case var ch when 0x41 <= ch && ch <= 0x5A:
                    {
                        // Ａ～Ｚの時
                        sb.Append(strBuf[i]);
                        break;
                    }

                default:
                    {
                        // それ以外 (キャレットより前の文字だけキャレットを戻す)
                        if (i < txtBox.CaretIndex)
                        {
                            caretIndex -= 1;
                        }
                        break;
                    }
            }
        }

        txtBox.Text = sb.ToString();
        txtBox.CaretIndex = caretIndex;
    }

    public void MouseEnter(object sender, System.Windows.Input.MouseEventArgs args)
    {
        (sender as Expander).Background = SystemColors.MenuBarBrush;
    }

    public void MouseLeave(object sender, System.Windows.Input.MouseEventArgs args)
    {
        Expander expBuf = sender as Expander;

        if (!expBuf.IsExpanded)
        {
            expBuf.Background = Brushes.Transparent;
        }
    }

    public void ExpandClose(object sender, RoutedEventArgs args)
    {
        Expander expBuf = sender as Expander;

        expBuf.BorderThickness = new Thickness(0d);
        expBuf.Width = 100d;
    }

    /// <summary>
    /// Builds today's date at the selected hour, minute and second. If that moment is not after
    /// now, it moves to tomorrow: at 14:30:10, selecting 14:30 with 0 seconds gives tomorrow.
    /// </summary>
    public void ComboSelectChange(object sender, SelectionChangedEventArgs args)
    {
        System.DateTime dtNow, dtBuf;
        string strBuf;

        dtNow = System.DateTime.Now;
        dtBuf = new System.DateTime(dtNow.Year, dtNow.Month, dtNow.Day, Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo1"), Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo2"), Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo3"), System.DateTimeKind.Local);

        if (System.DateTime.Compare(dtNow, dtBuf) >= 0)
        {
            dtBuf = dtBuf.AddDays(1d);
        }

        // Only the date is shown, in full-width digits from StrConv. A one-digit month or day gets
        // a leading space, so month 3 becomes " ３月" and month 12 becomes "１２月".
        strBuf = "アラーム    " + Microsoft.VisualBasic.Strings.StrConv(dtBuf.Year.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "年";
        if (dtBuf.Month < 10)
        {
            strBuf += " " + Microsoft.VisualBasic.Strings.StrConv(dtBuf.Month.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "月";
        }
        else
        {
            strBuf += Microsoft.VisualBasic.Strings.StrConv(dtBuf.Month.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "月";
        }
        if (dtBuf.Day < 10)
        {
            strBuf += " " + Microsoft.VisualBasic.Strings.StrConv(dtBuf.Day.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "日";
        }
        else
        {
            strBuf += Microsoft.VisualBasic.Strings.StrConv(dtBuf.Day.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "日";
        }

        // 一番最初のスケジュール表示を更新
        Module1.Label_SetContent(WindowCanvas, "LabelText1", strBuf);
    }

    public void PopupClose(object s, RoutedEventArgs t)
    {
        Module1.MenuItem_SetEnabled(WindowCanvas, "P2", false);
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
        System.GC.SuppressFinalize(this);
    }
}
