/// <summary>
/// Builds a fixed-layout window for browsing a list of sites grouped by the first kana of their
/// reading. A row button (or Keyword1) reads an XML file of LID records into WPFData.LIData, and
/// RenewListItem copies them into WPFData.ListCollection, which the list box shows. Selecting an
/// item, by hand or through Keyword2, sets WPFData.LoadAddress and sends the upper browser there,
/// and HtmlNavigating cancels every other address. The numbered buttons drive the lower browser,
/// and HtmlNavigating2 allows only its eleven fixed pages. Several handlers go through
/// WPFData.WindowData, so that field must refer to this window before any event fires.
/// </summary>
internal class WPF : System.Windows.Window, System.IDisposable
{
	/// <summary>
	/// Root of the window content. It gets its own NameScope in the constructor, which is what lets
	/// FindName("List1"), FindName("browser") and FindName("browser2") reach the child controls.
	/// </summary>
	public System.Windows.Controls.Canvas WindowCanvas;
	/// <summary>
	/// Applied to the window only when not null, which requires the registry key to exist when
	/// LoadFontFamily runs.
	/// </summary>
	public System.Windows.Media.FontFamily UIFontFamily;
	/// <summary>
	/// Set by LoadFontFamily, and stays null when the registry key is missing.
	/// </summary>
	public System.Windows.Media.FontFamily GothicFontFamily;
	/// <summary>
	/// Only drops the reference; the canvas and its children stay the window's Content.
	/// </summary>
	private void ReleaseCanvas()
	{
		WindowCanvas = null;

	}

	/// <summary>
	/// Also called at the top of the constructor, where WindowCanvas is still null, so it changes
	/// nothing there.
	/// </summary>
	private void DisposeManaged()
	{
		ReleaseCanvas();
	}

	public void LoadFontFamily()
	{
		// Opened read-only under HKEY_CURRENT_USER. A missing key skips the whole block, so both
		// font fields stay null and the window keeps its default font.
		Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Data", false);

		if (regkey != null)
		{
			int val;

			// A missing value yields the default 1. The unboxing cast needs the value to be stored
			// as a DWORD; any other registry type throws InvalidCastException.
			val = (int)regkey.GetValue("UseUIFont", 1);
			switch (val)
			{
				case 1:
				// Any number other than 2 or 3, for example 0 or 7, falls here and gets the same
				// font as 1.
				default:
					UIFontFamily = new System.Windows.Media.FontFamily("MS UI Gothic");
					break;
				case 2:
					UIFontFamily = new System.Windows.Media.FontFamily("MeiryoKe_UIGothic");
					break;
				case 3:
					UIFontFamily = new System.Windows.Media.FontFamily("Meiryo UI");
					break;
			}
			// Same pattern with four choices: any value outside 2 to 4 behaves like 1.
			val = (int)regkey.GetValue("UseGothicFont", 1);
			switch (val)
			{
				case 1:
				default:
					GothicFontFamily = new System.Windows.Media.FontFamily("MS Gothic");
					break;
				case 2:
					GothicFontFamily = new System.Windows.Media.FontFamily("ＭＳ ゴシック");
					break;
				case 3:
					GothicFontFamily = new System.Windows.Media.FontFamily("MeiryoKe_Gothic");
					break;
				case 4:
					GothicFontFamily = new System.Windows.Media.FontFamily("メイリオ");
					break;
			}

			regkey.Close();
		}
	}

	/// <summary>
	/// Rebuilds the shown list from WPFData.LIData. The collection is cleared first, so loading a
	/// row file replaces the previous row rather than appending to it. LIData must not be null,
	/// because its Length is read.
	/// </summary>
	public void RenewListItem()
	{
		ListData data;
		int i;

		WPFData.ListCollection.Clear();

		i = 0;
		// The guard before the do-while makes an empty array give an empty list instead of reading
		// element 0.
		if (i < WPFData.LIData.Length)
		{
			do
			{
				// The array index i is stored in each item together with the G, N, U and K fields,
				// so an item keeps its position in LIData.
				data = new ListData(i, WPFData.LIData[i].G, WPFData.LIData[i].N, WPFData.LIData[i].U, WPFData.LIData[i].K, null);
				WPFData.ListCollection.Add(data);

				i = i + 1;
			} while (!(i >= WPFData.LIData.Length));
		}
	}

	/// <summary>
	/// Permits a navigation only when its address string equals WPFData.LoadAddress exactly. Links
	/// clicked inside the loaded page, or any redirect to a different string, are cancelled.
	/// </summary>
	public void HtmlNavigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs args)
	{
		if (string.Compare(args.Uri.OriginalString, WPFData.LoadAddress) != 0)
		{
			args.Cancel = true;
		}
	}

	/// <summary>
	/// Attached to the upper browser's LoadCompleted but does nothing.
	/// </summary>
	public void HtmlLoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs args)
	{
	}

	/// <summary>
	/// Also fires when RenewListItem clears the list. The index then becomes -1, and the guard
	/// skips the cast and the navigation.
	/// </summary>
	public void SelectChange(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
	{
		ListData data;

		if (Module1.ListBox_GetSelectedIndex(WindowCanvas, "List1") > -1)
		{
			data = (ListData)Module1.ListBox_GetSelectedItem(WindowCanvas, "List1");

			// LoadAddress must be assigned before Navigate, because HtmlNavigating compares the
			// new address with it and would cancel the request otherwise.
			WPFData.LoadAddress = "http://launcher.example/homepagelauncher/finditem/" + data.ListData2;
			((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser")).Navigate(new System.Uri(WPFData.LoadAddress, System.UriKind.Absolute));
		}
	}

	/// <summary>
	/// Loads the first row's list (itemlist1.hpl in the hpl folder under SAppFolder) and shows it.
	/// FileShare.ReadWrite lets the file stay open elsewhere, even for writing. A missing file or
	/// malformed XML throws out of the handler.
	/// </summary>
	public void ClickButton1(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist1.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	/// <summary>
	/// Same as ClickButton1, for itemlist2.hpl; ClickButton3 to ClickButton10 follow with files 3
	/// to 10.
	/// </summary>
	public void ClickButton2(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist2.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton3(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist3.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton4(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist4.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton5(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist5.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton6(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist6.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton7(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist7.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton8(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist8.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton9(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist9.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	public void ClickButton10(object args0, System.Windows.RoutedEventArgs args1)
	{
		System.Xml.Serialization.XmlSerializer serializer;
		System.IO.FileStream fs;

		serializer = new System.Xml.Serialization.XmlSerializer(typeof(LID[]));
		fs = new System.IO.FileStream(Module1.SAppFolder() + "hpl\\itemlist10.hpl", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

		WPFData.LIData = serializer.Deserialize(fs) as LID[];
		fs.Close();
		RenewListItem();
	}

	/// <summary>
	/// Chooses a row file from the first character of the keyword, but only while the box holds one
	/// or two characters. Plain, voiced and semi-voiced kana of a row all map to one file; for
	/// example, typing "ぶ" loads itemlist6.hpl. A first character outside these sets, such as Latin
	/// text or katakana, loads nothing.
	/// </summary>
	public void Keyword1(object sender, System.Windows.Controls.TextChangedEventArgs args)
	{
		System.Windows.Controls.TextBox txtBox;

		string buf;

		txtBox = sender as System.Windows.Controls.TextBox;

		// Typing a third character does not reload, but deleting back to two characters does. Each
		// reload clears the list, which also clears the current selection.
		if ((txtBox.Text.Length == 1) || (txtBox.Text.Length == 2))
		{
			buf = txtBox.Text;

			if (string.Compare(buf.Substring(0, 1), "あ") == 0 || string.Compare(buf.Substring(0, 1), "い") == 0 || string.Compare(buf.Substring(0, 1), "う") == 0 || string.Compare(buf.Substring(0, 1), "え") == 0 || string.Compare(buf.Substring(0, 1), "お") == 0)
			{
				// Called through WPFData.WindowData rather than on this instance, with null sender
				// and arguments, which the button handlers never read.
				WPFData.WindowData.ClickButton1(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "か") == 0 || string.Compare(buf.Substring(0, 1), "き") == 0 || string.Compare(buf.Substring(0, 1), "く") == 0 || string.Compare(buf.Substring(0, 1), "け") == 0 || string.Compare(buf.Substring(0, 1), "こ") == 0 || string.Compare(buf.Substring(0, 1), "が") == 0 || string.Compare(buf.Substring(0, 1), "ぎ") == 0 || string.Compare(buf.Substring(0, 1), "ぐ") == 0 || string.Compare(buf.Substring(0, 1), "げ") == 0 || string.Compare(buf.Substring(0, 1), "ご") == 0)
			{
				WPFData.WindowData.ClickButton2(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "さ") == 0 || string.Compare(buf.Substring(0, 1), "し") == 0 || string.Compare(buf.Substring(0, 1), "す") == 0 || string.Compare(buf.Substring(0, 1), "せ") == 0 || string.Compare(buf.Substring(0, 1), "そ") == 0 || string.Compare(buf.Substring(0, 1), "ざ") == 0 || string.Compare(buf.Substring(0, 1), "じ") == 0 || string.Compare(buf.Substring(0, 1), "ず") == 0 || string.Compare(buf.Substring(0, 1), "ぜ") == 0 || string.Compare(buf.Substring(0, 1), "ぞ") == 0)
			{
				WPFData.WindowData.ClickButton3(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "た") == 0 || string.Compare(buf.Substring(0, 1), "ち") == 0 || string.Compare(buf.Substring(0, 1), "つ") == 0 || string.Compare(buf.Substring(0, 1), "て") == 0 || string.Compare(buf.Substring(0, 1), "と") == 0 || string.Compare(buf.Substring(0, 1), "だ") == 0 || string.Compare(buf.Substring(0, 1), "ぢ") == 0 || string.Compare(buf.Substring(0, 1), "づ") == 0 || string.Compare(buf.Substring(0, 1), "で") == 0 || string.Compare(buf.Substring(0, 1), "ど") == 0)
			{
				WPFData.WindowData.ClickButton4(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "な") == 0 || string.Compare(buf.Substring(0, 1), "に") == 0 || string.Compare(buf.Substring(0, 1), "ぬ") == 0 || string.Compare(buf.Substring(0, 1), "ね") == 0 || string.Compare(buf.Substring(0, 1), "の") == 0)
			{
				WPFData.WindowData.ClickButton5(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "は") == 0 || string.Compare(buf.Substring(0, 1), "ひ") == 0 || string.Compare(buf.Substring(0, 1), "ふ") == 0 || string.Compare(buf.Substring(0, 1), "へ") == 0 || string.Compare(buf.Substring(0, 1), "ほ") == 0 || string.Compare(buf.Substring(0, 1), "ば") == 0 || string.Compare(buf.Substring(0, 1), "び") == 0 || string.Compare(buf.Substring(0, 1), "ぶ") == 0 || string.Compare(buf.Substring(0, 1), "べ") == 0 || string.Compare(buf.Substring(0, 1), "ぼ") == 0 || string.Compare(buf.Substring(0, 1), "ぱ") == 0 || string.Compare(buf.Substring(0, 1), "ぴ") == 0 || string.Compare(buf.Substring(0, 1), "ぷ") == 0 || string.Compare(buf.Substring(0, 1), "ぺ") == 0 || string.Compare(buf.Substring(0, 1), "ぽ") == 0)
			{
				WPFData.WindowData.ClickButton6(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "ま") == 0 || string.Compare(buf.Substring(0, 1), "み") == 0 || string.Compare(buf.Substring(0, 1), "む") == 0 || string.Compare(buf.Substring(0, 1), "め") == 0 || string.Compare(buf.Substring(0, 1), "も") == 0)
			{
				WPFData.WindowData.ClickButton7(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "や") == 0 || string.Compare(buf.Substring(0, 1), "ゆ") == 0 || string.Compare(buf.Substring(0, 1), "よ") == 0)
			{
				WPFData.WindowData.ClickButton8(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "ら") == 0 || string.Compare(buf.Substring(0, 1), "り") == 0 || string.Compare(buf.Substring(0, 1), "る") == 0 || string.Compare(buf.Substring(0, 1), "れ") == 0 || string.Compare(buf.Substring(0, 1), "ろ") == 0)
			{
				WPFData.WindowData.ClickButton9(null, null);
			}
			else if (string.Compare(buf.Substring(0, 1), "わ") == 0 || string.Compare(buf.Substring(0, 1), "を") == 0 || string.Compare(buf.Substring(0, 1), "ん") == 0)
			{
				WPFData.WindowData.ClickButton10(null, null);
			}
		}
	}

	/// <summary>
	/// Selects the first list item whose ListData3 starts with the whole text of the box. For
	/// example, the text "かめ" matches an item whose ListData3 is "かめら" but not one whose ListData3
	/// is "か". It scans whatever rows are currently loaded.
	/// </summary>
	public void Keyword2(object sender, System.Windows.Input.TextCompositionEventArgs args)
	{
		int i;

		System.Windows.Controls.TextBox txtBox;
		System.Windows.Controls.ListBox li;
		ListData data;

		string buf;

		txtBox = sender as System.Windows.Controls.TextBox;

		// Empty text does nothing, so the current selection stays.
		if (txtBox.Text.Length > 0)
		{
			buf = txtBox.Text;

			li = (System.Windows.Controls.ListBox)WindowCanvas.FindName("List1");
			i = 0;
			if (0 < li.Items.Count)
			{
				do
				{
					data = (ListData)li.Items.GetItemAt(i);
					// Items shorter than the typed text are skipped; Substring would otherwise
					// throw ArgumentOutOfRangeException.
					if (data.ListData3.Length >= buf.Length)
					{
						if (string.Compare(buf, data.ListData3.Substring(0, buf.Length)) == 0)
						{
							// Setting SelectedIndex raises SelectionChanged, so SelectChange then
							// loads this item's page in the upper browser.
							li.SelectedIndex = i;
							li.ScrollIntoView(data);
							// Stops at the first match. When nothing matches, the loop runs to the
							// end and leaves the selection unchanged.
							break;
						}
					}

					i = i + 1;
				} while (!(i >= li.Items.Count));
			}
		}
	}

	/// <summary>
	/// Each of ClickButton11 to ClickButton20 sends the lower browser to page 1 to 10. These
	/// addresses must match the allow list in HtmlNavigating2 character for character, or the
	/// navigation is cancelled.
	/// </summary>
	public void ClickButton11(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/1.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton12(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/2.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton13(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/3.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton14(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/4.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton15(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/5.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton16(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/6.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton17(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/7.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton18(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/8.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton19(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/9.htm", System.UriKind.RelativeOrAbsolute));
	}

	public void ClickButton20(object args0, System.Windows.RoutedEventArgs args1)
	{
		((System.Windows.Controls.WebBrowser)WPFData.WindowData.WindowCanvas.FindName("browser2")).Navigate(new System.Uri("http://launcher.example/homepagelauncher/site/10.htm", System.UriKind.RelativeOrAbsolute));
	}

	/// <summary>
	/// Allows the lower browser only the initial page and the ten numbered pages. Any other
	/// address, including a link followed inside one of those pages, is cancelled.
	/// </summary>
	public void HtmlNavigating2(object sender, System.Windows.Navigation.NavigatingCancelEventArgs args)
	{
		string buf;

		buf = args.Uri.OriginalString;

		// The init page is the one the constructor opens browser2 on.
		if (string.Compare(buf, "http://launcher.example/homepagelauncher/site/init.pl") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/1.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/2.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/3.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/4.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/5.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/6.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/7.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/8.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/9.htm") != 0 && string.Compare(buf, "http://launcher.example/homepagelauncher/site/10.htm") != 0)
		{
			args.Cancel = true;
		}
	}

	/// <summary>
	/// Both paths end in ReleaseCanvas, so disposing only resets WindowCanvas to null. The disposing
	/// branch reaches it through DisposeManaged.
	/// </summary>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing)
	{
		// Both branches reach ReleaseCanvas. The flag changes only whether it goes through
		// DisposeManaged.
		if (disposing)
		{
			DisposeManaged();
		}
		else
		{
			ReleaseCanvas();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// The shown class declares no finalizer.
		System.GC.SuppressFinalize(this);
	}
	/// <summary>
	/// Builds the whole interface in code. Fonts are read first so that UIFontFamily is known
	/// before it is applied. The canvas and its name scope exist before any control is created with
	/// it.
	/// </summary>
	public WPF()
	{
		// WindowCanvas is still null here, so this call has no effect.
		DisposeManaged();

		//
		// レジストリからフォントを読み込む
		//
		LoadFontFamily();

		//
		// ウィンドウの初期化
		//
		WindowCanvas = new System.Windows.Controls.Canvas();
		// Without its own NameScope the canvas would not resolve the names given to its children,
		// and the FindName calls in the handlers would return null.
		System.Windows.NameScope.SetNameScope(WindowCanvas, new System.Windows.NameScope());
		WindowCanvas.Width = 900.0;
		WindowCanvas.Height = 600.0;
		WindowCanvas.Background = System.Windows.SystemColors.MenuBarBrush;
		this.Title = "ホームページランチャー";
		// The icon is read from the manifest resource named icon1.ico in the running assembly.
		this.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
		// Null when the font registry key was missing, in which case the inherited font family
		// stays.
		if (UIFontFamily != null)
		{
			this.FontFamily = UIFontFamily;
		}
		this.FontSize = 12.0;
		this.Content = WindowCanvas;
		// The window size follows the 900 by 600 canvas plus its frame, not a set window size.
		this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;

		//
		// コマンドボタン: Button1 から Button10 は行 (あ から わ)、Button11 から Button20 はページ 1 から 10
		//
		string[] Caption = { "あ", "か", "さ", "た", "な", "は", "ま", "や", "ら", "わ" };
		// Handler order matches button numbers: index n goes to Button(n+1), so the first ten load
		// rows and the last ten open pages.
		System.Windows.RoutedEventHandler[] Click = { ClickButton1, ClickButton2, ClickButton3, ClickButton4, ClickButton5, ClickButton6, ClickButton7, ClickButton8, ClickButton9, ClickButton10,
			ClickButton11, ClickButton12, ClickButton13, ClickButton14, ClickButton15, ClickButton16, ClickButton17, ClickButton18, ClickButton19, ClickButton20 };
		for (int n = 0; n < 20; n++)
		{
			System.Windows.Controls.Button Cmd = Module1.Init_Button(WindowCanvas, "Button" + (n + 1));
			// The first ten buttons show a row kana. The rest show 1 to 10; for example, n = 10
			// gives "1".
			Cmd.Content = (n < 10) ? Caption[n] : (n - 9).ToString();
			Cmd.Width = 30.0;
			Cmd.Height = 23.0;
			// Buttons are 30 wide and placed 33 apart. For example, n = 3 sits at left 10 + 3 × 33
			// = 109, top 10, and n = 13 sits at left 347 + 99 = 446, top 300, which is just below
			// the upper browser.
			System.Windows.Controls.Canvas.SetLeft(Cmd, ((n < 10) ? 10.0 : 347.0) + (n % 10) * 33.0);
			System.Windows.Controls.Canvas.SetTop(Cmd, (n < 10) ? 10.0 : 300.0);
			Cmd.EndInit();
			Cmd.Click += Click[n];
			WindowCanvas.Children.Add(Cmd);
		}

		//
		// キーワード: 読みの最初の文字で行を読み込み (Keyword1)、入力した読みで選ぶ (Keyword2)
		//
		System.Windows.Controls.TextBox Txt = Module1.Init_TextBox(WindowCanvas, "Keyword");
		Txt.Width = 327.0;
		Txt.Height = 23.0;
		System.Windows.Controls.Canvas.SetLeft(Txt, 10.0);
		System.Windows.Controls.Canvas.SetTop(Txt, 43.0);
		Txt.EndInit();
		// Runs on every text change, so rows are reloaded as the first characters are typed.
		Txt.TextChanged += Keyword1;
		// TextBox marks TextInput handled, so the handler is added for handled events too.
		Txt.AddHandler(System.Windows.Input.TextCompositionManager.TextInputEvent, new System.Windows.Input.TextCompositionEventHandler(Keyword2), true);
		WindowCanvas.Children.Add(Txt);

		//
		// リストボックス
		//
		System.Windows.Controls.ListBox List = Module1.Init_ListBox(WindowCanvas, "List1");
		// The list shows the shared collection itself, so the Clear and Add calls in RenewListItem
		// are what change its contents.
		List.ItemsSource = WPFData.ListCollection;
		// Each entry displays its ListData1 property. Keyword2 matches on ListData3, and
		// SelectChange builds the address from ListData2.
		List.DisplayMemberPath = "ListData1";
		List.Width = 327.0;
		List.Height = 514.0;
		System.Windows.Controls.Canvas.SetLeft(List, 10.0);
		System.Windows.Controls.Canvas.SetTop(List, 76.0);
		List.EndInit();
		List.SelectionChanged += SelectChange;
		WindowCanvas.Children.Add(List);

		//
		// ブラウザ: browser は選んだサイトの紹介ページ、browser2 はサイトのページ
		//
		System.Windows.Controls.WebBrowser Web = Module1.Init_WebBrowser(WindowCanvas, "browser");
		Web.Width = 543.0;
		Web.Height = 280.0;
		System.Windows.Controls.Canvas.SetLeft(Web, 347.0);
		System.Windows.Controls.Canvas.SetTop(Web, 10.0);
		// Attached before any address is set; this browser gets no Source here and stays blank
		// until an item is selected.
		Web.Navigating += HtmlNavigating;
		Web.LoadCompleted += HtmlLoadCompleted;
		Web.EndInit();
		WindowCanvas.Children.Add(Web);

		System.Windows.Controls.WebBrowser Web2 = Module1.Init_WebBrowser(WindowCanvas, "browser2");
		Web2.Width = 543.0;
		Web2.Height = 257.0;
		System.Windows.Controls.Canvas.SetLeft(Web2, 347.0);
		System.Windows.Controls.Canvas.SetTop(Web2, 333.0);
		Web2.Navigating += HtmlNavigating2;
		Web2.EndInit();
		// Set after HtmlNavigating2 is attached, so the first navigation also passes the allow
		// list, which lists this address.
		Web2.Source = new System.Uri("http://launcher.example/homepagelauncher/site/init.pl", System.UriKind.Absolute);
		WindowCanvas.Children.Add(Web2);
	}
}
