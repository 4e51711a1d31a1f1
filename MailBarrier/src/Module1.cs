/*
 * Holds the entry point and shared helpers of the mail program. Main builds the main window and
 * runs it, and the ShowDialogBox methods open the mail, attachment and card dialogs. Init_MailForm
 * lays out the compose form that DialogBox1 and DialogBox3 share. CreateMailData reads that form's
 * radio buttons and hands the fields to SendMailData, which picks an SMTP server from Spsama.sai
 * and sends through System.Net.Mail. The remaining methods load and save the whitelist with the
 * shared BinaryFormatter and decode received mail: header values and parameters, multipart
 * splitting, base64 and quoted-printable bodies, and charsets.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;

//
// Mail Barrier の Module1
//
internal static partial class Module1
{
	[DllImport("user32.dll")]
	internal static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

	[STAThread]
	internal static void Main()
	{
		Application app = new Application();
		// 600 by 400 is the client area the main window sizes itself to.
		WPFData.WindowData = new WPF("Mail Barrier", 600.0, 400.0);
		app.Run(WPFData.WindowData);
	}

	//
	// メールを表示する（PCount はプライベートモードの番号、Number はメールの番号）
	//
	internal static void ShowDialogBox1(Window Owner, bool PMopen, string PMFN, int PCount, string Number)
	{
		// Reuses the first empty slot of MailReadDialog and grows the array by one only when every
		// slot is taken; the slot index is passed to the dialog along with the mail arguments.
		int index = Array.IndexOf(WPFData.MailReadDialog, null);
		if (index < 0)
		{
			index = WPFData.MailReadDialog.Length;
			Array.Resize(ref WPFData.MailReadDialog, index + 1);
		}
		WPFData.MailReadDialog[index] = new DialogBox1(Owner, PMopen, PMFN, PCount, Number, index);
		WPFData.MailReadDialog[index].DialogShow();
	}

	//
	// 添付ファイルの編集
	//
	internal static string[] ShowDialogBox2(Window Owner, string[] SendAttachFile)
	{
		// Whatever array DialogShow returns goes straight back to the caller.
		return new DialogBox2(Owner, SendAttachFile).DialogShow();
	}

	//
	// 名刺の補足
	//
	internal static string ShowDialogBox4(Window Owner)
	{
		DialogBox4 dialog = new DialogBox4(Owner);
		dialog.DialogShow();
		// Text is read only after DialogShow has returned.
		return dialog.Text;
	}

	//
	// メール作成フォーム（DialogBox1 と DialogBox3 の Expand1）
	//
	internal static void Init_MailForm(Canvas WindowCanvas, Canvas ExpandCanvas, RoutedEventHandler MailTypeChang)
	{
		// Lays out the address and subject rows (ETextbox1, ETextbox2) at tops 35 and 65, three
		// format radios at 100, and the text and HTML editors (ETextbox3, ETextbox4) on top of
		// each other at 150. Every control is created against WindowCanvas but added to
		// ExpandCanvas.
		string[] labels = { "宛先", "件名" };
		string[] types = { "テキスト", "HTML", "テキストとHTML" };
		for (int i = 0; i < 2; i++)
		{
			Label label = Init_Label(WindowCanvas, "Expand1_Label" + (i + 1));
			label.Content = labels[i];
			Canvas.SetLeft(label, 5);
			Canvas.SetTop(label, 35 + 30 * i);
			label.EndInit();
			ExpandCanvas.Children.Add(label);
			TextBox box = Init_TextBox(WindowCanvas, "ETextbox" + (i + 1));
			box.Height = 23;
			Canvas.SetLeft(box, 70);
			Canvas.SetTop(box, 35 + 30 * i);
			box.EndInit();
			ExpandCanvas.Children.Add(box);
		}
		for (int i = 0; i < 3; i++)
		{
			RadioButton radio = Init_RadioButton(WindowCanvas, "Expand1_Radio" + (i + 1));
			radio.Content = types[i];
			// Only the first radio starts checked, so a new form defaults to plain text; each
			// radio raises MailTypeChang when it becomes checked.
			radio.IsChecked = i == 0;
			Canvas.SetLeft(radio, 10 + 100 * i);
			Canvas.SetTop(radio, 100);
			radio.EndInit();
			radio.Checked += MailTypeChang;
			ExpandCanvas.Children.Add(radio);
		}
		for (int i = 0; i < 2; i++)
		{
			Label label = Init_Label(WindowCanvas, i == 0 ? "ETextText" : "EHtmlText");
			label.Content = types[i];
			Canvas.SetLeft(label, 10);
			Canvas.SetTop(label, 122);
			label.EndInit();
			ExpandCanvas.Children.Add(label);
			TextBox box = Init_TextBox(WindowCanvas, "ETextbox" + (i + 3));
			box.AcceptsReturn = true;
			box.TextWrapping = TextWrapping.Wrap;
			box.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
			// The HTML editor starts with an empty document skeleton, while the text editor starts
			// blank.
			box.Text = i == 0 ? "" : "<HTML>\r\n<HEAD><STYLE></STYLE></HEAD>\r\n<BODY>\r\n</BODY>\r\n</HTML>";
			Canvas.SetLeft(box, 10);
			Canvas.SetTop(box, 150);
			box.EndInit();
			ExpandCanvas.Children.Add(box);
		}
		string[] buttons = { "送信", "クリア", "添付ファイル" };
		for (int i = 0; i < 3; i++)
		{
			Button button = Init_Button(WindowCanvas, "EButton" + (i + 1));
			button.Content = buttons[i];
			// The attachment button is 100 wide and send and clear are 90; only the top position
			// is set here.
			button.Width = i == 2 ? 100 : 90;
			button.Height = 23;
			Canvas.SetTop(button, 97);
			button.EndInit();
			ExpandCanvas.Children.Add(button);
		}
	}

	//
	// メールを作って送信する。Mode の十の位は 1 アドレスだけ、2 送信者のプロフィール付き、3 さらに名刺付き、
	// 一の位は 1 新規、2 返信
	//
	internal static void CreateMailData(int Mode, string Sender, Canvas ExpandCanvas, TextBox Address, TextBox Subject, TextBox Text, TextBox Html, string[] AttachFile, PM PData, string[] CardData)
	{
		// Radio1 is text, Radio2 HTML and Radio3 both. Radio1 gives text=true and html=false,
		// Radio2 gives text=false and html=true, and Radio3 makes both true, so an unchosen body
		// is passed on as null.
		bool text = !RadioButton_GetChecked(ExpandCanvas, "Expand1_Radio2");
		bool html = !RadioButton_GetChecked(ExpandCanvas, "Expand1_Radio1");
		try
		{
			SendMailData(Mode, Sender, Address.Text, Subject.Text, text ? Text.Text : null, html ? Html.Text : null, AttachFile, PData, CardData);
		}
		catch (Exception e)
		{
			// A failure in reading the server list, building the message or sending is shown to
			// the user instead of propagating.
			MessageBox.Show("送信できませんでした。\r\n" + e.Message, "Mail Barrier");
		}
	}

	//
	// Spsama.sai に登録された SMTP サーバーで送信する（Text か Html の片方は null でもよい）
	//
	internal static void SendMailData(int Mode, string Sender, string Address, string Subject, string Text, string Html, string[] AttachFile, PM PData, string[] CardData)
	{
		SPSD[] servers;
		// FileShare.ReadWrite lets the file be read while another program has it open for writing;
		// a missing file throws and ends the send.
		using (FileStream fs = new FileStream(SAppFolder() + "Spsama.sai", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		{
			servers = new XmlSerializer(typeof(SPSD[])).Deserialize(fs) as SPSD[];
		}
		// Uses the server whose A1 equals the sender, ignoring case, and falls back to the first
		// entry; an empty list makes servers[0] throw.
		SPSD server = Array.Find(servers, s => string.Compare(s.A1, Sender, true) == 0) ?? servers[0];
		using (MailMessage mail = new MailMessage())
		{
			// Only the tens digit of Mode is tested. 1x sends the bare address, and any other
			// value adds PData.A1 as the display name, so PData must be set for those modes; for
			// example, Mode 21 gives tens digit 2.
			mail.From = Mode / 10 == 1 ? new MailAddress(Sender) : new MailAddress(Sender, PData.A1);
			// Recipients separated by semicolons become the comma-separated list that
			// MailAddressCollection.Add parses.
			mail.To.Add(Address.Replace(';', ','));
			mail.Subject = Subject;
			mail.SubjectEncoding = System.Text.Encoding.UTF8;
			mail.BodyEncoding = System.Text.Encoding.UTF8;
			// When Text is present it is the primary body, and any HTML goes in as an alternate
			// view. When Text is null, the HTML becomes the body and IsBodyHtml is set.
			mail.Body = Text ?? Html;
			mail.IsBodyHtml = Text == null;
			if (Text != null && Html != null)
			{
				mail.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(Html, System.Text.Encoding.UTF8, "text/html"));
			}
			foreach (string file in AttachFile)
			{
				// Empty entries in AttachFile are skipped; AttachFile itself must not be null.
				if (file != "") mail.Attachments.Add(new Attachment(file));
			}
			if (Mode / 10 == 3)
			{
				// Only mode 3x carries the card, sent as the custom header X-Mail-Barrier-Card
				// from CardData[0].
				mail.Headers.Add("X-Mail-Barrier-Card", CardData[0]);
			}
			SmtpClient client = new SmtpClient(server.A2, server.B1);
			// C1 turns on authentication with user A4 and the password decoded from A6.
			if (server.C1)
			{
				client.Credentials = new NetworkCredential(server.A4, ReadServerPassword(server.A6));
			}
			client.Send(mail);
		}
	}

	//
	// Spsama.sai のパスワード（Timer and Time Alarm の Convertpsd が UTF-8 の base64 にしたもの）を戻す
	//
	internal static string ReadServerPassword(string Text)
	{
		// Undoes base64 and reads the bytes as UTF-8; text that isn't valid base64 throws
		// FormatException.
		return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Text));
	}

	//
	// ホワイトリストの読み込みと保存
	//
	internal static void LoadWhiteData()
	{
		// Starts from an empty array, so a missing white.wld leaves WhietData empty rather than
		// null.
		WPFData.WhietData = new WHITEDATA[0];
		if (File.Exists(SAppFolder() + "Mail Barrier\\white.wld"))
		{
			FileStream fs = new FileStream(SAppFolder() + "Mail Barrier\\white.wld", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			// Needs WPFData.BFormatter to exist already; content that isn't a WHITEDATA[] yields
			// null through the as cast.
			WPFData.WhietData = WPFData.BFormatter.Deserialize(fs) as WHITEDATA[];
			fs.Close();
		}
	}

	internal static void SaveWhiteData()
	{
		Directory.CreateDirectory(SAppFolder() + "Mail Barrier");
		// The folder is created first because FileMode.Create needs it; Create truncates any
		// earlier list.
		FileStream fs = new FileStream(SAppFolder() + "Mail Barrier\\white.wld", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		WPFData.BFormatter.Serialize(fs, WPFData.WhietData);
		fs.Close();
	}

	//
	// base64 の文字以外（改行など）を取り除く
	//
	internal static string DisposeBase64(string Text)
	{
		// Keeps only base64 characters, so QUJD, a line break and RA== become QUJDRA== before
		// Convert.FromBase64String sees them.
		return System.Text.RegularExpressions.Regex.Replace(Text, "[^A-Za-z0-9+/=]", "");
	}

	//
	// quoted-printable をバイト列にする
	//
	internal static byte[] FromQuotedPrintableString(string Text)
	{
		MemoryStream ms = new MemoryStream();
		// Soft line breaks (an = at the end of a line) are removed first, so encoded bytes split
		// across lines join up.
		Text = Text.Replace("=\r\n", "");
		for (int i = 0; i < Text.Length; i++)
		{
			// An = followed by two hex digits becomes that byte; any other character, including a
			// lone =, is written as its low byte. For example, A=3Db gives 0x41, 0x3D, 0x62, with
			// i skipping past the two hex digits.
			if (Text[i] == '=' && i + 2 < Text.Length && Uri.IsHexDigit(Text[i + 1]) && Uri.IsHexDigit(Text[i + 2]))
			{
				ms.WriteByte(Convert.ToByte(Text.Substring(i + 1, 2), 16));
				i += 2;
			}
			else
			{
				ms.WriteByte((byte)Text[i]);
			}
		}
		return ms.ToArray();
	}

	//
	// ヘッダーの値（折り返しを戻す）
	//
	internal static string HeaderValue(string Header, string Name)
	{
		// Folded lines (CRLF followed by a tab or space) are unfolded into one space, then the
		// first line starting with Name: in any case wins. Subject: Hello, CRLF, space, world
		// yields Hello world, and a missing header yields an empty string.
		foreach (string line in Header.Replace("\r\n\t", " ").Replace("\r\n ", " ").Split(new string[] { "\r\n" }, StringSplitOptions.None))
		{
			if (line.StartsWith(Name + ":", StringComparison.OrdinalIgnoreCase)) return line.Substring(Name.Length + 1).Trim();
		}
		return "";
	}

	//
	// ヘッダーのパラメーター（charset=、boundary=、filename= など）
	//
	internal static string HeaderParameter(string Header, string Name)
	{
		// Searches the whole header for Name=, ignoring case. A quoted value runs to the next
		// quote and an unquoted one to a semicolon or line end, so charset="utf-8" gives utf-8 and
		// boundary=abc; x gives abc.
		int index = Header.IndexOf(Name + "=", StringComparison.OrdinalIgnoreCase);
		if (index < 0) return "";
		string value = Header.Substring(index + Name.Length + 1);
		if (value.StartsWith("\"")) return value.Substring(1, value.IndexOf('"', 1) - 1);
		int end = value.IndexOfAny(new char[] { ';', '\r', '\n' });
		return (end < 0 ? value : value.Substring(0, end)).Trim();
	}

	//
	// multipart の各パート（先頭の説明文と最後の区切りの後ろは除く）
	//
	internal static string[] MimeParts(string Type, string Text)
	{
		// Splitting on --boundary gives the preamble, the parts, and the tail after the closing
		// --boundary--. Dropping the first and last pieces leaves the parts, so four pieces give
		// two parts and fewer than two pieces give none; each part keeps its leading line break
		// and headers.
		string[] parts = Text.Split(new string[] { "--" + HeaderParameter(Type, "boundary") }, StringSplitOptions.None);
		string[] result = new string[Math.Max(0, parts.Length - 2)];
		Array.Copy(parts, 1, result, 0, result.Length);
		return result;
	}

	//
	// Content-Transfer-Encoding を戻したバイト列
	//
	internal static byte[] DecodeMailBytes(string Encoding, string Text)
	{
		// Transfer encodings are matched by substring, ignoring case; any other value, such as
		// 7bit, 8bit or an empty one, is taken as the text's own characters in UTF-8.
		if (Encoding.ToLower().Contains("base64")) return Convert.FromBase64String(DisposeBase64(Text));
		if (Encoding.ToLower().Contains("quoted-printable")) return FromQuotedPrintableString(Text);
		return System.Text.Encoding.UTF8.GetBytes(Text);
	}

	//
	// 本文を Content-Type の charset で文字列にする
	//
	internal static string DecodeMailText(string Type, string Encoding, string Text)
	{
		string charset = HeaderParameter(Type, "charset");
		// A missing charset falls back to us-ascii; Encoding.GetEncoding throws for a name it does
		// not know.
		return System.Text.Encoding.GetEncoding(charset == "" ? "us-ascii" : charset).GetString(DecodeMailBytes(Encoding, Text));
	}
}
