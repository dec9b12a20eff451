// Stand-in of the host (Soneta.Business.App): the infos from which a session makes its
// modules, tables and keys.
using System;

namespace Soneta.Business.App
{
    public class ModuleInfo
    {
        private readonly Func<Session, Module> create;

        public ModuleInfo(Func<Session, Module> create) { this.create = create; }

        internal Module Create(Session session) => create(session);
    }

    public abstract class TableInfo
    {
        protected TableInfo(string name) { Name = name; }

        public string Name { get; }
        internal abstract Type RowType { get; }
        internal abstract Table CreateTable(Session session);
        internal abstract Record CreateRecord();

        public class Create<TTable, TRow, TRecord> : TableInfo
            where TTable : Table, new() where TRow : Row where TRecord : Record, new()
        {
            public Create(string name) : base(name) { }

            internal override Type RowType => typeof(TRow);

            internal override Table CreateTable(Session session)
            {
                var table = new TTable();
                table.Load(session, this);
                return table;
            }

            internal override Record CreateRecord() => new TRecord();
        }
    }

    public class KeyInfo
    {
        private readonly Func<Table, Key> create;

        public KeyInfo(TableInfo tableInfo, Func<Table, Key> create)
        {
            TableInfo = tableInfo;
            this.create = create;
        }

        public TableInfo TableInfo { get; }
        public string Name { get; set; }
        public bool Unique { get; set; }
        public bool PrimaryKey { get; set; }
        public string[] KeyFields { get; set; }

        internal Key Create(Table table) => create(table);
    }
}

namespace Soneta.Business
{
    public abstract class Module
    {
        protected Module(Session session) { Session = session; }

        public Session Session { get; }
    }
}
