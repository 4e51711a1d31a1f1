/*
 * Starts the alarm, makes RAD and RUDD reachable over a named IPC channel, and runs the window.
 * GetMainWindowPosition writes the window's centre into two static fields, using a different rule
 * for each window state.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows;

//
// メールアラームの Module1
//
internal static partial class Module1
{
	//
	// メインウィンドウの中心座標 (DialogBox2 の表示位置)
	//
	internal static double MainWindowLeft;
	internal static double MainWindowTop;

	[STAThread]
	internal static void Main()
	{
		Application app = new Application();
		WPFData.WindowData = new WPF("メールアラーム", 520.0, 330.0);
		// Registration is done before app.Run, because Run blocks until the window closes.
		RemotingStart();
		app.Run(WPFData.WindowData);
	}

	//
	// RAD と RUDD を IPC チャンネルで公開する (ipc://MailAlarm/MailAlarmRAD, ipc://MailAlarm/MailAlarmRUDD)
	//
	internal static void RemotingStart()
	{
		System.Collections.Hashtable Props = new System.Collections.Hashtable();
		Props["name"] = Props["portName"] = "MailAlarm";
		ChannelServices.RegisterChannel(new IpcChannel(Props, null, null), false);
		// Singleton mode makes one server instance answer every client call, so any state it holds
		// is shared across callers.
		RemotingConfiguration.RegisterWellKnownServiceType(typeof(RAD), "MailAlarmRAD", WellKnownObjectMode.Singleton);
		RemotingConfiguration.RegisterWellKnownServiceType(typeof(RUDD), "MailAlarmRUDD", WellKnownObjectMode.Singleton);
	}

	//
	// メインウィンドウの中心座標を取得 (メインウィンドウのスレッドで呼ぶ)
	//
	internal static void GetMainWindowPosition()
	{
		WPF w = WPFData.WindowData;
		if (w.WindowState == WindowState.Minimized)
		{
			// 最小化してる場合(通常位置から計算)
			MainWindowLeft = w.RestoreBounds.Left + w.RestoreBounds.Width * 0.5d;
			MainWindowTop = w.RestoreBounds.Top + w.RestoreBounds.Height * 0.5d;
		}
		else if (w.WindowState == WindowState.Maximized)
		{
			// 最大化してる場合(システム情報から計算)
			MainWindowLeft = GetSystemMetrics(0) / 2;
			MainWindowTop = GetSystemMetrics(1) / 2;
		}
		else
		{
			// A window at Left 100 with ActualWidth 520 gives a centre x of 100 + 260 = 360.
			MainWindowLeft = w.Left + w.ActualWidth * 0.5d;
			MainWindowTop = w.Top + w.ActualHeight * 0.5d;
		}
	}
}
