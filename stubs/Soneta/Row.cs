// Stand-in of the host (Soneta.Business): rows, their records, states, rights and event hooks.
using System;
using Soneta.Business.App;

namespace Soneta.Business
{
    public delegate void RowDelegate<TRow>(TRow row);
    public delegate void RowDelegate<TRow, T>(TRow row, ref T value);
    public delegate void RowAccessRightsDelegate<TRow>(TRow row, ref AccessRights rights);
    public delegate void RowReadOnlyDelegate<TRow>(TRow row, ref bool readOnly);

    public enum RowState { None, Added, Unchanged, Modified }

    public enum AccessRights { Denied, ReadOnly, Full }

    public interface IRow
    {
        Table Table { get; }
    }

    public abstract class Row : IRow
    {
        private Record record;

        public int ID { get; private set; }
        public Table Table { get; private set; }
        public RowState State { get; internal set; }
        public Session Session => Table?.Session;

        protected abstract TableInfo TableInfo { get; }
        protected virtual Row PrimaryRow => null;

        internal Record Data
        {
            get { GetRecord(); return record; }
        }

        protected abstract void AssignRecord(Record rec);

        internal void SetRecord(Record rec) => AssignRecord(record = rec);

        internal void Attach(Table table, int id, RowState state)
        {
            Table = table;
            ID = id;
            State = state;
        }

        protected void GetRecord()
        {
            if (record == null)
                SetRecord(TableInfo.CreateRecord());
        }

        /// <summary>
        /// Makes the row ready for a setter: refuses a read-only row or one without full rights,
        /// and marks a loaded row as edited.
        /// </summary>
        protected void GetEdit(bool createRecord)
        {
            if (createRecord)
                GetRecord();
            if (CalcReadOnly() || GetObjectRight() < AccessRights.Full || GetParentsObjectRight() < AccessRights.Full)
                throw new InvalidOperationException($"The row {this} cannot be edited.");
            if (State == RowState.Unchanged)
            {
                State = RowState.Modified;
                OnEditing();
            }
        }

        internal Record Edit()
        {
            GetEdit(true);
            return record;
        }

        protected MemoText CreateMemoText(string name) => new MemoText();

        protected void ResyncSet(KeyInfo keyInfo)
        {
            Key key = Session.Keys[keyInfo];
            if (keyInfo.Unique && key.FindRow(key.GetData(this), this) != null)
                throw new InvalidOperationException($"A row with the same {keyInfo.Name} already exists.");
        }

        public virtual AccessRights GetObjectRight() => CalcObjectRight();
        protected virtual AccessRights GetParentsObjectRight() => CalcParentsObjectRight();
        protected AccessRights CalcObjectRight() => AccessRights.Full;
        protected AccessRights CalcParentsObjectRight() => PrimaryRow?.GetObjectRight() ?? AccessRights.Full;
        protected virtual bool CalcReadOnly() => false;

        internal void Added() => OnAdded();
        internal void Loaded() => OnLoaded();

        protected virtual void OnAdded() { }
        protected virtual void OnLoaded() { }
        protected virtual void OnEditing() { }
        protected virtual void OnDeleting() { }
        protected virtual void OnDeleted() { }
        protected virtual void OnRepacked() { }
    }

    public abstract class GuidedRow : Row
    {
        // The flag is the host's; every new record of the stand-in gets a Guid.
        protected GuidedRow(bool guided) { }

        public Guid Guid => ((GuidedRecord)Data).Guid;
    }

    public abstract class RequiredVerifier
    {
        protected RequiredVerifier(IRow row, string name)
        {
            Row = row;
            Name = name;
        }

        public IRow Row { get; }
        public string Name { get; }

        internal bool Valid => IsValid();

        protected abstract bool IsValid();
    }

    public class RequiredException : Exception
    {
        public RequiredException(IRow row, string name) : base($"The field {name} is required.") { }
    }

    public class ValueToLongException : Exception
    {
        public ValueToLongException(IRow row, string name, int length) : base($"The field {name} is longer than {length} characters.") { }
    }
}
