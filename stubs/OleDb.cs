// Stand-in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): the members FoodDB calls, on SQLite
// (Mono.Data.Sqlite) at the Data Source file, which reads this Jet SQL as written; dates are kept as ISO text.
namespace System.Data.OleDb
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Globalization;
	using Mono.Data.Sqlite;

	public enum OleDbType
	{
		Integer = 3,
		Double = 5,
		Date = 7,
		BigInt = 20,
		Char = 129
	}

	public sealed class OleDbConnection : DbConnection
	{
		private string cCS;
		private SqliteConnection cSql;

		public OleDbConnection(string connectionString)
		{
			cCS = connectionString;
		}

		public override string ConnectionString { get { return cCS; } set { cCS = value; } }
		public override string Database { get { return ""; } }
		/// <summary>
		/// While closed this throws NullReferenceException, whereas System.Data.OleDb throws
		/// InvalidOperationException.
		/// </summary>
		public override string ServerVersion { get { return cSql.ServerVersion; } }
		public override ConnectionState State { get { return cSql == null ? ConnectionState.Closed : cSql.State; } }

		// The database file.
		public override string DataSource
		{
			get {
				DbConnectionStringBuilder b = new DbConnectionStringBuilder();
				b.ConnectionString = cCS;
				object v;
				return b.TryGetValue("Data Source", out v) ? (string)v : "";
			}
		}

		internal SqliteConnection pSql { get { return cSql; } }

		public override void Open()
		{
			if (cSql != null)
				throw new InvalidOperationException("The connection is already open.");
			SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
			b.DataSource = DataSource;
			b.FailIfMissing = true;
			cSql = new SqliteConnection(b.ConnectionString);
			try {
				cSql.Open();
			}
			catch {
				cSql.Dispose();
				cSql = null;
				throw;
			}
		}

		public override void Close()
		{
			if (cSql != null) {
				cSql.Dispose();
				cSql = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}

		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
		/// <summary>
		/// Transactions throw NotSupportedException here, though OleDbConnection supports
		/// BeginTransaction.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
		protected override DbCommand CreateDbCommand() { return new OleDbCommand(null, this); }
	}

	public sealed class OleDbCommand : DbCommand
	{
		private string cSQL;
		private OleDbConnection cCn;
		private OleDbParameterCollection cPc = new OleDbParameterCollection();
		private UpdateRowSource cURS = UpdateRowSource.None;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			cSQL = cmdText;
			cCn = connection;
		}

		public override string CommandText { get { return cSQL; } set { cSQL = value; } }
		/// <summary>
		/// Always 30, with the setter ignored; OleDbCommand keeps the value it is given (default
		/// 30).
		/// </summary>
		public override int CommandTimeout { get { return 30; } set { } }
		/// <summary>
		/// Always Text, with the setter ignored; OleDbCommand also accepts StoredProcedure and
		/// TableDirect.
		/// </summary>
		public override CommandType CommandType { get { return CommandType.Text; } set { } }
		public override bool DesignTimeVisible { get { return false; } set { } }
		public override UpdateRowSource UpdatedRowSource { get { return cURS; } set { cURS = value; } }
		protected override DbConnection DbConnection { get { return cCn; } set { cCn = (OleDbConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return cPc; } }
		/// <summary>
		/// Always null, with the setter ignored; OleDbCommand keeps the transaction it is given.
		/// </summary>
		protected override DbTransaction DbTransaction { get { return null; } set { } }
		public new OleDbParameterCollection Parameters { get { return cPc; } }

		public override void Cancel() { }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand c = mSqlite())
				return c.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			using (SqliteCommand c = mSqlite())
				return c.ExecuteScalar();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return mSqlite().ExecuteReader(behavior);
		}

		// The same statement for SQLite, its ? markers bound by position.
		private SqliteCommand mSqlite()
		{
			if (cCn == null || cCn.pSql == null)
				throw new InvalidOperationException("The connection is not open.");
			SqliteCommand c = new SqliteCommand(cSQL, cCn.pSql);
			foreach (OleDbParameter p in cPc)
				c.Parameters.Add(new SqliteParameter(null, p.mBind()));
			return c;
		}
	}

	public sealed class OleDbParameter : DbParameter
	{
		// The one text form of a Date value in the database; it sorts in time order and reads back equal.
		internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

		private string cName = "";
		private string cCol = "";
		private object cVal;
		private int cSize;
		private OleDbType cType;
		private bool cTyped;
		private DbType cDbType = DbType.Object;
		private ParameterDirection cDir = ParameterDirection.Input;
		private DataRowVersion cVer = DataRowVersion.Current;
		private bool cNullable;
		private bool cNullMap;

		public OleDbParameter() { }

		public OleDbParameter(string name, object value)
		{
			cName = name;
			cVal = value;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
		{
			cName = name;
			cType = dataType;
			cTyped = true;
			cSize = size;
			cCol = srcColumn;
		}

		public override string ParameterName { get { return cName; } set { cName = value; } }
		public override object Value { get { return cVal; } set { cVal = value; } }
		public override int Size { get { return cSize; } set { cSize = value; } }
		/// <summary>
		/// Stays Object unless set; OleDbParameter derives DbType from its OleDbType or value and
		/// keeps the two in step.
		/// </summary>
		public override DbType DbType { get { return cDbType; } set { cDbType = value; } }
		public override ParameterDirection Direction { get { return cDir; } set { cDir = value; } }
		public override bool IsNullable { get { return cNullable; } set { cNullable = value; } }
		public override string SourceColumn { get { return cCol; } set { cCol = value; } }
		public override bool SourceColumnNullMapping { get { return cNullMap; } set { cNullMap = value; } }
		public override DataRowVersion SourceVersion { get { return cVer; } set { cVer = value; } }
		public override void ResetDbType() { cDbType = DbType.Object; }

		// The value converted by its OleDbType as a provider does; a Date (a DateTime, or text in the current
		// culture) becomes DateFormat text. Without a type, a value goes as it is, a DateTime as a Date.
		internal object mBind()
		{
			object v = cVal;
			if (v == null || v == DBNull.Value)
				return DBNull.Value;
			CultureInfo c = CultureInfo.CurrentCulture;
			if (!cTyped)
				return v is DateTime ? ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture) : v;
			switch (cType) {
				case OleDbType.Date:
					return Convert.ToDateTime(v, c).ToString(DateFormat, CultureInfo.InvariantCulture);
				case OleDbType.Double:
					return Convert.ToDouble(v, c);
				case OleDbType.Integer:
					return Convert.ToInt32(v, c);
				case OleDbType.BigInt:
					return Convert.ToInt64(v, c);
				default:
					return Convert.ToString(v, c);
			}
		}
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private List<OleDbParameter> cList = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter value)
		{
			// Adds without the check OleDbParameterCollection makes that the parameter is not
			// already in another collection.
			cList.Add(value);
			return value;
		}

		public OleDbParameter Add(string parameterName, OleDbType oleDbType)
		{
			return Add(new OleDbParameter(parameterName, oleDbType, 0, ""));
		}

		public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn)
		{
			return Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn));
		}

		public OleDbParameter AddWithValue(string parameterName, object value)
		{
			return Add(new OleDbParameter(parameterName, value));
		}

		public override int Count { get { return cList.Count; } }
		public override object SyncRoot { get { return ((ICollection)cList).SyncRoot; } }
		public override int Add(object value) { cList.Add((OleDbParameter)value); return cList.Count - 1; }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() { cList.Clear(); }
		public override bool Contains(object value) { return cList.Contains(value as OleDbParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)cList).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return cList.GetEnumerator(); }
		public override int IndexOf(object value) { return cList.IndexOf(value as OleDbParameter); }
		/// <summary>
		/// Matches the exact, case-sensitive name only, and a missing name gives -1, so the name
		/// lookups below throw ArgumentOutOfRangeException; OleDbParameterCollection also matches
		/// ignoring case and throws IndexOutOfRangeException for a missing name.
		/// </summary>
		public override int IndexOf(string parameterName) { return cList.FindIndex(p => p.ParameterName == parameterName); }
		public override void Insert(int index, object value) { cList.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { cList.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { cList.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return cList[index]; }
		protected override DbParameter GetParameter(string parameterName) { return cList[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { cList[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { cList[IndexOf(parameterName)] = (OleDbParameter)value; }
	}

	public sealed class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
		public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
		public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
		public new OleDbCommand DeleteCommand { get { return (OleDbCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
	}
}
