// Stand-in for FastReport .NET (FastReport.dll), which no package registry here serves: the report
// dictionary (registered data, parameters, totals). Only what the program calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;

namespace FastReport.Data
{
    public enum TotalType { Sum, Min, Max, Avg, Count }

    /// <summary>A registered DataTable; the engine moves CurrentRowNo while a data band prints.</summary>
    public class DataSourceBase : Base
    {
        public bool Enabled { get; set; }

        [Browsable(false)]
        public DataTable Table { get; internal set; }

        internal int CurrentRowNo = -1;

        internal int RowCount
        {
            get { return Table != null ? Table.Rows.Count : 0; }
        }

        internal DataRow CurrentRow
        {
            get { return CurrentRowNo >= 0 && CurrentRowNo < RowCount ? Table.Rows[CurrentRowNo] : null; }
        }
    }

    public class Parameter : Base
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// A running Count/Sum/Min/Max/Avg over the rows Evaluator prints; shown where PrintOn prints and
    /// started again after PrintOn or Resetter prints when ResetAfterPrint is set.
    /// </summary>
    public class Total : Base
    {
        internal string EvaluatorName, PrintOnName, ResetterName;
        internal int count;
        internal decimal sum, min, max;

        public TotalType TotalType { get; set; }
        public string Expression { get; set; } = string.Empty;
        public bool ResetAfterPrint { get; set; } = true;

        [Browsable(false)]
        public DataBand Evaluator { get; set; }

        [Browsable(false)]
        public BandBase PrintOn { get; set; }

        [Browsable(false)]
        public BandBase Resetter { get; set; }

        internal void Reset()
        {
            count = 0;
            sum = min = max = 0;
        }

        internal void Add(decimal value)
        {
            min = count == 0 ? value : Math.Min(min, value);
            max = count == 0 ? value : Math.Max(max, value);
            sum += value;
            count++;
        }

        internal object Value
        {
            get
            {
                switch (TotalType)
                {
                    case TotalType.Count: return count;
                    case TotalType.Min: return min;
                    case TotalType.Max: return max;
                    case TotalType.Avg: return count > 0 ? sum / count : 0m;
                    default: return sum;
                }
            }
        }
    }

    public class NamedCollection<T> : Collection<T> where T : Base
    {
        public T FindByName(string name)
        {
            foreach (T item in this)
            {
                if (item != null && string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    return item;
            }
            return null;
        }
    }

    public class TotalCollection : NamedCollection<Total>
    {
    }

    public class ParameterCollection : NamedCollection<Parameter>
    {
    }

    public class Dictionary
    {
        public TotalCollection Totals { get; } = new TotalCollection();
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        internal NamedCollection<DataSourceBase> DataSources { get; } = new NamedCollection<DataSourceBase>();
    }
}
