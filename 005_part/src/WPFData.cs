using System;
using System.Runtime.Serialization.Formatters.Binary;

internal class WPFData {
	public static WPF WindowData;
	/// <summary>
	/// One-element arrays; the remote readers only ever use element 0, so it must be set before
	/// they are called.
	/// </summary>
	public static ALARMDATA[] AlarmData = new ALARMDATA[1];
	public static UseDayData[] UDD = new UseDayData[1];
	public static System.Random randint;
	public static BinaryFormatter BFormatter;
	public static PM PData;
}
