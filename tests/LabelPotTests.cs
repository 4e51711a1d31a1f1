/*
 * Round-trips LabelPot's board through Module1.LabelSave and LabelLoad with a BinaryFormatter. It
 * checks that stored labels come back field by field, and that both a missing file and a saved
 * empty array load as a single default label.
 */
extern alias LabelPot;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Xunit;
using Module1 = LabelPot::Module1;
using LABELDATA = LabelPot::LABELDATA;

public class LabelPotTests
{
    [Fact]
    public void SavedLabelsComeBackOnLoad()
    {
        var a = new LABELDATA { LabelNumber = 3, Color = 2, lp = new Point(12, 34), Text = "買い物\nメモ" };
        var b = new LABELDATA { LabelNumber = 7, Color = 4, lp = new Point(5, 6), Text = "" };
        Module1.LabelSave(new[] { a, b }, new BinaryFormatter());
        var r = Module1.LabelLoad(new BinaryFormatter());
        Assert.Equal(2, r.Length);
        // A tuple comparison checks all five fields at once. FileVer reads back as 0 for labels
        // saved here.
        Assert.Equal((3, 2, new Point(12, 34), "買い物\nメモ", 0), (r[0].LabelNumber, r[0].Color, r[0].lp, r[0].Text, r[0].FileVer));
        Assert.Equal((7, 4, ""), (r[1].LabelNumber, r[1].Color, r[1].Text));
    }

    [Fact]
    public void NoFileStartsWithOneLabel()
    {
        File.Delete(Module1.LabelFile());
        // With no file, LabelLoad returns exactly one label, and its Text is ラベルポット.
        Assert.Equal("ラベルポット", Assert.Single(Module1.LabelLoad(new BinaryFormatter())).Text);
    }

    [Fact]
    public void SavedEmptyBoardStartsWithOneLabel()
    {
        Module1.LabelSave(new LABELDATA[0], new BinaryFormatter());
        // An empty saved board also loads as one label, with Color 1.
        Assert.Equal(1, Assert.Single(Module1.LabelLoad(new BinaryFormatter())).Color);
    }
}
