/*
 * Builds a mail view window in code and fills it from one stored mail. The mail comes either from
 * a private-mode entry's PMMD array (PMopen true) or from the shared MailData and MailTextData
 * arrays, found by its number. The constructor assembles the header text and reply defaults, lays
 * out the controls on a named canvas, and leaves body loading to the Loaded event. LoadText walks
 * the MIME structure recursively: it shows text parts and collects named parts as attachments.
 * Resizing keeps the body controls in step with the canvas and records the size in the same SD
 * object that SaveSDF writes to std.sdf.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

//
// メールの表示：ウィンドウの初期化、本文の読み込み、ウィンドウの大きさの保存
//
internal partial class DialogBox1
{
	/// <summary>
	/// PCount is read only when PMopen is true. Number must match an existing mail, because
	/// FindIndex returns -1 otherwise and the indexing that follows throws.
	/// </summary>
	public DialogBox1(Window Owner, Boolean PMopen, String PMFN, Int32 PCount, String Number, Int32 WriteCount) : base()
	{
		String header;
		String to;
		String subject;
		String sender;
		// The same PMopen choice is repeated in SizeChangEvent and SaveSDF, so the size is read,
		// updated and saved on one object.
		SD sd = PMopen ? WPFData.PrivateData[PCount].STData : WPFData.WindowData.STData;

		this.PMopen = PMopen;
		this.PMFN = PMFN;
		this.PCount = PCount;
		this.WriteCount = WriteCount;
		// AttachFile starts empty, and LoadText grows it by one element for each attachment it
		// finds.
		SendAttachFile = new String[] { "" };
		AttachFile = new ATTACHDATA[0];

		//
		// 表示するメール
		//
		if (PMopen)
		{
			LoadNumber = Array.FindIndex(WPFData.PrivateData[PCount].MailData, m => m.C1 == Number);
			PMMD mail = WPFData.PrivateData[PCount].MailData[LoadNumber];
			header = mail.C4 + " <" + mail.C10 + ">\n宛先: " + mail.C7 + "\n日時: " + mail.C9 + "\n件名: " + mail.C2;
			// The reply goes to C8 when that is set and to C10 otherwise; the other branch does
			// the same with replyto and from.
			to = String.IsNullOrEmpty(mail.C8) ? mail.C10 : mail.C8;
			subject = mail.C2;
			// The mail's recipient (C7, shown after 宛先 in the header) is shown as the sender of
			// the reply.
			sender = mail.C7;
			CardData = new String[] { mail.C5, mail.C6, mail.C7 };
			// XmlSerializer は本文の CRLF を LF にするので、パートと見出しを分けられるよう CRLF に戻す
			MailText = new String[] { mail.C11, mail.C12, mail.C13 == null ? null : System.Text.RegularExpressions.Regex.Replace(mail.C13, "(?<!\r)\n", "\r\n") };
		}
		else
		{
			// The null check skips empty slots. MailTextData is read at the same LoadNumber, so
			// the two arrays must stay parallel.
			LoadNumber = Array.FindIndex(WPFData.MailData, m => m != null && m.number == Number);
			MAILDATA mail = WPFData.MailData[LoadNumber];
			header = mail.TransmitName + " <" + mail.from + ">\n宛先: " + mail.to + "\n日時: " + mail.time + "\n件名: " + mail.subject;
			to = String.IsNullOrEmpty(mail.replyto) ? mail.from : mail.replyto;
			subject = mail.subject;
			sender = mail.to;
			CardData = new String[] { mail.AddresseeId, mail.AddresseeName, mail.to };
			// The three parts are kept in the order type, encoding, text, which is the order
			// LoadEvent passes them to LoadText.
			MailText = new String[] { WPFData.MailTextData[LoadNumber].type, WPFData.MailTextData[LoadNumber].encoding, WPFData.MailTextData[LoadNumber].text };
		}

		this.BeginInit();
		WindowCanvas = new Canvas();
		WindowCanvas.BeginInit();
		// The canvas gets its own name scope, so the FindName calls below and in LoadText can
		// resolve the names the Module1.Init_ helpers register on WindowCanvas.
		NameScope.SetNameScope(WindowCanvas, new NameScope());
		// A stored size of zero or less counts as none, giving the default 600 x 500 canvas.
		WindowCanvas.Width = sd.MW > 0 ? sd.MW : 600;
		WindowCanvas.Height = sd.MH > 0 ? sd.MH : 500;
		WindowCanvas.Background = SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		this.Title = "Mail Barrier - " + subject;
		this.Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		// Only the position is taken from Owner, 30 pixels right of and below its top-left corner;
		// Owner is not set as the window's owner here.
		this.Left = Owner.Left + 30;
		this.Top = Owner.Top + 30;
		this.FontFamily = WPFData.WindowData.UIFontFamily;
		this.FontSize = WPFData.WindowData.FontSize;
		this.Content = WindowCanvas;
		// The window sizes itself to the canvas, so SizeChangEvent resizes the window by changing
		// the canvas.
		this.SizeToContent = SizeToContent.WidthAndHeight;
		this.EndInit();

		LabelText = Module1.Init_Label(WindowCanvas, "Text1");
		LabelText.Content = "差出人: " + header;
		Canvas.SetLeft(LabelText, 10);
		Canvas.SetTop(LabelText, 25);
		LabelText.EndInit();
		WindowCanvas.Children.Add(LabelText);

		//
		// 本文（テキストと HTML）
		//
		Textbox = Module1.Init_TextBox(WindowCanvas, "Textbox1");
		Textbox.IsReadOnly = true;
		Textbox.TextWrapping = TextWrapping.Wrap;
		Textbox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
		Canvas.SetLeft(Textbox, 10);
		Canvas.SetTop(Textbox, 110);
		Textbox.EndInit();
		WindowCanvas.Children.Add(Textbox);

		browser = Module1.Init_WebBrowser(WindowCanvas, "Browser1");
		browser.Visibility = Visibility.Hidden;
		Canvas.SetLeft(browser, 10);
		// The text box and the browser occupy the same rectangle, and the browser starts hidden.
		Canvas.SetTop(browser, 110);
		browser.EndInit();
		browser.Navigating += HtmlNavigating;
		WindowCanvas.Children.Add(browser);

		Combo = Module1.Init_ComboBox(WindowCanvas, "Combo1");
		Module1.Add_ComboBoxItem(Combo, "テキスト");
		Module1.Add_ComboBoxItem(Combo, "HTML");
		// Index 0 is text and 1 is HTML. It is set before the SelectionChanged handler is
		// attached, so this initial choice raises no ComboSelectChange.
		Combo.SelectedIndex = 0;
		Combo.Width = 90;
		Canvas.SetLeft(Combo, 150);
		Combo.EndInit();
		Combo.SelectionChanged += ComboSelectChange;
		WindowCanvas.Children.Add(Combo);

		//
		// 添付ファイル
		//
		Expand = Module1.Init_Expander(WindowCanvas, "Expand2");
		Expand.Header = "添付";
		Expand.Background = SystemColors.MenuBarBrush;
		Expand.BorderBrush = SystemColors.ActiveCaptionBrush;
		Expand.BorderThickness = new Thickness(0);
		Expand.Width = 70;
		Canvas.SetLeft(Expand, 70);
		Expand.EndInit();
		Expand.Expanded += ExpandOpen2;
		Expand.Collapsed += ExpandClose2;
		// LoadText later finds this list by the name FileList and adds each attachment's name to
		// it.
		ListBox fileList = Module1.Init_ListBox(WindowCanvas, "FileList");
		fileList.Height = 100;
		ContextMenu popup = Module1.Init_ContextMenu(WindowCanvas, "PopupMenu1");
		popup.EndInit();
		popup.Opened += PopupOpen;
		popup.Closed += PopupClose;
		fileList.ContextMenu = popup;
		MenuItem menuItem = Module1.Init_MenuItem(WindowCanvas, "MenuItem1");
		menuItem.Header = "保存";
		menuItem.IsEnabled = false;
		menuItem.EndInit();
		menuItem.Click += PopupClick;
		popup.Items.Add(menuItem);
		fileList.EndInit();
		Expand.Content = fileList;
		WindowCanvas.Children.Add(Expand);

		//
		// 返信
		//
		Expand2 = Module1.Init_Expander(WindowCanvas, "Expand1");
		Expand2.Header = "返信";
		Expand2.BorderBrush = SystemColors.ActiveCaptionBrush;
		Expand2.BorderThickness = new Thickness(0);
		Expand2.Width = 70;
		Expand2.Height = 21;
		Expand2.EndInit();
		Expand2.Expanded += ExpandOpen1;
		Expand2.Collapsed += ExpandClose1;
		Canvas expandCanvas = Module1.Init_Canvas(WindowCanvas, "ExpandCanvas1");
		Expand2.Content = expandCanvas;
		// Init_MailForm registers the reply fields on WindowCanvas's name scope, and the FindName
		// calls below depend on that.
		Module1.Init_MailForm(WindowCanvas, expandCanvas, MailTypeChang);
		Label senderLabel = Module1.Init_Label(WindowCanvas, "Expand1_Text1");
		senderLabel.Content = "送信者";
		Canvas.SetLeft(senderLabel, 5);
		Canvas.SetTop(senderLabel, 5);
		senderLabel.EndInit();
		expandCanvas.Children.Add(senderLabel);
		Label senderName = Module1.Init_Label(WindowCanvas, "Expand1_Text2");
		senderName.Content = sender;
		Canvas.SetLeft(senderName, 70);
		Canvas.SetTop(senderName, 5);
		senderName.EndInit();
		expandCanvas.Children.Add(senderName);
		// The button for choosing the sender is added only for non-private mail.
		if (!PMopen)
		{
			ToggleButton toggle = Module1.Init_ToggleButton(WindowCanvas, "Expand1_ToggleButton1");
			toggle.Content = "送信者の選択";
			Canvas.SetLeft(toggle, 330);
			Canvas.SetTop(toggle, 7);
			toggle.EndInit();
			toggle.Checked += ToggleButtonON1;
			toggle.Unchecked += ToggleButtonOFF1;
			expandCanvas.Children.Add(toggle);
		}
		WindowCanvas.Children.Add(Expand2);
		// A missing name yields null here, and the Click subscriptions below would then throw.
		ETextbox1 = WindowCanvas.FindName("ETextbox1") as TextBox;
		ETextbox2 = WindowCanvas.FindName("ETextbox2") as TextBox;
		ETextbox3 = WindowCanvas.FindName("ETextbox3") as TextBox;
		ETextbox4 = WindowCanvas.FindName("ETextbox4") as TextBox;
		EButton1 = WindowCanvas.FindName("EButton1") as Button;
		EButton2 = WindowCanvas.FindName("EButton2") as Button;
		EButton3 = WindowCanvas.FindName("EButton3") as Button;
		ETextText = WindowCanvas.FindName("ETextText") as Label;
		EHtmlText = WindowCanvas.FindName("EHtmlText") as Label;
		EButton1.Click += ClickButton1;
		EButton2.Click += ClickButton2;
		EButton3.Click += ClickButton3;
		ETextbox1.Text = to;
		// The prefix is always added, so a subject of "Re: x" becomes "Re: Re: x".
		ETextbox2.Text = "Re: " + subject;
		ExpandSizeChang();
		BodySizeChang();

		// WebBrowser は表示されてから本文を読み込む
		this.Loaded += LoadEvent;
	}

	public void LoadEvent(Object sender, RoutedEventArgs args)
	{
		// Null parts become empty strings so LoadText's ToLower calls cannot fail; an empty type
		// falls through to the plain-text branch.
		LoadText(MailText[0] ?? "", MailText[1] ?? "", MailText[2] ?? "");
	}

	//
	// 本文を読み込む：multipart/alternative は DoubleText、そのほかの multipart は本文と添付ファイルに分ける
	//
	public void LoadText(String TextDataType, String TextEncoding, String TextData)
	{
		// This test must come before the general multipart test, which would also match
		// multipart/alternative. Lowercasing makes the match case-insensitive.
		if (TextDataType.ToLower().Contains("multipart/alternative"))
		{
			DoubleText(TextDataType, TextData);
		}
		else if (TextDataType.ToLower().Contains("multipart/"))
		{
			foreach (String part in Module1.MimeParts(TextDataType, TextData))
			{
				// For the part "A: b\r\n\r\nbody", headerEnd is 4. The header "A: b\r\n" keeps the
				// last line's CRLF (+2), and the body starts after the blank line (+4).
				Int32 headerEnd = part.IndexOf("\r\n\r\n");
				String header = part.Substring(0, headerEnd + 2);
				String body = part.Substring(headerEnd + 4);
				String name = Module1.HeaderParameter(header, "filename");
				String type = Module1.HeaderValue(header, "Content-Type");
				String encoding = Module1.HeaderValue(header, "Content-Transfer-Encoding");

				// When neither the filename nor the Content-Type name parameter is present, the
				// part counts as body. The recursive call then also handles nested multipart
				// parts.
				if (name == "") name = Module1.HeaderParameter(type, "name");
				if (name == "")
				{
					LoadText(type, encoding, body);
				}
				else
				{
					// AttachCount is the number of attachments already stored, so it is also the
					// index of the new slot.
					Array.Resize(ref AttachFile, AttachCount + 1);
					AttachFile[AttachCount] = new ATTACHDATA();
					AttachFile[AttachCount].name = name;
					AttachFile[AttachCount].data = Module1.DecodeMailBytes(encoding, body);
					AttachCount = AttachCount + 1;
					Module1.Add_ListBoxItem(WindowCanvas.FindName("FileList") as ListBox, name);
				}
			}
		}
		else if (TextDataType.ToLower().Contains("text/html"))
		{
			browser.NavigateToString(Module1.DecodeMailText(TextDataType, TextEncoding, TextData));
			// The combo's handler is attached by now, so this change raises ComboSelectChange.
			Combo.SelectedIndex = 1;
		}
		else
		{
			// Each plain text part replaces the text box's text, so when there are several, the
			// last one read is shown.
			Textbox.Text = Module1.DecodeMailText(TextDataType, TextEncoding, TextData);
		}
	}

	public void BodySizeChang()
	{
		// The margins are 10 on the left and right and 110 on top plus 10 below, so a 600 x 500
		// canvas gives a body of 580 x 380.
		Textbox.Width = WindowCanvas.Width - 20;
		Textbox.Height = WindowCanvas.Height - 120;
		browser.Width = Textbox.Width;
		browser.Height = Textbox.Height;
	}

	//
	// ウィンドウの大きさを SD の MW、MH に残す
	//
	public void SizeChangEvent(Object sender, SizeChangedEventArgs args)
	{
		SD sd = PMopen ? WPFData.PrivateData[PCount].STData : WPFData.WindowData.STData;

		// A previous width of 0 marks the first layout. Skipping it keeps the whole initial size
		// from being added to the canvas as a delta.
		if (args.PreviousSize.Width == 0) return;
		// The canvas changes by the window's delta: when the window goes from 620 to 700 wide, a
		// 600 canvas becomes 680.
		WindowCanvas.Width = WindowCanvas.Width + args.NewSize.Width - args.PreviousSize.Width;
		WindowCanvas.Height = WindowCanvas.Height + args.NewSize.Height - args.PreviousSize.Height;
		sd.MW = WindowCanvas.Width;
		sd.MH = WindowCanvas.Height;
		BodySizeChang();

		// The reply expander is stretched to the canvas only while it is open.
		if (Expand2.IsExpanded)
		{
			Expand2.Width = WindowCanvas.Width;
			Expand2.Height = WindowCanvas.Height;
			ExpandSizeChang();
		}
	}

	public void SaveSDF()
	{
		// The folder name is appended directly, so PMF and SAppFolder() must end with a path
		// separator.
		String folder = (PMopen ? WPFData.PrivateData[PCount].PMF : Module1.SAppFolder()) + "Mail Barrier";
		Directory.CreateDirectory(folder);
		// FileMode.Create replaces any existing std.sdf.
		FileStream stream = new FileStream(folder + "\\std.sdf", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		new XmlSerializer(typeof(SD)).Serialize(stream, PMopen ? WPFData.PrivateData[PCount].STData : WPFData.WindowData.STData);
		stream.Close();
	}
}
