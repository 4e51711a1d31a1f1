/*
 * Checks that Module1.CopyItemList installs the ten list files itemlist1.hpl to itemlist10.hpl as
 * empty XML LID arrays, and leaves alone any file that already exists.
 */
extern alias HomepageLauncher;
using System.IO;
using System.Xml.Serialization;
using Xunit;
using LID = HomepageLauncher::LID;
using Module1 = HomepageLauncher::Module1;

public class HomepageLauncherTests
{
    [Fact]
    public void StartPutsTheShippedListsWhereTheRowButtonsReadThemAndKeepsTheUsersOwn()
    {
        string folder = Module1.SAppFolder() + "hpl\\";
        // Deleting the folder makes the first CopyItemList run start from scratch.
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        Module1.CopyItemList();
        for (int i = 1; i <= 10; i++)
        {
            using (FileStream fs = new FileStream(folder + "itemlist" + i + ".hpl", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                Assert.Empty(new XmlSerializer(typeof(LID[])).Deserialize(fs) as LID[]);
        }
        File.WriteAllText(folder + "itemlist3.hpl", "own");
        // A second run must not overwrite the user's own itemlist3.hpl.
        Module1.CopyItemList();
        Assert.Equal("own", File.ReadAllText(folder + "itemlist3.hpl"));
    }
}
