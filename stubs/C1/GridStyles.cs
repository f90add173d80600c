// Stand-in for the cell styles and the layout strings of the ComponentOne C1FlexGrid control
// used by Selvaria, written for this project from the way src/ calls it. It holds CellStyle,
// CellStyleCollection, CellRange and the reader of the two text formats below.
//
// STYLES TEXT (the .resx "<grid>.Styles" strings, read by new CellStyleCollection(string))
//   Entries are separated by tab characters; each entry is  Name{Key:Value;Key:Value;}
//   Name: Normal, Alternate, Fixed, Highlight, Focus, Editor, Search, Frozen, NewRow, EmptyArea,
//         SelectedColumnHeader, SelectedRowHeader, Subtotal0..Subtotal5 and GrandTotal are the
//         built-in styles; any other name creates a named style (grid.Styles["Name"]).
//   Keys:  BackColor, ForeColor, Border   a colour: a known name (White, ControlText, ...),
//                                         #RRGGBB (or #AARRGGBB), or r,g,b (or a,r,g,b)
//          Font       Family, Size[pt][, style=Style[, Style]]  e.g.  Arial, 9pt, style=Bold
//          TextAlign  a TextAlignEnum name, e.g. RightCenter
//          Format     a .NET format string applied to numeric cell values, e.g. #,##0.00
//   A value may be written in double quotes (needed when it contains ';' or '}').
//   Unknown keys, unparseable values and unparseable entries are skipped; null or "" gives
//   the default styles.
//   Example:
//     "Normal{Font:Arial, 9pt;BackColor:White;}\tFixed{BackColor:Control;ForeColor:ControlText;Border:#A0A0A0;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\tBUY{ForeColor:Blue;TextAlign:RightCenter;Format:\"#,##0.00\";}\t"
//
// COLUMNINFO TEXT (C1FlexGrid.ColumnInfo, the .resx "<grid>.ColumnInfo" strings)
//   "Count,FixedCols,0,0,0,100,Columns:" followed by tab-separated entries  Index{Key:Value;...}
//   Count sets Cols.Count and FixedCols sets Cols.Fixed; the other header numbers are ignored.
//   Keys:  Width        pixels (int)
//          Name         "quoted" column name (grid[row, "Name"], Cols["Name"])
//          Caption      "quoted" header text, shown in fixed row 0
//          TextAlign    a TextAlignEnum name, applied to the column's Style
//          Visible      True/False
//          AllowEditing True/False
//          AllowMerging True/False
//          DataType     a type name, e.g. System.Boolean: a value set into the column is stored
//                       as that type; any other key is ignored
//   Example:
//     "3,0,0,0,0,100,Columns:0{Width:70;Name:\"Symbol\";Caption:\"Symbol\";}\t1{Width:90;Name:\"Rate\";Caption:\"Rate\";TextAlign:RightCenter;}\t2{Name:\"Raw\";Visible:False;}\t"
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace C1.Win.C1FlexGrid
{
    public enum TextAlignEnum
    {
        LeftTop, LeftCenter, LeftBottom,
        CenterTop, CenterCenter, CenterBottom,
        RightTop, RightCenter, RightBottom,
        GeneralTop, GeneralCenter, GeneralBottom
    }

    public enum DisplayEnum { Normal, Stack }

    public enum CellStyleEnum { Subtotal0, Subtotal1, GrandTotal }

    /// <summary>The line drawn on the right and bottom edge of each cell.</summary>
    public class CellBorder
    {
        internal Color? color;
        private readonly CellStyle owner;
        internal CellBorder(CellStyle owner) { this.owner = owner; }

        public Color Color
        {
            get { return owner.Resolve(s => s.Border.color) ?? SystemColors.ControlDark; }
            set { color = value; }
        }
    }

    /// <summary>
    /// A set of display attributes. Attributes that were never set come from the style it is based
    /// on (Styles.Add(name, basedOn)) and then from the collection's Normal style.
    /// </summary>
    public class CellStyle
    {
        internal Color? back, fore;
        internal Font font;
        internal string format;
        internal TextAlignEnum? align;
        internal DisplayEnum? display;
        internal CellStyle basedOn;
        internal CellStyleCollection owner;
        internal readonly string name;
        private readonly CellBorder border;

        internal CellStyle(string name, CellStyleCollection owner, CellStyle basedOn)
        {
            this.name = name;
            this.owner = owner;
            this.basedOn = basedOn;
            border = new CellBorder(this);
        }

        /// <summary>This style's own value, then the based-on chain, then the collection's Normal.</summary>
        internal T? Resolve<T>(Func<CellStyle, T?> get) where T : struct
        {
            T? v = OwnOrBased(get);
            if (v == null && owner != null && owner.Normal != this) v = owner.Normal.OwnOrBased(get);
            return v;
        }

        internal T? OwnOrBased<T>(Func<CellStyle, T?> get) where T : struct
        {
            for (CellStyle s = this; s != null; s = s.basedOn)
            {
                T? v = get(s);
                if (v != null) return v;
            }
            return null;
        }

        internal TRef OwnOrBasedRef<TRef>(Func<CellStyle, TRef> get) where TRef : class
        {
            for (CellStyle s = this; s != null; s = s.basedOn)
            {
                TRef v = get(s);
                if (v != null) return v;
            }
            return null;
        }

        private TRef ResolveRef<TRef>(Func<CellStyle, TRef> get) where TRef : class
        {
            TRef v = OwnOrBasedRef(get);
            if (v == null && owner != null && owner.Normal != this) v = owner.Normal.OwnOrBasedRef(get);
            return v;
        }

        public Color BackColor
        {
            get { return Resolve(s => s.back) ?? SystemColors.Window; }
            set { back = value; }
        }

        public Color ForeColor
        {
            get { return Resolve(s => s.fore) ?? SystemColors.WindowText; }
            set { fore = value; }
        }

        public Font Font
        {
            get { return ResolveRef(s => s.font) ?? System.Windows.Forms.Control.DefaultFont; }
            set { font = value; }
        }

        public string Format
        {
            get { return ResolveRef(s => s.format) ?? ""; }
            set { format = value; }
        }

        public TextAlignEnum TextAlign
        {
            get { return Resolve(s => s.align) ?? TextAlignEnum.GeneralCenter; }
            set { align = value; }
        }

        public DisplayEnum Display
        {
            get { return Resolve(s => s.display) ?? DisplayEnum.Normal; }
            set { display = value; }
        }

        public CellBorder Border { get { return border; } }
    }

    /// <summary>The grid's styles: the built-in ones plus the named styles added by code or text.</summary>
    public class CellStyleCollection
    {
        private static readonly string[] BuiltIn =
        {
            "Normal", "Alternate", "Fixed", "Highlight", "Focus", "Editor", "Search", "Frozen", "NewRow",
            "EmptyArea", "SelectedColumnHeader", "SelectedRowHeader", "Subtotal0", "Subtotal1", "Subtotal2",
            "Subtotal3", "Subtotal4", "Subtotal5", "GrandTotal"
        };

        private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);

        internal CellStyleCollection()
        {
            foreach (string n in BuiltIn) styles[n] = new CellStyle(n, this, null);
            Fixed.BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
            Fixed.Border.Color = SystemColors.ControlDark;
            Highlight.BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
        }

        /// <summary>Reads the styles text described at the top of this file.</summary>
        public CellStyleCollection(string styleDefinitions) : this()
        {
            foreach (LayoutText.Entry e in LayoutText.Parse(styleDefinitions))
            {
                if (e.Name.Length == 0) continue;
                CellStyle s = this[e.Name] ?? Add(e.Name);
                foreach (KeyValuePair<string, string> kv in e.Values)
                {
                    switch (kv.Key.ToLowerInvariant())
                    {
                        case "backcolor": { Color? c = LayoutText.ParseColor(kv.Value); if (c != null) s.BackColor = c.Value; break; }
                        case "forecolor": { Color? c = LayoutText.ParseColor(kv.Value); if (c != null) s.ForeColor = c.Value; break; }
                        case "border": { Color? c = LayoutText.ParseColor(kv.Value); if (c != null) s.Border.Color = c.Value; break; }
                        case "font": { Font f = LayoutText.ParseFont(kv.Value); if (f != null) s.Font = f; break; }
                        case "textalign": { TextAlignEnum a; if (Enum.TryParse(kv.Value.Trim(), true, out a)) s.TextAlign = a; break; }
                        case "format": s.Format = kv.Value; break;
                    }
                }
            }
        }

        public CellStyle this[string name]
        {
            get
            {
                CellStyle s;
                return name != null && styles.TryGetValue(name, out s) ? s : null;
            }
        }

        public CellStyle this[CellStyleEnum style] { get { return this[style.ToString()]; } }

        /// <summary>Adds a named style; an existing style of that name is returned as it is.</summary>
        public CellStyle Add(string name)
        {
            return Add(name, null);
        }

        public CellStyle Add(string name, CellStyle basedOn)
        {
            CellStyle s = this[name];
            if (s == null)
            {
                s = new CellStyle(name, this, basedOn);
                styles[name] = s;
            }
            else if (basedOn != null && basedOn != s)
            {
                s.basedOn = basedOn;
            }
            return s;
        }

        public CellStyle Normal { get { return styles["Normal"]; } }
        public CellStyle Alternate { get { return styles["Alternate"]; } }
        public CellStyle Fixed { get { return styles["Fixed"]; } }
        public CellStyle Highlight { get { return styles["Highlight"]; } }
    }

    /// <summary>A block of cells; setting Style gives every cell in it that style.</summary>
    public struct CellRange
    {
        private readonly C1FlexGrid grid;
        private readonly int r1, c1, r2, c2;

        internal CellRange(C1FlexGrid grid, int r1, int c1, int r2, int c2)
        {
            this.grid = grid;
            this.r1 = Math.Min(r1, r2);
            this.r2 = Math.Max(r1, r2);
            this.c1 = Math.Min(c1, c2);
            this.c2 = Math.Max(c1, c2);
        }

        public CellStyle Style
        {
            get { return grid == null ? null : grid.GetCellStyle(r1, c1); }
            set
            {
                if (grid == null) return;
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++)
                        grid.SetCellStyle(r, c, value);
            }
        }
    }

    /// <summary>Reader shared by the Styles and ColumnInfo texts: tab-separated Name{Key:Value;} entries.</summary>
    internal static class LayoutText
    {
        internal class Entry
        {
            public string Name;
            public readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        }

        internal static List<Entry> Parse(string text)
        {
            var list = new List<Entry>();
            if (string.IsNullOrEmpty(text)) return list;
            int i = 0, n = text.Length;
            while (i < n)
            {
                int brace = text.IndexOf('{', i);
                if (brace < 0) break;
                string name = text.Substring(i, brace - i);
                var e = new Entry { Name = name.Substring(name.LastIndexOf('\t') + 1).Trim() };
                i = brace + 1;
                bool closed = false;
                while (i < n)
                {
                    while (i < n && (text[i] == ' ' || text[i] == ';')) i++;
                    if (i < n && text[i] == '}') { i++; closed = true; break; }
                    int colon = text.IndexOf(':', i);
                    if (colon < 0) { i = n; break; }
                    string key = text.Substring(i, colon - i).Trim();
                    i = colon + 1;
                    var val = new StringBuilder();
                    if (i < n && text[i] == '"')
                    {
                        i++;
                        while (i < n && text[i] != '"')
                        {
                            if (text[i] == '\\' && i + 1 < n) i++;
                            val.Append(text[i++]);
                        }
                        i++;
                        while (i < n && text[i] != ';' && text[i] != '}') i++;
                    }
                    else
                    {
                        while (i < n && text[i] != ';' && text[i] != '}') val.Append(text[i++]);
                    }
                    e.Values.Add(new KeyValuePair<string, string>(key, val.ToString().Trim()));
                }
                if (closed) list.Add(e);
                while (i < n && (text[i] == '\t' || text[i] == '\r' || text[i] == '\n' || text[i] == ' ')) i++;
            }
            return list;
        }

        internal static Color? ParseColor(string s)
        {
            s = s.Trim();
            if (s.Length == 0) return null;
            try
            {
                if (s[0] == '#')
                {
                    int v = int.Parse(s.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    return s.Length == 7 ? Color.FromArgb(255, Color.FromArgb(v)) : Color.FromArgb(v);
                }
                if (char.IsDigit(s[0]))
                {
                    string[] p = s.Split(',');
                    if (p.Length == 3) return Color.FromArgb(int.Parse(p[0].Trim()), int.Parse(p[1].Trim()), int.Parse(p[2].Trim()));
                    if (p.Length == 4) return Color.FromArgb(int.Parse(p[0].Trim()), int.Parse(p[1].Trim()), int.Parse(p[2].Trim()), int.Parse(p[3].Trim()));
                    return null;
                }
                Color c = Color.FromName(s);
                return c.IsKnownColor ? c : (Color?)null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static Font ParseFont(string s)
        {
            string[] p = s.Split(',');
            if (p.Length < 2) return null;
            float size;
            string sz = p[1].Trim();
            if (sz.EndsWith("pt", StringComparison.OrdinalIgnoreCase)) sz = sz.Substring(0, sz.Length - 2);
            if (!float.TryParse(sz, NumberStyles.Float, CultureInfo.InvariantCulture, out size) || size <= 0) return null;
            FontStyle style = FontStyle.Regular;
            for (int k = 2; k < p.Length; k++)
            {
                string t = p[k].Trim();
                if (t.StartsWith("style=", StringComparison.OrdinalIgnoreCase)) t = t.Substring(6);
                FontStyle fs;
                if (Enum.TryParse(t.Trim(), true, out fs)) style |= fs;
            }
            try { return new Font(p[0].Trim(), size, style, GraphicsUnit.Point); }
            catch (Exception) { return null; }
        }

        internal static bool? ParseBool(string s)
        {
            bool b;
            return bool.TryParse(s.Trim(), out b) ? b : (bool?)null;
        }
    }
}
