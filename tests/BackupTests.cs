extern alias Backup;
using System.IO;
using Xunit;
using ListClass1 = Backup::ListClass1;
using Threadclass = Backup::Threadclass;
using Threadclass2 = Backup::Threadclass2;

public class BackupTests
{
    static string NewFolder()
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(path);
        return path;
    }

    [Fact]
    public unsafe void CopyTakesFilesAndSubfoldersAndOverwrites()
    {
        string from = NewFolder(), to = Path.Combine(NewFolder(), "Docs");
        Directory.CreateDirectory(Path.Combine(from, "Sub", "Deep"));
        File.WriteAllText(Path.Combine(from, "a.txt"), "new");
        File.WriteAllText(Path.Combine(from, "Sub", "Deep", "b.txt"), "b");
        Directory.CreateDirectory(to);
        File.WriteAllText(Path.Combine(to, "a.txt"), "old");
        int reports = 0;
        new Threadclass(null, null).CopyFolder(from, to, delegate { reports++; });
        Assert.Equal("new", File.ReadAllText(Path.Combine(to, "a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(to, "Sub", "Deep", "b.txt")));
        Assert.Equal(2, reports);
        Assert.True(File.Exists(Path.Combine(from, "a.txt")));
    }

    [Fact]
    public void DeleteRemovesOnlyTheListedFiles()
    {
        string folder = NewFolder();
        Directory.CreateDirectory(Path.Combine(folder, "Sub"));
        File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
        File.WriteAllText(Path.Combine(folder, "Sub", "b.txt"), "b");
        File.WriteAllText(Path.Combine(folder, "keep.txt"), "k");
        new Threadclass2().DeleteFiles(new[] { new ListClass1("a.txt", folder), new ListClass1("b.txt", Path.Combine(folder, "Sub")) });
        Assert.False(File.Exists(Path.Combine(folder, "a.txt")));
        Assert.False(File.Exists(Path.Combine(folder, "Sub", "b.txt")));
        Assert.True(File.Exists(Path.Combine(folder, "keep.txt")));
    }
}
