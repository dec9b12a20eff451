// Stand-in of the host (Soneta.Business): tables and keys over the rows a session holds in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Soneta.Business.App;

namespace Soneta.Business
{
    public sealed class RowCreator
    {
        internal RowCreator() { }
    }

    public abstract class Table
    {
        private readonly List<Row> rows = new List<Row>();

        public Session Session { get; private set; }
        internal TableInfo Info { get; private set; }
        internal IEnumerable<Row> Rows => rows;

        // Generated table classes are nested in their module's class.
        public Module Module => Session.Modules.Values.FirstOrDefault(m => m.GetType().GetNestedTypes().Any(t => t.IsInstanceOfType(this)));

        protected abstract Row CreateRow(RowCreator creator);

        protected virtual void PrepareNames(StringBuilder names, string divider) { }

        /// <summary>
        /// Loads, as rows of this session, what the login holds for the table.
        /// </summary>
        internal void Load(Session session, TableInfo info)
        {
            Session = session;
            Info = info;
            if (!session.Login.Saved.TryGetValue(info, out var records))
                return;
            foreach (var saved in records)
            {
                Row row = CreateRow(new RowCreator());
                row.Attach(this, saved.Key, RowState.Unchanged);
                row.SetRecord(saved.Value.Clone());
                rows.Add(row);
                row.Loaded();
            }
        }

        public void AddRow(Row row)
        {
            row.Attach(this, Session.Login.NextId(), RowState.Added);
            rows.Add(row);
            Session.transaction?.Added.Add(row);
            row.Added();
        }

        internal void Remove(Row row)
        {
            rows.Remove(row);
            row.Attach(null, 0, RowState.None);
        }

        public IQueryable<T> AsQuery<T>() where T : Row => rows.OfType<T>().AsQueryable();

        public Row this[int id] => rows.FirstOrDefault(r => r.ID == id);

        // An array of the row type, so that the generated classes can cast it.
        public Row[] this[int[] ids]
        {
            get
            {
                var result = (Row[])Array.CreateInstance(Info.RowType, ids.Length);
                for (int i = 0; i < ids.Length; i++)
                    result[i] = this[ids[i]];
                return result;
            }
        }
    }

    public abstract class GuidedTable : Table
    {
        public Row this[Guid guid] => Rows.OfType<GuidedRow>().FirstOrDefault(r => r.Guid == guid);
    }

    public abstract class Key
    {
        protected Key(Table table) { Table = table; }

        public Table Table { get; }

        protected abstract object[] GetData(Row row, Record rec);

        internal Row FindRow(object[] values, Row except) =>
            Table.Rows.FirstOrDefault(r => r != except && GetData(r, r.Data).SequenceEqual(values));

        internal object[] GetData(Row row) => GetData(row, row.Data);
    }

    public abstract class Key<T> : Key where T : Row
    {
        protected Key(Table table) : base(table) { }

        public T Find(params object[] values) => (T)FindRow(values, null);
    }
}
