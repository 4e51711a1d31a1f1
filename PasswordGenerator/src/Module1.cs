using System;

//
// パスワード作成の Module1
//
internal static partial class Module1
{
	private static readonly System.Security.Cryptography.RandomNumberGenerator Rng = System.Security.Cryptography.RandomNumberGenerator.Create();

	[STAThread]
	internal static void Main()
	{
		System.Windows.Application app = new System.Windows.Application();
		WPFData.WindowData = new WPF("パスワード作成", 273.0, 330.0);
		app.Run(WPFData.WindowData);
	}

	//
	// 0 から Count - 1 までの乱数
	//
	private static int RandomIndex(int Count)
	{
		byte[] b = new byte[4];
		Rng.GetBytes(b);
		return (int)(BitConverter.ToUInt32(b, 0) % (uint)Count);
	}

	/// <summary>
	/// A password of Length characters in the format of radio Format (1 to 5): 1 letters and digits
	/// alternating, starting with a digit when FirstNumber is set; 2 letters only; 3 digits only;
	/// 4 Letters letters then digits; 5 Numbers digits then letters.
	/// </summary>
	internal static string CreatePassword(int Length, int Format, bool FirstNumber, int Letters, int Numbers)
	{
		const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		const string Number = "0123456789";
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < Length; i++) {
			bool digit;
			switch (Format) {
				case 1: digit = (i % 2 == 1) != FirstNumber; break;
				case 2: digit = false; break;
				case 3: digit = true; break;
				case 4: digit = i >= Letters; break;
				default: digit = i < Numbers; break;
			}
			string chars = digit ? Number : Alphabet;
			sb.Append(chars[RandomIndex(chars.Length)]);
		}
		return sb.ToString();
	}
}
