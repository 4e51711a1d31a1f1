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
        // Reads the font choices from the current user's registry. If the key is missing, both
        // font families are left unchanged.
        RegistryKey hkcu = Registry.CurrentUser.OpenSubKey(@"Software\Timer and Time Alarm\Data", false);
        if (hkcu != null)
        {
            // A missing value defaults to 1. Any value other than 2 or 3 falls back to MS UI
            // Gothic.
            int num = (int)hkcu.GetValue("UseUIFont", 1);
            if (num != 2)
            {
                if (num != 3)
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
            // The gothic font is chosen the same way. Values 2, 3 and 4 select the alternatives,
            // and anything else gives MS Gothic.
            num = (int)hkcu.GetValue("UseGothicFont", 1);
            if (num != 2)
            {
                if (num == 3)
                {
                    this.GothicFontFamily = new FontFamily("MeiryoKe_Gothic");
                }
                else if (num != 4)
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
            // The key is closed only on the path where it was opened.
            hkcu.Close();
        }
    }

    public void MouseEnter(object sender, MouseEventArgs e)
    {
        (sender as Expander).Background = SystemColors.MenuBarBrush;
    }

    public void MouseLeave(object sender, MouseEventArgs e)
    {
        Expander expander = sender as Expander;
        // The highlight stays while the expander is open, so only a collapsed expander goes back
        // to transparent.
        if (expander.IsExpanded != true)
        {
            expander.Background = Brushes.Transparent;
        }
    }

    public void ExpandClose(object sender, RoutedEventArgs args)
    {
        Expander expander = sender as Expander;
        expander.BorderThickness = new Thickness(0d);
        expander.Width = 150d;
    }

    public unsafe void ClickButton1(object sender, RoutedEventArgs e)
    {
        System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
        // The dialog title depends on the mode. Radio1 checked means backup, so the picker selects
        // the source; otherwise it selects the saved backup.
        fbd.RootFolder = Environment.SpecialFolder.MyComputer;
        if (Module1.RadioButton_GetChecked(this.WindowCanvas, "Radio1"))
        {
            fbd.Description = "バックアップするフォルダ";
        }
        else
        {
            fbd.Description = "バックアップを保存したフォルダ";
        }
        // Creating folders is not offered here because this picker selects an existing folder.
        fbd.ShowNewFolderButton = false;
        if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            Module1.TextBox_SetText(this.WindowCanvas, "Textbox1", fbd.SelectedPath);
            Module1.Image_ChangePicture(this.WindowCanvas, "FolderPic1", null, "folder1.bmp", Color.FromRgb(1, 1, 1));
            Module1.Button_SetEnabled(this.WindowCanvas, "Button2", true);
            // Scans backwards for the last backslash and stores the last path segment, including
            // that backslash, in unmanaged memory. Example: "C:\Data\Docs" stores "\Docs".
            for (int i = fbd.SelectedPath.Length - 1; i >= 0; i--)
            {
                if (fbd.SelectedPath[i] == '\\')
                {
                    // Each selection allocates a new HGlobal string, and nothing shown here frees
                    // the previous one.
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
        // The destination may be a new folder, so the new-folder button is enabled here.
        fbd.ShowNewFolderButton = true;
        if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            Module1.TextBox_SetText(this.WindowCanvas, "Textbox2", fbd.SelectedPath);
            Module1.Image_ChangePicture(this.WindowCanvas, "FolderPic2", null, "folder1.bmp", Color.FromRgb(1, 1, 1));
            Module1.Button_SetEnabled(this.WindowCanvas, "Button3", true);
            for (int i = fbd.SelectedPath.Length - 1; i >= 0; i--)
            {
                if (fbd.SelectedPath[i] == '\\')
                {
                    // The destination's last segment, including its leading backslash, goes into
                    // Sfolder the same way Module1.folder was built in ClickButton1.
                    Module1.Sfolder = (char*)(Marshal.StringToHGlobalAuto(fbd.SelectedPath.Substring(i, fbd.SelectedPath.Length - i))).ToPointer();
                    char* temp1 = Module1.Sfolder;
                    // Compares the first UTF-16 characters of folder and Sfolder as shorts. This
                    // reads Module1.folder, so Button1 must have set it first.
                    short temp2 = *((short*)Module1.folder);
                    short temp3 = *((short*)temp1);
                    if (temp2 >= temp3)
                    {
                        // temp4 is the byte distance between the two buffers, so adding it to a
                        // position in Sfolder gives the matching position in folder.
                        int temp4 = (int)((long)Module1.folder - (long)Module1.Sfolder);
                        while (temp2 <= temp3)
                        {
                            // Reaching folder's terminating zero while the characters still match
                            // returns early, and Textbox2 is left as the bare selected path.
                            if (temp2 == 0)
                            {
                                return;
                            }
                            temp1++;
                            temp2 = *((short*)(temp4 + (long)temp1));
                            temp3 = *((short*)temp1);
                            if (temp2 < temp3)
                            {
                                break;
                            }
                        }
                    }
                    // Appends the source folder's last segment to the destination path. A trailing
                    // backslash is dropped first so the separator is not doubled. Example: "D:\"
                    // plus "\Docs" gives "D:\Docs".
                    string str = fbd.SelectedPath;
                    if (str[str.Length - 1] != '\\')
                    {
                        Module1.TextBox_SetText(this.WindowCanvas, "Textbox2", str + new string((char*)Module1.folder));
                    }
                    else
                    {
                        Module1.TextBox_SetText(this.WindowCanvas, "Textbox2", str.Substring(0, str.Length - 1) + new string((char*)Module1.folder));
                    }
                    break;
                }
            }
        }
    }
}
