// Replaces LANNOLOR.LayoutIO.CommonLayoutManager: a small replacement of the maker's library,
// written from this project's callers (PropertyIoHelper). The .pfs layout here is this
// replacement's own plain-text sectioned parameter file:
//   [Chart]
//      [ChartStyle]
//         [General]
//            TitleVisible = true
//            TitleText = 'Title'
//         EndSect  // General
//      EndSect  // ChartStyle
//   EndSect  // Chart
// Values: true/false, 12 (int), 1.5 or 2.0 (double), 'text' (\\, \n and \r escaped),
// date(yyyy-MM-dd HH:mm:ss.fff), color(Red), color(a, r, g, b), color() for Color.Empty,
// font('name', size, style, unit) and null. Enums are written as their int value.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace LANNOLOR.LayoutIO
{
    /// <summary>
    /// Collects item/property values and writes them to, or reads them from, a .pfs file. A
    /// value that is a Dictionary&lt;string, object&gt; becomes a nested section.
    /// </summary>
    public class CommonLayoutManager
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        /// <summary>Stores a value, replacing any earlier value of the same item and property.</summary>
        public void AddItemPropertyValuePair(string item, string property, object value)
        {
            object properties;
            if (!_items.TryGetValue(item, out properties))
                _items[item] = properties = new Dictionary<string, object>();
            ((Dictionary<string, object>)properties)[property] = value;
        }

        /// <summary>The stored value, or null when there is none.</summary>
        public object this[string item, string property]
        {
            get
            {
                object properties, value;
                return _items.TryGetValue(item, out properties) &&
                       ((Dictionary<string, object>)properties).TryGetValue(property, out value) ? value : null;
            }
        }

        /// <summary>Writes all items, one section each, inside a section named sectionName.</summary>
        public void WriteToPfs(string fileName, string sectionName)
        {
            var text = new StringBuilder();
            WriteSection(text, sectionName, _items, 0);
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        /// <summary>Reads the items of the section named sectionName from the file.</summary>
        public void ReadFromPfs(string fileName, string sectionName)
        {
            var lines = File.ReadAllLines(fileName);
            var index = 0;
            object section;
            if (!ReadSection(lines, ref index).TryGetValue(sectionName, out section) || !(section is Dictionary<string, object>))
                return;
            foreach (var item in (Dictionary<string, object>)section)
            {
                var properties = item.Value as Dictionary<string, object>;
                if (properties == null) continue;
                foreach (var property in properties)
                    AddItemPropertyValuePair(item.Key, property.Key, property.Value);
            }
        }

        private static void WriteSection(StringBuilder text, string name, Dictionary<string, object> values, int depth)
        {
            var indent = new string(' ', 3 * depth);
            text.Append(indent).Append('[').Append(name).AppendLine("]");
            foreach (var pair in values)
            {
                var dictionary = pair.Value as Dictionary<string, object>;
                if (dictionary != null)
                    WriteSection(text, pair.Key, dictionary, depth + 1);
                else
                    text.Append(indent).Append("   ").Append(pair.Key).Append(" = ").AppendLine(Format(pair.Value));
            }
            text.Append(indent).Append("EndSect  // ").AppendLine(name);
        }

        /// <summary>Reads keyword lines and nested sections up to the next EndSect.</summary>
        private static Dictionary<string, object> ReadSection(string[] lines, ref int index)
        {
            var values = new Dictionary<string, object>();
            while (index < lines.Length)
            {
                var line = lines[index++].Trim();
                if (line.StartsWith("EndSect"))
                    break;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    values[line.Substring(1, line.Length - 2)] = ReadSection(lines, ref index);
                    continue;
                }
                var equals = line.IndexOf('=');
                if (equals > 0 && !line.StartsWith("//"))
                    values[line.Substring(0, equals).Trim()] = Parse(line.Substring(equals + 1).Trim());
            }
            return values;
        }

        private static string Format(object value)
        {
            if (value == null) return "null";
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is Enum || value is int) return Convert.ToInt32(value).ToString(Inv);
            if (value is double || value is float)
            {
                // A double always shows '.', 'E', NaN or Infinity, so it reads back as a double.
                var number = Convert.ToDouble(value).ToString("R", Inv);
                return number.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? number + ".0" : number;
            }
            if (value is DateTime) return "date(" + ((DateTime)value).ToString(DateFormat, Inv) + ")";
            if (value is Color)
            {
                var color = (Color)value;
                if (color.IsEmpty) return "color()";
                if (color.IsNamedColor) return "color(" + color.Name + ")";
                return string.Format(Inv, "color({0}, {1}, {2}, {3})", color.A, color.R, color.G, color.B);
            }
            var font = value as Font;
            if (font != null)
                return string.Format(Inv, "font('{0}', {1}, {2}, {3})", font.Name, font.Size.ToString("R", Inv), (int)font.Style, (int)font.Unit);
            return "'" + Convert.ToString(value, Inv).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r") + "'";
        }

        private static object Parse(string text)
        {
            if (text == "null") return null;
            if (text == "true") return true;
            if (text == "false") return false;
            if (text.StartsWith("'")) return Unescape(text.Substring(1, text.Length - 2));
            var open = text.IndexOf('(');
            if (open > 0)
            {
                var inner = text.Substring(open + 1, text.LastIndexOf(')') - open - 1).Trim();
                switch (text.Substring(0, open))
                {
                    case "date":
                        return DateTime.ParseExact(inner, DateFormat, Inv);
                    case "color":
                        if (inner.Length == 0) return Color.Empty;
                        var argb = inner.Split(',');
                        if (argb.Length == 1) return Color.FromName(inner);
                        return Color.FromArgb(int.Parse(argb[0], Inv), int.Parse(argb[1], Inv), int.Parse(argb[2], Inv), int.Parse(argb[3], Inv));
                    case "font":
                        var quote = inner.LastIndexOf('\'');
                        var parts = inner.Substring(quote + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        return new Font(inner.Substring(1, quote - 1), float.Parse(parts[0], NumberStyles.Float, Inv),
                            (FontStyle)int.Parse(parts[1], Inv), (GraphicsUnit)int.Parse(parts[2], Inv));
                }
            }
            int integer;
            if (int.TryParse(text, NumberStyles.AllowLeadingSign, Inv, out integer)) return integer;
            return double.Parse(text, NumberStyles.Float, Inv);
        }

        private static string Unescape(string text)
        {
            var result = new StringBuilder(text.Length);
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] != '\\' || i + 1 == text.Length)
                {
                    result.Append(text[i]);
                    continue;
                }
                var next = text[++i];
                result.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next);
            }
            return result.ToString();
        }
    }
}
