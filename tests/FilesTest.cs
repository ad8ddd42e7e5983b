/*
 * Exercises FileHelper's hashing, folder and file copying, folder creation, path cleanup and
 * copying of packaged files through WWW, plus the thumbnail written by MCompressImage. Each test
 * gets its own temporary directory, and Put writes text files into it, creating parent folders on
 * the way. The directory is removed in the explicit Dispose after GameTest's reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SkiaSharp;
using UnityEngine;
using Xunit;

public class FilesTest : GameTest, IDisposable
{
    private readonly string dir = Directory.CreateTempSubdirectory("files").FullName;
    private FileHelper Files { get { return FileHelper.Instance; } }

    /// <summary>
    /// Re-implementing IDisposable explicitly makes xUnit's Dispose call land here; it runs
    /// GameTest's public Dispose first, then deletes the temporary folder.
    /// </summary>
    void IDisposable.Dispose()
    {
        Dispose();
        Directory.Delete(dir, true);
    }

    private string Put(string name, string text)
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void Md5OfBytesStreamAndFileIsLowercaseHex()
    {
        // Known MD5 digests of empty input and of "abc", in lowercase hex, must come out the same
        // from the byte, stream and path overloads.
        Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", Files.GetMD5(new byte[0]));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Files.GetMD5(new MemoryStream(Encoding.ASCII.GetBytes("abc"))));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Files.GetMD5(Put("abc.txt", "abc")));
    }

    [Fact]
    public void FolderCopyMergesAndSkipsItselfAndFilesAreWrittenAndCopied()
    {
        Put("src/a.txt", "new");
        Put("src/sub/b.txt", "b");
        Put("dst/a.txt", "old");
        Put("dst/keep.txt", "k");
        // The target is written with a leading space and trailing newline yet lands in dst: blanks
        // are stripped. Existing files are overwritten, and files only in dst stay.
        Files.CopyAllTo(Path.Combine(dir, "src"), Path.Combine(dir, " dst\n"));
        Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "dst/a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(dir, "dst/sub/b.txt")));
        Assert.True(File.Exists(Path.Combine(dir, "dst/keep.txt")));
        // A target that differs from the source only in case counts as the same folder, so nothing
        // is created.
        Files.CopyAllTo(Path.Combine(dir, "src"), Path.Combine(dir, "SRC"));
        Assert.False(Directory.Exists(Path.Combine(dir, "SRC")));

        Files.WriteTxtFileByLine(new List<string> { "x", "y" }, Path.Combine(dir, "lines.txt"));
        // CopyFile overwrites the dst/a.txt left by the folder copy.
        Files.CopyFile(Path.Combine(dir, "lines.txt"), Path.Combine(dir, "dst/a.txt"));
        Assert.Equal(new[] { "x", "y" }, File.ReadAllLines(Path.Combine(dir, "dst/a.txt")));
        Files.CreateFile(Path.Combine(dir, "c.bin"), new byte[] { 1, 2 });
        Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(dir, "c.bin")));
    }

    [Fact]
    public void CreateFloderKeepsTheInclusiveRangeAndNormalPathDropsBlanks()
    {
        // The end index is inclusive: indices dir.Length to dir.Length + 3 are "/abc", so only
        // dir/abc is created.
        Files.CreateFloder(dir + "/abcdef", 0, dir.Length + 3);
        Assert.True(Directory.Exists(dir + "/abc"));
        Assert.False(Directory.Exists(dir + "/abcdef"));
        // Spaces, CR, LF, tab and backspace are removed: " a/b c\r\n/\td\b" becomes "a/bc/d".
        Assert.Equal("a/bc/d", Files.NormalPath(" a/b c\r\n/\td\b"));
    }

    [Fact]
    public void PackagedFileIsCopiedOutThroughWwwThenFinishIsCalledOnce()
    {
        string from = Put("pack/data.bytes", "payload"), to = Path.Combine(dir, "out.bytes");
        // A UIButton serves only as the MonoBehaviour argument.
        MonoBehaviour host = new GameObject("Host").AddComponent<UIButton>();
        int finished = 0;
        Files.CopyUnityToExternal(host, "file://" + from, to, () => finished++);
        Files.CopyUnityToExternal(host, "file://" + dir + "/none", dir + "/none.out", () => finished += 10);
        // Nothing is written before frames run, so the copy happens later; afterwards the missing
        // source writes no file and its callback never runs, so finished is 1, not 11.
        Assert.False(File.Exists(to));
        UnityHost.Run(0.2f);
        Assert.Equal("payload", File.ReadAllText(to));
        Assert.False(File.Exists(dir + "/none.out"));
        Assert.Equal(1, finished);
    }

    [Fact]
    public void ThumbnailFitsTheBoxAndDecodesOnTheWrittenPaths()
    {
        string cwd = Directory.GetCurrentDirectory();
        // Where paths have no drive letters, "d:/xx" is a relative folder, so working from dir
        // keeps those files in the temp folder.
        Directory.SetCurrentDirectory(dir);
        try
        {
            Directory.CreateDirectory("d:/xx");
            using (SKBitmap image = new SKBitmap(1600, 1200))
            using (SKData png = image.Encode(SKEncodedImageFormat.Png, 100))
                File.WriteAllBytes("d:/xx/zhucheng.png", png.ToArray());
            // The 1600×1200 source must come out as a JPEG of 800×600, still 4:3, even though the
            // name ends in .png.
            MCompressImage.Instance.cc();
            using (SKCodec thumb = SKCodec.Create("d:/xx/xxp.png"))
            {
                Assert.Equal(SKEncodedImageFormat.Jpeg, thumb.EncodedFormat);
                Assert.Equal(new SKSizeI(800, 600), thumb.Info.Size);
            }
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
        }
    }
}
