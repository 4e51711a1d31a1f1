/*
 * Serializable plain records for alarm settings and a year-month-day date, each with a
 * file-version field.
 */
using System;
using System.Windows;

[Serializable]
internal class ALARMDATA {
	public int FileVer;
	public string name;
	public string memo;
	public string psd;
	public UInt64 AlarmTime;
	public UInt64 ReturnTime;
}
[Serializable]
internal class UseDayData {
	public int FileVer;
	public int Year;
	public int Month;
	public int Day;
}
