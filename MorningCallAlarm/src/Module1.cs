/*
 * Runs the morning alarm. Main publishes two remoting objects over a local IPC channel, then
 * reloads any saved alarm and shows it before running the window. SetAlarm puts the alarm in
 * WPFData and writes it to the alarm file as two BinaryFormatter objects, which LoadAlarm reads
 * back in the same order; DeleteAlarm clears both. SetWakeTimer arms a Win32 waitable timer so the
 * machine resumes before the alarm, keeping the handle in WakeTimer for later rearming or
 * cancelling.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Microsoft.Win32;

//
// モーニングコールアラームの Module1
//
internal static unsafe partial class Module1
{
	// SAppFolder() の中のアラームファイル
	internal const string AlarmFile = "MorningCallAlarm.dat";

	// 電源を入れるウェイタブルタイマー
	private static void* WakeTimer;

	[System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void* CreateWaitableTimerW(_SECURITY_ATTRIBUTES* lpTimerAttributes, int bManualReset, char* lpTimerName);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern int SetWaitableTimer(void* hTimer, long* lpDueTime, int lPeriod, void* pfnCompletionRoutine, void* lpArgToCompletionRoutine, int fResume);

	[System.Runtime.InteropServices.DllImport("kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern int CancelWaitableTimer(void* hTimer);

	[STAThread]
	internal static void Main()
	{
		System.Windows.Application app = new System.Windows.Application();
		WPFData.WindowData = new WPF("Morning call Alarm", 100.0, 100.0, 525.0, 310.0);
		// The IPC service is registered before the saved alarm loads, and ShowAlarm runs only when
		// the alarm file exists.
		ServeAlarm();
		if (LoadAlarm()) WPFData.WindowData.ShowAlarm();
		app.Run(WPFData.WindowData);
	}

	//
	// RAD と RUDD を IPC チャンネル "MorningCallAlarm" で公開する
	//
	internal static void ServeAlarm()
	{
		System.Collections.Hashtable props = new System.Collections.Hashtable();
		props["name"] = "MorningCallAlarm";
		props["portName"] = "MorningCallAlarm";
		// IpcChannel listens on a named pipe called MorningCallAlarm; the two types are served as
		// singletons at the URIs MorningCallAlarmRAD and MorningCallAlarmRUDD on that port.
		ChannelServices.RegisterChannel(new IpcChannel(props, null, null), false);
		RemotingConfiguration.RegisterWellKnownServiceType(typeof(RAD), "MorningCallAlarmRAD", WellKnownObjectMode.Singleton);
		RemotingConfiguration.RegisterWellKnownServiceType(typeof(RUDD), "MorningCallAlarmRUDD", WellKnownObjectMode.Singleton);
	}

	//
	// アラームを AlarmData[0] と UDD[0] に入れて保存する。時刻は FILETIME、電源は MinuteMinus+1 分前
	//
	internal static void SetAlarm(string Name, string Memo, DateTime Alarm, int MinuteMinus)
	{
		// ReturnTime is MinuteMinus + 1 minutes before the alarm, so a 07:00 alarm with
		// MinuteMinus 4 gives a wake time of 06:55. Both times are stored as FILETIME ticks.
		WPFData.AlarmData[0] = new ALARMDATA { FileVer = 1, name = Name, memo = Memo, AlarmTime = (ulong)Alarm.ToFileTime(), ReturnTime = (ulong)Alarm.AddMinutes(-(MinuteMinus + 1)).ToFileTime() };
		WPFData.UDD[0] = new UseDayData { FileVer = 1, Year = Alarm.Year, Month = Alarm.Month, Day = Alarm.Day };
		// The folder is created before FileMode.Create, which replaces any earlier alarm file.
		System.IO.Directory.CreateDirectory(SAppFolder());
		System.IO.FileStream fileStream = new System.IO.FileStream(SAppFolder() + AlarmFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
		// AlarmData is written before UDD, and LoadAlarm reads them back in this order.
		WPFData.BFormatter.Serialize(fileStream, WPFData.AlarmData);
		WPFData.BFormatter.Serialize(fileStream, WPFData.UDD);
		fileStream.Close();
		RegistryKey Subkey = Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Morning call Alarm");
		// MinuteMinus is also kept in the registry as a DWORD.
		Subkey.SetValue("MinuteMinus", MinuteMinus, RegistryValueKind.DWord);
		Subkey.Close();
	}

	//
	// 保存したアラームを読む。ファイルが無ければ false
	//
	internal static bool LoadAlarm()
	{
		if (!System.IO.File.Exists(SAppFolder() + AlarmFile)) return false;
		System.IO.FileStream fileStream = new System.IO.FileStream(SAppFolder() + AlarmFile, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
		// The as casts give null if the file holds other types.
		WPFData.AlarmData = WPFData.BFormatter.Deserialize(fileStream) as ALARMDATA[];
		WPFData.UDD = WPFData.BFormatter.Deserialize(fileStream) as UseDayData[];
		fileStream.Close();
		return true;
	}

	//
	// アラームとファイルを消して、電源のタイマーを取り消す
	//
	internal static void DeleteAlarm()
	{
		WPFData.AlarmData[0] = null;
		WPFData.UDD[0] = null;
		// File.Delete does not fail when the file is already gone. The timer handle is kept, and
		// only its pending wake is cancelled.
		System.IO.File.Delete(SAppFolder() + AlarmFile);
		if (WakeTimer != null) CancelWaitableTimer(WakeTimer);
	}

	//
	// ReturnTime (FILETIME) に PC の電源を入れる (スリープから復帰させる)
	//
	internal static void SetWakeTimer(ulong ReturnTime)
	{
		// The timer is created once as an unnamed manual-reset timer and reused by later calls.
		if (WakeTimer == null) WakeTimer = CreateWaitableTimerW(null, 1, null);
		long DueTime = (long)ReturnTime;
		// A positive due time is read as an absolute UTC FILETIME, which ToFileTime supplies.
		// Period 0 fires once, and fResume 1 asks Windows to resume from sleep at that moment.
		SetWaitableTimer(WakeTimer, &DueTime, 0, null, null, 1);
	}
}
