/*
 * Row types that ObservableCollections hold for ListViews. GridView columns name properties such
 * as ListData1 or ListData2 (see DialogBox6), so a property rename must be matched there. None of
 * these types raises change notifications, so editing a property of a row already shown does not
 * refresh it; replacing the row in its ObservableCollection does.
 */
using Microsoft.VisualBasic.CompilerServices;

/// <summary>
/// Type of WPFData.ListCollection1 and of each PrivateModeClass.ListCollection; it is the only row
/// type with GroupName.
/// </summary>
class ListClass1
{
	#region " コードの定義 "
	private string number;
	private string groupName;
	private string listData1;
	private string listData2;
	private string listData3;
	private string listData4;
	public string Number
	{
		get
		{
			return number;
		}
		set
		{
			number = value;
		}
	}
	public string GroupName
	{
		get
		{
			return groupName;
		}
		set
		{
			groupName = value;
		}
	}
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
	public string ListData3
	{
		get
		{
			return listData3;
		}
		set
		{
			listData3 = value;
		}
	}
	public string ListData4
	{
		get
		{
			return listData4;
		}
		set
		{
			listData4 = value;
		}
	}
	#endregion

	/// <summary>
	/// Arguments map in order to Number, GroupName, then ListData1 through ListData4.
	/// </summary>
	public ListClass1(string N, string GN, string D1, string D2, string D3, string D4)
	{
		number = N;
		groupName = GN;
		listData1 = D1;
		listData2 = D2;
		listData3 = D3;
		listData4 = D4;
	}
}

/// <summary>
/// Single-column row type used by both WPFData.ListCollection2 and ListCollection4.
/// </summary>
class ListClass24
{
	#region " コードの定義 "
	private string listData1;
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
	#endregion

	public ListClass24(string D1)
	{
		listData1 = D1;
	}
}

/// <summary>
/// Three-column row type of WPFData.ListCollection3.
/// </summary>
class ListClass3
{
	#region " コードの定義 "
	private string listData1;
	private string listData2;
	private string listData3;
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
	public string ListData3
	{
		get
		{
			return listData3;
		}
		set
		{
			listData3 = value;
		}
	}
	#endregion

	public ListClass3(string D1, string D2, string D3)
	{
		listData1 = D1;
		listData2 = D2;
		listData3 = D3;
	}
}

/// <summary>
/// Row type of WPFData.ListCollection5 and PrivateModeClass.ListCollection2. DialogBox5 sorts these
/// rows by ListData2 and returns their Number.
/// </summary>
class ListClass5
{
	#region " コードの定義 "
	private string number;
	private string listData1;
	private string listData2;
	private string listData3;
	private string listData4;
	public string Number
	{
		get
		{
			return number;
		}
		set
		{
			number = value;
		}
	}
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
	public string ListData3
	{
		get
		{
			return listData3;
		}
		set
		{
			listData3 = value;
		}
	}
	public string ListData4
	{
		get
		{
			return listData4;
		}
		set
		{
			listData4 = value;
		}
	}
	#endregion

	public ListClass5(string N, string D1, string D2, string D3, string D4)
	{
		number = N;
		listData1 = D1;
		listData2 = D2;
		listData3 = D3;
		listData4 = D4;
	}
}
