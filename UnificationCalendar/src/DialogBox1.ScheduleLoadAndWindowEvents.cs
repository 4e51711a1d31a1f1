/*
 * Loads one PrivateData slot's settings and eight schedule lists from XML files under its PMF
 * folder, and handles the window's lifecycle and its month and year navigation. The arrow keys and
 * the buttons all navigate the same way: try to delete the shown month's folder (it is removed
 * only if empty), change CalendarDay, create the folder for the new month, then call MoveDay,
 * RefreshData and TodaySelectLine. DialogShow attaches the handlers and shows the window, and
 * InitEvent sets both SelectDay and CalendarDay to today on Loaded. CloseEvent frees the slot and
 * trims unused trailing slots from WPFData.PrivateData. All the file and folder work shown here
 * uses the slot chosen by WriteCount.
 */
using System;
using System.Xml.Serialization;

internal partial class DialogBox1 : System.Windows.Window, IDisposable
{
		#region スケジュールを読み込む  -----------------------------------------------------------
	
	/// <summary>
	/// Loads the settings (std.sdf) and the eight plus and minus schedule lists for the current
	/// PrivateData slot from the "Unification calendar" folder under PMF. Each list is added to its
	/// ListCollection, and each entry shows only the first line of its text.
	/// </summary>
	public void LoadScheduleFile()
	{
		
			//ファイルをデシリアライズして読み込む -----
		
		
			//標準予定を読み込む -----
		
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "std.sdf"))
		{
			// The settings file is read into STData when it exists. FileShare.ReadWrite lets other
			// handles keep reading and writing the file while it is deserialized, and the using
			// block closes it before the lists are built.
			XmlSerializer xs22 = new XmlSerializer(typeof(SD));
			using (System.IO.FileStream fs22 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "std.sdf", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].STData = (xs22.Deserialize(fs22) as SD);
			}
		}
		else
		{
			// Without std.sdf the slot gets a fresh SD, so after a normal return STData never
			// keeps its previous value.
			WPFData.PrivateData[WriteCount].STData = new SD();
		}
		
		// All eight counters are zeroed first. A counter becomes non-zero below only when its file
		// exists and element 0 has A1 equal to 1, so a missing or unmarked file leaves the count
		// at 0 even when an array is loaded.
		WPFData.PrivateData[WriteCount].PSyearCounter = 0;
		WPFData.PrivateData[WriteCount].PSmonthCounter = 0;
		WPFData.PrivateData[WriteCount].PSweekCounter = 0;
		WPFData.PrivateData[WriteCount].PSdayCounter = 0;
		WPFData.PrivateData[WriteCount].MSyearCounter = 0;
		WPFData.PrivateData[WriteCount].MSmonthCounter = 0;
		WPFData.PrivateData[WriteCount].MSweekCounter = 0;
		WPFData.PrivateData[WriteCount].MSdayCounter = 0;
		
		
			//年間予定を読み込む -----
		string b6;
		
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psyear.ysd"))
		{
			// Each list file is deserialized as a PMSD array, and that array replaces the slot's
			// array for the list outright.
			XmlSerializer xs5 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs5 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psyear.ysd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].PSyear = (xs5.Deserialize(fs5) as PMSD[]);
			}
			
			// Element 0's A1 is the gate. Only when it is 1 is the whole array counted and listed;
			// with any other value the array is kept, but nothing is added to
			// ListCollectionPSyear.
			if (WPFData.PrivateData[WriteCount].PSyear[0].A1 == 1)
			{
				// The counter is the full array length, so every element, including element 0,
				// becomes a list row.
				WPFData.PrivateData[WriteCount].PSyearCounter = WPFData.PrivateData[WriteCount].PSyear.Length;
				
				int i1 = 0;
				if (0 < WPFData.PrivateData[WriteCount].PSyearCounter)
				{
					do
					{
						// Only the first line of B6 goes into the row. "\r\n" is searched first
						// because cutting at the "\n" of a Windows line break would leave a
						// trailing "\r". For example, "Lunch\r\nRoom 3" gives "Lunch" and "A\nB"
						// gives "A". When both kinds occur, the cut is made at the first "\r\n",
						// so "A\nB\r\nC" gives "A\nB". Text with no line break is used whole.
						if (WPFData.PrivateData[WriteCount].PSyear[i1].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].PSyear[i1].B6.IndexOf("\n") == -1)
							{
								b6 = WPFData.PrivateData[WriteCount].PSyear[i1].B6;
							}
							else
							{
								b6 = WPFData.PrivateData[WriteCount].PSyear[i1].B6.Substring(0, WPFData.PrivateData[WriteCount].PSyear[i1].B6.IndexOf("\n"));
							}
						}
						else
						{
							b6 = WPFData.PrivateData[WriteCount].PSyear[i1].B6.Substring(0, WPFData.PrivateData[WriteCount].PSyear[i1].B6.IndexOf("\r\n"));
						}
						// Rows are appended to ListCollectionPSyear without clearing it, so
						// anything the collection already holds stays ahead of the loaded rows.
						WPFData.PrivateData[WriteCount].ListCollectionPSyear.Add(new ListClass2(WPFData.PrivateData[WriteCount].PSyear[i1].B1, WPFData.PrivateData[WriteCount].PSyear[i1].B2, WPFData.PrivateData[WriteCount].PSyear[i1].B3, WPFData.PrivateData[WriteCount].PSyear[i1].B4, WPFData.PrivateData[WriteCount].PSyear[i1].B5, b6));
						
						i1++;
					} while (i1 < WPFData.PrivateData[WriteCount].PSyearCounter);
				}
			}
		}
		else
		{
			// When the file is missing, only element 0 of the existing PSyear array is replaced by
			// a new PMSD. The array length and all other elements stay as they were, and
			// PSyearCounter stays 0.
			WPFData.PrivateData[WriteCount].PSyear[0] = new PMSD();
		}
		
		
			//月間予定を読み込む -----
		string b62;
		
		// The monthly, weekly and daily sections, and the four MS sections after them, repeat the
		// yearly steps with their own file, array, counter and collection: deserialize, check
		// element 0's A1, then append one row per element with B6 cut to its first line.
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psmonth.msd"))
		{
			XmlSerializer xs52 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs52 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psmonth.msd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].PSmonth = (xs52.Deserialize(fs52) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].PSmonth[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].PSmonthCounter = WPFData.PrivateData[WriteCount].PSmonth.Length;
				
				int i2 = 0;
				if (0 < WPFData.PrivateData[WriteCount].PSmonthCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].PSmonth[i2].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].PSmonth[i2].B6.IndexOf("\n") == -1)
							{
								b62 = WPFData.PrivateData[WriteCount].PSmonth[i2].B6;
							}
							else
							{
								b62 = WPFData.PrivateData[WriteCount].PSmonth[i2].B6.Substring(0, WPFData.PrivateData[WriteCount].PSmonth[i2].B6.IndexOf("\n"));
							}
						}
						else
						{
							b62 = WPFData.PrivateData[WriteCount].PSmonth[i2].B6.Substring(0, WPFData.PrivateData[WriteCount].PSmonth[i2].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionPSmonth.Add(new ListClass2(WPFData.PrivateData[WriteCount].PSmonth[i2].B1, WPFData.PrivateData[WriteCount].PSmonth[i2].B2, WPFData.PrivateData[WriteCount].PSmonth[i2].B3, WPFData.PrivateData[WriteCount].PSmonth[i2].B4, WPFData.PrivateData[WriteCount].PSmonth[i2].B5, b62));
						
						i2++;
					} while (i2 < WPFData.PrivateData[WriteCount].PSmonthCounter);
				}
			}
		}
		else
		{
			WPFData.PrivateData[WriteCount].PSmonth[0] = new PMSD();
		}
		
		
			//週間予定を読み込む -----
		string b63;
		
		// The weekly list reads psweek.wsd into PSweek and fills ListCollectionPSweek, with
		// PSweekCounter holding the array length only when the A1 check passes.
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psweek.wsd"))
		{
			XmlSerializer xs53 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs53 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psweek.wsd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].PSweek = (xs53.Deserialize(fs53) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].PSweek[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].PSweekCounter = WPFData.PrivateData[WriteCount].PSweek.Length;
				
				int i3 = 0;
				if (0 < WPFData.PrivateData[WriteCount].PSweekCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].PSweek[i3].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].PSweek[i3].B6.IndexOf("\n") == -1)
							{
								b63 = WPFData.PrivateData[WriteCount].PSweek[i3].B6;
							}
							else
							{
								b63 = WPFData.PrivateData[WriteCount].PSweek[i3].B6.Substring(0, WPFData.PrivateData[WriteCount].PSweek[i3].B6.IndexOf("\n"));
							}
						}
						else
						{
							b63 = WPFData.PrivateData[WriteCount].PSweek[i3].B6.Substring(0, WPFData.PrivateData[WriteCount].PSweek[i3].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionPSweek.Add(new ListClass2(WPFData.PrivateData[WriteCount].PSweek[i3].B1, WPFData.PrivateData[WriteCount].PSweek[i3].B2, WPFData.PrivateData[WriteCount].PSweek[i3].B3, WPFData.PrivateData[WriteCount].PSweek[i3].B4, WPFData.PrivateData[WriteCount].PSweek[i3].B5, b63));
						
						i3++;
					} while (i3 < WPFData.PrivateData[WriteCount].PSweekCounter);
				}
			}
		}
		else
		{
			WPFData.PrivateData[WriteCount].PSweek[0] = new PMSD();
		}
		
		
			//日間予定を読み込む -----
		string b64;
		
		// The daily list follows the same gate: a PSday file whose element 0 has A1 other than 1
		// adds no rows.
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psday.dsd"))
		{
			XmlSerializer xs54 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs54 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "psday.dsd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].PSday = (xs54.Deserialize(fs54) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].PSday[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].PSdayCounter = WPFData.PrivateData[WriteCount].PSday.Length;
				
				int i4 = 0;
				if (0 < WPFData.PrivateData[WriteCount].PSdayCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].PSday[i4].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].PSday[i4].B6.IndexOf("\n") == -1)
							{
								b64 = WPFData.PrivateData[WriteCount].PSday[i4].B6;
							}
							else
							{
								b64 = WPFData.PrivateData[WriteCount].PSday[i4].B6.Substring(0, WPFData.PrivateData[WriteCount].PSday[i4].B6.IndexOf("\n"));
							}
						}
						else
						{
							b64 = WPFData.PrivateData[WriteCount].PSday[i4].B6.Substring(0, WPFData.PrivateData[WriteCount].PSday[i4].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionPSday.Add(new ListClass2(WPFData.PrivateData[WriteCount].PSday[i4].B1, WPFData.PrivateData[WriteCount].PSday[i4].B2, WPFData.PrivateData[WriteCount].PSday[i4].B3, WPFData.PrivateData[WriteCount].PSday[i4].B4, WPFData.PrivateData[WriteCount].PSday[i4].B5, b64));
						
						i4++;
					} while (i4 < WPFData.PrivateData[WriteCount].PSdayCounter);
				}
			}
		}
		else
		{
			WPFData.PrivateData[WriteCount].PSday[0] = new PMSD();
		}
		
		
			//年間メモを読み込む -----
		string b61;
		
		// The MS lists read their own files but use the same PMSD array type and the same A1 check
		// as the PS lists, so both kinds of list share one file format.
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msyear.ysd"))
		{
			XmlSerializer xs1 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs1 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msyear.ysd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].MSyear = (xs1.Deserialize(fs1) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].MSyear[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].MSyearCounter = WPFData.PrivateData[WriteCount].MSyear.Length;
				
				int i5 = 0;
				if (0 < WPFData.PrivateData[WriteCount].MSyearCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].MSyear[i5].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].MSyear[i5].B6.IndexOf("\n") == -1)
							{
								b61 = WPFData.PrivateData[WriteCount].MSyear[i5].B6;
							}
							else
							{
								b61 = WPFData.PrivateData[WriteCount].MSyear[i5].B6.Substring(0, WPFData.PrivateData[WriteCount].MSyear[i5].B6.IndexOf("\n"));
							}
						}
						else
						{
							b61 = WPFData.PrivateData[WriteCount].MSyear[i5].B6.Substring(0, WPFData.PrivateData[WriteCount].MSyear[i5].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionMSyear.Add(new ListClass2(WPFData.PrivateData[WriteCount].MSyear[i5].B1, WPFData.PrivateData[WriteCount].MSyear[i5].B2, WPFData.PrivateData[WriteCount].MSyear[i5].B3, WPFData.PrivateData[WriteCount].MSyear[i5].B4, WPFData.PrivateData[WriteCount].MSyear[i5].B5, b61));
						
						i5++;
					} while (i5 < WPFData.PrivateData[WriteCount].MSyearCounter);
				}
			}
		}
		else
		{
			WPFData.PrivateData[WriteCount].MSyear[0] = new PMSD();
		}
		
		
			//月間メモを読み込む -----
		string b6y;
		
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msmonth.msd"))
		{
			XmlSerializer xs2 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs2 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msmonth.msd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].MSmonth = (xs2.Deserialize(fs2) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].MSmonth[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].MSmonthCounter = WPFData.PrivateData[WriteCount].MSmonth.Length;
				
				int i6 = 0;
				if (0 < WPFData.PrivateData[WriteCount].MSmonthCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].MSmonth[i6].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].MSmonth[i6].B6.IndexOf("\n") == -1)
							{
								b6y = WPFData.PrivateData[WriteCount].MSmonth[i6].B6;
							}
							else
							{
								b6y = WPFData.PrivateData[WriteCount].MSmonth[i6].B6.Substring(0, WPFData.PrivateData[WriteCount].MSmonth[i6].B6.IndexOf("\n"));
							}
						}
						else
						{
							b6y = WPFData.PrivateData[WriteCount].MSmonth[i6].B6.Substring(0, WPFData.PrivateData[WriteCount].MSmonth[i6].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionMSmonth.Add(new ListClass2(WPFData.PrivateData[WriteCount].MSmonth[i6].B1, WPFData.PrivateData[WriteCount].MSmonth[i6].B2, WPFData.PrivateData[WriteCount].MSmonth[i6].B3, WPFData.PrivateData[WriteCount].MSmonth[i6].B4, WPFData.PrivateData[WriteCount].MSmonth[i6].B5, b6y));
						
						i6++;
					} while (i6 < WPFData.PrivateData[WriteCount].MSmonthCounter);
				}
			}
		}
		else
		{
			WPFData.PrivateData[WriteCount].MSmonth[0] = new PMSD();
		}
		
		
			//週間メモを読み込む -----
		string b6x;
		
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msweek.wsd"))
		{
			XmlSerializer xs3 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs3 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msweek.wsd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].MSweek = (xs3.Deserialize(fs3) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].MSweek[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].MSweekCounter = WPFData.PrivateData[WriteCount].MSweek.Length;
				
				int i7 = 0;
				if (0 < WPFData.PrivateData[WriteCount].MSweekCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].MSweek[i7].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].MSweek[i7].B6.IndexOf("\n") == -1)
							{
								b6x = WPFData.PrivateData[WriteCount].MSweek[i7].B6;
							}
							else
							{
								b6x = WPFData.PrivateData[WriteCount].MSweek[i7].B6.Substring(0, WPFData.PrivateData[WriteCount].MSweek[i7].B6.IndexOf("\n"));
							}
						}
						else
						{
							b6x = WPFData.PrivateData[WriteCount].MSweek[i7].B6.Substring(0, WPFData.PrivateData[WriteCount].MSweek[i7].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionMSweek.Add(new ListClass2(WPFData.PrivateData[WriteCount].MSweek[i7].B1, WPFData.PrivateData[WriteCount].MSweek[i7].B2, WPFData.PrivateData[WriteCount].MSweek[i7].B3, WPFData.PrivateData[WriteCount].MSweek[i7].B4, WPFData.PrivateData[WriteCount].MSweek[i7].B5, b6x));
						
						i7++;
					} while (i7 < WPFData.PrivateData[WriteCount].MSweekCounter);
				}
			}
		}
		else
		{
			WPFData.PrivateData[WriteCount].MSweek[0] = new PMSD();
		}
		
		
			//日間メモを読み込む -----
		string b6z;
		
		if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msday.dsd"))
		{
			XmlSerializer xs55 = new XmlSerializer(typeof(PMSD[]));
			using (System.IO.FileStream fs55 = new System.IO.FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "msday.dsd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				WPFData.PrivateData[WriteCount].MSday = (xs55.Deserialize(fs55) as PMSD[]);
			}
			
			if (WPFData.PrivateData[WriteCount].MSday[0].A1 == 1)
			{
				WPFData.PrivateData[WriteCount].MSdayCounter = WPFData.PrivateData[WriteCount].MSday.Length;
				
				int i8 = 0;
				if (0 < WPFData.PrivateData[WriteCount].MSdayCounter)
				{
					do
					{
						if (WPFData.PrivateData[WriteCount].MSday[i8].B6.IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].MSday[i8].B6.IndexOf("\n") == -1)
							{
								b6z = WPFData.PrivateData[WriteCount].MSday[i8].B6;
							}
							else
							{
								b6z = WPFData.PrivateData[WriteCount].MSday[i8].B6.Substring(0, WPFData.PrivateData[WriteCount].MSday[i8].B6.IndexOf("\n"));
							}
						}
						else
						{
							b6z = WPFData.PrivateData[WriteCount].MSday[i8].B6.Substring(0, WPFData.PrivateData[WriteCount].MSday[i8].B6.IndexOf("\r\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionMSday.Add(new ListClass2(WPFData.PrivateData[WriteCount].MSday[i8].B1, WPFData.PrivateData[WriteCount].MSday[i8].B2, WPFData.PrivateData[WriteCount].MSday[i8].B3, WPFData.PrivateData[WriteCount].MSday[i8].B4, WPFData.PrivateData[WriteCount].MSday[i8].B5, b6z));
						
						i8++;
					} while (i8 < WPFData.PrivateData[WriteCount].MSdayCounter);
				}
			}
		}
		else
		{
			// As with the other missing files, only element 0 of MSday is reset and MSdayCounter
			// stays 0.
			WPFData.PrivateData[WriteCount].MSday[0] = new PMSD();
		}
	}
	
		#endregion -------------------------------------------------------------------------------
	
		#region ダイアログ表示  -------------------------------------------------------------------
	
	/// <summary>
	/// Each call adds another subscription to every event here, so calling this twice on one window
	/// would run each handler twice per event.
	/// </summary>
	public void DialogShow()
	{
		Loaded += InitEvent;
		Closed += CloseEvent;
		KeyUp += KeyUpEvent;
		
		
		// Loaded, Closed and KeyUp are attached before Show, so the window's first Loaded event
		// reaches InitEvent. Deactivated and SizeChanged are attached only after Show, so any such
		// events raised inside the Show call do not reach those handlers.
		Show();
		
		Deactivated += DeactiveEvent;
		SizeChanged += SizeChangEvent;
		// SizeChangEvent is called once directly, with null sender and args, to apply its size
		// handling to the current size. Because of this call it must accept null arguments.
		SizeChangEvent(null, null);
		RefreshData();
	}
	
		#endregion -------------------------------------------------------------------------------
	
		#region ダイアログが閉じられたとき  -------------------------------------------------------
	
	/// <summary>
	/// Runs when the window closes: it removes the shown month's folders if they are empty,
	/// releases this window's slot, then trims trailing free slots from PrivateData.
	/// </summary>
	public void CloseEvent(object sender, EventArgs args)
	{
			// 作ったフォルダを消す -----
		string separator;
		try
		{
			CalendarSelect day = CalendarDay;
			separator = "\\";
			// Directory.Delete without recursion fails on a folder that is missing or not empty,
			// and the catch swallows that. The month folder is therefore removed only when empty,
			// and the year folder only when no month folder remains in it. The month folder is
			// deleted first so that the year folder can be empty.
			System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
			System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\");
		}
		catch (Exception)
		{
		}
		
		
		// Setting Dialog to null marks this slot as free for the trim below.
		WPFData.PrivateData[WriteCount].Dialog = null;
		
		// An array with a single slot is never trimmed.
		if (WPFData.PrivateData.Length != 1)
		{
			int newLength = WPFData.PrivateData.Length;
			
			int slot = WPFData.PrivateData.Length - 1;
			if (-1 < slot)
			{
				// Walks down from the last slot while newLength tracks slot + 1, and cuts the
				// array to end right after the highest slot that still has a Dialog. For example,
				// with four slots whose Dialogs are set, null, set, null, slot 3 is passed over,
				// slot 2 matches, and the array is resized to 3. If every Dialog is null, the loop
				// ends without resizing.
				do
				{
					if (!(WPFData.PrivateData[slot].Dialog == null))
					{
						Array.Resize(ref WPFData.PrivateData, newLength);
						break;
					}
					
					newLength--;
					
					slot--;
				} while (-1 < slot);
			}
		}
	}
	
		#endregion -------------------------------------------------------------------------------
	
		#region TextBox 数値だけを残す  -----------------------------------------------------------
	
	/// <summary>
	/// TextChanged handler that keeps only the digits 0–9 in the TextBox and pulls the caret back
	/// once for each removed character before it.
	/// </summary>
	public void NumberOnly(object sender, System.Windows.Controls.TextChangedEventArgs args)
	{
		System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
		int caretIndex = textBox.CaretIndex;
		string text = textBox.Text;
		
		System.Text.StringBuilder builder = new System.Text.StringBuilder(text.Length);
		
		// StrConv with Narrow first turns full-width characters into their half-width forms, so
		// full-width digits, as entered through an IME, survive the filter as ASCII digits.
		text = Microsoft.VisualBasic.Strings.StrConv(text, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
		
		int i = 0;
		if (0 < text.Length)
		{
			do
			{
				// 48 to 57 is the ASCII range '0' to '9'; every other character, including signs
				// and decimal points, is dropped.
				if (48 <= text[i] && text[i] <= 57)
				{
					builder.Append(text[i]);
				}
				else if (i < textBox.CaretIndex)
				{
					// Each dropped character before the original caret moves the caret back by
					// one, so the caret stays after the same digit. For example, with text "1a2"
					// and the caret at 3, the 'a' at index 1 is dropped, leaving "12" with the
					// caret at 2. textBox.CaretIndex is not changed until the end, so this
					// comparison always uses the original caret.
					caretIndex--;
				}
				
				i++;
			} while (i < text.Length);
		}
		
		textBox.Text = builder.ToString();
		// The caret is set after Text has been replaced, so the computed position applies to the
		// filtered text.
		textBox.CaretIndex = caretIndex;
	}
	
		#endregion -------------------------------------------------------------------------------
	
	/// <summary>
	/// The arrow keys act only while WindowCanvas is the window content, so they do nothing on the
	/// settings canvas. Left and Right reuse the previous-month and next-month button handlers; Up
	/// and Down move a whole year and keep the month.
	/// </summary>
	public void KeyUpEvent(object sender, System.Windows.Input.KeyEventArgs e)
	{
		if (Content == WindowCanvas)
		{
			if (e.Key == System.Windows.Input.Key.Left)
			{
				Button2Event(null, null);
			}
			
			if (e.Key == System.Windows.Input.Key.Right)
			{
				Button1Event(null, null);
			}
			
			if (e.Key == System.Windows.Input.Key.Up)
			{
					// 作ったフォルダを消す -----
				string separator;
				// The folder of the month being left is removed, if empty, before CalendarDay
				// changes, because its path is built from CalendarDay.
				try
				{
					CalendarSelect day = CalendarDay;
					separator = "\\";
					System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
					System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\");
				}
				catch (Exception)
				{
				}
				
				
				// Only the year changes here, so no month wrap is needed. The label, folder and
				// refresh steps then follow the same order as in Button1Event.
				CalendarDay.Year++;
				
				LabelText1.Content = "" + CalendarDay.Year + "\u5E74";
				LabelText2.Content = "" + CalendarDay.Month + "\u6708";
				
					// フォルダを作る -----
				try
				{
					separator = "\\";
					CalendarSelect day = CalendarDay;
					System.IO.Directory.CreateDirectory(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
				}
				catch (Exception)
				{
				}
				
				// MoveDay, RefreshData and TodaySelectLine run only after CalendarDay and its
				// folder are updated, in the same order as in the button handlers.
				MoveDay();
				RefreshData();
				TodaySelectLine();
			}
			
			if (e.Key == System.Windows.Input.Key.Down)
			{
					// 作ったフォルダを消す -----
				string separator;
				try
				{
					CalendarSelect day = CalendarDay;
					separator = "\\";
					System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
					System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\");
				}
				catch (Exception)
				{
				}
				
				
				// Down works like Up, with the year decreased by one.
				CalendarDay.Year--;
				
				LabelText1.Content = "" + CalendarDay.Year + "\u5E74";
				LabelText2.Content = "" + CalendarDay.Month + "\u6708";
				
					// フォルダを作る -----
				try
				{
					separator = "\\";
					CalendarSelect day = CalendarDay;
					System.IO.Directory.CreateDirectory(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
				}
				catch (Exception)
				{
				}
				
				MoveDay();
				RefreshData();
				TodaySelectLine();
			}
		}
	}
	
	/// <summary>
	/// Runs on Loaded. It sets NewMemo to true, starts SelectDay and CalendarDay on today's date,
	/// shows that year and month, and creates the month folder that the navigation and close
	/// handlers later try to remove.
	/// </summary>
	public void InitEvent(object sender, System.Windows.RoutedEventArgs args)
	{
		NewMemo = true;
		
		SelectDay.Year = System.DateTime.Now.Year;
		SelectDay.Month = System.DateTime.Now.Month;
		SelectDay.Day = System.DateTime.Now.Day;
		
		CalendarDay.Year = SelectDay.Year;
		CalendarDay.Month = SelectDay.Month;
		CalendarDay.Day = SelectDay.Day;
		
		LabelText1.Content = "" + CalendarDay.Year + "\u5E74";
		LabelText2.Content = "" + CalendarDay.Month + "\u6708";
		
			// フォルダを作る -----
		string separator;
		try
		{
			separator = "\\";
			CalendarSelect day = CalendarDay;
			// CreateDirectory makes the year and month folders in one call and does nothing if
			// they already exist. Any failure is ignored, so the calendar still opens without the
			// folder.
			System.IO.Directory.CreateDirectory(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
		}
		catch (Exception)
		{
		}
	}
	
	public void DeactiveEvent(object sender, EventArgs args)
	{
		// Whenever the window loses activation, ClickBlockEvent runs with null sender and args.
		ClickBlockEvent(null, null);
	}
	
	public void SettingEvent(object sender, System.Windows.Input.MouseButtonEventArgs args)
	{
		// Showing SettingCanvas also switches off the arrow keys in KeyUpEvent until Button3Event
		// puts WindowCanvas back.
		Content = SettingCanvas;
	}
	
	public void Button1Event(object e, System.Windows.RoutedEventArgs t)
	{
		CalendarSelect day;
		string separator;
		
			// 作ったフォルダを消す -----
		try
		{
			day = CalendarDay;
			separator = "\\";
			// Moves the calendar one month forward: remove the old month's folder if it is empty,
			// advance CalendarDay, create the new folder, then redraw.
			System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
			System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\");
		}
		catch (Exception)
		{
		}
		
		
		CalendarDay.Month++;
		
		day = CalendarDay;
		// day is read again after the increment, so this check sees the new month: month 12
		// becomes 13, which rolls over to month 1 of the next year.
		if (12 < day.Month)
		{
			CalendarDay.Year++;
			CalendarDay.Month = 1;
		}
		
		LabelText1.Content = "" + CalendarDay.Year + "\u5E74";
		LabelText2.Content = "" + CalendarDay.Month + "\u6708";
		
			// フォルダを作る -----
		try
		{
			day = CalendarDay;
			separator = "\\";
			// Folder errors are swallowed, so navigation goes on even when the folder cannot be
			// created.
			System.IO.Directory.CreateDirectory(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
		}
		catch (Exception)
		{
		}
		
		MoveDay();
		RefreshData();
		TodaySelectLine();
	}
	
	public void Button2Event(object e, System.Windows.RoutedEventArgs t)
	{
		CalendarSelect day;
		string separator;
		
			// 作ったフォルダを消す -----
		try
		{
			day = CalendarDay;
			separator = "\\";
			System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
			System.IO.Directory.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + CalendarDay.Year + "\\");
		}
		catch (Exception)
		{
		}
		
		
		CalendarDay.Month--;
		
		day = CalendarDay;
		// Button2Event goes back one month in the same way: month 1 becomes 0, which rolls over to
		// month 12 of the previous year.
		if (day.Month < 1)
		{
			CalendarDay.Year--;
			CalendarDay.Month = 12;
		}
		
		LabelText1.Content = "" + CalendarDay.Year + "\u5E74";
		LabelText2.Content = "" + CalendarDay.Month + "\u6708";
		
			// フォルダを作る -----
		try
		{
			day = CalendarDay;
			separator = "\\";
			System.IO.Directory.CreateDirectory(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + day.Year + separator + day.Month + separator);
		}
		catch (Exception)
		{
		}
		
		MoveDay();
		RefreshData();
		TodaySelectLine();
	}
	
	public void Button3Event(object e, System.Windows.RoutedEventArgs t)
	{
		// Leaves the settings view: SaveSDF runs before MoveDay and RefreshData, then WindowCanvas
		// is shown again, which brings back the arrow keys.
		SaveSDF();
		
		MoveDay();
		RefreshData();
		
		Content = WindowCanvas;
	}
}
