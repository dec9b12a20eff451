// Stand-in of the host (Soneta.Business): records, memo fields and record access through an invoker.
using System;

namespace Soneta.Business
{
    public abstract class Record
    {
        public virtual Record Clone() => (Record)MemberwiseClone();

        // The stand-in has no database, so nothing calls this.
        public virtual void Load(RecordReader creator) { }
    }

    public abstract class GuidedRecord : Record
    {
        public Guid Guid = Guid.NewGuid();
    }

    // Reads a record from the host's database; the stand-in has none.
    public abstract class RecordReader
    {
        public abstract Guid Read_guid();
        public abstract string Read_string();
    }

    public class MemoText
    {
        private readonly string text;

        public MemoText(string text = "") { this.text = text; }

        public MemoText Clone() => new MemoText(text);

        public override string ToString() => text;

        public static explicit operator string(MemoText memo) => memo?.text;
        public static explicit operator MemoText(string text) => new MemoText(text);
    }

    /// <summary>
    /// Binary memo kept as the base64 text it is given.
    /// </summary>
    public class MemoBin
    {
        private readonly string base64;

        public MemoBin(string base64) { this.base64 = base64; }

        public override string ToString() => base64;
    }

    public interface IRecordInvoker<TRow, TResult> where TRow : Row
    {
        TResult InvokeAction(Delegate action, Action<Record, Delegate> invoke);
    }

    /// <summary>
    /// The invoker the host hands in for one row: makes the row ready to edit, runs the action
    /// on its record and returns the row.
    /// </summary>
    public class RowRecordInvoker<TRow> : IRecordInvoker<TRow, TRow> where TRow : Row
    {
        private readonly TRow row;

        public RowRecordInvoker(TRow row) { this.row = row; }

        public TRow InvokeAction(Delegate action, Action<Record, Delegate> invoke)
        {
            invoke(row.Edit(), action);
            return row;
        }
    }
}
