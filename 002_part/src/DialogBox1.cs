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
    public Thread FileDeleteThread;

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

    /// <summary>
    /// The delete thread is created before the dialog is shown and is a background thread, so it
    /// does not keep the process alive after the windows close.
    /// </summary>
    public void DialogShow()
    {
        Threadclass2 classThread = new Threadclass2();
        this.FileDeleteThread = new Thread(new ThreadStart(classThread.FileDelete));
        this.FileDeleteThread.IsBackground = true;
        this.Loaded += new RoutedEventHandler(this.InitEvent);
        this.ShowDialog();
    }

    public void ClickButton1(object sender, RoutedEventArgs e)
    {
        // The button is disabled before starting because a Thread can be started only once, and a
        // second click would throw.
        this.Button1.IsEnabled = false;
        this.FileDeleteThread.Start();
    }
}
