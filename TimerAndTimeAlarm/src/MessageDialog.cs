/// <summary>
/// Shows a message box drawn on a Canvas, with an icon, a text block and one to three buttons whose
/// set and captions come from the WindowButton string. The constructor places every part at fixed
/// offsets on a 10×10 placeholder canvas. DialogShow hooks Loaded and Closing. InitEvent then sets
/// the text, whose SizeChanged runs TextSizeChange to grow the canvas and re-centre the window, and
/// the canvas resize runs SizeChangeEvent to move the buttons to the bottom centre. The chosen
/// answer is written to the shared Module1.MessageDialogReturn: 1 for the first button, 2 for the
/// second, 0 for cancel.
/// </summary>
internal class MessageDialog : System.Windows.Window, System.IDisposable {
    public System.Windows.Controls.Canvas WindowCanvas;
    public System.Windows.Controls.TextBlock msg;
    public string Message;
    public string DButton;
    public System.Windows.Controls.Button Button1;
    public System.Windows.Controls.Button Button2;
    public System.Windows.Controls.Button Button3;
    public System.Windows.Controls.Image Pic;
    /// <summary>
    /// icon is compared against "Logo", "Error", "Information", "Question" and "Warning".
    /// WindowButton is compared against "OK", "OKCancel", "YesNo" and "YesNoCancel". Any other
    /// button string still creates Button1 and Button2, but leaves them without captions and never
    /// repositions them.
    /// </summary>
    public MessageDialog(System.Windows.Window owner, string WindowTitle, string WindowMessage, string icon, string WindowButton) {
        Message = WindowMessage;
        DButton = WindowButton;
        this.BeginInit();
        WindowCanvas = new System.Windows.Controls.Canvas();
        WindowCanvas.BeginInit();
        System.Windows.NameScope.SetNameScope(WindowCanvas, new System.Windows.NameScope());
        // These are placeholder sizes. The centring below subtracts only 5 from each centre
        // coordinate, and TextSizeChange recomputes the size and position once the message is set.
        WindowCanvas.Width = 10d;
        WindowCanvas.Height = 10d;
        WindowCanvas.Background = System.Windows.SystemColors.MenuBarBrush;
        WindowCanvas.EndInit();
        WindowCanvas.SizeChanged += new System.Windows.SizeChangedEventHandler(SizeChangeEvent);
        Title = WindowTitle;
        if (owner == null) {
            Icon = WPFData.WindowData.Icon;
            Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5;
            Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5;
            Owner = null;
        }
        else {
            Icon = owner.Icon;
            // A minimized owner is centred on its RestoreBounds rectangle. A maximized owner is
            // treated like no owner and the dialog is centred on the screen metrics. Otherwise the
            // dialog is centred on the owner's current position and actual size.
            if (owner.WindowState == System.Windows.WindowState.Minimized) {
                System.Windows.Rect rect = owner.RestoreBounds;
                Left = rect.Left + owner.RestoreBounds.Width * 0.5 - WindowCanvas.Width * 0.5;
                Top = rect.Top + owner.RestoreBounds.Height * 0.5 - WindowCanvas.Height * 0.5;
            }
            else if (owner.WindowState == System.Windows.WindowState.Maximized) {
                Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5;
                Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5;
            }
            else {
                Left = owner.Left + owner.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
                Top = owner.Top + owner.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
            }
            Owner = owner;
        }
        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = WindowCanvas;
        // The window follows the canvas's explicit Width and Height, so it resizes whenever
        // TextSizeChange changes them.
        SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        this.EndInit();
        Pic = Module1.Init_Image(WindowCanvas, "LogoPic");
        // "Logo" shows the bundled bitmap with a plain beep. Each system icon below pairs with its
        // own system sound.
        if (string.Compare(icon, "Logo") == 0) {
            Pic.Source = Module1.Init_Picture(null, "bitmap1.bmp", null);
            System.Media.SystemSounds.Beep.Play();
        }
        else {
            // An unrecognised icon name leaves this handle zero, shows no picture and plays no
            // sound.
            System.IntPtr hIcon = new System.IntPtr();
            if (string.Compare(icon, "Error") == 0) {
                hIcon = System.Drawing.SystemIcons.Error.Handle;
                System.Media.SystemSounds.Hand.Play();
            }
            else if (string.Compare(icon, "Information") == 0) {
                hIcon = System.Drawing.SystemIcons.Information.Handle;
                System.Media.SystemSounds.Asterisk.Play();
            }
            else if (string.Compare(icon, "Question") == 0) {
                hIcon = System.Drawing.SystemIcons.Question.Handle;
                System.Media.SystemSounds.Question.Play();
            }
            else if (string.Compare(icon, "Warning") == 0) {
                hIcon = System.Drawing.SystemIcons.Warning.Handle;
                System.Media.SystemSounds.Exclamation.Play();
            }
            if (hIcon != System.IntPtr.Zero) {
                Pic.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(hIcon, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            }
        }
        // The picture is 45 wide at (20, 20). Its top is later moved to one sixth of the canvas
        // height.
        Pic.Width = 45d;
        System.Windows.Controls.Canvas.SetLeft(Pic, 20d);
        System.Windows.Controls.Canvas.SetTop(Pic, 20d);
        Pic.EndInit();
        WindowCanvas.Children.Add(Pic);
        msg = new System.Windows.Controls.TextBlock();
        msg.Name = "Text";
        // Registers the name in the NameScope attached to the canvas above, so the block can be
        // looked up as "Text".
        WindowCanvas.RegisterName(msg.Name, msg);
        msg.BeginInit();
        System.Windows.Controls.Canvas.SetLeft(msg, 80d);
        System.Windows.Controls.Canvas.SetTop(msg, 20d);
        msg.EndInit();
        // The text stays empty until InitEvent runs, so this handler does the real sizing only
        // after the window has loaded.
        msg.SizeChanged += new System.Windows.SizeChangedEventHandler(TextSizeChange);
        WindowCanvas.Children.Add(msg);
        // Buttons are 75×23 and sit 75 apart at x = 5, 80 and 155, y = 75. These spots last only
        // until SizeChangeEvent runs.
        Button1 = Module1.Init_Button(WindowCanvas, "Button1");
        Button1.Width = 75d;
        Button1.Height = 23d;
        System.Windows.Controls.Canvas.SetLeft(Button1, 5d);
        System.Windows.Controls.Canvas.SetTop(Button1, 75d);
        Button1.EndInit();
        Button1.Click += new System.Windows.RoutedEventHandler(ClickButton1);
        WindowCanvas.Children.Add(Button1);
        // Every set except "OK" gets a second button, and only "YesNoCancel" gets a third.
        if (string.Compare(DButton, "OK") != 0) {
            Button2 = Module1.Init_Button(WindowCanvas, "Button2");
            Button2.Width = 75d;
            Button2.Height = 23d;
            System.Windows.Controls.Canvas.SetLeft(Button2, 80d);
            System.Windows.Controls.Canvas.SetTop(Button2, 75d);
            Button2.EndInit();
            Button2.Click += new System.Windows.RoutedEventHandler(ClickButton2);
            WindowCanvas.Children.Add(Button2);
            if (string.Compare(DButton, "YesNoCancel") == 0) {
                Button3 = Module1.Init_Button(WindowCanvas, "Button3");
                Button3.Width = 75d;
                Button3.Height = 23d;
                System.Windows.Controls.Canvas.SetLeft(Button3, 155d);
                System.Windows.Controls.Canvas.SetTop(Button3, 75d);
                Button3.EndInit();
                Button3.Click += new System.Windows.RoutedEventHandler(ClickButton3);
                WindowCanvas.Children.Add(Button3);
            }
        }
        // Captions are full-width OK, はい/いいえ, and キャンセル for cancel.
        if (string.Compare(DButton, "OK") == 0) {
            Button1.Content = "ＯＫ";
        }
        else if (string.Compare(DButton, "OKCancel") == 0) {
            Button1.Content = "ＯＫ";
            Button2.Content = "キャンセル";
        }
        else if (string.Compare(DButton, "YesNo") == 0) {
            Button1.Content = "はい";
            Button2.Content = "いいえ";
        }
        else if (string.Compare(DButton, "YesNoCancel") == 0) {
            Button1.Content = "はい";
            Button2.Content = "いいえ";
            Button3.Content = "キャンセル";
        }
    }
    private void ReleaseCanvas() {
        WindowCanvas = null;
    }
    private void ReleaseResources() {
        ReleaseCanvas();
    }
    /// <summary>
    /// Runs on Loaded, when the window handle exists. For "OK" and "YesNo" it greys out and then
    /// removes the system-menu entry with command 61536. Setting Topmost on and then off raises the
    /// window without leaving it topmost. Assigning the text last is what sets off the resize
    /// chain.
    /// </summary>
    public unsafe void InitEvent(object sender, System.Windows.RoutedEventArgs args) {
        if (string.Compare(DButton, "OK") == 0 || string.Compare(DButton, "YesNo") == 0) {
            System.Windows.Interop.WindowInteropHelper windowInteropHelper = new System.Windows.Interop.WindowInteropHelper(this);
            Module1.EnableMenuItem(Module1.GetSystemMenu((HWND__*)windowInteropHelper.Handle.ToPointer(), 0), 61536u, 1u);
            Module1.DeleteMenu(Module1.GetSystemMenu((HWND__*)windowInteropHelper.Handle.ToPointer(), 0), 61536u, 0u);
        }
        Topmost = true;
        Topmost = false;
        msg.Text = Message;
    }
    /// <summary>
    /// Buttons sit 35 above the canvas bottom with 5-pixel gaps, arranged around the centre. For
    /// example, with width 253 and height 110, a single OK button goes to left 89, top 75. The
    /// three YesNoCancel buttons span from 117.5 left of the centre to 117.5 right of it.
    /// </summary>
    public void SizeChangeEvent(object sender, System.Windows.SizeChangedEventArgs args) {
        if (string.Compare(DButton, "OK") == 0) {
            System.Windows.Controls.Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5 - 37.5);
            System.Windows.Controls.Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
        }
        else if (string.Compare(DButton, "OKCancel") != 0 && string.Compare(DButton, "YesNo") != 0) {
            if (string.Compare(DButton, "YesNoCancel") == 0) {
                System.Windows.Controls.Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5 - 117.5);
                System.Windows.Controls.Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
                System.Windows.Controls.Canvas.SetLeft(Button2, WindowCanvas.Width * 0.5 - 37.5);
                System.Windows.Controls.Canvas.SetTop(Button2, WindowCanvas.Height - 35d);
                System.Windows.Controls.Canvas.SetLeft(Button3, WindowCanvas.Width * 0.5 + 42.5);
                System.Windows.Controls.Canvas.SetTop(Button3, WindowCanvas.Height - 35d);
            }
        }
        else {
            System.Windows.Controls.Canvas.SetLeft(Button1, WindowCanvas.Width * 0.5 - 76.5);
            System.Windows.Controls.Canvas.SetTop(Button1, WindowCanvas.Height - 35d);
            System.Windows.Controls.Canvas.SetLeft(Button2, WindowCanvas.Width * 0.5 + 3.5);
            System.Windows.Controls.Canvas.SetTop(Button2, WindowCanvas.Height - 35d);
        }
        System.Windows.Controls.Canvas.SetTop(Pic, WindowCanvas.Height / 6d);
    }
    public void TextSizeChange(object sender, System.Windows.SizeChangedEventArgs args) {
        // Canvas size is a base of 110×253 plus however far the text exceeds 43.74 high or 161.2
        // wide. For example, text 60 high and 200 wide gives height 126.26 and width 291.8.
        if (msg.ActualHeight > 43.74) {
            WindowCanvas.Height = msg.ActualHeight + 110d - 43.74;
        }
        else {
            WindowCanvas.Height = 110d;
        }
        if (msg.ActualWidth > 161.2) {
            WindowCanvas.Width = msg.ActualWidth + 253d - 161.2;
        }
        else {
            WindowCanvas.Width = 253d;
        }
        // Re-centres with the same rules as the constructor, now using the real canvas size,
        // because the window grows from its top-left corner.
        if (Owner == null) {
            Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5;
            Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5;
        }
        else if (Owner.WindowState == System.Windows.WindowState.Minimized) {
            System.Windows.Rect rect = Owner.RestoreBounds;
            Left = rect.Left + Owner.RestoreBounds.Width * 0.5 - WindowCanvas.Width * 0.5;
            Top = rect.Top + Owner.RestoreBounds.Height * 0.5 - WindowCanvas.Height * 0.5;
        }
        else if (Owner.WindowState == System.Windows.WindowState.Maximized) {
            Left = Module1.GetSystemMetrics(0) / 2 - WindowCanvas.Width * 0.5;
            Top = Module1.GetSystemMetrics(1) / 2 - WindowCanvas.Height * 0.5;
        }
        else {
            Left = Owner.Left + Owner.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
            Top = Owner.Top + Owner.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
        }
    }
    /// <summary>
    /// For "OK" and "YesNo", any close attempt is refused while the shared result is still 0. The
    /// button handlers set 1 or 2 before calling Close, so their close goes through.
    /// </summary>
    public void CloseCancelEvent(object sender, System.ComponentModel.CancelEventArgs args) {
        if (string.Compare(DButton, "OK") == 0 || string.Compare(DButton, "YesNo") == 0) {
            if (Module1.MessageDialogReturn == 0) {
                args.Cancel = true;
            }
        }
    }
    public void ClickButton1(object e, System.Windows.RoutedEventArgs t) {
        Module1.MessageDialogReturn = 1;
        Close();
    }
    /// <summary>
    /// In "OKCancel" the second button means cancel and returns 0. In the other sets it returns 2.
    /// </summary>
    public void ClickButton2(object e, System.Windows.RoutedEventArgs t) {
        if (string.Compare(DButton, "OKCancel") != 0) {
            Module1.MessageDialogReturn = 2;
        }
        else {
            Module1.MessageDialogReturn = 0;
        }
        Close();
    }
    public void ClickButton3(object e, System.Windows.RoutedEventArgs t) {
        Module1.MessageDialogReturn = 0;
        Close();
    }
    /// <summary>
    /// Handlers are attached before showing so that Loaded is caught. With no owner, Show returns
    /// at once and the result is set later. With an owner, ShowDialog blocks until the dialog
    /// closes.
    /// </summary>
    public void DialogShow() {
        this.Loaded += new System.Windows.RoutedEventHandler(InitEvent);
        Closing += new System.ComponentModel.CancelEventHandler(CloseCancelEvent);
        if (Owner == null) {
            Show();
        }
        else {
            ShowDialog();
        }
    }
    /// <summary>
    /// Same pattern as DialogBox1: both paths only clear the canvas reference.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            ReleaseResources();
        }
        else {
            ReleaseCanvas();
        }
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
