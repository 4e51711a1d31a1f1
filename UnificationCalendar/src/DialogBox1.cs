/*
 * Holds the state of a calendar window: layout measures, counters and flags, plus references to
 * WPF controls grouped into regions WPF1 to WPF7. MoveLine is the only drawing logic here. It
 * turns YearMonthSpace, WeekSpace, LeaveSpace, DayWidth and DayHeight into the coordinates of
 * sixteen grid lines, then sizes the white backing rectangle and centres the seven weekday header
 * labels from those lines. The measures and every line, WhiteBack and Week label must be assigned
 * before MoveLine runs. Disposal only drops the WindowCanvas reference.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;


internal partial class DialogBox1 : Window, IDisposable
{
	public int WriteCount;

	// Variables

	public int ClickDayNumber = -10;
	public int MemoCounter;
	/// <summary>
	/// MoveLine uses this as the grid's top offset, so the top edge (Line9) sits at YearMonthSpace
	/// + 1.
	/// </summary>
	public double YearMonthSpace;

	/// <summary>
	/// Height of the weekday header band; MoveLine puts Line10 WeekSpace + 2 below the top edge.
	/// </summary>
	public double WeekSpace;

	/// <summary>
	/// Left offset of the grid; MoveLine starts every line at x = LeaveSpace + 1.
	/// </summary>
	public double LeaveSpace;

	public double LeaveSpace2;

	/// <summary>
	/// Inner width of one day column; MoveLine spaces columns DayWidth + 2 apart, the extra 2
	/// leaving room for the line.
	/// </summary>
	public double DayWidth;

	/// <summary>
	/// Inner height of one day row; MoveLine spaces rows DayHeight + 2 apart.
	/// </summary>
	public double DayHeight;

	public bool NewMemo = false;

	/// <summary>
	/// Row of the memo that WPF4ListDoubleClick opened for editing; the save overwrites this memo.
	/// </summary>
	public int EditMemo;

	public Point LinePosition;

	public CalendarSelect SelectDay;

	public CalendarSelect CalendarDay;

	#region WPF1 Definition

	/// <summary>
	/// The only canvas that ReleaseCanvas clears.
	/// </summary>
	public Canvas WindowCanvas;
	public Canvas SettingCanvas;

	/// <summary>
	/// MoveLine sizes this rectangle to the grid's bounding box, from the left and top edges to the
	/// right and bottom edges.
	/// </summary>
	public Rectangle WhiteBack;

	public Border TodayLine;

	public Border SelectLine1;

	public Border SelectLine2;

	/// <summary>
	/// Line1 to Line8 are the vertical grid lines from left to right; Line9 to Line16 are the
	/// horizontal ones from top to bottom. MoveLine sets all of them.
	/// </summary>
	public Line Line1;

	public Line Line2;

	public Line Line3;

	public Line Line4;

	public Line Line5;

	public Line Line6;

	public Line Line7;

	public Line Line8;

	public Line Line9;

	public Line Line10;

	public Line Line11;

	public Line Line12;

	public Line Line13;

	public Line Line14;

	public Line Line15;

	public Line Line16;

	public Label Day1;

	public Label Day2;

	public Label Day3;

	public Label Day4;

	public Label Day5;

	public Label Day6;

	public Label Day7;

	public Label Day8;

	public Label Day9;

	public Label Day10;

	public Label Day11;

	public Label Day12;

	public Label Day13;

	public Label Day14;

	public Label Day15;

	public Label Day16;

	public Label Day17;

	public Label Day18;

	public Label Day19;

	public Label Day20;

	public Label Day21;

	public Label Day22;

	public Label Day23;

	public Label Day24;

	public Label Day25;

	public Label Day26;

	public Label Day27;

	public Label Day28;

	public Label Day29;

	public Label Day30;

	public Label Day31;

	public Label Day32;

	public Label DayH1;

	public Label DayH2;

	public Label DayH3;

	public Label DayH4;

	public Label DayH5;

	public Label DayH6;

	public Label DayH7;

	public Label DayH8;

	public Label DayH9;

	public Label DayH10;

	public Label DayH11;

	public Label DayH12;

	public Label DayH13;

	public Label DayH14;

	public Label DayH15;

	public Label DayH16;

	public Label DayH17;

	public Label DayH18;

	public Label DayH19;

	public Label DayH20;

	public Label DayH21;

	public Label DayH22;

	public Label DayH23;

	public Label DayH24;

	public Label DayH25;

	public Label DayH26;

	public Label DayH27;

	public Label DayH28;

	public Label DayH29;

	public Label DayH30;

	public Label DayH31;


	public Label DayT1;

	public Label DayT2;

	public Label DayT3;

	public Label DayT4;

	public Label DayT5;

	public Label DayT6;

	public Label DayT7;

	public Label DayT8;

	public Label DayT9;

	public Label DayT10;

	public Label DayT11;

	public Label DayT12;

	public Label DayT13;

	public Label DayT14;

	public Label DayT15;

	public Label DayT16;

	public Label DayT17;

	public Label DayT18;

	public Label DayT19;

	public Label DayT20;

	public Label DayT21;

	public Label DayT22;

	public Label DayT23;

	public Label DayT24;

	public Label DayT25;

	public Label DayT26;

	public Label DayT27;

	public Label DayT28;

	public Label DayT29;

	public Label DayT30;

	public Label DayT31;

	/// <summary>
	/// Week1 to Week7 are the weekday header labels; MoveLine centres each one over its column.
	/// </summary>
	public Label Week1;

	public Label Week2;

	public Label Week3;

	public Label Week4;

	public Label Week5;

	public Label Week6;

	public Label Week7;

	public Label LabelText1;
	public Label LabelText2;
	public Label ClickBlock;

	public Label SettingLabel;
	public Label SLabelText1;

	public Button Button1;

	public Button Button2;

	public Button SButton1;

	public BitmapImage Bitmap1;
	public BitmapImage Bitmap2;
	public BitmapImage Bitmap3;
	public BitmapImage Bitmap4;
	public BitmapImage Bitmap5;
	public BitmapImage Bitmap6;

	public Image Pic1;
	public Image Pic2;
	public Image Pic3;

	public CheckBox SCheck1;

	public CheckBox SCheck2;

	public CheckBox SCheck3;

	public CheckBox SCheck4;

	public CheckBox SCheck5;
	public CheckBox SCheck6;
	public CheckBox SCheck7;
	public CheckBox SCheck8;
	#endregion

	#region WPF2 Definition

	public Canvas WindowCanvas2;

	public Label WPF2DayText;
	public Label WPF2LabelText1;
	public Label WPF2LabelText2;
	public Label WPF2LabelText3;
	public Label WPF2LabelText4;
	public Label WPF2LabelText5;

	public Label WPF2RText1;
	public Label WPF2RText2;
	public Label WPF2RText3;

	public Label WPF2GText1;
	public Label WPF2GText2;
	public Label WPF2GText3;

	public Label WPF2BText1;
	public Label WPF2BText2;
	public Label WPF2BText3;

	public Button WPF2Button1;

	public Button WPF2Button2;

	public Button WPF2Button3;

	public Button WPF2Button4;
	public Button WPF2Button5;
	public Button WPF2Button6;
	public Button WPF2Button7;
	public CheckBox WPF2Check1;
	public TextBox WPF2Textbox1;
	#endregion

	#region WPF3 Definition

	public Canvas WindowCanvas3;

	public bool WPF3RenewalCancel;

	public Label WPF3LabelText1;
	public Label WPF3LabelText2;
	public Label WPF3LabelText3;

	public Button WPF3Button1;

	public Button WPF3Button2;

	public Button WPF3Button3;

	public Button WPF3Button4;

	public Button WPF3Button5;

	public Button WPF3Button6;

	public Button WPF3Button7;

	public Button WPF3Button8;

	public Button WPF3Button9;

	public ComboBox WPF3Combo1;

	public ComboBox WPF3Combo2;

	public ChartClass DayChart;
	public ListView WPF3Listview1;
	public ListView WPF3Listview2;
	#endregion

	#region WPF4 Definition

	public Canvas WindowCanvas4;

	public Label WPF4LabelText1;

	public Button WPF4Button1;

	public Button WPF4Button2;

	public Button WPF4Button3;

	public Button WPF4Button4;

	public Button WPF4Button5;

	public Button WPF4Button6;

	public Image WPF4Pic1;

	public Image WPF4Pic2;

	public Image WPF4Pic3;

	public Image WPF4Pic4;
	public ListView WPF4Listview1;
	public GridViewColumn WPF4GridViewColumn1;
	public TextBox WPF4Textbox1;
	#endregion

	#region WPF5 Definition

	public Canvas WindowCanvas5;

	public Label WPF5LabelText1;
	public Label WPF5LabelText2;
	public Label WPF5LabelText3;
	public Label WPF5LabelText4;
	public Label WPF5LabelText5;
	public Label WPF5LabelText6;
	public Label WPF5LabelText7;
	public Label WPF5LabelText8;
	public Label WPF5LabelText9;
	public Label WPF5LabelText10;
	public Label WPF5LabelText11;
	public Label WPF5LabelText12;
	public Label WPF5LabelText13;
	public Label WPF5LabelText14;
	public Button WPF5Button1;

	public Button WPF5Button2;

	public ComboBox WPF5Combo1;

	public ComboBox WPF5Combo2;

	public ComboBox WPF5Combo3;

	public TextBox WPF5Textbox1;
	public TextBox WPF5Textbox2;
	public TextBox WPF5Textbox3;
	public TextBox WPF5Textbox4;

	public TextBox WPF5Textbox5;

	public TextBox WPF5Textbox6;

	public TextBox WPF5Textbox7;

	public TextBox WPF5Textbox8;

	public TextBox WPF5Textbox9;

	public TextBox WPF5Textbox10;

	public TextBox WPF5Textbox11;

	public string WPF5FirstSetHour;

	public string WPF5FirstSetMinute;

	public int WPF5ExecutionType;
	#endregion

	#region WPF6 Definition

	public Canvas WindowCanvas6;

	public Canvas WPF6ScrollCanvas;

	public Label WPF6LabelText1;

	public Button WPF6Button1;

	public ScrollViewer WPF6ScrollViewer;

	#endregion

	#region WPF7

	public ChartCompClass[] CompChart;

	#endregion

	/// <summary>
	/// Only clears this object's reference to WindowCanvas. It does not remove the canvas from the
	/// window and leaves the other canvases alone.
	/// </summary>
	private void ReleaseCanvas()
	{
		if (WindowCanvas != null)
			WindowCanvas = null;
	}

	/// <summary>
	/// Explicit interface implementation, so it can be reached only through an IDisposable
	/// reference, such as a using statement.
	/// </summary>
	void IDisposable.Dispose()
	{
		ReleaseCanvas();
	}

	/// <summary>
	/// Recomputes the whole grid from the current layout measures, so call it again after any of
	/// them change. The lines are placed first because WhiteBack and the Week labels read their
	/// coordinates.
	/// </summary>
	public void MoveLine()
	{
		// Line1 is the left edge. It spans the header plus six rows: Y2 = Y1 + WeekSpace + 2 + 6 ×
		// (DayHeight + 2). With YearMonthSpace 40, WeekSpace 30 and DayHeight 50 it runs from 41
		// to 41 + 32 + 312 = 385.
		Line1.X1 = LeaveSpace + 1.0;
		Line1.Y1 = YearMonthSpace + 1.0;
		Line1.X2 = Line1.X1;
		Line1.Y2 = Line1.Y1 + WeekSpace + 2.0 + DayHeight * 6.0 + 2.0 * 6.0;

		Line2.X1 = DayWidth + 2.0 + LeaveSpace + 1.0;
		Line2.Y1 = YearMonthSpace + 1.0;
		Line2.X2 = Line2.X1;
		Line2.Y2 = Line2.Y1 + WeekSpace + 2.0 + DayHeight * 6.0 + 2.0 * 6.0;

		Line3.X1 = (DayWidth + 2.0) * 2.0 + LeaveSpace + 1.0;
		Line3.Y1 = YearMonthSpace + 1.0;
		Line3.X2 = Line3.X1;
		Line3.Y2 = Line3.Y1 + WeekSpace + 2.0 + DayHeight * 6.0 + 2.0 * 6.0;

		// Line4 to Line7 stop after five rows, so only Line1, Line2, Line3 and Line8 reach the
		// sixth row. Their end matches Line15's y, for example 333 with the numbers above.
		Line4.X1 = (DayWidth + 2.0) * 3.0 + LeaveSpace + 1.0;
		Line4.Y1 = YearMonthSpace + 1.0;
		Line4.X2 = Line4.X1;
		Line4.Y2 = Line4.Y1 + WeekSpace + 2.0 + DayHeight * 5.0 + 2.0 * 5.0;

		Line5.X1 = (DayWidth + 2.0) * 4.0 + LeaveSpace + 1.0;
		Line5.Y1 = YearMonthSpace + 1.0;
		Line5.X2 = Line5.X1;
		Line5.Y2 = Line5.Y1 + WeekSpace + 2.0 + DayHeight * 5.0 + 2.0 * 5.0;

		Line6.X1 = (DayWidth + 2.0) * 5.0 + LeaveSpace + 1.0;
		Line6.Y1 = YearMonthSpace + 1.0;
		Line6.X2 = Line6.X1;
		Line6.Y2 = Line6.Y1 + WeekSpace + 2.0 + DayHeight * 5.0 + 2.0 * 5.0;

		Line7.X1 = (DayWidth + 2.0) * 6.0 + LeaveSpace + 1.0;
		Line7.Y1 = YearMonthSpace + 1.0;
		Line7.X2 = Line7.X1;
		Line7.Y2 = Line7.Y1 + WeekSpace + 2.0 + DayHeight * 5.0 + 2.0 * 5.0;

		// Right edge at 7 × (DayWidth + 2) + LeaveSpace + 1. With DayWidth 60 and LeaveSpace 10
		// that is 7 × 62 + 11 = 445.
		Line8.X1 = (DayWidth + 2.0) * 7.0 + LeaveSpace + 1.0;
		Line8.Y1 = YearMonthSpace + 1.0;
		Line8.X2 = Line8.X1;
		Line8.Y2 = Line8.Y1 + WeekSpace + 2.0 + DayHeight * 6.0 + 2.0 * 6.0;

		// The top edge. Its length, 7 × DayWidth + 14, makes X2 equal Line8.X1, so every
		// horizontal line ends exactly on the right edge.
		Line9.X1 = LeaveSpace + 1.0;
		Line9.Y1 = YearMonthSpace + 1.0;
		Line9.X2 = Line9.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line9.Y2 = Line9.Y1;

		// Lies under the header band at YearMonthSpace + WeekSpace + 3, which is Line1.Y1 +
		// WeekSpace + 2.
		Line10.X1 = LeaveSpace + 1.0;
		Line10.Y1 = WeekSpace + YearMonthSpace + 2 + 1.0;
		Line10.X2 = Line10.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line10.Y2 = Line10.Y1;

		// Line11 to Line16 each step down one row height (DayHeight + 2). Line16 works out to
		// Line1.Y2, so the bottom edge meets the full-height verticals.
		Line11.X1 = LeaveSpace + 1.0;
		Line11.Y1 = WeekSpace + YearMonthSpace + 2 + (DayHeight + 2.0) + 1.0;
		Line11.X2 = Line11.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line11.Y2 = Line11.Y1;

		Line12.X1 = LeaveSpace + 1.0;
		Line12.Y1 = WeekSpace + YearMonthSpace + 2 + (DayHeight + 2.0) * 2.0 + 1.0;
		Line12.X2 = Line12.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line12.Y2 = Line12.Y1;

		Line13.X1 = LeaveSpace + 1.0;
		Line13.Y1 = WeekSpace + YearMonthSpace + 2 + (DayHeight + 2.0) * 3.0 + 1.0;
		Line13.X2 = Line13.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line13.Y2 = Line13.Y1;

		Line14.X1 = LeaveSpace + 1.0;
		Line14.Y1 = WeekSpace + YearMonthSpace + 2 + (DayHeight + 2.0) * 4.0 + 1.0;
		Line14.X2 = Line14.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line14.Y2 = Line14.Y1;

		Line15.X1 = LeaveSpace + 1.0;
		Line15.Y1 = WeekSpace + YearMonthSpace + 2 + (DayHeight + 2.0) * 5.0 + 1.0;
		Line15.X2 = Line15.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line15.Y2 = Line15.Y1;

		Line16.X1 = LeaveSpace + 1.0;
		Line16.Y1 = WeekSpace + YearMonthSpace + 2 + (DayHeight + 2.0) * 6.0 + 1.0;
		Line16.X2 = Line16.X1 + DayWidth * 7.0 + 2.0 * 7.0;
		Line16.Y2 = Line16.Y1;

		// Reads Line1, Line9 and their ends, so it must stay after those lines are set; with the
		// numbers above WhiteBack is 434 wide and 344 high.
		Canvas.SetLeft(WhiteBack, Line1.X1);
		Canvas.SetTop(WhiteBack, Line9.Y1);
		WhiteBack.Width = Line9.X2 - Line1.X1;
		WhiteBack.Height = Line1.Y2 - Line9.Y1;

		double leftPosition;
		double spaceValue;


		// Half a column's inner width, the spacing between two vertical lines minus 2; the label's
		// left is then that midpoint minus 15. With DayWidth 60: (62 - 2) / 2 = 30, so Week1's
		// left is 11 + 30 - 15 = 26.
		leftPosition = (((Line2.X1 - Line1.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week1, Line1.X1 + leftPosition - 15.0);
		// Half the header band height, (WeekSpace + 2) / 2; the label's top is that midpoint minus
		// 18.5. With WeekSpace 30: 41 + 16 - 18.5 = 38.5. The value is the same for all seven
		// labels.
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week1, Line9.Y1 + spaceValue - 18.5);

		// Week2 to Week7 repeat the same centring between the next pair of vertical lines. Every
		// column has the same spacing, so only the left reference line changes.
		leftPosition = (((Line3.X1 - Line2.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week2, Line2.X1 + leftPosition - 15.0);
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week2, Line9.Y1 + spaceValue - 18.5);

		leftPosition = (((Line4.X1 - Line3.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week3, Line3.X1 + leftPosition - 15.0);
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week3, Line9.Y1 + spaceValue - 18.5);

		leftPosition = (((Line5.X1 - Line4.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week4, Line4.X1 + leftPosition - 15.0);
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week4, Line9.Y1 + spaceValue - 18.5);

		leftPosition = (((Line6.X1 - Line5.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week5, Line5.X1 + leftPosition - 15.0);
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week5, Line9.Y1 + spaceValue - 18.5);

		leftPosition = (((Line7.X1 - Line6.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week6, Line6.X1 + leftPosition - 15.0);
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week6, Line9.Y1 + spaceValue - 18.5);

		leftPosition = (((Line8.X1 - Line7.X1) - 2.0) / 2.0);

		Canvas.SetLeft(Week7, Line7.X1 + leftPosition - 15.0);
		spaceValue = (Line10.Y1 - Line9.Y1) / 2.0;
		Canvas.SetTop(Week7, Line9.Y1 + spaceValue - 18.5);

	}



}
