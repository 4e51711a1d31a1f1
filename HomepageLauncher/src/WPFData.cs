//
// The program's static state
//
internal class WPFData {
	public static WPF WindowData;
	// The item list last read from hpl\itemlistN.hpl
	public static LID[] LIData;
	// The only address the browser may load (see WPF.HtmlNavigating)
	public static string LoadAddress;
	// The rows List1 shows
	public static System.Collections.ObjectModel.ObservableCollection<ListData> ListCollection = new System.Collections.ObjectModel.ObservableCollection<ListData>();
}
