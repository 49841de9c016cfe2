using System.Collections.Generic;
using System.IO;
using System.Text;
using AIniReader;
using Xunit;

public class IniReaderTests
{
    [Fact]
    public void ReadsSectionsKeysAndComments()
    {
        string file = Path.GetTempFileName();
        // orphan comes before any section and is dropped, as are noequals and =novalue. The value
        // is split at the first '=', and the second name wins.
        File.WriteAllText(file, "orphan=1\r\n; comment\r\n[Main]\r\nname = first\r\na=b=c\r\nname=second\r\nempty=\r\nnoequals\r\n=novalue\r\n[Other]\r\nx=1\r\n");
        // false makes sections and keys case-insensitive, and keys are trimmed.
        IniReader reader = new IniReader(false);
        reader.ReadFile(file, false);

        Assert.Equal("second", reader["main", " NAME "]);
        Assert.Equal("b=c", reader["Main", "a"]);
        Assert.Equal("", reader["Main", "empty", "dflt"]);
        Assert.Equal("dflt", reader["Main", "missing", "dflt"]);
        Assert.Equal("dflt", reader["Nowhere", "x", "dflt"]);
        // A missing key with no default gives an empty string.
        Assert.Equal("", reader["Main", "orphan"]);

        List<string> dump = new List<string>();
        reader.Dump += (line, text) => dump.Add(line + ":" + text);
        Assert.Equal(7, reader.ToDump());
        // The dump upper-cases names, sorts the keys and numbers the lines from 1.
        Assert.Equal(new[] { "1:[MAIN]", "2:A=b=c", "3:EMPTY=", "4:NAME=second", "5:[OTHER]", "6:X=1" }, dump);
    }

    [Fact]
    public void CaseSensitiveReaderKeepsCaseAndAddsAUtf16File()
    {
        string first = Path.GetTempFileName(), second = Path.GetTempFileName();
        File.WriteAllText(first, "[S]\nKey=1\nkeep=yes\n");
        File.WriteAllText(second, "[S]\nKey=2\n", Encoding.Unicode);
        // The default reader is case-sensitive, so "s" finds nothing. The second file, read as
        // UTF-16, overrides Key and keeps keep.
        IniReader reader = new IniReader();
        reader.ReadFile(first, false);
        reader.ReadFile(second, true);

        Assert.Equal("2", reader["S", "Key"]);
        Assert.Equal("yes", reader["S", "keep"]);
        Assert.Equal("", reader["s", "Key"]);
    }

    [Fact]
    public void MissingFileIsReportedThroughDump()
    {
        IniReader reader = new IniReader();
        List<int> lines = new List<int>();
        List<string> texts = new List<string>();
        reader.Dump += (line, text) => { lines.Add(line); texts.Add(text); };
        reader.ReadFile(Path.Combine(Path.GetTempPath(), "no-such-dir", "none.ini"), false);

        Assert.Equal(new[] { 0 }, lines);
        Assert.Contains("none.ini", texts[0]);
        Assert.True(reader.IsEmpty);
    }
}
