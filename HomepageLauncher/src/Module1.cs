/*
 * Starts the launcher by first placing the bundled item lists in the data folder and only then
 * creating the main window, which is stored in WPFData.WindowData before the message loop starts.
 */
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
		CopyItemList();
		WPFData.WindowData = new WPF();
		app.Run(WPFData.WindowData);
	}

	//
	// 同梱のリスト hpl\itemlist1.hpl ～ itemlist10.hpl のうち、データフォルダにまだないものを置く
	//
	internal static void CopyItemList()
	{
		System.IO.Directory.CreateDirectory(SAppFolder() + "hpl");
		for (int i = 1; i <= 10; i++)
		{
			string file = "hpl\\itemlist" + i + ".hpl";
			// Only missing files are copied, so lists already in the data folder are never
			// overwritten.
			if (!System.IO.File.Exists(SAppFolder() + file))
				System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), SAppFolder() + file);
		}
	}
}
