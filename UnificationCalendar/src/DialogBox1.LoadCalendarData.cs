/*
 * Loads the saved day texts and day colors for the month that CalendarDay selects and puts them on
 * the dialog's day labels. Both reads build the same folder path from PrivateData[WriteCount].PMF,
 * the year and the month, and each runs only when its own file exists, so either file can be
 * missing without the other being affected. Each file holds an XML-serialized string array. The
 * text array is kept in CalendarTextData and copied into label Content. The color array is kept in
 * CalendarColorData and parsed entry by entry into foreground and background brushes. When a file
 * is absent, the matching labels keep whatever content or brushes they already had.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.IO;
using System.Xml.Serialization;

internal partial class DialogBox1 : Window, IDisposable{

	//Read the saved text and colors of the shown month.
	public void LoadCalendarData()
	{
		//Get the string array from text.ctd.
		if (File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\" + CalendarDay.Month +  "\\" + "text.ctd"))
		{//When there are a text file.

			// An XmlSerializer for string[] reads the XML shape that it writes for that type: an
			// ArrayOfString root with one string element per entry. A file in any other shape
			// makes Deserialize throw InvalidOperationException before any label is changed.
			XmlSerializer xs_ReadFromFile = new XmlSerializer(typeof(string[]));
			// FileShare.ReadWrite lets other handles keep the file open for reading or writing
			// while this stream reads it. FileMode.Open throws if the file disappears between the
			// Exists check and this call. The stream is closed before any label is touched, so the
			// file is released as soon as its contents are in memory, or as soon as reading fails.
			using (FileStream FIL_Read = new FileStream(
				WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\" + CalendarDay.Month +  "\\" + "text.ctd",
				FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				// The result replaces the text array held on the WriteCount entry, so code that
				// reads CalendarTextData afterwards sees this month's texts. If Deserialize
				// returns null, the as cast keeps it null and the first index below throws
				// NullReferenceException.
				WPFData.PrivateData[WriteCount].CalendarTextData = xs_ReadFromFile.Deserialize(FIL_Read) as string[];
			}
				
			// Indexes 0 to 30 fill DayT1 to DayT31 in order, so the array needs at least 32
			// entries. A shorter array throws IndexOutOfRangeException at the first missing index,
			// after the earlier labels have already been updated. Entries past index 31 are never
			// read.
			DayT1.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[0];
			DayT2.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[1];
			DayT3.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[2];
			DayT4.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[3];
			DayT5.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[4];
			DayT6.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[5];
				
			// The index is always the label number minus one: index 6 fills DayT7 and index 12
			// fills DayT13.
			DayT7.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[6];
			DayT8.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[7];
			DayT9.Content  = WPFData.PrivateData[WriteCount].CalendarTextData[8];
			DayT10.Content = WPFData.PrivateData[WriteCount].CalendarTextData[9];
			DayT11.Content = WPFData.PrivateData[WriteCount].CalendarTextData[10];
			DayT12.Content = WPFData.PrivateData[WriteCount].CalendarTextData[11];
				
			// Each assignment replaces the label's whole Content, so saved text overwrites
			// whatever an earlier call or the layout put there.
			DayT13.Content = WPFData.PrivateData[WriteCount].CalendarTextData[12];
			DayT14.Content = WPFData.PrivateData[WriteCount].CalendarTextData[13];
			DayT15.Content = WPFData.PrivateData[WriteCount].CalendarTextData[14];
			DayT16.Content = WPFData.PrivateData[WriteCount].CalendarTextData[15];
			DayT17.Content = WPFData.PrivateData[WriteCount].CalendarTextData[16];
			DayT18.Content = WPFData.PrivateData[WriteCount].CalendarTextData[17];
				
			DayT19.Content = WPFData.PrivateData[WriteCount].CalendarTextData[18];
			DayT20.Content = WPFData.PrivateData[WriteCount].CalendarTextData[19];
			DayT21.Content = WPFData.PrivateData[WriteCount].CalendarTextData[20];
			DayT22.Content = WPFData.PrivateData[WriteCount].CalendarTextData[21];
			DayT23.Content = WPFData.PrivateData[WriteCount].CalendarTextData[22];
			DayT24.Content = WPFData.PrivateData[WriteCount].CalendarTextData[23];
				
			// An element the serializer reads as nil gives a null entry, which sets Content to
			// null and leaves that label showing nothing.
			DayT25.Content = WPFData.PrivateData[WriteCount].CalendarTextData[24];
			DayT26.Content = WPFData.PrivateData[WriteCount].CalendarTextData[25];
			DayT27.Content = WPFData.PrivateData[WriteCount].CalendarTextData[26];
			DayT28.Content = WPFData.PrivateData[WriteCount].CalendarTextData[27];
			DayT29.Content = WPFData.PrivateData[WriteCount].CalendarTextData[28];
			DayT30.Content = WPFData.PrivateData[WriteCount].CalendarTextData[29];
				
			DayT31.Content = WPFData.PrivateData[WriteCount].CalendarTextData[30];
			// Index 31, the 32nd entry, sets the Content of Day32. That is the same label whose
			// brushes case 31 of the color loop sets below, so it shows both text and colors from
			// these files.
			Day32.Content = WPFData.PrivateData[WriteCount].CalendarTextData[31];
		}
		//Get the string array from color.ccd.
		if (File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\" + CalendarDay.Month +  "\\" + "color.ccd"))
		{//When there are a color file.

			// The color read takes the same steps as the text read, but its result is parsed
			// rather than shown directly. If this part throws, the text labels set above stay as
			// they are.
			XmlSerializer xs_ReadFromFile = new XmlSerializer(typeof(string[]));
			using (FileStream FIL_Read = new FileStream(
				WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\" + CalendarDay.Month +  "\\" + "color.ccd",
				FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				// Stores the array on the WriteCount entry and replaces any earlier color data.
				// Like the text array, it needs at least 32 entries, because the loop below reads
				// indexes 0 to 31 without checking the length.
				WPFData.PrivateData[WriteCount].CalendarColorData = xs_ReadFromFile.Deserialize(FIL_Read) as string[];
			}
			// Holds the entry being parsed. It is cut down field by field, so after parsing it no
			// longer equals the stored entry.
			string ColorData;

			// All 32 entries are processed, whatever the length of the shown month. i selects both
			// the array entry and, through the switch, the label DayN with N = i + 1.
			for(int i = 0 ; i < 32 ; i+=1)
			{
				// A null entry makes String.Compare below return non-zero, so parsing starts and
				// the first IndexOf call throws NullReferenceException.
				ColorData = WPFData.PrivateData[WriteCount].CalendarColorData[i];
				// An entry that exactly equals this string is skipped, so that day's label keeps
				// its current brushes. Parsed, this string would give foreground 0,0,0 and
				// background 255,255,255, with nine fields and no G marker.
				if ( String.Compare(ColorData , "0.0.0.255.255.255.255.255.255.") != 0)
				{
					// sub0 to sub8 receive the nine fields in order. 0 to 2 are the foreground
					// red, green and blue, 3 to 5 are the background or gradient start, and 6 to 8
					// are the gradient end.
					string sub0;
					string sub1;
					string sub2;
					string sub3;
					string sub4;
					string sub5;
					string sub6;
					string sub7;
					string sub8;

					//Layout is "Foreground" + "Background" + "Gradient end", each as red.green.blue.
					sub0	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					// Each pair of lines takes the text before the first dot and then drops
					// everything up to and including that dot. If a dot is missing, IndexOf
					// returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException, so every
					// entry needs a dot after each of its nine fields.
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					// After the first cut, ColorData starts at the second field. For example,
					// "10.20.30..." becomes "20.30..." and sub1 takes "20".
					sub1	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					sub2	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					sub3	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					sub4	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					sub5	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					sub6	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					sub7	 = ColorData.Substring(0	,ColorData.IndexOf("."));
					ColorData= ColorData.Substring(ColorData.IndexOf(".") + 1);
					// The ninth field is read but not cut off, so ColorData keeps it and
					// everything after it. For example, "10.20.30.40.50.60.70.80.90.G" gives sub0
					// to sub8 = 10 to 90 and leaves ColorData as "90.G". Without the G it leaves
					// "90.".
					sub8	 = ColorData.Substring(0	,ColorData.IndexOf("."));

					// Each case does the same steps for one label: a solid foreground from sub0 to
					// sub2, then a gradient or solid background from sub3 onward. Only the target
					// label differs. There is no default case because i never leaves 0 to 31.
					switch(i)
					{
						case 0:
						// Each field goes through Convert.ToInt32, which throws FormatException on
						// non-numeric text, and then a byte cast. Unless the project compiles in
						// checked mode, the cast keeps only the low eight bits, so 300 becomes 44
						// and -1 becomes 255. Alpha is fixed at 255 in every color here, so the
						// brushes are opaque.
						Day1.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						// The test looks only at the text left after the eighth cut, which is the
						// ninth field onward. Any G after the eighth dot therefore selects a
						// gradient, as "90.G" does in the example above.
						if (ColorData.Contains("G"))
						{
							// The gradient runs from the sub3 to sub5 color to the sub6 to sub8
							// color, along a line from (0, 0.7) to (1, 0.3). In the brush's
							// default relative mapping these points are fractions of the label's
							// bounds, so the blend goes from the lower left side to the upper
							// right side.
							Day1.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							// Without a G, only sub3 to sub5 are converted. sub6 to sub8 were
							// split out but are not converted here, so their text is not checked
							// for being a number.
							Day1.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						// break ends the switch for this i and the for loop moves to the next
						// entry. An exception at any entry stops the loop, so later days keep
						// their old brushes.
						break;

						case 1:
						Day2.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day2.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day2.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 2:
						Day3.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day3.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day3.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 3:
						Day4.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day4.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day4.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 4:
						Day5.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day5.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day5.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 5:
						Day6.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day6.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day6.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 6:
						Day7.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day7.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day7.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 7:
						Day8.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day8.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day8.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 8:
						Day9.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day9.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day9.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 9:
						Day10.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day10.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day10.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						// The cases from here on repeat the same pattern. A change to the parsing
						// or brush rules has to be made in all 32 cases to keep the days
						// consistent.
						case 10:
						Day11.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day11.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day11.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 11:
						Day12.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day12.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day12.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 12:
						Day13.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day13.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day13.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 13:
						Day14.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day14.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day14.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 14:
						Day15.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day15.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day15.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 15:
						Day16.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day16.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day16.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 16:
						Day17.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day17.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day17.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 17:
						Day18.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day18.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day18.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 18:
						Day19.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day19.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day19.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 19:
						Day20.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day20.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day20.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 20:
						// Foreground is assigned before the background is built. If a background
						// field such as sub3 is not numeric, the new foreground is already on the
						// label when the throw leaves the old background in place.
						Day21.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day21.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day21.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 21:
						Day22.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day22.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day22.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 22:
						Day23.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day23.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day23.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 23:
						Day24.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day24.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day24.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 24:
						Day25.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day25.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day25.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 25:
						Day26.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day26.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day26.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 26:
						Day27.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day27.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day27.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 27:
						Day28.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day28.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day28.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 28:
						Day29.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day29.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day29.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 29:
						Day30.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day30.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day30.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						case 30:
						Day31.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day31.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day31.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;

						// The last case, i = 31, targets Day32, the label that also receives text
						// index 31 above.
						case 31:
						Day32.Foreground = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub0)) ,(byte)(Convert.ToInt32(sub1)) ,(byte)(Convert.ToInt32(sub2)))); 
						if (ColorData.Contains("G"))
						{
							Day32.Background = new LinearGradientBrush((Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))) ,(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub6)) ,(byte)(Convert.ToInt32(sub7)) ,(byte)(Convert.ToInt32(sub8)))) ,new Point(0 ,0.7) ,new Point(1 ,0.3));
						}else{
							Day32.Background = new SolidColorBrush(Color.FromArgb(255 ,(byte)(Convert.ToInt32(sub3)) ,(byte)(Convert.ToInt32(sub4)) ,(byte)(Convert.ToInt32(sub5)))); 
						}
						break;
					}
				}
			}
		}
	}
}
