/*
 * Handles the buttons of a day-editor view in DialogBox1: saving a day's note and colour scheme,
 * choosing the three scheme colours, resetting them, and copying and pasting a scheme. A scheme
 * lives in nine labels whose content reads "R:n", "G:n" or "B:n": colour 1 for the text, colour 2
 * for the background, and colour 3 as a second gradient colour. A checkbox turns the background
 * into a gradient, and each handler repaints the preview WPF2DayText to match the labels. Schemes
 * travel as nine dot-terminated numbers with an optional trailing G, and the per-day store, the
 * copy slot and the default check all use that one format. Saving writes into the month arrays of
 * WPFData.PrivateData[WriteCount], then writes or deletes the month's text.ctd and color.ccd
 * files, and switches the window back to WindowCanvas.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
internal partial class DialogBox1 : System.Windows.Window, System.IDisposable
{
	/// <summary>
	/// Saves the day being edited. It builds the scheme string from the labels, stores the text and
	/// the scheme in that day's slot, and then decides separately for each month file whether to
	/// write it or delete it.
	/// </summary>
	public void WPF2Button1Event(object e, System.Windows.RoutedEventArgs t)
	{
		// Substring(2) drops the two-character "R:", "G:" or "B:" prefix. Labels of R:0 G:0 B:0
		// with two white colours give "0.0.0.255.255.255.255.255.255.". Every field, including the
		// last, ends with a dot, and the paste parser in WPF2Button7Event depends on that.
		string RGB = WPF2RText1.Content.ToString().Substring(2) + "." + WPF2GText1.Content.ToString().Substring(2) + "." + WPF2BText1.Content.ToString().Substring(2) + "." + WPF2RText2.Content.ToString().Substring(2) + "." + WPF2GText2.Content.ToString().Substring(2) + "." + WPF2BText2.Content.ToString().Substring(2) + "." + WPF2RText3.Content.ToString().Substring(2) + "." + WPF2GText3.Content.ToString().Substring(2) + "." + WPF2BText3.Content.ToString().Substring(2) + ".";
		// The trailing G marks a gradient background. Without it, colour 2 is shown as a solid
		// fill.
		if (WPF2Check1.IsChecked == true)
		{
			RGB = RGB + "G";
		}
		// Day 1 maps to slot 0, so days 1 to 31 fill slots 0 to 30. A value outside 0 to 31
		// matches no case and stores nothing, but the month files are still rewritten from the
		// existing arrays. The loop below reads indexes 0 to 31, so both arrays need at least 32
		// entries.
		switch ((SelectDay.Day - 1))
		{
			case 0:
				WPFData.PrivateData[WriteCount].CalendarTextData[0] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[0] = RGB;
				break;
			case 1:
				WPFData.PrivateData[WriteCount].CalendarTextData[1] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[1] = RGB;
				break;
			case 2:
				WPFData.PrivateData[WriteCount].CalendarTextData[2] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[2] = RGB;
				break;
			case 3:
				WPFData.PrivateData[WriteCount].CalendarTextData[3] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[3] = RGB;
				break;
			case 4:
				WPFData.PrivateData[WriteCount].CalendarTextData[4] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[4] = RGB;
				break;
			case 5:
				WPFData.PrivateData[WriteCount].CalendarTextData[5] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[5] = RGB;
				break;
			case 6:
				WPFData.PrivateData[WriteCount].CalendarTextData[6] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[6] = RGB;
				break;
			case 7:
				WPFData.PrivateData[WriteCount].CalendarTextData[7] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[7] = RGB;
				break;
			case 8:
				WPFData.PrivateData[WriteCount].CalendarTextData[8] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[8] = RGB;
				break;
			case 9:
				WPFData.PrivateData[WriteCount].CalendarTextData[9] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[9] = RGB;
				break;
			case 10:
				WPFData.PrivateData[WriteCount].CalendarTextData[10] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[10] = RGB;
				break;
			case 11:
				WPFData.PrivateData[WriteCount].CalendarTextData[11] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[11] = RGB;
				break;
			case 12:
				WPFData.PrivateData[WriteCount].CalendarTextData[12] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[12] = RGB;
				break;
			case 13:
				WPFData.PrivateData[WriteCount].CalendarTextData[13] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[13] = RGB;
				break;
			case 14:
				WPFData.PrivateData[WriteCount].CalendarTextData[14] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[14] = RGB;
				break;
			case 15:
				WPFData.PrivateData[WriteCount].CalendarTextData[15] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[15] = RGB;
				break;
			case 16:
				WPFData.PrivateData[WriteCount].CalendarTextData[16] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[16] = RGB;
				break;
			case 17:
				WPFData.PrivateData[WriteCount].CalendarTextData[17] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[17] = RGB;
				break;
			case 18:
				WPFData.PrivateData[WriteCount].CalendarTextData[18] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[18] = RGB;
				break;
			case 19:
				WPFData.PrivateData[WriteCount].CalendarTextData[19] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[19] = RGB;
				break;
			case 20:
				WPFData.PrivateData[WriteCount].CalendarTextData[20] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[20] = RGB;
				break;
			case 21:
				WPFData.PrivateData[WriteCount].CalendarTextData[21] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[21] = RGB;
				break;
			case 22:
				WPFData.PrivateData[WriteCount].CalendarTextData[22] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[22] = RGB;
				break;
			case 23:
				WPFData.PrivateData[WriteCount].CalendarTextData[23] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[23] = RGB;
				break;
			case 24:
				WPFData.PrivateData[WriteCount].CalendarTextData[24] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[24] = RGB;
				break;
			case 25:
				WPFData.PrivateData[WriteCount].CalendarTextData[25] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[25] = RGB;
				break;
			case 26:
				WPFData.PrivateData[WriteCount].CalendarTextData[26] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[26] = RGB;
				break;
			case 27:
				WPFData.PrivateData[WriteCount].CalendarTextData[27] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[27] = RGB;
				break;
			case 28:
				WPFData.PrivateData[WriteCount].CalendarTextData[28] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[28] = RGB;
				break;
			case 29:
				WPFData.PrivateData[WriteCount].CalendarTextData[29] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[29] = RGB;
				break;
			case 30:
				WPFData.PrivateData[WriteCount].CalendarTextData[30] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[30] = RGB;
				break;
			case 31:
				WPFData.PrivateData[WriteCount].CalendarTextData[31] = WPF2Textbox1.Text;
				WPFData.PrivateData[WriteCount].CalendarColorData[31] = RGB;
				break;
		}
		// hasText becomes 1 if any day has text, and hasColor becomes 1 if any day's scheme differs
		// from the default. Together they decide whether each month file is written or deleted.
		int hasText = 0;
		int hasColor = 0;
		// The do-while runs 32 times, for i from 0 to 31, and covers every slot, including slots
		// past the month's last day.
		int i = 0;
		do
		{
			// One non-empty day is enough to keep the text file for the month.
			if (string.Compare(WPFData.PrivateData[WriteCount].CalendarTextData[i], "") != 0)
			{
				hasText = 1;
			}
			// The value compared against is the scheme that WPF2Button5Event sets: black text, a
			// white background, a white second colour and no G. A scheme that differs only by a
			// trailing G still counts as coloured.
			if (string.Compare(WPFData.PrivateData[WriteCount].CalendarColorData[i], "0.0.0.255.255.255.255.255.255.") != 0)
			{
				hasColor = 1;
			}
			i = (i + 1);
		} while (!(i == 32));
		// A month with no text at all keeps no text.ctd. The file is deleted rather than saved
		// with an array of empty strings.
		if ((hasText != 0))
		{
			// The whole array is serialized as an XML string[], so the file always holds the full
			// month, not just the edited day.
			System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(string[]));
			string separator = "\\";
			CalendarSelect day = CalendarDay;
			// The path is PMF + "Unification calendar\Year\Month\text.ctd", built from CalendarDay
			// rather than SelectDay. FileMode.Create replaces any existing file but does not
			// create the Year or Month folders, so those folders must already exist.
			System.IO.FileStream fileStream = new System.IO.FileStream((WPFData.PrivateData[WriteCount].PMF + ("Unification calendar\\" + ((day.Year + separator) + (day.Month + (separator + "text.ctd"))))), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
			xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].CalendarTextData);
			fileStream.Close();
		}
		else
		{
			string separator = "\\";
			CalendarSelect day = CalendarDay;
			// Removes a text file that was written while the month still had notes.
			if (System.IO.File.Exists((WPFData.PrivateData[WriteCount].PMF + ("Unification calendar\\" + ((day.Year + separator) + (day.Month + (separator + "text.ctd")))))))
			{
				separator = "\\";
				day = CalendarDay;
				System.IO.File.Delete((WPFData.PrivateData[WriteCount].PMF + ("Unification calendar\\" + ((day.Year + separator) + (day.Month + (separator + "text.ctd"))))));
			}
		}
		// Schemes follow the same rule: color.ccd is kept only while at least one day's scheme
		// differs from the default.
		if ((hasColor != 0))
		{
			System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(string[]));
			string separator = "\\";
			CalendarSelect day = CalendarDay;
			// Same folder as text.ctd, and also replaced whole on every save.
			System.IO.FileStream fileStream = new System.IO.FileStream((WPFData.PrivateData[WriteCount].PMF + ("Unification calendar\\" + ((day.Year + separator) + (day.Month + (separator + "color.ccd"))))), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
			xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].CalendarColorData);
			fileStream.Close();
		}
		else
		{
			string separator = "\\";
			CalendarSelect day = CalendarDay;
			if (System.IO.File.Exists((WPFData.PrivateData[WriteCount].PMF + ("Unification calendar\\" + ((day.Year + separator) + (day.Month + (separator + "color.ccd")))))))
			{
				separator = "\\";
				day = CalendarDay;
				System.IO.File.Delete((WPFData.PrivateData[WriteCount].PMF + ("Unification calendar\\" + ((day.Year + separator) + (day.Month + (separator + "color.ccd"))))));
			}
		}
		RefreshData();
		// Emptying the box and swapping Content back to WindowCanvas closes the editor view. The
		// scheme labels keep their values.
		WPF2Textbox1.Text = "";
		this.Content = WindowCanvas;
		WindowCanvas2.Visibility = Visibility.Hidden;
	}
	/// <summary>
	/// Picks colour 1, the text colour. The WinForms ColorDialog opens with the colour currently in
	/// the labels, so Cancel leaves both the labels and the preview unchanged.
	/// </summary>
	public void WPF2Button2Event(object e, System.Windows.RoutedEventArgs t)
	{
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.FullOpen = true;
		// The labels must hold the prefix followed by an integer from 0 to 255; otherwise
		// Convert.ToInt32 or FromArgb throws before the dialog opens.
		System.Drawing.Color current = System.Drawing.Color.FromArgb(System.Convert.ToInt32(WPF2RText1.Content.ToString().Substring(2)), System.Convert.ToInt32(WPF2GText1.Content.ToString().Substring(2)), System.Convert.ToInt32(WPF2BText1.Content.ToString().Substring(2)));
		colorDialog.Color = current;
		if ((colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK))
		{
			// The labels are updated first, and the preview colour is then rebuilt from the labels
			// rather than from colorDialog.Color. This keeps label and preview in step, and each
			// value is already within byte range.
			WPF2RText1.Content = "R:" + (colorDialog.Color.R).ToString();
			WPF2GText1.Content = "G:" + (colorDialog.Color.G).ToString();
			WPF2BText1.Content = "B:" + (colorDialog.Color.B).ToString();
			// Alpha is fixed at 255, so every scheme colour is opaque.
			System.Windows.Media.Color C1 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText1.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText1.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText1.Content.ToString().Substring(2)))));
			WPF2DayText.Foreground = new System.Windows.Media.SolidColorBrush(C1);
		}
	}
	/// <summary>
	/// Picks colour 2, the background. When the checkbox is on, colour 2 is the gradient's start,
	/// so the background is rebuilt from both colour 2 and colour 3.
	/// </summary>
	public void WPF2Button3Event(object e, System.Windows.RoutedEventArgs t)
	{
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.FullOpen = true;
		System.Drawing.Color current = System.Drawing.Color.FromArgb(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)), System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)), System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)));
		colorDialog.Color = current;
		if ((colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK))
		{
			WPF2RText2.Content = "R:" + (colorDialog.Color.R).ToString();
			WPF2GText2.Content = "G:" + (colorDialog.Color.G).ToString();
			WPF2BText2.Content = "B:" + (colorDialog.Color.B).ToString();
			if ((WPF2Check1.IsChecked == true))
			{
				// In relative coordinates the gradient runs from (0, 0.7) to (1, 0.3): colour 2 at
				// the lower left, rising to colour 3 at the upper right. WPF2Button3Event,
				// WPF2Button4Event and WPF2Button7Event each repeat these points, so any change
				// must be made in all three.
				System.Windows.Point EndP = new System.Windows.Point(1d, 0.3d);
				System.Windows.Point StartP = new System.Windows.Point(0d, 0.7d);
				System.Windows.Media.Color C3 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText3.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText3.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText3.Content.ToString().Substring(2)))));
				System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)))));
				WPF2DayText.Background = new System.Windows.Media.LinearGradientBrush(C2, C3, StartP, EndP);
			}
			else
			{
				// With the checkbox off, colour 3 is not shown, but it is still part of the saved
				// scheme string.
				System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)))));
				WPF2DayText.Background = new System.Windows.Media.SolidColorBrush(C2);
			}
		}
	}
	/// <summary>
	/// Picks colour 3, which only appears as the gradient's end. When the checkbox is off, choosing
	/// it changes the labels, but the preview stays solid colour 2.
	/// </summary>
	public void WPF2Button4Event(object e, System.Windows.RoutedEventArgs t)
	{
		ColorDialog colorDialog = new ColorDialog();
		colorDialog.FullOpen = true;
		System.Drawing.Color current = System.Drawing.Color.FromArgb(System.Convert.ToInt32(WPF2RText3.Content.ToString().Substring(2)), System.Convert.ToInt32(WPF2GText3.Content.ToString().Substring(2)), System.Convert.ToInt32(WPF2BText3.Content.ToString().Substring(2)));
		colorDialog.Color = current;
		if ((colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK))
		{
			WPF2RText3.Content = "R:" + (colorDialog.Color.R).ToString();
			WPF2GText3.Content = "G:" + (colorDialog.Color.G).ToString();
			WPF2BText3.Content = "B:" + (colorDialog.Color.B).ToString();
			// The gradient state is read from the checkbox at the moment of choosing. Toggling the
			// checkbox alone does not repaint anything in these handlers.
			if ((WPF2Check1.IsChecked == true))
			{
				System.Windows.Point EndP = new System.Windows.Point(1d, 0.3d);
				System.Windows.Point StartP = new System.Windows.Point(0d, 0.7d);
				System.Windows.Media.Color C3 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText3.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText3.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText3.Content.ToString().Substring(2)))));
				System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)))));
				WPF2DayText.Background = new System.Windows.Media.LinearGradientBrush(C2, C3, StartP, EndP);
			}
			else
			{
				System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)))));
				WPF2DayText.Background = new System.Windows.Media.SolidColorBrush(C2);
			}
		}
	}
	/// <summary>
	/// Restores the default scheme, which is exactly the string the save handler treats as having
	/// no colour. Only the labels, the preview and the checkbox change; the stored day data changes
	/// only when the day is saved.
	/// </summary>
	public void WPF2Button5Event(object e, System.Windows.RoutedEventArgs t)
	{
		WPF2RText1.Content = "R:0";
		WPF2GText1.Content = "G:0";
		WPF2BText1.Content = "B:0";
		WPF2RText2.Content = "R:255";
		WPF2GText2.Content = "G:255";
		WPF2BText2.Content = "B:255";
		WPF2RText3.Content = "R:255";
		WPF2GText3.Content = "G:255";
		WPF2BText3.Content = "B:255";
		WPF2DayText.Foreground = Brushes.Black;
		WPF2DayText.Background = Brushes.White;
		WPF2Check1.IsChecked = false;
	}
	/// <summary>
	/// Copies the scheme now on screen into CopyCalendarColorData of the same PrivateData entry, in
	/// the save format. Nothing is written to disk.
	/// </summary>
	public void WPF2Button6Event(object e, System.Windows.RoutedEventArgs t)
	{
		WPFData.PrivateData[WriteCount].CopyCalendarColorData = WPF2RText1.Content.ToString().Substring(2) + "." + WPF2GText1.Content.ToString().Substring(2) + "." + WPF2BText1.Content.ToString().Substring(2) + "." + WPF2RText2.Content.ToString().Substring(2) + "." + WPF2GText2.Content.ToString().Substring(2) + "." + WPF2BText2.Content.ToString().Substring(2) + "." + WPF2RText3.Content.ToString().Substring(2) + "." + WPF2GText3.Content.ToString().Substring(2) + "." + WPF2BText3.Content.ToString().Substring(2) + ".";
		if (WPF2Check1.IsChecked == true)
		{
			WPFData.PrivateData[WriteCount].CopyCalendarColorData = WPFData.PrivateData[WriteCount].CopyCalendarColorData + "G";
		}
	}
	/// <summary>
	/// Pastes the copied scheme into the labels, the checkbox and the preview. As with the other
	/// buttons, nothing is stored until the day is saved.
	/// </summary>
	public void WPF2Button7Event(object e, System.Windows.RoutedEventArgs t)
	{
		// Expects the copy format of nine dot-terminated fields. If CopyCalendarColorData is null
		// or has fewer dots, IndexOf or Substring throws before any colour is shown.
		string RGB = WPFData.PrivateData[WriteCount].CopyCalendarColorData;
		// Each pair of steps takes the text before the first dot and then cuts through that dot.
		// For example, "10.20.30.255.…" gives R:10 and leaves "20.30.255.…".
		WPF2RText1.Content = "R:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2GText1.Content = "G:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2BText1.Content = "B:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2RText2.Content = "R:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2GText2.Content = "G:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2BText2.Content = "B:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2RText3.Content = "R:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		WPF2GText3.Content = "G:" + RGB.Substring(0, RGB.IndexOf("."));
		RGB = RGB.Substring(RGB.IndexOf(".") + 1);
		// After the ninth field is cut, the remainder is "" for a solid scheme or "G" for a
		// gradient.
		WPF2BText3.Content = "B:" + RGB.Substring(0, RGB.IndexOf("."));
		// The text colour is repainted from the pasted labels in every case. Only the background
		// depends on the gradient flag.
		System.Windows.Media.Color C1 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText1.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText1.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText1.Content.ToString().Substring(2)))));
		WPF2DayText.Foreground = new System.Windows.Media.SolidColorBrush(C1);
		// Contains("G") on the leftover text reads the gradient flag and sets the checkbox to
		// match, so a later save or copy keeps it.
		if ((RGB.Contains("G") == true))
		{
			WPF2Check1.IsChecked = true;
			System.Windows.Point EndP = new System.Windows.Point(1d, 0.3d);
			System.Windows.Point StartP = new System.Windows.Point(0d, 0.7d);
			System.Windows.Media.Color C3 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText3.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText3.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText3.Content.ToString().Substring(2)))));
			System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)))));
			WPF2DayText.Background = new System.Windows.Media.LinearGradientBrush(C2, C3, StartP, EndP);
		}
		else
		{
			// The checkbox is cleared so that a pasted solid scheme saves without a G, even if a
			// gradient was checked before.
			WPF2Check1.IsChecked = false;
			System.Windows.Media.Color C2 = System.Windows.Media.Color.FromArgb(255, ((byte)(System.Convert.ToInt32(WPF2RText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2GText2.Content.ToString().Substring(2)))), ((byte)(System.Convert.ToInt32(WPF2BText2.Content.ToString().Substring(2)))));
			WPF2DayText.Background = new System.Windows.Media.SolidColorBrush(C2);
		}
	}
}
