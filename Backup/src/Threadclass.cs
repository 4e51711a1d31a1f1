/*
 * Copies one folder tree into another on a worker thread and reports progress to the main window.
 * The worker stores Text1, Text2, ErrorText and the two marquee flags in fields, then runs
 * SetText, SetMarquee or ShowError on the UI thread through the main window's dispatcher to apply
 * them. FileCopy's finally block always turns the progress bars back to normal and restores the
 * controls through EndThread, whether the copy ends normally, fails or is aborted by Button4.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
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

internal class Threadclass
{
    /// <summary>
    /// Null-terminated paths owned by the caller. FileCopy turns them into strings when it starts,
    /// so they must stay valid until then.
    /// </summary>
    private unsafe char* BackupPath;
    private unsafe char* SavePath;
    private bool ProgressMarquee1;
    private bool ProgressMarquee2;
    private string Text1;
    private string Text2;
    private string ErrorText;

    public unsafe Threadclass(char* BPath, char* SPath)
    {
        this.BackupPath = BPath;
        this.SavePath = SPath;
    }

    public void SetMarquee()
    {
        WPFData.WindowData.Progress1.IsIndeterminate = this.ProgressMarquee1;
        WPFData.WindowData.Progress2.IsIndeterminate = this.ProgressMarquee2;
    }

    public void SetText()
    {
        WPFData.WindowData.LabelText4.Content = this.Text1;
        WPFData.WindowData.LabelText5.Content = this.Text2;
    }

    /// <summary>
    /// Puts the main window back to idle. Check1 is enabled again only when backup mode (Radio1) is
    /// selected, as Radio1TRUE does.
    /// </summary>
    public void EndThread()
    {
        Module1.Button_SetEnabled(null, "Button4", false);
        Module1.Label_SetContent(null, "LabelText4", "");
        Module1.Label_SetContent(null, "LabelText5", "");
        Module1.RadioButton_SetEnabled(null, "Radio1", true);
        Module1.RadioButton_SetEnabled(null, "Radio2", true);
        if (Module1.RadioButton_GetChecked(null, "Radio1"))
        {
            Module1.CheckBox_SetEnabled(null, "Check1", true);
        }
        Module1.Button_SetEnabled(null, "Button1", true);
        Module1.Image_ChangePicture(null, "FolderPic1", null, "folder2.bmp", Color.FromRgb(1, 1, 1));
        Module1.Image_ChangePicture(null, "FolderPic2", null, "folder2.bmp", Color.FromRgb(1, 1, 1));
    }

    /// <summary>
    /// CopyFolder の Report: SetText を UI スレッドで呼ぶ。
    /// </summary>
    public void ReportText()
    {
        // Invoke waits until the labels are updated, so Text1 and Text2 are not overwritten by the
        // next file before the UI thread reads them.
        WPFData.WindowData.Dispatcher.Invoke(new WPFDelegate(this.SetText));
    }

    public void ShowError()
    {
        new MessageDialog(WPFData.WindowData, WPFData.WindowData.Title, this.ErrorText, "Error", "OK").DialogShow();
    }

    public void ButtonNonEnable()
    {
        Module1.Button_SetEnabled(null, "Button4", false);
    }

    /// <summary>
    /// FileCopyThread: BackupPath のファイルとサブフォルダを SavePath へコピーする。途中経過は SetText、
    /// 終わりは EndThread で UI スレッドに知らせる。
    /// </summary>
    public unsafe void FileCopy()
    {
        Dispatcher UI = WPFData.WindowData.Dispatcher;
        try
        {
            this.ProgressMarquee1 = true;
            this.ProgressMarquee2 = true;
            UI.Invoke(new WPFDelegate(this.SetMarquee));
            this.CopyFolder(new string(this.BackupPath), new string(this.SavePath), new WPFDelegate(this.ReportText));
            // Reached only when the whole tree was copied. Button4 is switched off before CopyEnd,
            // which this thread then waits on through Invoke while CopyEnd's dialogs are open.
            UI.Invoke(new WPFDelegate(this.ButtonNonEnable));
            UI.Invoke(new WPFDelegate(WPFData.WindowData.CopyEnd));
        }
        catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
        {
            // ThreadAbortException is filtered out above, so an abort by Button4 shows no error
            // message.
            this.ErrorText = ex.Message;
            UI.Invoke(new WPFDelegate(this.ShowError));
        }
        finally
        {
            this.ProgressMarquee1 = false;
            this.ProgressMarquee2 = false;
            // BeginInvoke queues the reset without waiting. Both calls go to the same dispatcher,
            // so EndThread runs after SetMarquee.
            UI.BeginInvoke(new WPFDelegate(this.SetMarquee));
            UI.BeginInvoke(new WPFDelegate(this.EndThread));
        }
    }

    /// <summary>
    /// From のファイル（上書き）とサブフォルダを To へコピーする。ファイルごとに Text1（フォルダ）と
    /// Text2（ファイル名）を決めて Report を呼ぶ。
    /// </summary>
    public void CopyFolder(string From, string To, WPFDelegate Report)
    {
        // CreateDirectory creates missing parents and does nothing if To exists, so the
        // destination tree is built as the recursion goes down. For example, From C:\A\B with To
        // D:\A\B creates D:\A\B before copying into it.
        Directory.CreateDirectory(To);
        foreach (string FileName in Directory.GetFiles(From))
        {
            this.Text1 = From;
            this.Text2 = Path.GetFileName(FileName);
            Report();
            File.Copy(FileName, Path.Combine(To, this.Text2), true);
        }
        foreach (string Folder in Directory.GetDirectories(From))
        {
            this.CopyFolder(Folder, Path.Combine(To, Path.GetFileName(Folder)), Report);
        }
    }
}
