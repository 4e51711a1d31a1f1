using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

internal class DialogBox4 : Window, IDisposable
{
    public Canvas WindowCanvas;
    public string Text;

    public DialogBox4(Window Owner) : base()
    {
        this.Text = "/*@@*/";
        base.BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        // The canvas gets its own name scope, against which 'Textbox1' is resolved later in
        // ClickButton1.
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        this.WindowCanvas.Width = 500.0;
        this.WindowCanvas.Height = 100.0;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();
        base.Title = "Mail Barrier - 名刺の補足";
        base.Icon = BitmapFrame.Create(Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
        // Centres the 500 by 100 canvas over the owner: an owner at x 100 with a width of 800
        // gives 100 + 400 − 250 = 250.
        base.Left = Owner.Left + (Owner.ActualWidth / 2) - (this.WindowCanvas.Width / 2.0);
        base.Top = Owner.Top + (Owner.ActualHeight / 2) - (this.WindowCanvas.Height / 2.0);
        base.FontFamily = WPFData.WindowData.UIFontFamily;
        base.FontSize = WPFData.WindowData.FontSize;
        base.Content = this.WindowCanvas;
        base.SizeToContent = SizeToContent.WidthAndHeight;
        base.EndInit();
        Label label = Module1.Init_Label(this.WindowCanvas, "Text1");
        label.Content = "補足";
        label.HorizontalAlignment = HorizontalAlignment.Left;
        Canvas.SetLeft(label, 10.0);
        Canvas.SetTop(label, 17.0);
        label.EndInit();
        this.WindowCanvas.Children.Add(label);
        TextBox textbox = Module1.Init_TextBox(this.WindowCanvas, "Textbox1");
        Thickness thickness = new Thickness(1.0);
        textbox.BorderThickness = thickness;
        // The box spans 420 units from x 60 and ends 20 short of the right edge; the 90-wide
        // button is centred at 250 − 45 = 205.
        textbox.Width = this.WindowCanvas.Width - 80.0;
        textbox.Height = 23.0;
        Canvas.SetLeft(textbox, 60.0);
        Canvas.SetTop(textbox, 20.0);
        textbox.EndInit();
        this.WindowCanvas.Children.Add(textbox);
        Button button = Module1.Init_Button(this.WindowCanvas, "Button1");
        button.Content = "保存";
        button.Width = 90.0;
        button.Height = 23.0;
        Canvas.SetLeft(button, (this.WindowCanvas.Width / 2.0) - 45.0);
        Canvas.SetTop(button, 60.0);
        button.EndInit();
        button.Click += new RoutedEventHandler(this.ClickButton1);
        this.WindowCanvas.Children.Add(button);
    }

    protected virtual void Dispose(bool disposing)
    {
        this.WindowCanvas = null;
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void CloseEvent(object sender, EventArgs args)
    {
    }

    public void DialogShow()
    {
        base.Closed += new EventHandler(this.CloseEvent);
        // ShowDialog blocks until the window closes, so Text is final when DialogShow returns.
        this.ShowDialog();
    }

    public void ClickButton1(object sender, RoutedEventArgs args)
    {
        this.Text = Module1.TextBox_GetText(this.WindowCanvas, "Textbox1");
        this.Close();
    }
}
