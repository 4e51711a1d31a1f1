using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Text;

/// <summary>
/// Window base shared by the main window: holds the canvas that named controls are looked up in,
/// and the two font families read from the registry.
/// </summary>
class WPF : Window, System.IDisposable
{
    public Canvas WindowCanvas;
    public FontFamily UIFontFamily;
    public FontFamily GothicFontFamily;

    public void LoadFontFamily()
    {
        RegistryKey RK;

        // Opened read-only; when the key is absent both font fields stay unset, so callers must
        // allow for null font families.
        RK = Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Data", false);
        if (RK is null == false)
        {
            int iBuf;

            // The cast assumes the value is stored as a DWORD; a string value would throw here. A
            // missing value falls back to 1, which hits the default branch.
            iBuf = (int)RK.GetValue("UseUIFont", 1);
            switch (iBuf)
            {
                // Any number other than 2 or 3, including 1 and out-of-range values, selects the
                // default UI font.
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
                // Any number other than 2, 3 or 4 selects the default gothic font.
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
    }

    /// <summary>
    /// TextChanged handler that strips everything except ASCII 0-9, A-Z and a-z, and keeps the
    /// caret where the user left it.
    /// </summary>
    public void AlphabetNumberOnly(object sender, TextChangedEventArgs args)
    {
        TextBox txtBox = sender as TextBox;
        // Captured before Text is replaced, because assigning Text moves the caret.
        int caretIndex = txtBox.CaretIndex;
        string strBuf = txtBox.Text;

        // 文字列の各文字を監視
        StringBuilder sb = new(strBuf.Length);
        for (int i = 0, loopTo = strBuf.Length - 1;
            i <= loopTo;
            i++)
        {
            // アスキーコード 0x30 ～ 0x39、0x41 ～ 0x5A、0x61 ～ 0x7A 以外は削除
            switch (strBuf[i])
            {
                // Full-width digits and letters fall outside these ranges and are removed like any
                // other character.
                case var @case when (0x30 <= @case && @case <= 0x39) // ０～９の時
                                 || (0x61 <= @case && @case <= 0x7A):
                    {
                        // ａ～ｚの時
                        sb.Append(strBuf[i]);
                        break;
                    }

                case var case1 when 0x41 <= case1 && case1 <= 0x5A:
                    {
                        // Ａ～Ｚの時
                        sb.Append(strBuf[i]);
                        break;
                    }

                default:
                    {
                        // それ以外
                        caretIndex -= 1;
                        break;
                    }
            }
        }

        // Assigning Text raises TextChanged again; the second pass removes nothing, so the caret
        // value is unchanged.
        txtBox.Text = sb.ToString();
        txtBox.CaretIndex = caretIndex;
    }

    public void MouseEnter(object sender, System.Windows.Input.MouseEventArgs __unnamed001)
    {
        (sender as Expander).Background = SystemColors.MenuBarBrush;
    }

    public void MouseLeave(object sender, System.Windows.Input.MouseEventArgs __unnamed001)
    {
        bool bBuf = true;
        Expander expBuf = sender as Expander;

        // The hover background is kept while the expander is open and cleared only when it is
        // collapsed.
        if (expBuf.IsExpanded != bBuf)
        {
            expBuf.Background = Brushes.Transparent;
        }
    }

    public void ExpandClose(object sender, RoutedEventArgs args)
    {
        Expander expBuf = sender as Expander;
        var thkBuf = new Thickness(0d);

        expBuf.BorderThickness = thkBuf;
        expBuf.Width = 100d;
    }

    /// <summary>
    /// Builds today's date at the hour, minute and second chosen in Combo1 to Combo3. Those
    /// selected indices are used directly as the time, so the combos must list 0-23, 0-59 and 0-59
    /// in order.
    /// </summary>
    public void ComboSelectChange(object sender, SelectionChangedEventArgs __unnamed001)
    {
        System.DateTime dtNow, dtBuf;
        string strBuf;

        dtNow = System.DateTime.Now;
        dtBuf = new System.DateTime(dtNow.Year, dtNow.Month, dtNow.Day, Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo1"), Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo2"), Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo3"), System.DateTimeKind.Local);

        // A time equal to or earlier than now means the next occurrence is tomorrow. Example: at
        // 10:00, choosing 09:30 gives the next day's date.
        if (System.DateTime.Compare(dtNow, dtBuf) >= 0)
        {
            dtBuf = dtBuf.AddDays(1d);
        }

        // Numbers are converted to full-width digits. Single-digit months and days get a leading
        // space so the label keeps the same width.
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
    /// Only drops the canvas reference; nothing else is released.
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
