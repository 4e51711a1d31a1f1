/*
 * Process-wide static store shared by the windows. It holds record arrays, private-mode state, the
 * whitelist and the collections that ListViews bind to. Nothing here synchronizes access.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;

class WPFData
{
	public static WPF WindowData;

    public static System.Random randint;

    public static BinaryFormatter BFormatter;

    /// <summary>
    /// Each array starts with one null slot. DialogBox6 replaces WhietData with a new array on
    /// every add and delete, so read the field each time instead of keeping an earlier reference.
    /// </summary>
    public static MAILDATA[] MailData = new MAILDATA[1];
	public static MAILDATA[] MailDataTemp = new MAILDATA[1];
	public static MAILTEXTDATA[] MailTextData = new MAILTEXTDATA[1];
	public static MAILSENDDATA[] MailSendData = new MAILSENDDATA[1];
	public static CARDDATA[] CardData = new CARDDATA[1];
	public static SPSD[] ServerData = new SPSD[1];

	public static PrivateModeClass[] PrivateData = new PrivateModeClass[1];//プライベートモード用
    public static WHITEDATA[] WhietData = new WHITEDATA[1];//ホワイトリスト用
	public static DialogBox1[] MailReadDialog = new DialogBox1[1];

	//ListView用
	public static ObservableCollection<ListClass1> ListCollection1;
	public static ObservableCollection<ListClass24> ListCollection2;
	public static ObservableCollection<ListClass3> ListCollection3;
	public static ObservableCollection<ListClass24> ListCollection4;
	public static ObservableCollection<ListClass5> ListCollection5;
	public static string RenewList2Text;
	public static string RenewList4Text;

	//共通用
	public static string ReceveMailAddress;//受信アドレス格納用
}
