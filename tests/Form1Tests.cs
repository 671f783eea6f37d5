/*
 * Checks BuildItemInfo end to end against tables written in code page 949 to a temporary folder.
 * One folder is shared by all tests, and Convert turns newlines into \n so the expected Lua text
 * matches on any platform.
 */
using System;
using System.IO;
using System.Text;
using WindowsFormsApplication1;
using Xunit;

public class Form1Tests
{
    static readonly Encoding Korean = Encoding.GetEncoding(949);

    // Writes each table, a name followed by its text, in code page 949 to a new folder.
    static string Tables(params string[] files)
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        for (int i = 0; i < files.Length; i += 2)
        {
            File.WriteAllText(Path.Combine(folder, files[i]), files[i + 1], Korean);
        }
        return folder;
    }

    /// <summary>
    /// 502 precedes 501 to test id ordering, the // line tests comment skipping, and slot id 600
    /// has no name record, so it must not appear.
    /// </summary>
    static readonly string Folder = Tables(
        "idnum2itemdisplaynametable.txt", "// names\n502#Orange_Potion#\n501#Red_\"Potion\"#\n",
        "idnum2itemresnametable.txt", "501#빨간포션#\n",
        "idnum2itemdesctable.txt", "501#\nSay \"hi\"\n\nWeight: 7\n#\n",
        "num2itemdisplaynametable.txt", "501#Red_\"Bottle\"#\n",
        "num2itemresnametable.txt", "501#병#\n",
        "num2itemdesctable.txt", "501#\n?\n#\n",
        "itemslotcounttable.txt", "501#2#\n600#3#\n");

    static string Convert(Encoding output, bool unidentified, short slot)
    {
        return Form1.BuildItemInfo(Folder, Korean, output, unidentified, slot).Replace(Environment.NewLine, "\n");
    }

    [Fact]
    public void ConvertsEachTableIntoItsFieldInIdOrder()
    {
        // 502 has only a display name, so its block ends with slotCount = 0; the blank description
        // line is expected back as a single space.
        string text = Convert(Encoding.UTF8, true, -1);
        Assert.StartsWith("tbl = {\n\t[501] = {\n"
            + "\t\tunidentifiedDisplayName = \"Red \\\"Bottle\\\"\",\n\t\tunidentifiedResourceName = \"병\",\n"
            + "\t\tunidentifiedDescriptionName = {\n\t\t\t\"?\",\n\t\t},\n"
            + "\t\tidentifiedDisplayName = \"Red \\\"Potion\\\"\",\n\t\tidentifiedResourceName = \"빨간포션\",\n"
            + "\t\tidentifiedDescriptionName = {\n\t\t\t\"Say \\\"hi\\\"\",\n\t\t\t\" \",\n\t\t\t\"Weight: 7\",\n\t\t},\n"
            + "\t\tslotCount = 2,\n\t\tClassNum = 0,\n\t\tcostume = false,\n\t\tEffectID = 0\n\t},\n\t[502] = {\n", text);
        Assert.EndsWith("\t\tslotCount = 0,\n\t\tClassNum = 0,\n\t\tcostume = false,\n\t\tEffectID = 0\n\t},\n}\n", text);
    }

    [Fact]
    public void LeavesOutUnidentifiedFieldsAndForcesTheSlotCount()
    {
        // With unidentified off no unidentified field is written, and slot 4 overrides the table's
        // 2 for item 501.
        string text = Convert(Encoding.UTF8, false, 4);
        Assert.DoesNotContain("unidentified", text);
        Assert.DoesNotContain("slotCount = 2,", text);
        Assert.Contains("slotCount = 4,", text);
    }

    [Fact]
    public void AnsiOutputHoldsTheResourceNameIn949Bytes()
    {
        Encoding ansi = Encoding.GetEncoding(1252);
        // Hex dumps let the test find the 949 bytes of the resource name inside the 1252-encoded
        // output.
        string bytes = BitConverter.ToString(ansi.GetBytes(Convert(ansi, true, -1)));
        Assert.Contains(BitConverter.ToString(Korean.GetBytes("빨간포션")), bytes);
    }

    [Fact]
    public void MissingNameTableGivesNull()
    {
        // An empty folder lacks the display-name table.
        Assert.Null(Form1.BuildItemInfo(Tables(), Korean, Encoding.UTF8, true, -1));
    }
}
