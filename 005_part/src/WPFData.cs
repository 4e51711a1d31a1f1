using System;
using System.Runtime.Serialization.Formatters.Binary;

internal class WPFData {
	// The window is kept in an object field, so WPFData (and RAD/RUDD, which read it) also load where
	// WPF is missing (Mono, the tests); a field of type WPF would make the whole class fail to load.
	static object WindowObject;
	public static WPF WindowData { get { return (WPF)WindowObject; } set { WindowObject = value; } }
	/// <summary>
	/// One-element arrays; the remote readers only ever use element 0, so it must be set before
	/// they are called.
	/// </summary>
	public static ALARMDATA[] AlarmData = new ALARMDATA[1];
	public static UseDayData[] UDD = new UseDayData[1];
	public static System.Random randint;
	public static BinaryFormatter BFormatter = new BinaryFormatter();
	public static PM PData;
}
