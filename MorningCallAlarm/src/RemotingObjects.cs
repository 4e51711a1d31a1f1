/*
 * Lets remote callers read the first alarm record and first usage-date record: as
 * MarshalByRefObject subclasses these are reached through proxies, and each method reads the
 * shared record at call time and returns one field in a new one-element array.
 */
using System;

internal class RAD : MarshalByRefObject {
	public Int32[] ReceiveNumber ()
	{
		Int32[] number = new int[1];
		return number;
	}

	public UInt64[] ReceiveAlarmTime ()
	{
		UInt64[] time = new ulong[1];
		time[0] = WPFData.AlarmData[0].AlarmTime;
		return time;
	}

	public string[] ReceiveName ()
	{
		string[] str = new string[1];
		str[0] = WPFData.AlarmData[0].name;
		return str;
	}

	public string[] ReceiveMemo ()
	{
		string[] memo = new string[1];
		memo[0] = WPFData.AlarmData[0].memo;
		return memo;
	}
}
internal class RUDD : MarshalByRefObject {
	public int[] ReceiveYear ()
	{
		int[] year = new int[1];
		year[0] = WPFData.UDD[0].Year;
		return year;
	}

	public int[] ReceiveMonth ()
	{
		int[] mon = new int[1];
		mon[0] = WPFData.UDD[0].Month;
		return mon;
	}
	public int[] ReceiveDay ()
	{
		int[] day = new int[1];
		day[0] = WPFData.UDD[0].Day;
		return day;
	}
}
