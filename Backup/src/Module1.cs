using System;

//
// フォルダのバックアップと復元の Module1
//
internal static unsafe partial class Module1
{
	// 選んだフォルダの名前（\ から始まる最後の部分）
	internal static char* folder;
	internal static char* Sfolder;

	[STAThread]
	internal static void Main()
	{
		System.Windows.Application app = new System.Windows.Application();
		WPFData.WindowData = new WPF("フォルダのバックアップと復元", 420.0, 260.0);
		app.Run(WPFData.WindowData);
	}
}
