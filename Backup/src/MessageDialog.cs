/*
 * Shows a message box built in code: a text, an icon with a matching system sound, and one to
 * three buttons picked by a button kind (OK, OKCancel, YesNo, YesNoCancel). The user's choice is
 * stored in Module1.MessageDialogReturn. Sizing happens in a chain: InitEvent sets the text once
 * the window is loaded, and the text's SizeChanged runs TextSizeChange. TextSizeChange grows the
 * canvas from its 10×10 start and recentres the window, and the canvas's SizeChanged then runs
 * SizeChangeEvent, which lines the buttons up along the bottom. DialogShow attaches InitEvent and
 * the close guard, so it is the way to show this window; with an owner the window is modal,
 * without one it is modeless and centred on the screen.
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
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Threading;
using System.ComponentModel;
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

internal class MessageDialog : Window, IDisposable
{
    public Canvas WindowCanvas;
    public TextBlock msg;
    public string Message;
    /// <summary>
    /// The button kind. Every layout, label, close-box and result decision compares against it with
    /// string.Compare, which is case-sensitive, so "ok" matches no kind.
    /// </summary>
    public string DButton;
    public Button Button1;
    public Button Button2;
    public Button Button3;
    public Image Pic;

    /// <summary>
    /// icon is one of Logo, Error, Information, Question or Warning. The position set here assumes
    /// the 10×10 starting canvas and is replaced in TextSizeChange once the text size is known.
    /// </summary>
    public MessageDialog(Window owner, string WindowTitle, string WindowMessage, string icon, string WindowButton)
    {
        this.Message = WindowMessage;
        this.DButton = WindowButton;
        this.BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = 10;
        this.WindowCanvas.Height = 10;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();
        this.WindowCanvas.SizeChanged += new SizeChangedEventHandler(this.SizeChangeEvent);
        this.Title = WindowTitle;
        if (owner == null)
        {
            this.Icon = WPFData.WindowData.Icon;
            // GetSystemMetrics(0) and (1) are the primary screen width and height in the Win32
            // API, so halving them gives the screen centre.
            double SystemWidth = Module1.GetSystemMetrics(0) / 2;
            this.Left = SystemWidth - this.WindowCanvas.Width * 0.5;
            double SystemHeight = Module1.GetSystemMetrics(1) / 2;
            this.Top = SystemHeight - this.WindowCanvas.Height * 0.5;
            this.Owner = null;
        }
        else
        {
            this.Icon = owner.Icon;
            if (owner.WindowState == WindowState.Minimized)
            {
                // A minimized owner is centred on RestoreBounds, the bounds it returns to. For
                // example, Left 100 and Width 800 give a centre of 500, and for the 10-wide
                // starting canvas a Left of 495.
                double OwnerLeft = owner.RestoreBounds.Left + owner.RestoreBounds.Width * 0.5;
                this.Left = OwnerLeft - this.WindowCanvas.Width * 0.5;
                double OwnerTop = owner.RestoreBounds.Top + owner.RestoreBounds.Height * 0.5;
                this.Top = OwnerTop - this.WindowCanvas.Height * 0.5;
            }
            else if (owner.WindowState == WindowState.Maximized)
            {
                // A maximized owner uses the screen centre, the same as having no owner.
                double SystemWidth = Module1.GetSystemMetrics(0) / 2;
                this.Left = SystemWidth - this.WindowCanvas.Width * 0.5;
                double SystemHeight = Module1.GetSystemMetrics(1) / 2;
                this.Top = SystemHeight - this.WindowCanvas.Height * 0.5;
            }
            else
            {
                double OwnerLeft = owner.Left + owner.ActualWidth * 0.5;
                this.Left = OwnerLeft - this.WindowCanvas.Width * 0.5;
                double OwnerTop = owner.Top + owner.ActualHeight * 0.5;
                this.Top = OwnerTop - this.WindowCanvas.Height * 0.5;
            }
            this.Owner = owner;
        }
        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = this.WindowCanvas;
        this.SizeToContent = SizeToContent.WidthAndHeight;
        this.EndInit();
        this.Pic = Module1.Init_Image(this.WindowCanvas, "LogoPic");
        // A null icon compares unequal to every name, so it reaches the else branch and ends with
        // no picture.
        if (string.Compare(icon, "Logo") == 0)
        {
            this.Pic.Source = Module1.Init_Picture(null, "bitmap1.bmp", null);
            System.Media.SystemSounds.Beep.Play();
        }
        else
        {
            // An icon name outside the four known values leaves IconHandle a zero handle, and then
            // no picture is shown.
            IntPtr IconHandle = default(IntPtr);
            if (string.Compare(icon, "Error") == 0)
            {
                IconHandle = System.Drawing.SystemIcons.Error.Handle;
                System.Media.SystemSounds.Hand.Play();
            }
            else if (string.Compare(icon, "Information") == 0)
            {
                IconHandle = System.Drawing.SystemIcons.Information.Handle;
                System.Media.SystemSounds.Asterisk.Play();
            }
            else if (string.Compare(icon, "Question") == 0)
            {
                IconHandle = System.Drawing.SystemIcons.Question.Handle;
                System.Media.SystemSounds.Question.Play();
            }
            else if (string.Compare(icon, "Warning") == 0)
            {
                IconHandle = System.Drawing.SystemIcons.Warning.Handle;
                System.Media.SystemSounds.Exclamation.Play();
            }
            System.Windows.Int32Rect SourceRect = new System.Windows.Int32Rect();
            if (IconHandle != IntPtr.Zero)
            {
                this.Pic.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(IconHandle, SourceRect, BitmapSizeOptions.FromEmptyOptions());
            }
        }
        // Only the width is fixed. With the default Uniform stretch, the height follows the
        // picture's proportions.
        this.Pic.Width = 45;
        Canvas.SetLeft(this.Pic, 20);
        Canvas.SetTop(this.Pic, 20);
        this.Pic.EndInit();
        this.WindowCanvas.Children.Add(this.Pic);
        this.msg = new TextBlock();
        this.msg.Name = "Text";
        // Registers the block under the name Text in the name scope set on the canvas above, so it
        // can be looked up by name.
        this.WindowCanvas.RegisterName(this.msg.Name, this.msg);
        this.msg.BeginInit();
        Canvas.SetLeft(this.msg, 80);
        Canvas.SetTop(this.msg, 20);
        this.msg.EndInit();
        // The text is set in InitEvent, and the resulting size change runs TextSizeChange.
        this.msg.SizeChanged += new SizeChangedEventHandler(this.TextSizeChange);
        this.WindowCanvas.Children.Add(this.msg);
        this.Button1 = Module1.Init_Button(this.WindowCanvas, "Button1");
        this.Button1.Width = 75;
        this.Button1.Height = 23;
        // These button positions are provisional; SizeChangeEvent moves the buttons once the
        // canvas has its final size.
        Canvas.SetLeft(this.Button1, 5);
        Canvas.SetTop(this.Button1, 75);
        this.Button1.EndInit();
        this.Button1.Click += new RoutedEventHandler(this.ClickButton1);
        this.WindowCanvas.Children.Add(this.Button1);
        // Button2 exists for every kind except OK, and Button3 only for YesNoCancel, which is what
        // SizeChangeEvent and the labels below expect. An unknown kind still gets Button2, but no
        // button receives any text.
        if (string.Compare(this.DButton, "OK") != 0)
        {
            this.Button2 = Module1.Init_Button(this.WindowCanvas, "Button2");
            this.Button2.Width = 75;
            this.Button2.Height = 23;
            Canvas.SetLeft(this.Button2, 80);
            Canvas.SetTop(this.Button2, 75);
            this.Button2.EndInit();
            this.Button2.Click += new RoutedEventHandler(this.ClickButton2);
            this.WindowCanvas.Children.Add(this.Button2);
            if (string.Compare(this.DButton, "YesNoCancel") == 0)
            {
                this.Button3 = Module1.Init_Button(this.WindowCanvas, "Button3");
                this.Button3.Width = 75;
                this.Button3.Height = 23;
                Canvas.SetLeft(this.Button3, 155);
                Canvas.SetTop(this.Button3, 75);
                this.Button3.EndInit();
                this.Button3.Click += new RoutedEventHandler(this.ClickButton3);
                this.WindowCanvas.Children.Add(this.Button3);
            }
        }
        if (string.Compare(this.DButton, "OK") == 0)
        {
            this.Button1.Content = "ＯＫ";
        }
        else if (string.Compare(this.DButton, "OKCancel") == 0)
        {
            this.Button1.Content = "ＯＫ";
            this.Button2.Content = "キャンセル";
        }
        else if (string.Compare(this.DButton, "YesNo") == 0)
        {
            this.Button1.Content = "はい";
            this.Button2.Content = "いいえ";
        }
        else if (string.Compare(this.DButton, "YesNoCancel") == 0)
        {
            this.Button1.Content = "はい";
            this.Button2.Content = "いいえ";
            this.Button3.Content = "キャンセル";
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches only drop the canvas reference; nothing else is released.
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

    public unsafe void InitEvent(object sender, RoutedEventArgs args)
    {
        // For OK and YesNo, the Close command (0xF060, SC_CLOSE in the Win32 API) is greyed and
        // then removed from the system menu, which also disables the title-bar close button. The
        // window handle exists here because Loaded comes after the window is created.
        if (string.Compare(this.DButton, "OK") == 0 || string.Compare(this.DButton, "YesNo") == 0)
        {
            WindowInteropHelper WindowHandle = new WindowInteropHelper(this);
            Module1.EnableMenuItem(Module1.GetSystemMenu((HWND__*)WindowHandle.Handle.ToPointer(), 0), 0xF060, 1);
            Module1.DeleteMenu(Module1.GetSystemMenu((HWND__*)WindowHandle.Handle.ToPointer(), 0), 0xF060, 0);
        }
        // Switching Topmost on and then off brings the window to the front without keeping it
        // above other windows.
        this.Topmost = true;
        this.Topmost = false;
        // Assigning the text here changes msg's size, which starts the TextSizeChange and
        // SizeChangeEvent chain.
        this.msg.Text = this.Message;
    }

    public void SizeChangeEvent(object sender, SizeChangedEventArgs args)
    {
        // Buttons are 75×23, and Top = canvas height − 35 leaves 12 below them. For OKCancel on a
        // 253-wide canvas the centre is 126.5, so the buttons start at 50 and 130, 5 apart. For
        // YesNoCancel the buttons step 80 apart with the middle one centred.
        if (string.Compare(this.DButton, "OK") == 0)
        {
            Canvas.SetLeft(this.Button1, this.WindowCanvas.Width * 0.5 - 37.5);
            Canvas.SetTop(this.Button1, this.WindowCanvas.Height - 35);
        }
        else if (string.Compare(this.DButton, "OKCancel") == 0)
        {
            Canvas.SetLeft(this.Button1, this.WindowCanvas.Width * 0.5 - 76.5);
            Canvas.SetTop(this.Button1, this.WindowCanvas.Height - 35);
            Canvas.SetLeft(this.Button2, this.WindowCanvas.Width * 0.5 + 3.5);
            Canvas.SetTop(this.Button2, this.WindowCanvas.Height - 35);
        }
        else if (string.Compare(this.DButton, "YesNo") == 0)
        {
            Canvas.SetLeft(this.Button1, this.WindowCanvas.Width * 0.5 - 76.5);
            Canvas.SetTop(this.Button1, this.WindowCanvas.Height - 35);
            Canvas.SetLeft(this.Button2, this.WindowCanvas.Width * 0.5 + 3.5);
            Canvas.SetTop(this.Button2, this.WindowCanvas.Height - 35);
        }
        else if (string.Compare(this.DButton, "YesNoCancel") == 0)
        {
            Canvas.SetLeft(this.Button1, this.WindowCanvas.Width * 0.5 - 117.5);
            Canvas.SetTop(this.Button1, this.WindowCanvas.Height - 35);
            Canvas.SetLeft(this.Button2, this.WindowCanvas.Width * 0.5 - 37.5);
            Canvas.SetTop(this.Button2, this.WindowCanvas.Height - 35);
            Canvas.SetLeft(this.Button3, this.WindowCanvas.Width * 0.5 + 42.5);
            Canvas.SetTop(this.Button3, this.WindowCanvas.Height - 35);
        }
        // The picture is placed a sixth of the way down, for example at about 18.3 on the minimum
        // 110-high canvas.
        Canvas.SetTop(this.Pic, this.WindowCanvas.Height / 6);
    }

    public void TextSizeChange(object sender, SizeChangedEventArgs args)
    {
        // The canvas keeps at least 253×110 and grows by whatever the text exceeds 161.2×43.74.
        // For example, text 300 wide and 60 high gives a canvas of 391.8×126.26. Changing the
        // canvas size then fires SizeChangeEvent.
        if (this.msg.ActualHeight > 43.74)
        {
            this.WindowCanvas.Height = this.msg.ActualHeight + 110 - 43.74;
        }
        else
        {
            this.WindowCanvas.Height = 110;
        }
        if (this.msg.ActualWidth > 161.2)
        {
            this.WindowCanvas.Width = this.msg.ActualWidth + 253 - 161.2;
        }
        else
        {
            this.WindowCanvas.Width = 253;
        }
        // Recentres with the same owner rules as the constructor, now using the real canvas size.
        if (this.Owner == null)
        {
            double SystemWidth = Module1.GetSystemMetrics(0) / 2;
            this.Left = SystemWidth - this.WindowCanvas.Width * 0.5;
            double SystemHeight = Module1.GetSystemMetrics(1) / 2;
            this.Top = SystemHeight - this.WindowCanvas.Height * 0.5;
        }
        else if (this.Owner.WindowState == WindowState.Minimized)
        {
            double OwnerLeft = this.Owner.RestoreBounds.Left + this.Owner.RestoreBounds.Width * 0.5;
            this.Left = OwnerLeft - this.WindowCanvas.Width * 0.5;
            double OwnerTop = this.Owner.RestoreBounds.Top + this.Owner.RestoreBounds.Height * 0.5;
            this.Top = OwnerTop - this.WindowCanvas.Height * 0.5;
        }
        else if (this.Owner.WindowState == WindowState.Maximized)
        {
            double SystemWidth = Module1.GetSystemMetrics(0) / 2;
            this.Left = SystemWidth - this.WindowCanvas.Width * 0.5;
            double SystemHeight = Module1.GetSystemMetrics(1) / 2;
            this.Top = SystemHeight - this.WindowCanvas.Height * 0.5;
        }
        else
        {
            double OwnerLeft = this.Owner.Left + this.Owner.ActualWidth * 0.5;
            this.Left = OwnerLeft - this.WindowCanvas.Width * 0.5;
            double OwnerTop = this.Owner.Top + this.Owner.ActualHeight * 0.5;
            this.Top = OwnerTop - this.WindowCanvas.Height * 0.5;
        }
    }

    public void CloseCancelEvent(object sender, CancelEventArgs args)
    {
        // For OK and YesNo, any close is cancelled while MessageDialogReturn is 0. The buttons set
        // 1 or 2 before calling Close, so their own close goes through.
        if (string.Compare(this.DButton, "OK") == 0 || string.Compare(this.DButton, "YesNo") == 0)
        {
            if (Module1.MessageDialogReturn == 0)
            {
                args.Cancel = true;
            }
        }
    }

    public void ClickButton1(object sender, RoutedEventArgs e)
    {
        // Results are 1 for OK or Yes (Button1), 2 for No and 0 for Cancel.
        Module1.MessageDialogReturn = 1;
        this.Close();
    }

    public void ClickButton2(object sender, RoutedEventArgs e)
    {
        int Result;
        // Button2 is Cancel in OKCancel and No in YesNo and YesNoCancel.
        if (string.Compare(this.DButton, "OKCancel") == 0)
        {
            Result = 0;
        }
        else
        {
            Result = 2;
        }
        Module1.MessageDialogReturn = Result;
        this.Close();
    }

    public void ClickButton3(object sender, RoutedEventArgs e)
    {
        Module1.MessageDialogReturn = 0;
        this.Close();
    }

    public void DialogShow()
    {
        this.Loaded += new RoutedEventHandler(this.InitEvent);
        this.Closing += new CancelEventHandler(this.CloseCancelEvent);
        // Without an owner, Show returns at once, before any button has set MessageDialogReturn.
        // With an owner, ShowDialog returns only after the window closes, so the result can be
        // read then.
        if (this.Owner == null)
        {
            this.Show();
        }
        else
        {
            this.ShowDialog();
        }
    }
}
