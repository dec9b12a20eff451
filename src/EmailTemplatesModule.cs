#pragma warning disable 0649
using System;
using System.Linq;
using System.Text;
using Soneta.Business;
using Soneta.Business.App;
using Soneta.Types;

namespace Selrator.Enova.EmailTemplates
{
  [System.CodeDom.Compiler.GeneratedCode("Soneta.CodeGenerators", "4")]
  public class EmailTemplatesModule : Soneta.Business.Module
  {
    #region Instance

    /// <summary>
    /// Retrieves an instance of <see cref="EmailTemplatesModule"/> for the given <see cref="Soneta.Business.ISessionable"/> Session.
    /// </summary>
    /// <param name="session">The associated session</param>
    /// <returns>An instance of <see cref="EmailTemplatesModule"/> for the <paramref name="session"/></returns>
    public static new EmailTemplatesModule GetInstance(ISessionable session)
    {
      return (EmailTemplatesModule) (session == null ? null : session.Session?.Modules[moduleInfo]);
    }

    #endregion

    #region Constructors
    static ModuleInfo moduleInfo = new ModuleInfo(session => new EmailTemplatesModule(session));
    private EmailTemplatesModule(Session session) : base(session)
    {
    }

    #endregion

    /// <summary>
    /// Collection of <see cref="EmailTemplates"/> table.
    /// </summary>
    public EmailTemplates EmailTemplates
    {
      get { return (EmailTemplates) Session.Tables[EmailTemplatesTableInfo]; }
    }

		public static readonly TableInfo EmailTemplatesTableInfo = new TableInfo.Create<EmailTemplates, EmailTemplate, EmailTemplateRecord>("EmailTem");
		private static Soneta.Business.App.KeyInfo keyInfoEmailTemplateWgName = new Soneta.Business.App.KeyInfo(EmailTemplatesTableInfo, (Soneta.Business.Table table) => new EmailTemplateTable.WgNameKey(table)) { Name = "WgName", Unique = true, PrimaryKey = true, KeyFields = new string[] { "Name" } };
		
    #region EmailTemplateSchema

    public static class EmailTemplateSchema
    {
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, string> NameBeforeEdit;
	  public static void AddNameBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, string> value) { NameBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, string>)Delegate.Combine(NameBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> NameAfterEdit;
	  public static void AddNameAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { NameAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(NameAfterEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, Soneta.Business.MemoText> ContentBeforeEdit;
	  public static void AddContentBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, Soneta.Business.MemoText> value) { ContentBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, Soneta.Business.MemoText>)Delegate.Combine(ContentBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> ContentAfterEdit;
	  public static void AddContentAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { ContentAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(ContentAfterEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, string> ToBeforeEdit;
	  public static void AddToBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, string> value) { ToBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, string>)Delegate.Combine(ToBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> ToAfterEdit;
	  public static void AddToAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { ToAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(ToAfterEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, string> SubjectBeforeEdit;
	  public static void AddSubjectBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, string> value) { SubjectBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, string>)Delegate.Combine(SubjectBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> SubjectAfterEdit;
	  public static void AddSubjectAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { SubjectAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(SubjectAfterEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, string> CCBeforeEdit;
	  public static void AddCCBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, string> value) { CCBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, string>)Delegate.Combine(CCBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> CCAfterEdit;
	  public static void AddCCAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { CCAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(CCAfterEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, string> BCCBeforeEdit;
	  public static void AddBCCBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, string> value) { BCCBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, string>)Delegate.Combine(BCCBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> BCCAfterEdit;
	  public static void AddBCCAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { BCCAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(BCCAfterEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow, string> DataTypeNameBeforeEdit;
	  public static void AddDataTypeNameBeforeEdit(Soneta.Business.RowDelegate<EmailTemplateRow, string> value) { DataTypeNameBeforeEdit = (Soneta.Business.RowDelegate<EmailTemplateRow, string>)Delegate.Combine(DataTypeNameBeforeEdit, value); }
      internal static Soneta.Business.RowDelegate<EmailTemplateRow> DataTypeNameAfterEdit;
	  public static void AddDataTypeNameAfterEdit(Soneta.Business.RowDelegate<EmailTemplateRow> value) { DataTypeNameAfterEdit = (Soneta.Business.RowDelegate<EmailTemplateRow>)Delegate.Combine(DataTypeNameAfterEdit, value); }
      internal static RowDelegate<EmailTemplateRow> OnLoaded;
      internal static RowDelegate<EmailTemplateRow> OnAdded;
      internal static RowDelegate<EmailTemplateRow> OnEditing;
      internal static RowDelegate<EmailTemplateRow> OnDeleting;
      internal static RowDelegate<EmailTemplateRow> OnDeleted;
      internal static RowDelegate<EmailTemplateRow> OnRepacked;

      public static void AddOnLoaded(RowDelegate<EmailTemplateRow> value) { OnLoaded = (RowDelegate<EmailTemplateRow>)Delegate.Combine(OnLoaded, value); }
      public static void AddOnAdded(RowDelegate<EmailTemplateRow> value) { OnAdded = (RowDelegate<EmailTemplateRow>)Delegate.Combine(OnAdded, value); }
      public static void AddOnEditing(RowDelegate<EmailTemplateRow> value) { OnEditing = (RowDelegate<EmailTemplateRow>)Delegate.Combine(OnEditing, value); }
      public static void AddOnDeleting(RowDelegate<EmailTemplateRow> value) { OnDeleting = (RowDelegate<EmailTemplateRow>)Delegate.Combine(OnDeleting, value); }
      public static void AddOnDeleted(RowDelegate<EmailTemplateRow> value) { OnDeleted = (RowDelegate<EmailTemplateRow>)Delegate.Combine(OnDeleted, value); }
      public static void AddOnRepacked(RowDelegate<EmailTemplateRow> value) { OnRepacked = (RowDelegate<EmailTemplateRow>)Delegate.Combine(OnRepacked, value); }
      internal static Soneta.Business.RowAccessRightsDelegate<EmailTemplateRow> OnCalcObjectRight;
      public static void AddOnCalcObjectRight(Soneta.Business.RowAccessRightsDelegate<EmailTemplateRow> value) { OnCalcObjectRight = (Soneta.Business.RowAccessRightsDelegate<EmailTemplateRow>)Delegate.Combine(OnCalcObjectRight, value); }
      internal static Soneta.Business.RowAccessRightsDelegate<EmailTemplateRow> OnCalcParentsObjectRight;
      public static void AddOnCalcParentsObjectRight(Soneta.Business.RowAccessRightsDelegate<EmailTemplateRow> value) { OnCalcParentsObjectRight = (Soneta.Business.RowAccessRightsDelegate<EmailTemplateRow>)Delegate.Combine(OnCalcParentsObjectRight, value); }
      internal static Soneta.Business.RowReadOnlyDelegate<EmailTemplateRow> OnCalcReadOnly;
      public static void AddOnCalcReadOnly(Soneta.Business.RowReadOnlyDelegate<EmailTemplateRow> value) { OnCalcReadOnly = (Soneta.Business.RowReadOnlyDelegate<EmailTemplateRow>)Delegate.Combine(OnCalcReadOnly, value); }
    }
    #endregion

    #region EmailTemplateTable
		public abstract class EmailTemplateTable : Soneta.Business.GuidedTable
		{
			public WgNameKey WgName { get { return (WgNameKey)Session.Keys[keyInfoEmailTemplateWgName]; } }

			protected EmailTemplateTable() {}
			public EmailTemplatesModule Module { get { return (EmailTemplatesModule)base.Module; } }
			public new IQueryable<EmailTemplate> AsQuery()
			{
				return base.AsQuery<EmailTemplate>();
			}
			public new EmailTemplate this[int id] { get { return (EmailTemplate)base[id]; } }
			public new EmailTemplate[] this[int[] ids] { get { return (EmailTemplate[])base[ids]; } }
			public new EmailTemplate this[Guid guid] { get { return (EmailTemplate)base[guid]; } }
			protected override Soneta.Business.Row CreateRow(Soneta.Business.RowCreator creator) { return new EmailTemplate(); }
			[Soneta.Langs.TranslateIgnore]
			sealed protected override void PrepareNames(StringBuilder names, string divider)
			{
				names.Append(divider);
				names.Append("Guid");
				names.Append(divider);
				names.Append("Name");
				names.Append(divider);
				names.Append("To");
				names.Append(divider);
				names.Append("Subject");
				names.Append(divider);
				names.Append("CC");
				names.Append(divider);
				names.Append("BCC");
				names.Append(divider);
				names.Append("DataTypeName");
			}
			public class WgNameKey : Soneta.Business.Key<EmailTemplate>
			{
				internal WgNameKey(Table table): base(table) {}
				protected override object[] GetData(Soneta.Business.Row row, Soneta.Business.Record rec) { return new object[] { ((EmailTemplateRecord)rec).Name.TrimEnd() }; }
				public EmailTemplate this[String name]
				{
					get { return Find(name); }
				}
			}
		} // EmailTemplateTable
	#endregion

	#region EmailTemplateRow
		/// <summary>
		/// Single row object of <see cref="EmailTemplate"/> table.
		/// <seealso cref="EmailTemplate"/>
		/// <seealso cref="EmailTemplateRow"/>
		/// </summary>
		[Caption("Szablon e-mail")]
		public abstract class EmailTemplateRow : Soneta.Business.GuidedRow
		{
      private EmailTemplatesModule.EmailTemplateRecord record;
      protected override void AssignRecord(Record rec) { record = (EmailTemplatesModule.EmailTemplateRecord)rec; }
		protected EmailTemplateRow():base(true){}

		protected override Row PrimaryRow { get { return null; } }
			public const int NameLength = 255;

		[Caption("Nazwa szablonu")]
		[MaxLength(EmailTemplatesModule.EmailTemplateRow.NameLength)]
		[Required]
		public String Name
		{
			get { if(record == null) GetRecord();  return record.Name; }
			set
			{
					EmailTemplateSchema.NameBeforeEdit?.Invoke(this, ref value);
					if (value != null)	value = value.TrimEnd();
					if(String.IsNullOrEmpty(value)) throw new Soneta.Business.RequiredException(this, "Name");
					if(value.Length > NameLength) throw new Soneta.Business.ValueToLongException(this, "Name", NameLength);
					GetEdit(record == null);
					record.Name = value;
					if(State != RowState.None) ResyncSet(EmailTemplatesModule.keyInfoEmailTemplateWgName);
				EmailTemplateSchema.NameAfterEdit?.Invoke(this);
			}
		}
			

		[Caption("Treść")]
		[Soneta.Types.ControlEdit(Soneta.Types.ControlEditKind.MemoText)]
		public Soneta.Business.MemoText Content
		{
			get { if(record == null) GetRecord();  if(record.Content == null) record.Content = CreateMemoText("Content"); return record.Content; }
			set
			{
				EmailTemplateSchema.ContentBeforeEdit?.Invoke(this, ref value);
				GetEdit(record == null);
				record.Content = value;
				EmailTemplateSchema.ContentAfterEdit?.Invoke(this);
			}
		}
			
			public const int ToLength = 255;

		[Caption("Odbiorcy")]
		[MaxLength(EmailTemplatesModule.EmailTemplateRow.ToLength)]
		public String To
		{
			get { if(record == null) GetRecord();  return record.To; }
			set
			{
					EmailTemplateSchema.ToBeforeEdit?.Invoke(this, ref value);
					value = value?.TrimEnd() ?? "";
					if(value.Length > ToLength) throw new Soneta.Business.ValueToLongException(this, "To", ToLength);
					GetEdit(record == null);
					record.To = value;
				EmailTemplateSchema.ToAfterEdit?.Invoke(this);
			}
		}
			public const int SubjectLength = 255;

		[Caption("Temat")]
		[MaxLength(EmailTemplatesModule.EmailTemplateRow.SubjectLength)]
		public String Subject
		{
			get { if(record == null) GetRecord();  return record.Subject; }
			set
			{
					EmailTemplateSchema.SubjectBeforeEdit?.Invoke(this, ref value);
					value = value?.TrimEnd() ?? "";
					if(value.Length > SubjectLength) throw new Soneta.Business.ValueToLongException(this, "Subject", SubjectLength);
					GetEdit(record == null);
					record.Subject = value;
				EmailTemplateSchema.SubjectAfterEdit?.Invoke(this);
			}
		}
			public const int CCLength = 255;

		[Caption("Odbiorca kopii")]
		[MaxLength(EmailTemplatesModule.EmailTemplateRow.CCLength)]
		public String CC
		{
			get { if(record == null) GetRecord();  return record.CC; }
			set
			{
					EmailTemplateSchema.CCBeforeEdit?.Invoke(this, ref value);
					value = value?.TrimEnd() ?? "";
					if(value.Length > CCLength) throw new Soneta.Business.ValueToLongException(this, "CC", CCLength);
					GetEdit(record == null);
					record.CC = value;
				EmailTemplateSchema.CCAfterEdit?.Invoke(this);
			}
		}
			public const int BCCLength = 255;

		[Caption("Ukryci odbiorcy kopii")]
		[MaxLength(EmailTemplatesModule.EmailTemplateRow.BCCLength)]
		public String BCC
		{
			get { if(record == null) GetRecord();  return record.BCC; }
			set
			{
					EmailTemplateSchema.BCCBeforeEdit?.Invoke(this, ref value);
					value = value?.TrimEnd() ?? "";
					if(value.Length > BCCLength) throw new Soneta.Business.ValueToLongException(this, "BCC", BCCLength);
					GetEdit(record == null);
					record.BCC = value;
				EmailTemplateSchema.BCCAfterEdit?.Invoke(this);
			}
		}
			public const int DataTypeNameLength = 255;

		[Caption("Kontekst danych")]
		[MaxLength(EmailTemplatesModule.EmailTemplateRow.DataTypeNameLength)]
		protected virtual String DataTypeName
		{
			get { if(record == null) GetRecord();  return record.DataTypeName; }
			set
			{
					EmailTemplateSchema.DataTypeNameBeforeEdit?.Invoke(this, ref value);
					if (value != null)	value = value.TrimEnd();
					if(value.Length > DataTypeNameLength) throw new Soneta.Business.ValueToLongException(this, "DataTypeName", DataTypeNameLength);
					GetEdit(record == null);
					record.DataTypeName = value;
				EmailTemplateSchema.DataTypeNameAfterEdit?.Invoke(this);
			}
		}
			[System.ComponentModel.Browsable(false)]
			public EmailTemplates Table 
			{
				get { return (EmailTemplates) base.Table; }
			}
			[System.ComponentModel.Browsable(false)]
			public EmailTemplatesModule Module{ get { return Table.Module; } }
			protected override TableInfo TableInfo{ get { return EmailTemplatesModule.EmailTemplatesTableInfo; } }

			public sealed override AccessRights GetObjectRight()
			{
				var result = this.CalcObjectRight();
				EmailTemplatesModule.EmailTemplateSchema.OnCalcObjectRight?.Invoke(this, ref result);
				return result;
			}

			protected sealed override AccessRights GetParentsObjectRight()
			{
				var result = this.CalcParentsObjectRight();
				EmailTemplatesModule.EmailTemplateSchema.OnCalcParentsObjectRight?.Invoke(this, ref result);
				return result;
			}
			protected override bool CalcReadOnly()
			{
				var result = false;
				EmailTemplatesModule.EmailTemplateSchema.OnCalcReadOnly?.Invoke(this, ref result);
				return result;
			}
			protected override void OnAdded()
			{
				base.OnAdded();
				Session.Verifiers.Add(new NameRequiredVerifier(this));
				EmailTemplatesModule.EmailTemplateSchema.OnAdded?.Invoke(this);
			}
			protected override void OnLoaded()
			{
				base.OnLoaded();
				EmailTemplatesModule.EmailTemplateSchema.OnLoaded?.Invoke(this);
			}
			protected override void OnEditing()
			{
				base.OnEditing();
				EmailTemplatesModule.EmailTemplateSchema.OnEditing?.Invoke(this);
			}
			protected override void OnDeleting()
			{
				base.OnDeleting();
				EmailTemplatesModule.EmailTemplateSchema.OnDeleting?.Invoke(this);
			}
			protected override void OnDeleted()
			{
				base.OnDeleted();
				EmailTemplatesModule.EmailTemplateSchema.OnDeleted?.Invoke(this);
			}
			protected override void OnRepacked()
			{
				base.OnRepacked();
				EmailTemplatesModule.EmailTemplateSchema.OnRepacked?.Invoke(this);
			}

      class NameRequiredVerifier : Soneta.Business.RequiredVerifier
      {
        internal NameRequiredVerifier(Soneta.Business.IRow row) : base(row, "Name") { }
        protected override bool IsValid() { 
				return !String.IsNullOrEmpty(((EmailTemplateRow)Row).Name); 
				}
      }

    } // class EmailTemplateRow
    #endregion

    #region EmailTemplateRecord
    /// <summary>
    /// Single record object of <see cref="EmailTemplate"/> table.
    /// </summary>
    public sealed class EmailTemplateRecord : Soneta.Business.GuidedRecord
    {
      [Required]
			[MaxLength(EmailTemplatesModule.EmailTemplateRow.NameLength)]
      public String Name = "";

      public MemoText Content;
      [MaxLength(EmailTemplatesModule.EmailTemplateRow.ToLength)]
      public String To = "";
      [MaxLength(EmailTemplatesModule.EmailTemplateRow.SubjectLength)]
      public String Subject = "";
      [MaxLength(EmailTemplatesModule.EmailTemplateRow.CCLength)]
      public String CC = "";
      [MaxLength(EmailTemplatesModule.EmailTemplateRow.BCCLength)]
      public String BCC = "";
      [MaxLength(EmailTemplatesModule.EmailTemplateRow.DataTypeNameLength)]
      public String DataTypeName = "";
      public EmailTemplateRecord() { }
      public override Record Clone()
      {
        EmailTemplateRecord result = (EmailTemplateRecord)MemberwiseClone();
        if (this.Content != null)
          result.Content = this.Content.Clone();
        return result;
      }
      public override void Load(RecordReader creator)
      {
				Guid = creator.Read_guid();
				Name = creator.Read_string();
				To = creator.Read_string();
				Subject = creator.Read_string();
				CC = creator.Read_string();
				BCC = creator.Read_string();
				DataTypeName = creator.Read_string();
			}
    } // class EmailTemplateRecord

 #endregion
	}

	#region StaticsEmailTemplatesModule
	// Statics & Extensions
	[System.CodeDom.Compiler.GeneratedCode("Soneta.CodeGenerators", "4")]
    public static class StaticsEmailTemplatesModule
		{
			/// <summary>
			/// Retrieves the instance of <see cref="EmailTemplatesModule"/> for the given <see cref="Soneta.Business.Session"/> Session.
			/// </summary>
			/// <param name="session">The associated session</param>
			/// <returns>An instance of <see cref="EmailTemplatesModule"/> for the <paramref name="session"/></returns>
			public static EmailTemplatesModule GetEmailTemplates(this Session session)
			{
				return EmailTemplatesModule.GetInstance(session);
			}
			public static TResult Record<TResult>(this IRecordInvoker<EmailTemplate, TResult> row, Action<EmailTemplatesModule.EmailTemplateRecord> action)
			{
				return row.InvokeAction(action, (rec, act) => ((Action<EmailTemplatesModule.EmailTemplateRecord>)act)((EmailTemplatesModule.EmailTemplateRecord)rec));
			}
		}
	#endregion
}
