/*
 * Holds the program's shared state in static fields and exposes parts of it to other processes.
 * WPFStaticData keeps alarms, day records, server data and temporary form values, and WPFData adds
 * the main window reference. RAD and RUDD are MarshalByRefObject types whose methods copy one
 * field from every element of AlarmData or UDD into a new array, so a remote caller gets arrays
 * that line up by index. Threadclass polls AlarmData once a second to fire due alarms.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.ObjectModel;
using System.Security.AccessControl;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Net.Mail;
class WPFData : WPFStaticData
{
    public static WPF WindowData;
}

// WPF の型を持たない状態（WPF の無いところでも読み込める）
class WPFStaticData
{
    public static System.Random randint;
    public static BinaryFormatter BFormatter;
    public static ObservableCollection<ListData> ListCollection;
    public static string tempName;
    public static string tempMemo;
    public static string tempMA;
    public static string tempPsd;
    public static string ReceveMailAddress;
    public static PM PData;
    /// <summary>
    /// Each of these arrays starts with one null element until it is replaced, and AlarmCheck skips
    /// null entries.
    /// </summary>
    public static ALARMDATA[] AlarmData = new ALARMDATA[1];
    public static UseDayData[] UDD = new UseDayData[1];
	public static SPSD[] ServerData = new SPSD[1];
}
class RAD : MarshalByRefObject
{
    /// <summary>
    /// Returns the number of each alarm, with index i matching AlarmData[i]. The other Receive
    /// methods follow the same pattern, building a new array on each call, so the caller gets a
    /// copy it can change without touching AlarmData.
    /// </summary>
    public int[] ReceiveNumber()
    {
        int i;
        int[] TempNumber = new int[WPFData.AlarmData.Length];
        for (i = 0; i < WPFData.AlarmData.Length; i++)
        {
            TempNumber[i] = WPFData.AlarmData[i].number;
        }
        return TempNumber;
    }

    public ulong[] ReceiveAlarmTime()
    {
        int i;
        ulong[] TempDateTime = new ulong[WPFData.AlarmData.Length];
        for (i = 0; i < WPFData.AlarmData.Length; i++)
        {
            TempDateTime[i] = WPFData.AlarmData[i].AlarmTime;
        }
        return TempDateTime;
    }

    public string[] ReceiveName()
    {
        int i;
        string[] TempName = new string[WPFData.AlarmData.Length];
        for (i = 0; i < WPFData.AlarmData.Length; i++)
        {
            TempName[i] = WPFData.AlarmData[i].name;
        }
        return TempName;
    }

    public string[] ReceiveMemo()
    {
        int i;
        string[] TempMemo = new string[WPFData.AlarmData.Length];
        for (i = 0; i < WPFData.AlarmData.Length; i++)
        {
            TempMemo[i] = WPFData.AlarmData[i].memo;
        }
        return TempMemo;
    }
}
class RUDD : MarshalByRefObject
{
    /// <summary>
    /// As in RAD, each method copies one field of every UseDayData in UDD into a new array of the
    /// same length, so the Year, Month and Day arrays line up by index.
    /// </summary>
    public int[] ReceiveYear()
    {
        int i;
        int[] TempYear = new int[WPFData.UDD.Length];
        for (i = 0; i < WPFData.UDD.Length; i++)
            TempYear[i] = WPFData.UDD[i].Year;
        return TempYear;
    }

    public int[] ReceiveMonth()
    {
        int i;
        int[] TempMonth = new int[WPFData.UDD.Length];
        for (i = 0; i < WPFData.UDD.Length; i++)
            TempMonth[i] = WPFData.UDD[i].Month;
        return TempMonth;
    }

	public int[] ReceiveDay()
	{
	    int i;
	    int[] TempDay = new int[WPFData.UDD.Length];
	    for (i = 0; i < WPFData.UDD.Length; i++)
            TempDay[i] = WPFData.UDD[i].Day;
	    return TempDay;
	}
}
class RUCD : MarshalByRefObject
{
	
}
class Threadclass
{
	/// <summary>
	/// Once a second, each alarm in use whose AlarmTime (a FILETIME) has come is shown in DialogBox2,
	/// on this thread, centred on the main window even when it is minimised. A once-only alarm is
	/// then out of use; any other comes again a day later.
	/// </summary>
	public void AlarmCheck()
	{
		while (true)
		{
			foreach (ALARMDATA Alarm in WPFData.AlarmData)
			{
				// AlarmTime is compared with DateTime.Now as a FILETIME, which counts
				// 100-nanosecond units, so a time that has already passed fires on the first pass.
				if (Alarm != null && Alarm.use && Alarm.AlarmTime <= (ulong)DateTime.Now.ToFileTime())
				{
					if (Alarm.alarmOnce) Alarm.use = false;
					else Alarm.AlarmTime += (ulong)TimeSpan.FromDays(1).Ticks;
					Module1.DialogBox2Return = 0;
					new DialogBox2(Alarm.name, Alarm.memo, "OK").DialogShow();
				}
			}
			System.Threading.Thread.Sleep(1000);
		}
	}
}
internal delegate void WPFDelegate();
