/// <summary>
/// One site of an item list file (%APPDATA%\Timer and Time Alarm\hpl\itemlistN.hpl, an XML array
/// of LID): G its group, N its name shown in List1, U its id in the launcher's address, K its kana
/// reading. Public, as XmlSerializer needs.
/// </summary>
public class LID
{
	public string G;
	public string N;
	public string U;
	public string K;
}
