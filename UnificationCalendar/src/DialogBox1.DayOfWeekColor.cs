/*
 * Turns day labels red based on their horizontal position and seven check states.
 * SetDayOfWeekColor reads each label's Canvas.Left for Day1 through Day31 and tests it against
 * Line1 to Line7. Each LineN is paired with the SCheck control of the same number. A label turns
 * red when its left edge is exactly one unit right of some LineN.X1 and that pair's SCheck reports
 * IsChecked true. The method only reads layout and check state and writes Foreground, so it gives
 * a meaningful result only after the labels have been positioned.
 */
using System.Windows.Controls;
using System.Windows.Media;

internal partial class DialogBox1 : System.Windows.Window, System.IDisposable
{
/// <summary>
/// Runs 31 independent tests, one per label, with no early exit. Each test can only set Foreground
/// to Brushes.Red. A label that matches nothing keeps whatever Foreground it already had, including
/// red from an earlier call. Because nothing is reset here, two calls with different check states
/// leave the union of both results unless the caller restores the colours in between.
/// </summary>
public void SetDayOfWeekColor()
 {
 	// OPEN is compared with each SCheck IsChecked value, so a pair counts only when that value is
 	// exactly true. False, or a null state if IsChecked is nullable, never matches.
 	const bool  OPEN = true;
 	// A label matches pair k when Canvas.GetLeft(label) equals Linek.X1 + 1 and SCheckk is true,
 	// for k from 1 to 7. The test is exact double equality. With Line2.X1 = 80, a label at left 81
 	// matches, but labels at 80 or 81.5 do not. If Canvas.Left was never set on the label, WPF
 	// returns NaN, which equals nothing, so the label is left alone.
 	if  (Canvas.GetLeft(this.Day1)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day1)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day1)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day1)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day1)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day1)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day1)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		// Brushes.Red is a shared frozen brush, so giving it to many labels needs no new brush,
 		// and it cannot be altered through this Foreground.
 		this.Day1.Foreground = Brushes.Red;
 	}
 	
 	// The condition follows C# precedence: == is evaluated first, then & and &&, then ||. It
 	// therefore reads as seven position-and-check pairs joined by OR without needing parentheses.
 	if  (Canvas.GetLeft(this.Day2)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day2)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day2)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day2)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day2)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day2)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day2)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day2.Foreground = Brushes.Red;
 	}
 	// If two of Line1 to Line7 share the same X1, a label at that X1 + 1 turns red when either
 	// paired SCheck is true, since the pairs are ORed.
 	if  (Canvas.GetLeft(this.Day3)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day3)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day3)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day3)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day3)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day3)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day3)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day3.Foreground = Brushes.Red;
 	}
 	// The || chain stops at the first pair that holds, so later LineN and SCheck values are not
 	// read once a match is found. The result does not depend on which pair matched.
 	if  (Canvas.GetLeft(this.Day4)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day4)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day4)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day4)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day4)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day4)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day4)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day4.Foreground = Brushes.Red;
 	}
 	// Example: Line1.X1 = 0 and Line7.X1 = 300, and only SCheck7 is true. A label at left 301
 	// turns red. One at left 1 stays as it was, even though it lines up with Line1.
 	if  (Canvas.GetLeft(this.Day5)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day5)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day5)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day5)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day5)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day5)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day5)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day5.Foreground = Brushes.Red;
 	}
 	// Labels are tested by their current position, not by their number. Whichever Day label sits
 	// in a given column is coloured, so moving labels between calls changes which ones turn red.
 	if  (Canvas.GetLeft(this.Day6)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day6)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day6)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day6)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day6)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day6)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day6)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day6.Foreground = Brushes.Red;
 	}
 	// Only the X coordinate is used; Canvas.Top is never read, so labels in the same column on
 	// different rows are treated alike.
 	if  (Canvas.GetLeft(this.Day7)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day7)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day7)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day7)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day7)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day7)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day7)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day7.Foreground = Brushes.Red;
 	}
 	// LineN.X1 is read afresh on every comparison, so a changed X1 takes effect on the next call
 	// without any cached positions.
 	if  (Canvas.GetLeft(this.Day8)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day8)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day8)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day8)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day8)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day8)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day8)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day8.Foreground = Brushes.Red;
 	}
 	// A label whose left is off by even a rounding amount does not match. For example, 120.0000001
 	// against Line5.X1 = 119 fails, so layout code must place labels at exactly X1 + 1.
 	if  (Canvas.GetLeft(this.Day9)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day9)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day9)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day9)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day9)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day9)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day9)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day9.Foreground = Brushes.Red;
 	}
 	// If no SCheck is true, no condition can hold, and the call changes nothing for this or any
 	// other label.
 	if  (Canvas.GetLeft(this.Day10)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day10)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day10)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day10)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day10)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day10)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day10)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day10.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day11)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day11)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day11)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day11)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day11)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day11)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day11)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day11.Foreground = Brushes.Red;
 	}
 	// When all seven SCheck values are true, every label placed at any LineN.X1 + 1 turns red.
 	// Only labels off those seven positions keep their colour.
 	if  (Canvas.GetLeft(this.Day12)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day12)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day12)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day12)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day12)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day12)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day12)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day12.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day13)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day13)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day13)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day13)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day13)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day13)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day13)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day13.Foreground = Brushes.Red;
 	}
 	// Because of the +1 offset, a label whose left equals X1 exactly is never matched. With
 	// Line6.X1 = 240, only left 241 counts.
 	if  (Canvas.GetLeft(this.Day14)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day14)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day14)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day14)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day14)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day14)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day14)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day14.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day15)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day15)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day15)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day15)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day15)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day15)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day15)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day15.Foreground = Brushes.Red;
 	}
 	// Canvas.GetLeft and the Foreground setter access WPF dependency objects. The whole method
 	// must therefore run on the thread that owns these elements, normally the dispatcher thread.
 	if  (Canvas.GetLeft(this.Day16)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day16)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day16)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day16)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day16)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day16)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day16)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day16.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day17)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day17)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day17)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day17)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day17)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day17)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day17)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day17.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day18)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day18)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day18)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day18)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day18)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day18)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day18)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day18.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day19)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day19)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day19)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day19)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day19)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day19)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day19)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day19.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day20)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day20)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day20)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day20)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day20)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day20)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day20)==Line7.X1+1 &&SCheck7.IsChecked==OPEN  )
 	{
 		// Foreground is set as a local value, which takes precedence over style setters. A style
 		// cannot recolour this label until the local value is cleared or overwritten.
 		this.Day20.Foreground = Brushes.Red;
 	}
 	
 	// Day21 onward repeat the same seven-pair test. Each label is coloured regardless of whether
 	// earlier labels matched.
 	if  (Canvas.GetLeft(this.Day21)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day21)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day21)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day21)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day21)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day21)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day21)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day21.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day22)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day22)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day22)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day22)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day22)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day22)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day22)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day22.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day23)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day23)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day23)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day23)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day23)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day23)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day23)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day23.Foreground = Brushes.Red;
 	}
 	// Example: Line4.X1 = 180, SCheck4 is true, and Day24 is at left 181, so Day24 turns red. With
 	// SCheck4 false, the same call leaves Day24 as it is rather than restoring any earlier colour.
 	if  (Canvas.GetLeft(this.Day24)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day24)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day24)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day24)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day24)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day24)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day24)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day24.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day25)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day25)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day25)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day25)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day25)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day25)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day25)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day25.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day26)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day26)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day26)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day26)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day26)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day26)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day26)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day26.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day27)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day27)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day27)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day27)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day27)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day27)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day27)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day27.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day28)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day28)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day28)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day28)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day28)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day28)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day28)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day28.Foreground = Brushes.Red;
 	}
 	// A label placed off every LineN.X1 + 1 position cannot match, whatever the check states.
 	if  (Canvas.GetLeft(this.Day29)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day29)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day29)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day29)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day29)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day29)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day29)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day29.Foreground = Brushes.Red;
 	}
 	if  (Canvas.GetLeft(this.Day30)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day30)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day30)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day30)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day30)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day30)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day30)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day30.Foreground = Brushes.Red;
 	}
 	// This is the last test. The method returns nothing, and its only effect is the Foreground
 	// values set along the way.
 	if  (Canvas.GetLeft(this.Day31)==Line1.X1+1 && SCheck1.IsChecked==OPEN||Canvas.GetLeft(this.Day31)==Line2.X1+1 &&SCheck2.IsChecked==OPEN||Canvas.GetLeft(this.Day31)==Line3.X1+1 &&SCheck3.IsChecked==OPEN||Canvas.GetLeft(this.Day31)==Line4.X1+1 &SCheck4.IsChecked==OPEN||Canvas.GetLeft(this.Day31)==Line5.X1+1 &&SCheck5.IsChecked==OPEN||Canvas.GetLeft(this.Day31)==Line6.X1+1 &&SCheck6.IsChecked==OPEN||Canvas.GetLeft(this.Day31)==Line7.X1+1 &&SCheck7.IsChecked==OPEN   )
 	{
 		this.Day31.Foreground = Brushes.Red;
 	}
 }
}
