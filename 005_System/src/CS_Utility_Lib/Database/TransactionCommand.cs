using System.Data;

namespace CS_Utility_Lib.Database
{
	/// <summary>
	/// What Utils.ExecuteSQLTransaction runs for a command.
	/// </summary>
	public enum TransactionCommandTypes
	{
		NonQuery,
		GetDataTable,
		GetDataObject
	}

	/// <summary>
	/// One command of Utils.ExecuteSQLTransaction; ReturnValue receives the table or object it
	/// returns.
	/// </summary>
	public class TransactionCommand
	{
		public TransactionCommandTypes CommandType { get; set; }
		public string SQLStatement { get; set; }
		public IDataParameter[] DataParameters { get; set; }
		public object ReturnValue { get; set; }
	}
}
