//
// The program's static state
//
internal class WPFData {
	public static WPF WindowData;
}
