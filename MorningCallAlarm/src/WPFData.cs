/*
 * Holds process-wide static state: one-element alarm and date record arrays, a shared random
 * source, a binary formatter and the main window.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

internal class WPFData : WPFStaticData {
	public static WPF WindowData;
}

// WPF の型を持たない状態（WPF の無いところでも読み込める）
internal class WPFStaticData {
	public static ALARMDATA[] AlarmData = new ALARMDATA[1];
	public static UseDayData[] UDD = new UseDayData[1];
	public static System.Random randint;
	public static BinaryFormatter BFormatter = new BinaryFormatter();
	public static PM PData;
}
