/*
 * Builds and handles the news settings dialog on a fixed 330 by 295 canvas centred over the main
 * window. The constructor maps Module1.NewsSetting onto the controls: index 0 picks Radio1 or
 * Radio2, index 1 one of Radio3-6, indices 2 to 13 the checked state of Check1-12, and index 14
 * one of Radio7-17. OK sets ButtonClick and closes, and CloseEvent writes the controls back
 * through the same mapping and saves, but only after OK.
 */
using System.Windows;
using System.Windows.Controls;

//
// ニュースの設定：Module1.NewsSetting を表示し、「OK」で閉じるときに保存する
//
internal partial class DialogBox1
{
    public DialogBox1()
    {
        string[] Genre = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K" };
        string[] RadioText = { "通知する", "通知しない", "すべて", "総合", "お知らせ", "ジャンル" };

        BeginInit();
        WindowCanvas = new Canvas();
        WindowCanvas.BeginInit();
        NameScope.SetNameScope(WindowCanvas, new NameScope());
        WindowCanvas.Width = 330;
        WindowCanvas.Height = 295;
        WindowCanvas.Background = SystemColors.MenuBarBrush;
        WindowCanvas.EndInit();
        Title = "ニュースの設定";
        Icon = System.Windows.Media.Imaging.BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
        // Centring uses the main window's position and actual size, so that window must already be
        // laid out; for example, Left = main Left + width / 2 - 165.
        Left = WPFData.WindowData.Left + WPFData.WindowData.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
        Top = WPFData.WindowData.Top + WPFData.WindowData.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
        FontFamily = WPFData.WindowData.UIFontFamily;
        FontSize = WPFData.WindowData.FontSize;
        Content = WindowCanvas;
        SizeToContent = SizeToContent.WidthAndHeight;
        Owner = WPFData.WindowData;
        EndInit();

        for (int i = 1; i <= 2; i++)
        {
            Label L = Module1.Init_Label(WindowCanvas, "LabelText" + i);
            L.Content = (i == 1) ? "ニュース速報" : "ニュースタブ";
            Put(L, 10, (i == 1) ? 2 : 142);
        }
        // Radio1-2 速報する・しない、Radio3-6 速報の種類、Radio7-17 ニュースタブのジャンル
        for (int i = 1; i <= 17; i++)
        {
            RadioButton R = Module1.Init_RadioButton(WindowCanvas, "Radio" + i);
            // Three groups keep the radios exclusive separately: G1 for Radio1-2, G2 for Radio3-6
            // and G3 for Radio7-17.
            R.GroupName = (i < 3) ? "G1" : (i < 7) ? "G2" : "G3";
            R.Content = (i < 7) ? RadioText[i - 1] : "ジャンル" + Genre[i - 7];
            // Genre radios run four to a row from y 165, so Radio7 sits at (15, 165), Radio11 at
            // (15, 185) and Radio17 at (171, 205).
            Put(R, (i < 3) ? 15 + 100 * (i - 1) : (i < 7) ? 15 + 78 * (i - 3) : 15 + 78 * ((i - 7) % 4), (i < 3) ? 25 : (i < 7) ? 50 : 165 + 20 * ((i - 7) / 4));
        }
        // Check1 お知らせ、Check2-12 速報するジャンル
        for (int i = 1; i <= 12; i++)
        {
            CheckBox C = Module1.Init_CheckBox(WindowCanvas, "Check" + i);
            C.Content = (i == 1) ? "お知らせを表示する" : "ジャンル" + Genre[i - 2];
            // Only Check1 starts enabled. Genre boxes Check2-12 sit four to a row from y 75, and
            // Check i shows NewsSetting[i + 1].
            C.IsEnabled = (i == 1);
            C.IsChecked = Module1.NewsSetting[i + 1] == 1;
            Put(C, (i == 1) ? 15 : 15 + 78 * ((i - 2) % 4), (i == 1) ? 230 : 75 + 20 * ((i - 2) / 4));
        }
        Button Button1 = Module1.Init_Button(WindowCanvas, "Button1");
        Button1.Content = "OK";
        Button1.IsDefault = true;
        Button1.Width = 75;
        Button1.Height = 23;
        Button1.Click += ClickButton1;
        Put(Button1, 127, 262);

        ((RadioButton)WindowCanvas.FindName("Radio1")).Checked += RadioTRUE;
        ((RadioButton)WindowCanvas.FindName("Radio2")).Checked += RadioFALSE;
        ((RadioButton)WindowCanvas.FindName("Radio6")).Checked += CheckTRUE;
        ((RadioButton)WindowCanvas.FindName("Radio6")).Unchecked += CheckFALSE;
        ((RadioButton)WindowCanvas.FindName("Radio" + (3 + Module1.NewsSetting[1]))).IsChecked = true;
        ((RadioButton)WindowCanvas.FindName("Radio" + (7 + Module1.NewsSetting[14]))).IsChecked = true;
        ((RadioButton)WindowCanvas.FindName("Radio" + (1 + Module1.NewsSetting[0]))).IsChecked = true;
    }

    private void Put(FrameworkElement Item, double X, double Y)
    {
        Canvas.SetLeft(Item, X);
        Canvas.SetTop(Item, Y);
        // Put ends initialization and adds the item, so it is called once per control after its
        // properties are set.
        Item.EndInit();
        WindowCanvas.Children.Add(Item);
    }

    public void ClickButton1(object e, System.Windows.RoutedEventArgs t)
    {
        // ButtonClick 1 marks the close as OK for CloseEvent.
        ButtonClick = 1;
        Close();
    }

    public void CloseEvent(object sender, System.EventArgs args)
    {
        // Closing any other way leaves NewsSetting unchanged.
        if (ButtonClick != 1)
            return;
        // Radio positions map back to indices: Radio5 checked stores NewsSetting[1] = 2, and
        // Radio7+i stores NewsSetting[14] = i. Radio1 stores 0 in NewsSetting[0] and Radio2 stores
        // 1.
        for (int i = 0; i < 4; i++)
            if (Module1.RadioButton_GetChecked(WindowCanvas, "Radio" + (3 + i))) Module1.NewsSetting[1] = i;
        for (int i = 0; i < 11; i++)
            if (Module1.RadioButton_GetChecked(WindowCanvas, "Radio" + (7 + i))) Module1.NewsSetting[14] = i;
        for (int i = 1; i <= 12; i++)
            Module1.NewsSetting[i + 1] = Module1.CheckBox_GetChecked(WindowCanvas, "Check" + i) ? 1 : 0;
        Module1.NewsSetting[0] = Module1.RadioButton_GetChecked(WindowCanvas, "Radio1") ? 0 : 1;
        Module1.SaveNewsSetting();
    }
}
