/*
 * Shows the files collected in WPFData.ListCollection1 in a fixed 400×250 window and deletes them
 * all on a background thread when Button1 is pressed, while Button2 closes the window without
 * deleting. The constructor builds a two-column list and the two buttons on one canvas, and takes
 * its icon, owner and fonts from WPFData.WindowData, so the main window must exist first.
 * DialogShow creates the delete thread unstarted and hooks InitEvent to Loaded before blocking in
 * ShowDialog, so the list is bound only once the window has loaded.
 */
using System;
using System.Runtime.InteropServices;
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

internal partial class DialogBox1 : Window, IDisposable
{
    public Canvas WindowCanvas;
    public ListView List;
    public Button Button1;
    public Button Button2;
    /// <summary>
    /// Created unstarted in DialogShow and started by ClickButton1. A Thread can be started only
    /// once, so ClickButton1 disables Button1 before calling Start.
    /// </summary>
    public Thread FileDeleteThread;

    /// <summary>
    /// ファイルの削除: List に WPFData.ListCollection1 を表示し、Button1 で削除、Button2 で閉じる。
    /// </summary>
    public DialogBox1()
    {
        this.BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = 400;
        this.WindowCanvas.Height = 250;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();
        this.Title = "ファイルの削除";
        this.Icon = WPFData.WindowData.Icon;
        this.Owner = WPFData.WindowData;
        this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        this.ResizeMode = ResizeMode.NoResize;
        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = this.WindowCanvas;
        this.SizeToContent = SizeToContent.WidthAndHeight;
        this.EndInit();
        this.List = Module1.Init_ListView(this.WindowCanvas, "List");
        GridView View = Module1.Init_GridView(null, false);
        // The strings ListData1 and ListData2 match the property names of ListClass1, the item
        // type of ListCollection1. FindFiles puts the file name in the first and its folder in the
        // second.
        View.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "Column1", "ListData1", "ファイル名", 150));
        View.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "Column2", "ListData2", "フォルダ", 220));
        this.List.View = View;
        this.List.Width = 380;
        this.List.Height = 200;
        Canvas.SetLeft(this.List, 10);
        Canvas.SetTop(this.List, 10);
        this.List.EndInit();
        this.WindowCanvas.Children.Add(this.List);
        this.Button1 = Module1.Init_Button(this.WindowCanvas, "Button1");
        this.Button1.Content = "削除";
        this.Button2 = Module1.Init_Button(this.WindowCanvas, "Button2");
        this.Button2.Content = "キャンセル";
        foreach (Button Item in new Button[] { this.Button1, this.Button2 })
        {
            Item.Width = 75;
            Item.Height = 23;
            // Each button is 75 wide. Button1 at 235 and Button2 at 315 leave a gap of 5, and
            // Button2 ends at 390, the same right edge as the list (10 + 380). Top 218 is 8 below
            // the list's bottom at 210.
            Canvas.SetLeft(Item, (Item == this.Button1) ? 235 : 315);
            Canvas.SetTop(Item, 218);
            Item.EndInit();
            this.WindowCanvas.Children.Add(Item);
        }
        this.Button1.Click += new RoutedEventHandler(this.ClickButton1);
        this.Button2.Click += new RoutedEventHandler(this.ClickButton2);
    }

    public void InitEvent(object sender, RoutedEventArgs args)
    {
        // The collection is used by reference, so it must already be the one CopyEnd filled.
        this.List.ItemsSource = WPFData.ListCollection1;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches only drop the canvas reference; no other resource is released here.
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

    public void DialogShow()
    {
        Threadclass2 classThread = new Threadclass2();
        // FileDelete reads WPFData.ListCollection1 and closes WPFData.DeleteFileDialog. By the
        // time Button1 is pressed, those fields must hold this dialog's list and this dialog
        // itself, as CopyEnd arranges.
        this.FileDeleteThread = new Thread(new ThreadStart(classThread.FileDelete));
        this.FileDeleteThread.IsBackground = true;
        this.Loaded += new RoutedEventHandler(this.InitEvent);
        // Blocks until the window closes, either through Button2 or when FileDelete closes it
        // after deleting.
        this.ShowDialog();
    }

    public void ClickButton1(object sender, RoutedEventArgs e)
    {
        this.Button1.IsEnabled = false;
        this.FileDeleteThread.Start();
    }

    public void ClickButton2(object sender, RoutedEventArgs e)
    {
        this.Close();
    }
}
