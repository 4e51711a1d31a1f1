/*
 * Finds files in a backup folder that no longer exist in its source folder, and deletes them.
 * FindFiles fills the list that CopyEnd hands to DialogBox1. FileDelete, run on that dialog's
 * worker thread, deletes every listed file and then closes the dialog through its dispatcher.
 */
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

internal class Threadclass2
{
    /// <summary>
    /// FileDeleteThread: ListCollection1 のファイルを削除して、ダイアログを閉じる。
    /// </summary>
    public void FileDelete()
    {
        this.DeleteFiles(WPFData.ListCollection1);
        WPFData.DeleteFileDialog.Dispatcher.Invoke(new WPFDelegate(this.DeleteFileDialogClose));
    }

    /// <summary>
    /// To（バックアップ先）のファイルのうち、From（元のフォルダ）の同じ場所にないものを List に加える。
    /// </summary>
    public void FindFiles(string From, string To, System.Collections.Generic.ICollection<ListClass1> List)
    {
        foreach (string FileName in System.IO.Directory.GetFiles(To, "*", System.IO.SearchOption.AllDirectories))
        {
            // The part of the backup file's path after To is appended to From. For example, with
            // To D:\Bak and From C:\Src, the file D:\Bak\sub\x.txt is checked as C:\Src\sub\x.txt.
            if (!System.IO.File.Exists(From + FileName.Substring(To.Length)))
            {
                List.Add(new ListClass1(System.IO.Path.GetFileName(FileName), System.IO.Path.GetDirectoryName(FileName)));
            }
        }
    }

    public void DeleteFiles(System.Collections.Generic.IEnumerable<ListClass1> List)
    {
        foreach (ListClass1 Item in List)
        {
            // The folder (ListData2) and name (ListData1) stored by FindFiles are joined back into
            // the full path.
            System.IO.File.Delete(System.IO.Path.Combine(Item.ListData2, Item.ListData1));
        }
    }

    public void DeleteFileDialogClose()
    {
        WPFData.DeleteFileDialog.Close();
    }
}
