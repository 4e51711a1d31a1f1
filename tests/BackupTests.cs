/*
 * Exercises the Backup program's folder mirroring on throwaway temp folders.
 * Threadclass.CopyFolder copies a tree over an existing destination and reports each file, while
 * Threadclass2.FindFiles collects backup files that no longer exist in the source and DeleteFiles
 * removes them.
 */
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
        // A random file name gives each test its own empty folder.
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
        // The callback runs once per copied file, which is why two files give two reports.
        new Threadclass(null, null).CopyFolder(from, to, delegate { reports++; });
        Assert.Equal("new", File.ReadAllText(Path.Combine(to, "a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(to, "Sub", "Deep", "b.txt")));
        Assert.Equal(2, reports);
        // The source file still exists afterwards, so the operation is a copy and not a move.
        Assert.True(File.Exists(Path.Combine(from, "a.txt")));
    }

    [Fact]
    public void DeleteRemovesBackupFilesGoneFromTheSource()
    {
        string from = NewFolder(), to = NewFolder();
        Directory.CreateDirectory(Path.Combine(to, "Sub"));
        File.WriteAllText(Path.Combine(from, "keep.txt"), "k");
        File.WriteAllText(Path.Combine(to, "keep.txt"), "k");
        File.WriteAllText(Path.Combine(to, "a.txt"), "a");
        File.WriteAllText(Path.Combine(to, "Sub", "b.txt"), "b");
        var list = new System.Collections.Generic.List<ListClass1>();
        // keep.txt exists in both folders, so only a.txt and Sub\b.txt should be collected.
        new Threadclass2().FindFiles(from, to, list);
        new Threadclass2().DeleteFiles(list);
        Assert.False(File.Exists(Path.Combine(to, "a.txt")));
        Assert.False(File.Exists(Path.Combine(to, "Sub", "b.txt")));
        Assert.True(File.Exists(Path.Combine(to, "keep.txt")));
        Assert.True(File.Exists(Path.Combine(from, "keep.txt")));
    }
}
