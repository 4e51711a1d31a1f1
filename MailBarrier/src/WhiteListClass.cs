/*
 * Row object for DialogBox6's whitelist ListView. ListData1 holds the address and ListData2 the
 * match-kind label, and the two GridView columns bind to them by property name.
 */
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

class WhiteListClass
{
	#region " コードの定義 "
	private string listData1;
	private string listData2;
	public string ListData1
	{
		get
		{
			return listData1;
		}
		set
		{
			listData1 = value;
		}
	}
	public string ListData2
	{
		get
		{
			return listData2;
		}
		set
		{
			listData2 = value;
		}
	}
	#endregion

	public WhiteListClass(string D1, string D2)
	{
		listData1 = D1;
		listData2 = D2;
	}
}
