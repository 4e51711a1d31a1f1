using System;

//
// ホームページランチャーの Module1
//
internal static partial class Module1
{
	[STAThread]
	internal static void Main()
	{
		System.Windows.Application app = new System.Windows.Application();
		WPFData.WindowData = new WPF();
		app.Run(WPFData.WindowData);
	}
}
