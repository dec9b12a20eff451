// Stand-in of the host (Soneta.Business): an in-memory login, sessions and transactions.
// Not the host itself; it keeps saved records in memory and does no database work.
using System;
using System.Collections.Generic;
using System.Linq;
using Soneta.Business.App;

namespace Soneta.Business
{
    public interface ISessionable
    {
        Session Session { get; }
    }

    public interface ITransaction : IDisposable
    {
        void Commit();
    }

    /// <summary>
    /// Holds what sessions saved: a clone of each record by table and row id.
    /// </summary>
    public class Login
    {
        internal readonly Dictionary<TableInfo, SortedDictionary<int, Record>> Saved = new Dictionary<TableInfo, SortedDictionary<int, Record>>();
        private int lastId;

        internal int NextId() => ++lastId;

        public Session CreateSession(bool readOnly, bool config) => new Session(this);
    }

    public class Session : ISessionable, IDisposable
    {
        internal Transaction transaction;

        internal Session(Login login)
        {
            Login = login;
            Modules = new Cache<ModuleInfo, Module>(info => info.Create(this));
            Tables = new Cache<TableInfo, Table>(info => info.CreateTable(this));
            Keys = new Cache<KeyInfo, Key>(info => info.Create(Tables[info.TableInfo]));
        }

        Session ISessionable.Session => this;

        public Login Login { get; }
        public Cache<ModuleInfo, Module> Modules { get; }
        public Cache<TableInfo, Table> Tables { get; }
        public Cache<KeyInfo, Key> Keys { get; }
        public List<RequiredVerifier> Verifiers { get; } = new List<RequiredVerifier>();

        public ITransaction Logout(bool editMode) => transaction = new Transaction(this);

        /// <summary>
        /// Closes the session: what its open transaction added and did not commit is dropped.
        /// </summary>
        public void Dispose() => transaction?.Dispose();

        /// <summary>
        /// Stores a clone of every added or edited row's record in the login.
        /// </summary>
        public void Save()
        {
            foreach (Table table in Tables.Values)
                foreach (Row row in table.Rows.Where(r => r.State == RowState.Added || r.State == RowState.Modified))
                {
                    if (!Login.Saved.TryGetValue(table.Info, out var records))
                        Login.Saved[table.Info] = records = new SortedDictionary<int, Record>();
                    records[row.ID] = row.Data.Clone();
                    row.State = RowState.Unchanged;
                }
        }

        /// <summary>
        /// Makes each item once per session from its info.
        /// </summary>
        public sealed class Cache<TInfo, TItem>
        {
            private readonly Dictionary<TInfo, TItem> items = new Dictionary<TInfo, TItem>();
            private readonly Func<TInfo, TItem> create;

            internal Cache(Func<TInfo, TItem> create) { this.create = create; }

            public TItem this[TInfo info] => items.TryGetValue(info, out var item) ? item : items[info] = create(info);

            internal IEnumerable<TItem> Values => items.Values;
        }
    }

    internal sealed class Transaction : ITransaction
    {
        private readonly Session session;
        private bool committed;
        internal readonly List<Row> Added = new List<Row>();

        internal Transaction(Session session) { this.session = session; }

        public void Commit()
        {
            // A verifier whose row was taken out of its table no longer counts.
            session.Verifiers.RemoveAll(v => v.Row.Table == null);
            RequiredVerifier failed = session.Verifiers.FirstOrDefault(v => !v.Valid);
            if (failed != null)
                throw new RequiredException(failed.Row, failed.Name);
            session.Verifiers.Clear();
            committed = true;
        }

        public void Dispose()
        {
            if (!committed)
                foreach (Row row in Added)
                    row.Table?.Remove(row);
            if (session.transaction == this)
                session.transaction = null;
        }
    }
}
