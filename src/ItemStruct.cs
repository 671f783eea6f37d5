/*
 * Holds one item record and turns it into a text table entry. The record has an ID, name, resource
 * and description text, a slot count, a class number, a costume flag and an effect ID. StringTrim
 * tidies the text fields, and the two ResEncoding methods re-encode the resource strings between
 * code page 949, UTF-8 and a caller-given encoding. GetItemInfoFmt writes the record as a
 * bracketed, Lua-style block keyed by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1
{
    public class ItemStruct
    {
        /// <summary>
        /// Starts every string and list empty, so StringTrim and GetItemInfoFmt can run on a fresh
        /// instance without hitting null.
        /// </summary>
        public ItemStruct ()
        {
            Id = 0;
            UnidName = "";
            UnidRes = "";
            UnidDes = new List<string>();
            IdName = "";
            IdRes = "";
            IdDes = new List<string>();
            SlotCount = 0;
            ClassNum = 0;
            Costume = false;
            EffectID = 0;
    }

    public void StringTrim()
        {
            UnidName = UnidName.Trim();
            // Blank or whitespace-only description lines become a single space instead of being
            // dropped, so the line count stays the same. For example, "  " becomes " ".
            UnidDes = UnidDes.Select(str => (string.IsNullOrEmpty(str.Trim()) ? " " : str.Trim())).ToList();
            IdName = IdName.Trim();
            IdDes = IdDes.Select(str => (string.IsNullOrEmpty(str.Trim()) ? " " : str.Trim())).ToList();
        }

        /// <summary>
        /// Takes the UTF-8 bytes of each non-empty resource string and converts them to code page
        /// 949. It then reads those bytes as output_encode and converts them back to UTF-8 text.
        /// </summary>
        public void ResEncodingANSI(Encoding input_encode, Encoding output_encode)
        {
            if (!string.IsNullOrEmpty(UnidRes))
            {
                byte[] resEncoding = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding(949), Encoding.UTF8.GetBytes(UnidRes));
                resEncoding = Encoding.Convert(output_encode, Encoding.UTF8, resEncoding);
                UnidRes = Encoding.UTF8.GetString(resEncoding);
            }
            if (!string.IsNullOrEmpty(IdRes))
            {
                byte[] resEncoding = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding(949), Encoding.UTF8.GetBytes(IdRes));
                resEncoding = Encoding.Convert(output_encode, Encoding.UTF8, resEncoding);
                IdRes = Encoding.UTF8.GetString(resEncoding);
            }
        }

        /// <summary>
        /// Encodes each non-empty resource string with input_encode and treats those bytes as code
        /// page 949 when converting them to UTF-8. It then converts to output_encode and decodes
        /// the final bytes as UTF-8.
        /// </summary>
        public void ResEncodingUTF8(Encoding input_encode, Encoding output_encode)
        {
            if (!string.IsNullOrEmpty(UnidRes))
            {
                byte[] resEncoding = Encoding.Convert(Encoding.GetEncoding(949), Encoding.UTF8, input_encode.GetBytes(UnidRes));
                resEncoding = Encoding.Convert(Encoding.UTF8, output_encode, resEncoding);
                UnidRes = Encoding.UTF8.GetString(resEncoding);
            }
            if (!string.IsNullOrEmpty(IdRes))
            {
                byte[] resEncoding = Encoding.Convert(Encoding.GetEncoding(949), Encoding.UTF8, input_encode.GetBytes(IdRes));
                resEncoding = Encoding.Convert(Encoding.UTF8, output_encode, resEncoding);
                IdRes = Encoding.UTF8.GetString(resEncoding);
            }
        }

        /// <summary>
        /// Builds one entry as "[Id] = { ... }," with tab indentation and a closing newline, so
        /// entries can be joined into a larger table. dounidenty adds the Unid fields ahead of the
        /// Id fields.
        /// </summary>
        public string GetItemInfoFmt(bool dounidenty,short showslot)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\t[" + Id.ToString() + "] = {" + Environment.NewLine);
            if (dounidenty)
            {

                // The pattern matches any run of backslashes followed by a quote and writes it as
                // a single escaped quote. So say "hi" becomes say \"hi\", and an already escaped
                // \" stays \" rather than doubling.
                sb.Append("\t\tunidentifiedDisplayName = \"" + Regex.Replace(UnidName, "\\\\*\"", "\\\"") + "\"," + Environment.NewLine);
                sb.Append("\t\tunidentifiedResourceName = \"" + UnidRes + "\"," + Environment.NewLine);
                sb.Append("\t\tunidentifiedDescriptionName = {" + Environment.NewLine);
                // Each description line becomes its own quoted, comma-terminated row. An empty
                // list leaves a blank line between the braces.
                sb.Append(string.Join(Environment.NewLine, UnidDes.Select(str => string.Format("\t\t\t\"{0}\",", Regex.Replace(str, "\\\\*\"", "\\\"")))));
                sb.Append(Environment.NewLine + "\t\t}," + Environment.NewLine);
            }
            sb.Append("\t\tidentifiedDisplayName = \"" + Regex.Replace(IdName, "\\\\*\"", "\\\"") + "\"," + Environment.NewLine);
            sb.Append("\t\tidentifiedResourceName = \"" + IdRes + "\"," + Environment.NewLine);
            sb.Append("\t\tidentifiedDescriptionName = {" + Environment.NewLine);
            sb.Append(string.Join(Environment.NewLine, IdDes.Select(str => string.Format("\t\t\t\"{0}\",", Regex.Replace(str, "\\\\*\"", "\\\"")))));
            sb.Append(Environment.NewLine+ "\t\t}," + Environment.NewLine);
            // A negative showslot keeps the stored SlotCount. For example, -1 prints SlotCount,
            // while 3 prints slotCount = 3 whatever the field holds.
            if (showslot < 0)
            {
                sb.Append("\t\tslotCount = " + SlotCount.ToString() + "," + Environment.NewLine);
            }
            else
            {
                sb.Append("\t\tslotCount = " + showslot.ToString() + "," + Environment.NewLine);
            }
            sb.Append("\t\tClassNum = " + ClassNum.ToString() + "," + Environment.NewLine);
            sb.Append("\t\tcostume = " + (Costume ? "true" : "false") + "," + Environment.NewLine);
            // EffectID is the last key, so it gets no trailing comma.
            sb.Append("\t\tEffectID = " + EffectID.ToString() + Environment.NewLine);
            sb.Append("\t}," + Environment.NewLine);

            return sb.ToString();
        }

        public uint Id;
        public string UnidName;
        public string UnidRes;
        public List<string> UnidDes;
        public string IdName;
        public string IdRes;
        public List<string> IdDes;
        public ushort SlotCount;
        public ushort ClassNum;
        public bool Costume;
        public ushort EffectID;
    }
}
