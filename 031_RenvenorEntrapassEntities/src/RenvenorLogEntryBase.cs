/*
 * IRenvenorLogEntry adds CSV output to a log entry typed by RenvenorLogCategory.
 * RenvenorLogEntryBase stores the category and writes the "[level][category]" prefix. It also
 * supplies the shared CSV format, leaving the sub message and the CSV row to subclasses.
 */
using ApplicationFramework;
using ApplicationFramework.Models;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Entities
{
	public interface IRenvenorLogEntry : ILogEntry<RenvenorLogCategory>
	{
		string GetCsvMessage();
	}
}

namespace Renvenor.Entrapass.Entities.Logs
{
	public abstract class RenvenorLogEntryBase : LogEntryBase, IRenvenorLogEntry
	{
		private readonly RenvenorLogCategory _category;

		protected RenvenorLogEntryBase(LoggingLevelType loggingLevel, RenvenorLogCategory category, int callStackFrameToSkip = 4)
			: base(loggingLevel, callStackFrameToSkip)
		{
			_category = category;
		}

		protected override string GetLoggingLevelAndCategoryFormat()
		{
			// The category is printed through the enum's ToString, so combined flags such as
			// Detail | LdapClient show as "Detail, LdapClient".
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0}][{1}]", LoggingLevel, Category);
		}

		public RenvenorLogCategory Category
		{
			get { return _category; }
		}

		/// <summary>
		/// Five columns: the first is formatted as a date and time to the second, and the other
		/// four are inserted as they are.
		/// </summary>
		protected const string CsvLogFormat= "{0:yyyy-MM-dd HH:mm:ss},{1},{2},{3},{4}";
		public abstract string GetCsvMessage();
	}
}
