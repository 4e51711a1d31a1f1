/*
 * Builds a hidden day-editor page on its own canvas and fills it from the stored calendar data
 * each time the page becomes visible. LoadDialog1_2 must run first, because it creates every
 * control that the two handlers read and write. When the page is shown, WPF2VisibleEvent reads the
 * selected day's text and a dot-separated colour string from WPFData.PrivateData[WriteCount]. It
 * writes the nine colour components into the R/G/B labels and paints the day preview from them.
 * Those labels then act as the page's current colour state: WPF2CheckBoxEvent reads them back
 * whenever the gradient option is toggled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

	partial class DialogBox1 : Window, IDisposable
	{




		
		/// <summary>
		/// Creates the page canvas at the given client size and places every control at fixed
		/// coordinates. It wires the visibility, checkbox and button handlers. The canvas is
		/// returned hidden and empty of data; nothing is loaded until it is shown.
		/// </summary>
		public void LoadDialog1_2(double ClientWidth, double ClientHeight)
		{
			WindowCanvas2 = new Canvas();
			WindowCanvas2.BeginInit();

			// Gives this canvas a NameScope of its own, separate from the window's, so names
			// registered for its children are looked up within the page.
			NameScope.SetNameScope(WindowCanvas2, new NameScope());
			WindowCanvas2.Width = ClientWidth;
			WindowCanvas2.Height = ClientHeight;
			WindowCanvas2.EndInit();
			// The page starts hidden. Making it visible later fires IsVisibleChanged, which is
			// what loads the day's data.
			WindowCanvas2.Visibility = System.Windows.Visibility.Hidden;
			// IsVisibleChanged fires on both showing and hiding. The handler ignores the hide case
			// by checking IsVisible.
			WindowCanvas2.IsVisibleChanged += WPF2VisibleEvent;


			// Header label; its text is set to the selected date on each show.
			WPF2LabelText1 = Module1.Init_Label(WindowCanvas2, "WPF2LabelText1");
			WPF2LabelText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			WPF2LabelText1.FontWeight = System.Windows.FontWeights.Bold;
			Canvas.SetLeft(WPF2LabelText1, 10.0);
			Canvas.SetTop(WPF2LabelText1, 0.0);
			WPF2LabelText1.FontSize = 30.0;
			WPF2LabelText1.EndInit();
			WindowCanvas2.Children.Add(WPF2LabelText1);

			WPF2DayText = Module1.Init_Label(WindowCanvas2, "WPF2DayText");
			WPF2DayText.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			WPF2DayText.Width = 66.0;
			WPF2DayText.Height = 86.0;
			Canvas.SetLeft(WPF2DayText, 12.0);
			Canvas.SetTop(WPF2DayText, 57.0);
			WPF2DayText.FontSize = 26.0;
			WPF2DayText.EndInit();
			WindowCanvas2.Children.Add(WPF2DayText);

			// Row captions: "文字" (text) at top 55 and "背景" (background) at top 87 line up with the
			// first two rows of R/G/B labels. The gradient checkbox at 124 lines up with the third
			// row at 119.
			WPF2LabelText2 = Module1.Init_Label(WindowCanvas2, "WPF2LabelText2");
			WPF2LabelText2.Content = "文字";
			WPF2LabelText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2LabelText2, 90.0);
			Canvas.SetTop(WPF2LabelText2, 55.0);
			WPF2LabelText2.EndInit();
			WindowCanvas2.Children.Add(WPF2LabelText2);

			WPF2LabelText3 = Module1.Init_Label(WindowCanvas2, "WPF2LabelText3");
			WPF2LabelText3.Content = "背景";
			WPF2LabelText3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2LabelText3, 90.0);
			Canvas.SetTop(WPF2LabelText3, 87.0);
			WPF2LabelText3.EndInit();
			WindowCanvas2.Children.Add(WPF2LabelText3);

			WPF2LabelText4 = Module1.Init_Label(WindowCanvas2, "WPF2LabelText4");
			WPF2LabelText4.Content = "書き込み";
			WPF2LabelText4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2LabelText4, 10.0);
			Canvas.SetTop(WPF2LabelText4, 190.0);
			WPF2LabelText4.EndInit();
			WindowCanvas2.Children.Add(WPF2LabelText4);

			WPF2LabelText5 = Module1.Init_Label(WindowCanvas2, "WPF2LabelText5");
			WPF2LabelText5.Content = "色";
			WPF2LabelText5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2LabelText5, 10.0);
			Canvas.SetTop(WPF2LabelText5, 160.0);
			WPF2LabelText5.EndInit();
			WindowCanvas2.Children.Add(WPF2LabelText5);

			// Frame around the day preview box. It is only held locally, since nothing reads it
			// after layout.
			Border WPFPreviewLine = Module1.Init_Border(WindowCanvas2, "PreviewLine");
			WPFPreviewLine.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 80, 80, 80));
			WPFPreviewLine.BorderThickness = new Thickness(2);
			WPFPreviewLine.Width = 70.0;
			WPFPreviewLine.Height = 90.0;
			Canvas.SetLeft(WPFPreviewLine, 10.0);
			Canvas.SetTop(WPFPreviewLine, 55.0);
			WPFPreviewLine.EndInit();
			WindowCanvas2.Children.Add(WPFPreviewLine);

			// Gradient option; clicking it redraws the preview background through
			// WPF2CheckBoxEvent.
			WPF2Check1 = Module1.Init_CheckBox(WindowCanvas2, "WPF2Check1");
			WPF2Check1.Content = "グラデーション";
			Canvas.SetLeft(WPF2Check1, 95.0);
			Canvas.SetTop(WPF2Check1, 124.0);
			WPF2Check1.EndInit();
			WPF2Check1.Click += WPF2CheckBoxEvent;
			WindowCanvas2.Children.Add(WPF2Check1);

			// Nine labels form a 3×3 grid. Rows at top 55, 87 and 119 hold the text colour,
			// background colour and gradient end colour. Columns at left 180, 225 and 270 hold R,
			// G and B. Each label's content is "X:" followed by a number, and the handlers parse
			// the number back by skipping the first two characters. Any change to the
			// "R:"/"G:"/"B:" prefix length would therefore break colour parsing.
			WPF2RText1 = Module1.Init_Label(WindowCanvas2, "WPF2RText1");
			WPF2RText1.Content = "R:";
			WPF2RText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2RText1, 180.0);
			Canvas.SetTop(WPF2RText1, 55.0);
			WPF2RText1.EndInit();
			WindowCanvas2.Children.Add(WPF2RText1);

			WPF2RText2 = Module1.Init_Label(WindowCanvas2, "WPF2RText2");
			WPF2RText2.Content = "R:";
			WPF2RText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2RText2, 180.0);
			Canvas.SetTop(WPF2RText2, 87.0);
			WPF2RText2.EndInit();
			WindowCanvas2.Children.Add(WPF2RText2);

			WPF2RText3 = Module1.Init_Label(WindowCanvas2, "WPF2RText3");
			WPF2RText3.Content = "R:";
			WPF2RText3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2RText3, 180.0);
			Canvas.SetTop(WPF2RText3, 119.0);
			WPF2RText3.EndInit();
			WindowCanvas2.Children.Add(WPF2RText3);

			WPF2GText1 = Module1.Init_Label(WindowCanvas2, "WPF2GText1");
			WPF2GText1.Content = "G:";
			WPF2GText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2GText1, 225.0);
			Canvas.SetTop(WPF2GText1, 55.0);
			WPF2GText1.EndInit();
			WindowCanvas2.Children.Add(WPF2GText1);

			WPF2GText2 = Module1.Init_Label(WindowCanvas2, "WPF2GText2");
			WPF2GText2.Content = "G:";
			WPF2GText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2GText2, 225.0);
			Canvas.SetTop(WPF2GText2, 87.0);
			WPF2GText2.EndInit();
			WindowCanvas2.Children.Add(WPF2GText2);

			WPF2GText3 = Module1.Init_Label(WindowCanvas2, "WPF2GText3");
			WPF2GText3.Content = "G:";
			WPF2GText3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2GText3, 225.0);
			Canvas.SetTop(WPF2GText3, 119.0);
			WPF2GText3.EndInit();
			WindowCanvas2.Children.Add(WPF2GText3);

			WPF2BText1 = Module1.Init_Label(WindowCanvas2, "WPF2BText1");
			WPF2BText1.Content = "B:";
			WPF2BText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2BText1, 270.0);
			Canvas.SetTop(WPF2BText1, 55.0);
			WPF2BText1.EndInit();
			WindowCanvas2.Children.Add(WPF2BText1);

			WPF2BText2 = Module1.Init_Label(WindowCanvas2, "WPF2BText2");
			WPF2BText2.Content = "B:";
			WPF2BText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2BText2, 270.0);
			Canvas.SetTop(WPF2BText2, 87.0);
			WPF2BText2.EndInit();
			WindowCanvas2.Children.Add(WPF2BText2);

			WPF2BText3 = Module1.Init_Label(WindowCanvas2, "WPF2BText3");
			WPF2BText3.Content = "B:";
			WPF2BText3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			Canvas.SetLeft(WPF2BText3, 270.0);
			Canvas.SetTop(WPF2BText3, 119.0);
			WPF2BText3.EndInit();
			WindowCanvas2.Children.Add(WPF2BText3);

			// Icon button with the tooltip "戻る" (back), in the top-right corner of the page.
			WPF2Button1 = Module1.Init_Button(WindowCanvas2, "WPF2Button1");
			Image WPF2Pic1 = Module1.Init_Image(WindowCanvas2, "WPF2Pic1");
			WPF2Pic1.Source = Module1.Init_Picture(null, "icon4.ico", null);
			WPF2Pic1.EndInit();
			WPF2Button1.Content = WPF2Pic1;
			WPF2Button1.ToolTip = "戻る";
			WPF2Button1.Width = 25.0;
			WPF2Button1.Height = 25.0;
			Canvas.SetLeft(WPF2Button1, 285.0);
			Canvas.SetTop(WPF2Button1, 13.0);
			WPF2Button1.EndInit();
			WPF2Button1.Click += WPF2Button1Event;
			WindowCanvas2.Children.Add(WPF2Button1);

			// Three colour-change buttons share the left 327 column. Each sits on the row of the
			// colour it edits: text at 55, background at 88 and gradient at 121.
			WPF2Button2 = Module1.Init_Button(WindowCanvas2, "WPF2Button2");
			Image WPF2Pic2 = Module1.Init_Image(WindowCanvas2, "WPF2Pic2");
			WPF2Pic2.Source = Module1.Init_Picture(null, "pic7.bmp", null);
			WPF2Pic2.EndInit();
			WPF2Button2.Content = WPF2Pic2;
			WPF2Button2.ToolTip = "文字色変更";
			WPF2Button2.Width = 24.0;
			WPF2Button2.Height = 24.0;
			Canvas.SetLeft(WPF2Button2, 327.0);
			Canvas.SetTop(WPF2Button2, 55.0);
			WPF2Button2.EndInit();
			WPF2Button2.Click += WPF2Button2Event;
			WindowCanvas2.Children.Add(WPF2Button2);

			WPF2Button3 = Module1.Init_Button(WindowCanvas2, "WPF2Button3");
			Image WPF2Pic3 = Module1.Init_Image(WindowCanvas2, "WPF2Pic3");
			WPF2Pic3.Source = Module1.Init_Picture(null, "pic7.bmp", null);
			WPF2Pic3.EndInit();
			WPF2Button3.Content = WPF2Pic3;
			WPF2Button3.ToolTip = "背景色変更";
			WPF2Button3.Width = 24.0;
			WPF2Button3.Height = 24.0;
			Canvas.SetLeft(WPF2Button3, 327.0);
			Canvas.SetTop(WPF2Button3, 88.0);
			WPF2Button3.EndInit();
			WPF2Button3.Click += WPF2Button3Event;
			WindowCanvas2.Children.Add(WPF2Button3);

			WPF2Button4 = Module1.Init_Button(WindowCanvas2, "WPF2Button4");
			Image WPF2Pic4 = Module1.Init_Image(WindowCanvas2, "WPF2Pic4");
			WPF2Pic4.Source = Module1.Init_Picture(null, "pic7.bmp", null);
			WPF2Pic4.EndInit();
			WPF2Button4.Content = WPF2Pic4;
			WPF2Button4.ToolTip = "グラデーション色変更";
			WPF2Button4.Width = 24.0;
			WPF2Button4.Height = 24.0;
			Canvas.SetLeft(WPF2Button4, 327.0);
			Canvas.SetTop(WPF2Button4, 121.0);
			WPF2Button4.EndInit();
			WPF2Button4.Click += WPF2Button4Event;
			WindowCanvas2.Children.Add(WPF2Button4);

			// "クリア", "コピー" and "貼り付け" (clear, copy, paste) sit side by side on row 160, each 95
			// wide with a 10-pixel gap. Their actions are in the wired handlers.
			WPF2Button5 = Module1.Init_Button(WindowCanvas2, "WPF2Button5");
			WPF2Button5.Content = "クリア";
			WPF2Button5.Width = 95.0;
			WPF2Button5.Height = 23.0;
			Canvas.SetLeft(WPF2Button5, 40.0);
			Canvas.SetTop(WPF2Button5, 160.0);
			WPF2Button5.EndInit();
			WPF2Button5.Click += WPF2Button5Event;
			WindowCanvas2.Children.Add(WPF2Button5);

			WPF2Button6 = Module1.Init_Button(WindowCanvas2, "WPF2Button6");
			WPF2Button6.Content = "コピー";
			WPF2Button6.Width = 95.0;
			WPF2Button6.Height = 23.0;
			Canvas.SetLeft(WPF2Button6, 145.0);
			Canvas.SetTop(WPF2Button6, 160.0);
			WPF2Button6.EndInit();
			WPF2Button6.Click += WPF2Button6Event;
			WindowCanvas2.Children.Add(WPF2Button6);

			WPF2Button7 = Module1.Init_Button(WindowCanvas2, "WPF2Button7");
			WPF2Button7.Content = "貼り付け";
			WPF2Button7.Width = 95.0;
			WPF2Button7.Height = 23.0;
			Canvas.SetLeft(WPF2Button7, 250.0);
			Canvas.SetTop(WPF2Button7, 160.0);
			WPF2Button7.EndInit();
			WPF2Button7.Click += WPF2Button7Event;
			WindowCanvas2.Children.Add(WPF2Button7);

			// Multi-line editor for the day's text. It accepts Enter and Tab and always shows both
			// scrollbars. The visibility handler refills it from the stored text on each show.
			WPF2Textbox1 = Module1.Init_TextBox(WindowCanvas2, "WPF2Textbox1");
			WPF2Textbox1.FontFamily = WPFData.WindowData.GothicFontFamily;
			WPF2Textbox1.IsEnabled = true;
			WPF2Textbox1.AcceptsReturn = true;
			WPF2Textbox1.AcceptsTab =  true;
			WPF2Textbox1.AutoWordSelection =  true;
			WPF2Textbox1.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
			WPF2Textbox1.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
			WPF2Textbox1.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144));
			WPF2Textbox1.BorderThickness = new Thickness(1);
			Canvas.SetLeft(WPF2Textbox1, 10.0);
			Canvas.SetTop(WPF2Textbox1, 220.0);
			WPF2Textbox1.EndInit();
			WindowCanvas2.Children.Add(WPF2Textbox1);

		}




		/// <summary>
		/// Runs whenever the canvas changes visibility. On show, it loads the text and colours for
		/// SelectDay from the PrivateData entry selected by WriteCount.
		/// </summary>
		public void WPF2VisibleEvent(object sender, DependencyPropertyChangedEventArgs e)
		{

			// Stays null unless the switch below matches. Only day values 1 to 32 set it, and the
			// parsing after the switch needs it set.
			string RGB = null;

			// Hiding the page also raises this event; only the visible state reloads data.
			if (WindowCanvas2.IsVisible == true)
			{
				// Header shows the date as year 年, month 月, day 日, for example 2024年5月3日.
				WPF2LabelText1.Content = SelectDay.Year + "年" + SelectDay.Month + "月" + SelectDay.Day + "日";

				WPF2DayText.Content = SelectDay.Day.ToString();

				// Day N reads slot N − 1 of both CalendarTextData and CalendarColorData. For
				// example, day 15 reads index 14.
				switch (SelectDay.Day)
				{
					case 1:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[0];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[0];
						break;

					case 2:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[1];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[1];
						break;

					case 3:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[2];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[2];
						break;

					case 4:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[3];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[3];
						break;

					case 5:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[4];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[4];
						break;

					case 6:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[5];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[5];
						break;

					case 7:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[6];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[6];
						break;

					case 8:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[7];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[7];
						break;

					case 9:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[8];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[8];
						break;

					case 10:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[9];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[9];
						break;

					case 11:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[10];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[10];
						break;

					case 12:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[11];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[11];
						break;

					case 13:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[12];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[12];
						break;

					case 14:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[13];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[13];
						break;

					case 15:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[14];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[14];
						break;

					case 16:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[15];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[15];
						break;

					case 17:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[16];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[16];
						break;

					case 18:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[17];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[17];
						break;

					case 19:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[18];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[18];
						break;

					case 20:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[19];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[19];
						break;

					case 21:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[20];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[20];
						break;

					case 22:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[21];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[21];
						break;

					case 23:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[22];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[22];
						break;

					case 24:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[23];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[23];
						break;

					case 25:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[24];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[24];
						break;

					case 26:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[25];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[25];
						break;

					case 27:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[26];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[26];
						break;

					case 28:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[27];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[27];
						break;

					case 29:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[28];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[28];
						break;

					case 30:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[29];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[29];
						break;

					case 31:
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[30];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[30];
						break;

					// Value 32 maps to index 31, a slot past the last possible day of a month. The
					// header drops the day, and the preview box shows "Text" instead of a number.
					case 32:
						WPF2LabelText1.Content = SelectDay.Year + "年" + SelectDay.Month + "月";
						WPF2DayText.Content = "Text";
						WPF2Textbox1.Text = WPFData.PrivateData[WriteCount].CalendarTextData[31];
						RGB = WPFData.PrivateData[WriteCount].CalendarColorData[31];
						break;
				}

				// The colour string is expected to hold nine numbers, each followed by a dot, in
				// the order text RGB, background RGB, gradient RGB. Each step takes the part
				// before the next dot and then drops it along with the dot. For example,
				// "0.0.0.255.255.255.200.200.255.G" gives text 0/0/0, background 255/255/255 and
				// gradient 200/200/255. Fewer than nine dots makes IndexOf return −1, and
				// Substring then throws.
				WPF2RText1.Content = "R:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);
				WPF2GText1.Content = "G:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);
				WPF2BText1.Content = "B:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);

				// Second triplet: the background colour shown on the preview box.
				WPF2RText2.Content = "R:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);
				WPF2GText2.Content = "G:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);
				WPF2BText2.Content = "B:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);

				// Third triplet: the gradient end colour. RGB is not advanced after this last
				// value, so it still holds the blue value and whatever follows it.
				WPF2RText3.Content = "R:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);
				WPF2GText3.Content = "G:" + RGB.Substring(0, RGB.IndexOf("."));
				RGB = RGB.Substring(RGB.IndexOf(".") + 1);
				WPF2BText3.Content = "B:" + RGB.Substring(0, RGB.IndexOf("."));

				// Text colour from the first row of labels, parsed back from "R:n" by
				// Substring(2). Each value is cast to byte, so it must be in the range 0 to 255.
				System.Windows.Media.Color C1 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText1.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText1.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText1.Content.ToString().Substring(2)));
				WPF2DayText.Foreground = new SolidColorBrush(C1);

				// Gradient mode is stored as a "G" anywhere in the remainder after the eighth dot.
				// With the example above, the remainder "255.G" contains G, so the checkbox is
				// ticked.
				if (RGB.Contains("G"))
				{
					WPF2Check1.IsChecked = true;

					// Points are relative to the preview box. The gradient runs from the
					// lower-left (0, 0.7), in the background colour, to the upper-right (1, 0.3),
					// in the gradient colour.
					System.Windows.Point EndP = new System.Windows.Point(1, 0.3);
					System.Windows.Point StartP = new System.Windows.Point(0, 0.7);
					System.Windows.Media.Color C3 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText3.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText3.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText3.Content.ToString().Substring(2)));
					System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)));
					WPF2DayText.Background = new LinearGradientBrush(C2, C3, StartP, EndP);
				}
				else
				{
					// Without "G", the gradient colour is still shown in the third label row, but
					// the preview uses only the background colour.
					WPF2Check1.IsChecked = false;
					System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)));
					WPF2DayText.Background = new SolidColorBrush(C2);
				}
			}
		}


		/// <summary>
		/// Redraws the preview background when the gradient option is toggled. It reads the colours
		/// from the row-2 and row-3 labels rather than from stored data, so it reflects whatever
		/// those labels currently show.
		/// </summary>
		public void WPF2CheckBoxEvent(object sender, RoutedEventArgs e)
		{

			// IsChecked is a nullable bool; the cast requires it to be true or false, not null.
			if ((bool)WPF2Check1.IsChecked == true)
			{
				System.Windows.Point EndP = new System.Windows.Point(1, 0.3);
				System.Windows.Point StartP = new System.Windows.Point(0, 0.7);
				System.Windows.Media.Color C3 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText3.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText3.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText3.Content.ToString().Substring(2)));
				System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)));
				WPF2DayText.Background = new LinearGradientBrush(C2, C3, StartP, EndP);
			}
			else
			{
				// Unticked: plain background colour only, matching the non-gradient branch of
				// WPF2VisibleEvent.
				System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, (byte)Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)), (byte)Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)));
				WPF2DayText.Background = new SolidColorBrush(C2);
			}
		}

	}
