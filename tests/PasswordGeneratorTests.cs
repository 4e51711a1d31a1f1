/*
 * Checks the character patterns produced by Module1.CreatePassword(length, format, flag, count1,
 * count2) for each format number from 1 to 5.
 */
extern alias PasswordGenerator;
using System.Linq;
using Xunit;
using Module1 = PasswordGenerator::Module1;

public class PasswordGeneratorTests
{
    [Fact]
    public void CreateFollowsTheCheckedFormat()
    {
        string p = Module1.CreatePassword(30, 1, false, 1, 1);
        Assert.Equal(30, p.Length);
        // With format 1 and false, even positions hold non-digits and odd positions hold digits,
        // across all 30 characters.
        Assert.True(p.Where((c, i) => char.IsDigit(c) == (i % 2 == 1)).Count() == 30);
        // Passing true makes the first character a digit.
        Assert.True(char.IsDigit(Module1.CreatePassword(5, 1, true, 1, 1)[0]));
        Assert.True(Module1.CreatePassword(12, 2, true, 1, 1).All(char.IsLetter));
        Assert.True(Module1.CreatePassword(12, 3, false, 1, 1).All(char.IsDigit));
    }

    [Fact]
    public void MixedFormatsTakeTheirCounts()
    {
        string p4 = Module1.CreatePassword(8, 4, false, 3, 1);
        // Format 4 gives count1 letters (3 here) followed by digits.
        Assert.True(p4.Take(3).All(char.IsLetter) && p4.Skip(3).All(char.IsDigit));
        string p5 = Module1.CreatePassword(8, 5, false, 1, 2);
        // Format 5 gives count2 digits (2 here) followed by letters.
        Assert.True(p5.Take(2).All(char.IsDigit) && p5.Skip(2).All(char.IsLetter));
    }
}
