/*
 * Turns a folder of #-delimited item tables into the text of a Lua table and saves it, from a
 * small form. The convert button gathers the folder, both code pages, the unidentified flag and
 * the slot value for BuildItemInfo. That method has Fill merge each table into one map of items,
 * of which only the display-name table adds ids. It then lets each item re-encode and format
 * itself, appending the items in ascending id order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // The combo boxes are drop-down lists of numbers only, so these picks (949 in, 65001
            // out) guarantee int.Parse in convertButton_Click gets a valid code page.
            inputComboBox.SelectedIndex = 0;
            outputComboBox.SelectedIndex = 1;
        }

        /// <summary>
        /// Reads the item tables in folder and returns the text of itemInfo.lua, or null when
        /// idnum2itemdisplaynametable.txt is missing.
        /// </summary>
        public static string BuildItemInfo(string folder, Encoding input, Encoding output, bool unidentified, short slot)
        {
            // Sorted by id, so a table listing 502 before 501 still yields [501] first.
            SortedDictionary<uint, ItemStruct> items = new SortedDictionary<uint, ItemStruct>();
            // Null signals that this required table is missing; the other tables are optional and
            // their false results are ignored.
            if (!Fill(items, folder, "idnum2itemdisplaynametable.txt", input, true, (item, text) => item.IdName = text.Replace('_', ' ')))
            {
                return null;
            }
            Fill(items, folder, "idnum2itemresnametable.txt", input, false, (item, text) => item.IdRes = text);
            Fill(items, folder, "idnum2itemdesctable.txt", input, false, (item, text) => item.IdDes = Lines(text));
            Fill(items, folder, "num2itemdisplaynametable.txt", input, false, (item, text) => item.UnidName = text.Replace('_', ' '));
            Fill(items, folder, "num2itemresnametable.txt", input, false, (item, text) => item.UnidRes = text);
            Fill(items, folder, "num2itemdesctable.txt", input, false, (item, text) => item.UnidDes = Lines(text));
            // Ids without a name record, such as 600 in the tests, are skipped. An unparsable
            // count leaves SlotCount at 0, since TryParse writes the default on failure.
            Fill(items, folder, "itemslotcounttable.txt", input, false, (item, text) => ushort.TryParse(text, out item.SlotCount));

            StringBuilder sb = new StringBuilder("tbl = {" + Environment.NewLine);
            foreach (ItemStruct item in items.Values)
            {
                item.StringTrim();
                // UTF-8 output (65001) takes the UTF-8 re-encoding path; every other code page
                // takes the ANSI path.
                if (output.CodePage == Encoding.UTF8.CodePage)
                {
                    item.ResEncodingUTF8(input, output);
                }
                else
                {
                    item.ResEncodingANSI(input, output);
                }
                sb.Append(item.GetItemInfoFmt(unidentified, slot));
            }
            sb.Append("}" + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Hands the text of each record id#text# to set with its item, which only add makes.
        /// Lines that start with // are skipped. False when the table is missing.
        /// </summary>
        private static bool Fill(SortedDictionary<uint, ItemStruct> items, string folder, string name, Encoding encoding, bool add, Action<ItemStruct, string> set)
        {
            string path = Path.Combine(folder, name);
            if (!File.Exists(path))
            {
                return false;
            }
            // For "502#A#\n501#B#" the parts are "502", "A", "\n501", "B", "", so ids need
            // trimming and a trailing odd part is skipped. Pairing holds only while each record
            // has exactly two # signs.
            string[] parts = string.Join("\n", File.ReadAllLines(path, encoding).Where(line => !line.StartsWith("//"))).Split('#');
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                uint id;
                if (uint.TryParse(parts[i].Trim(), out id) && (add || items.ContainsKey(id)))
                {
                    if (add)
                    {
                        // A repeated id replaces the earlier item, so its last record wins.
                        items[id] = new ItemStruct { Id = id };
                    }
                    set(items[id], parts[i + 1]);
                }
            }
            return true;
        }

        // A description record is "id#", its lines, then "#".
        private static List<string> Lines(string text)
        {
            // "\nA\n\nB\n" splits into "", "A", "", "B", "", and dropping both ends leaves A, ""
            // and B. Text without \n gives an empty list, as a negative Take count takes nothing.
            string[] lines = text.Split('\n');
            return lines.Skip(1).Take(lines.Length - 2).ToList();
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    folderTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void convertButton_Click(object sender, EventArgs e)
        {
            Encoding input = Encoding.GetEncoding(int.Parse(inputComboBox.Text));
            Encoding output = Encoding.GetEncoding(int.Parse(outputComboBox.Text));
            // The control keeps the value within -1 to 4, so the cast to short cannot overflow.
            string text = BuildItemInfo(folderTextBox.Text, input, output, unidentifiedCheckBox.Checked, (short)slotNumericUpDown.Value);
            if (text == null)
            {
                MessageBox.Show("idnum2itemdisplaynametable.txt was not found in the folder.");
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = "itemInfo.lua";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // GetBytes adds no preamble, so UTF-8 output carries no byte order mark.
                    File.WriteAllBytes(dialog.FileName, output.GetBytes(text));
                }
            }
        }
    }
}
