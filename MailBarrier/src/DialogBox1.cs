/*
 * Displays one received mail in a non-modal window and holds an editor panel for a new message.
 * DoubleText splits a two-part MIME body. It decodes the plain part into Textbox and the HTML part
 * into browser, and Combo picks which of the two stays visible. The two expanders share the
 * canvas: ExpandOpen1 opens Expand2 to full size and lays out the editor through ExpandSizeChang.
 * ClickButton1 then passes the editor fields, the paths in SendAttachFile and optional sender data
 * to Module1.CreateMailData. The window should be shown through DialogShow so that closing it runs
 * CloseEvent, which frees this dialog's slot in WPFData.MailReadDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;

internal partial class DialogBox1 : System.Windows.Window, IDisposable
{

	/// <summary>
	/// Index of this dialog's own slot in WPFData.MailReadDialog, which CloseEvent sets to null.
	/// </summary>
	public Int32 WriteCount;

	/// <summary>
	/// Number of leading AttachFile entries that PopupClick searches; entries past this count are
	/// ignored.
	/// </summary>
	public Int32 AttachCount;

	/// <summary>
	/// Row of the shown mail, in WPFData.MailData, or in WPFData.PrivateData[PCount].MailData when
	/// PMopen is true.
	/// </summary>
	public Int32 LoadNumber;

	public Int32 PCount;

	public ATTACHDATA[] AttachFile;

	/// <summary>
	/// Paths of files to attach; an array holding a single "" means no attachments, the same rule
	/// DialogBox2 keeps.
	/// </summary>
	public String[] SendAttachFile;

	public String[] CardData;

	public String[] MailText;

	/// <summary>
	/// Path of the sender file picked in ToggleButtonON1, or "" when none is chosen; ClickButton1
	/// reads it again at send time.
	/// </summary>
	public String PMFN;

	/// <summary>
	/// Chooses where ClickButton1 reads the mail and sender data from: the file at PMFN when false,
	/// WPFData.PrivateData in memory when true.
	/// </summary>
	public Boolean PMopen;

	/// <summary>
	/// Once true, HtmlNavigating cancels every navigation, so only the page given while it is false
	/// gets through.
	/// </summary>
	public Boolean LoadCancel;

	public System.Windows.Controls.Canvas WindowCanvas;

	public System.Windows.Controls.Label LabelText;

	public System.Windows.Shapes.Rectangle White;

	public System.Windows.Controls.TextBox Textbox;

	public System.Windows.Controls.WebBrowser browser;

	public System.Windows.Controls.ComboBox Combo;

	public System.Windows.Controls.Expander Expand;

	public System.Windows.Controls.Expander Expand2;

	public System.Windows.Controls.TextBox ETextbox1;

	public System.Windows.Controls.TextBox ETextbox2;

	public System.Windows.Controls.TextBox ETextbox3;

	public System.Windows.Controls.TextBox ETextbox4;

	public System.Windows.Controls.Button EButton1;

	public System.Windows.Controls.Button EButton2;

	public System.Windows.Controls.Button EButton3;

	public System.Windows.Controls.Label ETextText;

	public System.Windows.Controls.Label EHtmlText;

	/// <summary>
	/// Drops only the canvas reference; any handler run afterwards that reads WindowCanvas will
	/// throw.
	/// </summary>
	private void ClearReferences()
	{
		this.WindowCanvas = null;
	}

	private void ReleaseManaged()
	{
		ClearReferences();
	}

	/// <summary>
	/// SaveSDF runs before the slot is cleared, and then trailing null slots are cut off so the
	/// array ends at the last open dialog.
	/// </summary>
	public void CloseEvent(Object sender, EventArgs args)
	{
		SaveSDF();
		WPFData.MailReadDialog[WriteCount] = null;

		// A one-slot array is left as it is, holding null.
		if (WPFData.MailReadDialog.Length != 1)
		{
			Int32 index;
			Int32 newLength = WPFData.MailReadDialog.Length;

			index = WPFData.MailReadDialog.Length - 1;

			if (-1 < index)
			{
				// Scans from the end and resizes at the first non-null slot. For example, [A,
				// null, B, null] with newLength 4: index 3 is null, so 3; index 2 holds B, so the
				// array is resized to 3. If every slot is null, no resize happens.
				do
				{
					if (WPFData.MailReadDialog[index] == null)
					{
						newLength = newLength - 1;
					}
					else
					{
						Array.Resize(ref WPFData.MailReadDialog, newLength);
						index = -1;
					}

					index = index - 1;
				} while (-1 < index);
			}
		}
	}

	/// <summary>
	/// Index 0 hides the browser so only the plain text shows; any other index lays the HTML view
	/// over it.
	/// </summary>
	public void ComboSelectChange(Object sender, SelectionChangedEventArgs args)
	{

		if (Combo.SelectedIndex == 0)
		{
			browser.Visibility = System.Windows.Visibility.Hidden;
		}
		else
		{
			browser.Visibility = System.Windows.Visibility.Visible;
		}

	}

	/// <summary>
	/// Lets the first navigation through and sets the flag, so later navigations, such as link
	/// clicks in the shown mail, are cancelled.
	/// </summary>
	public void HtmlNavigating(Object sender, System.Windows.Navigation.NavigatingCancelEventArgs args)
	{

		if (LoadCancel)
		{
			args.Cancel = true;
		}

		LoadCancel = true;
	}

	/// <summary>
	/// Collapses the other expander and grows Expand2 to fill the canvas, then sizes the editor;
	/// the send button is re-enabled for a new message.
	/// </summary>
	public void ExpandOpen1(Object sender, RoutedEventArgs args)
	{
		Thickness border;

		Expand.IsExpanded = false;
		Expand2.Background = System.Windows.SystemColors.MenuBarBrush;
		border = new Thickness(3);
		Expand2.BorderThickness = border;
		Expand2.Width = WindowCanvas.Width;
		Expand2.Height = WindowCanvas.Height;
		EButton1.IsEnabled = true;
		ExpandSizeChang();

		// In the HTML view the mail controls are hidden while an expander is open and are shown
		// again by the close handlers.
		if (Combo.SelectedIndex == 1)
		{
			Textbox.Visibility = System.Windows.Visibility.Hidden;
			browser.Visibility = System.Windows.Visibility.Hidden;
		}

	}

	public void ExpandOpen2(Object sender, RoutedEventArgs args)
	{
		Thickness border;

		border = new Thickness(3);
		Expand.BorderThickness = border;
		Expand.Width = 200;

		if (Combo.SelectedIndex == 1)
		{
			Textbox.Visibility = System.Windows.Visibility.Hidden;
			browser.Visibility = System.Windows.Visibility.Hidden;
		}

	}

	/// <summary>
	/// Reads the expander from sender, so the same shrink to a 70x21 header works for whichever
	/// expander raised it.
	/// </summary>
	public void ExpandClose1(Object sender, RoutedEventArgs args)
	{
		Expander expander;
		Thickness border;

		expander = sender as Expander;
		expander.Background = System.Windows.Media.Brushes.Transparent;
		border = new Thickness(0);
		expander.BorderThickness = border;
		expander.Width = 70;
		expander.Height = 21;

		if (Combo.SelectedIndex == 1)
		{
			Textbox.Visibility = System.Windows.Visibility.Visible;
			browser.Visibility = System.Windows.Visibility.Visible;
		}

	}

	public void ExpandClose2(Object sender, RoutedEventArgs args)
	{
		Thickness border;

		border = new Thickness(0);
		Expand.BorderThickness = border;
		Expand.Width = 70;

		if (Combo.SelectedIndex == 1)
		{
			Textbox.Visibility = System.Windows.Visibility.Visible;
			browser.Visibility = System.Windows.Visibility.Visible;
		}

	}

	/// <summary>
	/// The save item is enabled only when a file in FileList is selected; PopupClose disables it
	/// again.
	/// </summary>
	public void PopupOpen(Object sender, RoutedEventArgs args)
	{

		if (WPFData.WindowData != null && Module1.ListBox_GetSelectedIndex(WindowCanvas, "FileList") >= 0)
		{
			Module1.MenuItem_SetEnabled(WindowCanvas, "MenuItem1", true);
		}

	}

	public void PopupClose(Object sender, RoutedEventArgs args)
	{
		Module1.MenuItem_SetEnabled(WindowCanvas, "MenuItem1", false);
	}

	/// <summary>
	/// Writes every attachment whose name equals the selected item's text to the chosen path; if
	/// several match, the last one written wins.
	/// </summary>
	public void PopupClick(Object sender, RoutedEventArgs args)
	{
		Int32 index;
		System.Windows.Forms.SaveFileDialog saveDialog;
		System.Windows.Controls.ListBoxItem selectedItem = Module1.ListBox_GetSelectedItem(WindowCanvas, "FileList") as System.Windows.Controls.ListBoxItem;

		saveDialog = new System.Windows.Forms.SaveFileDialog();
		saveDialog.FileName = selectedItem.Content.ToString();
		saveDialog.Filter = "すべてのファイル（*.*）|*.*";
		saveDialog.FilterIndex = 1;
		saveDialog.Title = "名前を付けてファイルを保存";

		if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{

			index = 0;

			if (0 < AttachCount)
			{
				do
				{
					if (String.Compare(AttachFile[index].name, selectedItem.Content.ToString()) == 0)
					{
						// Attachments named .txt are decoded with Encoding.Default and written as
						// text; all others are written byte for byte.
						if (AttachFile[index].name.EndsWith(".txt"))
						{
							File.WriteAllText(saveDialog.FileName, System.Text.Encoding.Default.GetString(AttachFile[index].data));
						}
						else
						{
							File.WriteAllBytes(saveDialog.FileName, AttachFile[index].data);
						}
					}

					index = index + 1;
				} while (index < AttachCount);
			}

		}

	}

	public void MailTypeChang(Object sender, RoutedEventArgs args)
	{
		ExpandSizeChang();
	}

	/// <summary>
	/// The send button stays disabled until ClickButton2 or ExpandOpen1 enables it again, so one
	/// click makes one CreateMailData call.
	/// </summary>
	public void ClickButton1(Object sender, RoutedEventArgs args)
	{
		EButton1.IsEnabled = false;
		System.Windows.Controls.Canvas expandCanvas;
		System.IO.FileStream cardStream;
		System.IO.FileStream senderStream;
		Char[] trimChars = new Char[1];
		trimChars[0] = ';';

		// Drops trailing semicolons from the address field, e.g. "a@x;b@y;;" becomes "a@x;b@y".
		ETextbox1.Text = ETextbox1.Text.TrimEnd(trimChars);
		expandCanvas = WindowCanvas.FindName("ExpandCanvas1") as System.Windows.Controls.Canvas;

		if (PMopen == false)
		{
			// No TransmitId and no AddresseeId: mode 12 with no sender data.
			if (String.Compare(WPFData.MailData[LoadNumber].TransmitId, "") == 0 && String.Compare(WPFData.MailData[LoadNumber].AddresseeId, "") == 0)
			{
				Module1.CreateMailData(12, WPFData.MailData[LoadNumber].to, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, null, null);
			}
			else if (String.Compare(WPFData.MailData[LoadNumber].AddresseeId, "") == 0)
			{
				// With only TransmitId set, mode 12 is used unless a sender file was picked; if
				// one was, mode 22 gets the PM read from it.
				if (String.Compare(PMFN, "") == 0)
				{
					Module1.CreateMailData(12, WPFData.MailData[LoadNumber].to, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, null, null);
				}
				else
				{
					XmlSerializer senderSerializer = new XmlSerializer(typeof(PM));

					using (senderStream = new FileStream(PMFN, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
					{
						Module1.CreateMailData(22, WPFData.MailData[LoadNumber].to, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, senderSerializer.Deserialize(senderStream) as PM, null);
					}
				}

			}
			else
			{
				// With AddresseeId set, mode 32 gets both the PM from PMFN and CardData.
				XmlSerializer cardSerializer;

				cardSerializer = new XmlSerializer(typeof(PM));
				using (cardStream = new FileStream(PMFN, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
				{
					Module1.CreateMailData(32, WPFData.MailData[LoadNumber].to, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, cardSerializer.Deserialize(cardStream) as PM, CardData);
				}
			}

		}
		else
		{
			// Same choice as above, from in-memory data: C3 and C5 both empty gives 12, C5 empty
			// gives 22, otherwise 32, with PData in place of the file.
			if (String.Compare(WPFData.PrivateData[PCount].MailData[LoadNumber].C3, "") == 0)
			{
				if (String.Compare(WPFData.PrivateData[PCount].MailData[LoadNumber].C5, "") == 0)
				{
					Module1.CreateMailData(12, WPFData.PrivateData[PCount].MailData[LoadNumber].C7, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, null, null);
					return;
				}

			}

			if (String.Compare(WPFData.PrivateData[PCount].MailData[LoadNumber].C5, "") == 0)
			{
				Module1.CreateMailData(22, WPFData.PrivateData[PCount].MailData[LoadNumber].C7, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, WPFData.PrivateData[PCount].PData, null);
			}
			else
			{
				Module1.CreateMailData(32, WPFData.PrivateData[PCount].MailData[LoadNumber].C7, expandCanvas, ETextbox1, ETextbox2, ETextbox3, ETextbox4, SendAttachFile, WPFData.PrivateData[PCount].PData, CardData);
			}

		}

	}

	/// <summary>
	/// Resets the editor to no attachments, using the single-"" marker, with an empty text body and
	/// a bare HTML skeleton.
	/// </summary>
	public void ClickButton2(Object sender, RoutedEventArgs args)
	{

		Array.Resize(ref SendAttachFile, 1);
		SendAttachFile[0] = "";

		ETextbox3.Text = "";
		ETextbox4.Text = "<HTML>\r\n<HEAD><STYLE></STYLE></HEAD>\r\n<BODY>\r\n</BODY>\r\n</HTML>";
		EButton1.IsEnabled = true;

	}

	public void ClickButton3(Object sender, RoutedEventArgs args)
	{
		// The array returned from the attachment dialog replaces the current one, which may have
		// been resized there.
		SendAttachFile = Module1.ShowDialogBox2(this, SendAttachFile);
	}

	/// <summary>
	/// Only the sender's A1 value is shown here; the file is read again from PMFN when sending.
	/// </summary>
	public void ToggleButtonON1(Object sender, RoutedEventArgs args)
	{
		XmlSerializer serializer;
		FileStream stream;
		PM senderInfo;

		System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
		openDialog.FileName = "PrivateMode.uii";
		openDialog.Filter = "ユーザー情報ファイル（*.uii）|*.uii";
		openDialog.FilterIndex = 1;
		openDialog.Title = "送信者の選択";

		if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{

			PMFN = openDialog.FileName;
			serializer = new XmlSerializer(typeof(PM));
			using (stream = new FileStream(PMFN, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
			{
				senderInfo = serializer.Deserialize(stream) as PM;
			}
			Module1.Label_SetContent(WindowCanvas, "Expand1_Text2", senderInfo.A1);
		}

	}

	public void ToggleButtonOFF1(Object sender, RoutedEventArgs args)
	{
		// Clearing PMFN makes ClickButton1 fall back to mode 12 for mail with only a TransmitId.
		PMFN = "";
		Module1.Label_SetContent(WindowCanvas, "Expand1_Text2", WPFData.MailData[LoadNumber].to);
	}

	/// <summary>
	/// Close is hooked before Show so that CloseEvent always runs; Show returns at once because the
	/// window is non-modal.
	/// </summary>
	public void DialogShow()
	{
		Closed += CloseEvent;
		Show();
		this.SizeChanged += SizeChangEvent;

	}

	/// <summary>
	/// TextDataType is the Content-Type value with the boundary, and TextData is the raw body. Only
	/// the first two parts after the first boundary line are read.
	/// </summary>
	public void DoubleText(String TextDataType, String TextData)
	{
		String htmlText;
		String plainText;
		String htmlHeader;
		String plainHeader;
		Byte[] bytes = null;
		String secondPart;
		String firstPart;
		String boundary = null;
		Int32 plainPartNumber;
		Int32 htmlQuoteOffset;
		Int32 htmlStart;
		Int32 plainQuoteOffset;

		if (TextDataType.Contains("\""))
		{
			// Takes the text between the first and last quote: for b="xy", IndexOf is 2 and
			// LastIndexOf is 5, so the substring starts at 3 with length 5 - 3 = 2, giving xy.
			Int32 boundaryQuoteOffset = -1 - TextDataType.IndexOf("\"");
			boundary = TextDataType.Substring(TextDataType.IndexOf("\"") + 1, TextDataType.LastIndexOf("\"") + boundaryQuoteOffset);
		}
		else if (TextDataType.Contains("="))
		{
			boundary = TextDataType.Substring(TextDataType.IndexOf("=") + 1);
		}

		// Skips the preamble and the first boundary line; firstPart then runs up to the next
		// "--boundary".
		TextData = TextData.Substring(TextData.IndexOf("--" + boundary));
		TextData = TextData.Remove(0, TextData.IndexOf("\r\n") + 2);
		firstPart = TextData.Substring(0, TextData.IndexOf("--" + boundary));
		// The extra 2 removes the "--" of the next marker, and the next Remove drops the rest of
		// that boundary line.
		TextData = TextData.Remove(0, firstPart.Length + 2);
		TextData = TextData.Remove(0, TextData.IndexOf("\r\n") + 2);

		// The second part ends at a further marker if there is one, else before the last CRLF,
		// else at the end of the text.
		if (TextData.Contains("--" + boundary))
		{
			secondPart = TextData.Substring(0, TextData.IndexOf("--" + boundary));
		}
		else if (TextData.Contains("\r\n"))
		{
			secondPart = TextData.Substring(0, TextData.LastIndexOf("\r\n"));
		}
		else
		{
			secondPart = TextData;
		}

		// The part whose text contains "text/plain;" is used for the plain view; failing that, the
		// second part is used.
		if (firstPart.Contains("text/plain;"))
		{
			plainPartNumber = 1;
			plainText = firstPart;
		}
		else
		{
			plainPartNumber = 2;
			plainText = secondPart;
		}

		if (0 == plainText.IndexOf("\r\n"))
		{
			do
			{
				plainText = plainText.Remove(0, 2);
			} while (0 == plainText.IndexOf("\r\n"));
		}

		plainHeader = "";

		// Header lines are collected until the first empty line, which ends the loop because
		// IndexOf("\r\n") returns 0 there.
		if (0 < plainText.IndexOf("\r\n"))
		{
			do
			{
				plainHeader = plainHeader + plainText.Substring(0, plainText.IndexOf("\r\n") + 2);
				plainText = plainText.Remove(0, plainText.IndexOf("\r\n") + 2);
			} while (0 < plainText.IndexOf("\r\n"));
		}

		if (0 == plainText.IndexOf("\r\n"))
		{
			do
			{
				plainText = plainText.Remove(0, 2);
			} while (0 == plainText.IndexOf("\r\n"));
		}

		// The encoding is found by a substring search of the whole header, in this order. A header
		// that names two of them takes the first one tested.
		if (plainHeader.Contains("7bit"))
		{
			bytes = System.Text.Encoding.ASCII.GetBytes(plainText);
		}
		else if (plainHeader.Contains("base64"))
		{
			plainText = Module1.DisposeBase64(plainText);

			try
			{
				bytes = Convert.FromBase64String(plainText);
			}
			catch (FormatException)
			{
				// Malformed Base64 is shown as it stands, as the HTML part does.
				bytes = System.Text.Encoding.ASCII.GetBytes(plainText);
			}
		}
		else if (plainHeader.Contains("quoted-printable"))
		{
			bytes = Module1.FromQuotedPrintableString(plainText);
		}
		else if (plainHeader.Contains("8bit"))
		{
			// 8bit text is already a string, so it is turned back into UTF-8 bytes before the
			// charset decode below.
			bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
		}
		else
		{
			bytes = System.Text.Encoding.ASCII.GetBytes(plainText);
		}

		if (plainHeader.Contains("charset"))
		{
			// For charset="utf-8", after the Remove the quotes are at 8 and 14, so the substring
			// is 9 with length 5, giving utf-8. An unquoted value is taken after "=" up to the
			// line end.
			plainHeader = plainHeader.Remove(0, plainHeader.IndexOf("charset"));
			plainHeader = plainHeader.Substring(0, plainHeader.IndexOf("\r\n"));

			if (plainHeader.Contains("\""))
			{
				plainQuoteOffset = -1 - plainHeader.IndexOf("\"");
				plainText = System.Text.Encoding.GetEncoding(plainHeader.Substring(plainHeader.IndexOf("\"") + 1, plainHeader.LastIndexOf("\"") + plainQuoteOffset)).GetString(bytes);

			}
			else if (plainHeader.Contains("="))
			{
				plainText = System.Text.Encoding.GetEncoding(plainHeader.Substring(plainHeader.IndexOf("=") + 1)).GetString(bytes);
			}

		}
		else
		{
			// Without a charset the bytes are read as US-ASCII, so any byte above 0x7F becomes
			// '?'.
			plainText = System.Text.Encoding.GetEncoding("us-ascii").GetString(bytes);
		}

		Textbox.Text = plainText;

		htmlHeader = "";

		if (1 == plainPartNumber)
		{
			// The HTML part's header is taken to end at the first '<', or after the first blank
			// line when the part has no '<'.
			htmlStart = secondPart.Contains("<") ? secondPart.IndexOf("<") : secondPart.IndexOf("\r\n\r\n") + 4;

			if (0 != htmlStart)
			{
				htmlHeader = secondPart.Substring(0, htmlStart);
			}

			htmlText = secondPart.Substring(htmlStart);
		}
		else
		{
			htmlStart = firstPart.Contains("<") ? firstPart.IndexOf("<") : firstPart.IndexOf("\r\n\r\n") + 4;

			if (0 != htmlStart)
			{
				htmlHeader = firstPart.Substring(0, htmlStart);
			}

			htmlText = firstPart.Substring(htmlStart);
		}

		if (htmlHeader.Contains("7bit"))
		{

			bytes = System.Text.Encoding.ASCII.GetBytes(htmlText);
		}
		else if (htmlHeader.Contains("base64"))
		{
			htmlText = Module1.DisposeBase64(htmlText);

			try
			{
				bytes = Convert.FromBase64String(htmlText);
			}
			catch (FormatException)
			{
				// Undecodable Base64 is shown raw and skips the meta tag insertion below.
				browser.NavigateToString(htmlText);
				return;
			}
		}
		else if (htmlHeader.Contains("quoted-printable"))
		{
			bytes = Module1.FromQuotedPrintableString(htmlText);
		}
		else if (htmlHeader.Contains("8bit"))
		{
			bytes = System.Text.Encoding.UTF8.GetBytes(htmlText);
		}
		else
		{
			bytes = System.Text.Encoding.ASCII.GetBytes(htmlText);
		}

		if (htmlHeader.Contains("charset"))
		{
			htmlHeader = htmlHeader.Remove(0, htmlHeader.IndexOf("charset"));
			htmlHeader = htmlHeader.Substring(0, htmlHeader.IndexOf("\r\n"));

			if (htmlHeader.Contains("\""))
			{
				htmlQuoteOffset = -1 - htmlHeader.IndexOf("\"");
				htmlText = System.Text.Encoding.GetEncoding(htmlHeader.Substring(htmlHeader.IndexOf("\"") + 1, htmlHeader.LastIndexOf("\"") + htmlQuoteOffset)).GetString(bytes);
			}
			else if (htmlHeader.Contains("="))
			{
				htmlText = System.Text.Encoding.GetEncoding(htmlHeader.Substring(htmlHeader.IndexOf("=") + 1)).GetString(bytes);
			}

		}
		else
		{
			htmlText = System.Text.Encoding.GetEncoding("us-ascii").GetString(bytes);
		}

		// A UTF-8 content-type meta is put inside the head, or a new head is added after the html
		// tag, or both are put in front of the text. Only all-upper and all-lower tags are
		// matched, so <Head> falls to the later cases.
		if (htmlText.Contains("<HEAD>"))
		{
			htmlText = htmlText.Substring(0, htmlText.IndexOf("<HEAD>") + 6) + "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" + htmlText.Substring(htmlText.IndexOf("<HEAD>") + 6);
		}
		else if (htmlText.Contains("<head>"))
		{
			htmlText = htmlText.Substring(0, htmlText.IndexOf("<head>") + 6) + "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" + htmlText.Substring(htmlText.IndexOf("<head>") + 6);
		}
		else if (htmlText.Contains("<HTML>"))
		{
			htmlText = htmlText.Substring(0, htmlText.IndexOf("<HTML>") + 6) + "<head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head>" + htmlText.Substring(htmlText.IndexOf("<HTML>") + 6);
		}
		else if (htmlText.Contains("<html>"))
		{
			htmlText = htmlText.Substring(0, htmlText.IndexOf("<html>") + 6) + "<head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head>" + htmlText.Substring(htmlText.IndexOf("<html>") + 6);
		}
		else
		{
			htmlText = "<html><head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head>" + htmlText;
		}

		browser.NavigateToString(htmlText);
	}

	/// <summary>
	/// Lays out the editor from the window canvas size. The text and HTML boxes depend on which
	/// radio button is checked: text only, HTML only, or split in halves.
	/// </summary>
	public void ExpandSizeChang()
	{
		System.Windows.Controls.Canvas expandCanvas = WindowCanvas.FindName("ExpandCanvas1") as System.Windows.Controls.Canvas;

		expandCanvas.Width = WindowCanvas.Width;
		expandCanvas.Height = WindowCanvas.Height;

		ETextbox1.Width = WindowCanvas.Width - 80;
		ETextbox2.Width = WindowCanvas.Width - 80;

		Canvas.SetLeft(EButton3, WindowCanvas.Width - 110);

		if (Module1.RadioButton_GetChecked(expandCanvas, "Expand1_Radio1"))
		{
			ETextText.Visibility = System.Windows.Visibility.Visible;
			ETextbox3.Width = WindowCanvas.Width - 30;
			ETextbox3.Height = WindowCanvas.Height - 220;
			ETextbox3.Visibility = System.Windows.Visibility.Visible;
			EHtmlText.Visibility = System.Windows.Visibility.Hidden;
			ETextbox4.Visibility = System.Windows.Visibility.Hidden;
		}
		else if (Module1.RadioButton_GetChecked(expandCanvas, "Expand1_Radio2"))
		{
			ETextText.Visibility = System.Windows.Visibility.Hidden;
			ETextbox3.Visibility = System.Windows.Visibility.Hidden;
			Canvas.SetLeft(EHtmlText, 10);
			EHtmlText.Visibility = System.Windows.Visibility.Visible;
			Canvas.SetLeft(ETextbox4, 10);
			ETextbox4.Width = WindowCanvas.Width - 30;
			ETextbox4.Height = WindowCanvas.Height - 220;
			ETextbox4.Visibility = System.Windows.Visibility.Visible;
		}
		else if (Module1.RadioButton_GetChecked(expandCanvas, "Expand1_Radio3"))
		{
			// For an 800x600 canvas: each box is 380 wide and 380 high, and the HTML box starts at
			// 400. If no radio is checked, the boxes keep their old visibility.
			ETextText.Visibility = System.Windows.Visibility.Visible;
			ETextbox3.Width = WindowCanvas.Width * 0.5 - 20;
			ETextbox3.Height = WindowCanvas.Height - 220;
			ETextbox3.Visibility = System.Windows.Visibility.Visible;
			Canvas.SetLeft(EHtmlText, WindowCanvas.Width * 0.5);
			EHtmlText.Visibility = System.Windows.Visibility.Visible;
			Canvas.SetLeft(ETextbox4, WindowCanvas.Width * 0.5);
			ETextbox4.Width = WindowCanvas.Width * 0.5 - 20;
			ETextbox4.Height = WindowCanvas.Height - 220;
			ETextbox4.Visibility = System.Windows.Visibility.Visible;
		}

		// The two buttons sit 100 apart from the right edge, 63 above the expander bottom, e.g.
		// left 590 and 690, top 537 for 800x600.
		Canvas.SetLeft(EButton1, WindowCanvas.Width - 210);
		Canvas.SetTop(EButton1, expandCanvas.Height - 63);
		Canvas.SetLeft(EButton2, WindowCanvas.Width - 110);
		Canvas.SetTop(EButton2, expandCanvas.Height - 63);
	}

	/// <summary>
	/// Both paths only clear WindowCanvas, so the disposing flag changes nothing here.
	/// </summary>
	protected virtual void Dispose(Boolean disposing)
	{
		if (disposing)
		{
			ReleaseManaged();
		}
		else
		{
			ClearReferences();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
