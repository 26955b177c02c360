// Stand-in for FastReport .NET (FastReport.dll), which no package registry here serves: the report
// objects (page, bands, text) that the program's .frx templates hold. Only what the program calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using FastReport.Data;
using FastReport.Format;

namespace FastReport
{
    public enum HorzAlign { Left, Center, Right, Justify }

    public enum VertAlign { Top, Center, Bottom }

    [Flags]
    public enum BorderLines { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }

    [Flags]
    public enum PreviewButtons
    {
        None = 0, Print = 1, Open = 2, Save = 4, Email = 8, Find = 16, Zoom = 32, Outline = 64, PageSetup = 128,
        Edit = 256, Watermark = 512, Navigator = 1024, Close = 2048, CopyPage = 4096, DeletePage = 8192, About = 16384,
        All = 32767
    }

    /// <summary>Report units: object sizes are screen pixels at 96 dpi, paper sizes are millimetres.</summary>
    internal static class Units
    {
        public const float Millimeters = 96f / 25.4f;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Border
    {
        public BorderLines Lines { get; set; }
        public Color Color { get; set; } = Color.Black;
        public float Width { get; set; } = 1;
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class FillBase
    {
    }

    public class SolidFill : FillBase
    {
        public SolidFill()
        {
            Color = Color.Transparent;
        }

        public SolidFill(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    /// <summary>Every report object: a name, a parent, and a way to get a name no other object has.</summary>
    public abstract class Base
    {
        private static readonly Dictionary<string, int> nameCounters = new Dictionary<string, int>();

        public string Name { get; set; } = string.Empty;

        [Browsable(false)]
        public Base Parent { get; internal set; }

        /// <summary>The report of the page this object sits on, or null while it is not on a page.</summary>
        internal Report OwnerReport
        {
            get
            {
                Base obj = this;
                while (obj.Parent != null)
                    obj = obj.Parent;
                return (obj as ReportPage)?.Report;
            }
        }

        /// <summary>"Text", "Data", "GroupHeader": the type name without its Object/Band ending.</summary>
        internal string BaseName
        {
            get
            {
                string name = GetType().Name;
                foreach (string suffix in new[] { "Object", "Band" })
                {
                    if (name.Length > suffix.Length && name.EndsWith(suffix, StringComparison.Ordinal))
                        return name.Substring(0, name.Length - suffix.Length);
                }
                return name;
            }
        }

        public void CreateUniqueName()
        {
            // Objects are often named before they are placed on a page, so a counter per base name
            // keeps names apart; names already in the report are skipped when it is known.
            string baseName = BaseName;
            Report report = OwnerReport;
            HashSet<string> used = report != null ? report.CollectNames() : null;
            int number;
            nameCounters.TryGetValue(baseName, out number);
            do
            {
                number++;
            }
            while (used != null && used.Contains(baseName + number));
            nameCounters[baseName] = number;
            Name = baseName + number;
        }

        public override string ToString()
        {
            return Name + " (" + GetType().Name + ")";
        }
    }

    /// <summary>A list that makes its owner the parent of each item put into it.</summary>
    public class OwnedCollection<T> : Collection<T> where T : Base
    {
        private readonly Base owner;

        internal OwnedCollection(Base owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item != null)
                item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            if (item != null)
                item.Parent = owner;
            base.SetItem(index, item);
        }
    }

    public class BandCollection : OwnedCollection<BandBase>
    {
        internal BandCollection(Base owner) : base(owner)
        {
        }
    }

    public class ObjectCollection : OwnedCollection<ReportComponentBase>
    {
        internal ObjectCollection(Base owner) : base(owner)
        {
        }
    }

    public abstract class ComponentBase : Base
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public abstract class ReportComponentBase : ComponentBase
    {
        public Border Border { get; set; } = new Border();
        public FillBase Fill { get; set; }
    }

    public abstract class BandBase : ReportComponentBase
    {
        protected BandBase()
        {
            Objects = new ObjectCollection(this);
        }

        [Browsable(false)]
        public ObjectCollection Objects { get; private set; }
    }

    public class ReportTitleBand : BandBase
    {
    }

    public class PageHeaderBand : BandBase
    {
    }

    public class PageFooterBand : BandBase
    {
    }

    public class ReportSummaryBand : BandBase
    {
    }

    public class GroupFooterBand : BandBase
    {
    }

    public class DataBand : BandBase
    {
        /// <summary>The source's name as the .frx wrote it, looked up when the report is prepared.</summary>
        internal string DataSourceName;

        [Browsable(false)]
        public DataSourceBase DataSource { get; set; }
    }

    /// <summary>
    /// Starts a new group whenever Condition gives a new value; its rows are those of Data, and
    /// GroupFooter closes each group.
    /// </summary>
    public class GroupHeaderBand : BandBase
    {
        private GroupFooterBand groupFooter;
        private DataBand data;

        public string Condition { get; set; } = string.Empty;
        public bool KeepWithData { get; set; }

        [Browsable(false)]
        public GroupFooterBand GroupFooter
        {
            get { return groupFooter; }
            set
            {
                groupFooter = value;
                if (value != null && value.Parent == null)
                    value.Parent = this;
            }
        }

        [Browsable(false)]
        public DataBand Data
        {
            get { return data; }
            set
            {
                data = value;
                if (value != null && value.Parent == null)
                    value.Parent = this;
            }
        }
    }

    public class TextObject : ReportComponentBase
    {
        public TextObject()
        {
            Formats = new FormatCollection();
        }

        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font("Tahoma", 10f);
        public HorzAlign HorzAlign { get; set; }
        public VertAlign VertAlign { get; set; }

        /// <summary>Formats for the bracketed expressions of Text, in order; the last one serves the rest.</summary>
        [Browsable(false)]
        public FormatCollection Formats { get; private set; }
    }

    public class ReportPage : Base
    {
        public ReportPage()
        {
            Bands = new BandCollection(this);
        }

        [Browsable(false)]
        internal Report Report { get; set; }

        public float PaperWidth { get; set; } = 210;
        public float PaperHeight { get; set; } = 297;
        public float LeftMargin { get; set; } = 10;
        public float TopMargin { get; set; } = 10;
        public float RightMargin { get; set; } = 10;
        public float BottomMargin { get; set; } = 10;

        [Browsable(false)]
        public BandCollection Bands { get; private set; }

        /// <summary>The printable width between the margins, in report pixels.</summary>
        public float Width
        {
            get { return (PaperWidth - LeftMargin - RightMargin) * Units.Millimeters; }
        }

        /// <summary>The bands (with the data band and footer a group header holds) and the objects on them.</summary>
        [Browsable(false)]
        public List<Base> AllObjects
        {
            get
            {
                var list = new List<Base>();
                foreach (BandBase band in Bands)
                    AddBand(list, band);
                return list;
            }
        }

        private static void AddBand(List<Base> list, BandBase band)
        {
            if (band == null || list.Contains(band))
                return;
            list.Add(band);
            foreach (ReportComponentBase obj in band.Objects)
                list.Add(obj);
            var group = band as GroupHeaderBand;
            if (group != null)
            {
                AddBand(list, group.Data);
                AddBand(list, group.GroupFooter);
            }
        }
    }
}
