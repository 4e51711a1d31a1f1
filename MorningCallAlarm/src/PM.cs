/*
 * A serializable record of eleven public string fields and one int, with no behavior.
 */
using System;

[Serializable]
public class PM {
	public string A1;
	public string B1;
	public string B2;
	public string B3;
	public string B4;
	public string B5;
	public string B6;
	public string B7;
	public string B8;
	public string B9;
	public string B10;
	public int C1;
}
