using System;
using System.Windows;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

/// <summary>
/// Serializable so these records can be written with the BinaryFormatter held in WPFData; renaming
/// or retyping a field changes the stored form.
/// </summary>
[Serializable]
class MAILDATA
{
	#region " コードの定義 "
	/// <summary>
	/// Stored format version of the record.
	/// </summary>
	public int FileVer;
	public bool open = false;
	public string number;
	public string TransmitName;
	public string TransmitId;
	public string AddresseeName;
	public string AddresseeId;
	public string from;
	public string to;
	public string replyto;
	public string time;
	public string subject;
	public string mailer;
	#endregion
}

[Serializable]
class MAILTEXTDATA
{
	#region " コードの定義 "
	public int FileVer;
	public string type;
	public string encoding;
	public string text;
	#endregion
}

[Serializable]
class MAILSENDDATA
{
	#region " コードの定義 "
	public string TransmitName;
	public string AddresseeName;
	public string AddresseeAddress;
	public string subject;
	public string text;
	#endregion
}

/// <summary>
/// One address card as stored.
/// </summary>
[Serializable]
class CARDDATA
{
	#region " コードの定義 "
	public int FileVer;
	public string Name;
	public string Address;
	public string Number;
	public string Memo;
	public bool Protect;
	#endregion
}

/// <summary>
/// Card record for private-mode mailboxes.
/// </summary>
[Serializable]
public class PMCD
{
	#region " コードの定義 "
	public int A1;
	public string B1;
	public string B2;
	public string B3;
	public string B4;
	public bool C1;
	#endregion
}

/// <summary>
/// Attachment of a mail being read: file name and decoded bytes.
/// </summary>
class ATTACHDATA
{
	public string name;
	public byte[] data;
}

/// <summary>
/// Mail record for private-mode mailboxes (mail.mhd). A1 = 1 on the first record marks a file
/// written by this program, B1 = read; C1 number, C2 subject, C3 sender's card number, C4 sender
/// name, C5 addressee card number, C6 addressee name, C7 to, C8 reply-to, C9 time, C10 from,
/// C11 Content-Type, C12 Content-Transfer-Encoding, C13 body.
/// </summary>
[Serializable]
public class PMMD
{
	public int A1;
	public bool B1;
	public string C1;
	public string C2;
	public string C3;
	public string C4;
	public string C5;
	public string C6;
	public string C7;
	public string C8;
	public string C9;
	public string C10;
	public string C11;
	public string C12;
	public string C13;
}
