/*
 * Defines a plain-text log entry and an error entry that adds an exception to that text. Both
 * entries produce a CSV row: the current time, the message, and three empty columns.
 */
using System;
using System.Globalization;
using ApplicationFramework.Models;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Entities.Logs
{
	public class RenvenorSimpleTextLogEntry : RenvenorLogEntryBase
	{
		public RenvenorSimpleTextLogEntry(LoggingLevelType loggingLevel, RenvenorLogCategory category, string subMessage, int callStackFrameToSkip = 4)
			: base(loggingLevel, category, callStackFrameToSkip)
		{
			SubMessage = subMessage;
		}

		protected override string GetSubMessage()
		{
			return SubMessage;
		}

		public string SubMessage { get; set; }


		public override string GetCsvMessage()
		{
			// Calls the virtual GetSubMessage, so the error subclass's exception text also goes
			// into the CSV message column.
			return string.Format(CultureInfo.InvariantCulture, CsvLogFormat, System.DateTime.Now, GetSubMessage(), string.Empty, string.Empty, string.Empty);
		}
	}

	public class RenvenorErrorLogEntry : RenvenorSimpleTextLogEntry
	{
		/// <summary>
		/// Frame skip defaults to 5 rather than 4 and is passed through to the base.
		/// </summary>
		public RenvenorErrorLogEntry(LoggingLevelType loggingLevel, RenvenorLogCategory category, Exception exception, string subMessage, int callStackFrameToSkip = 5)
			: base(loggingLevel, category, subMessage, callStackFrameToSkip)
		{
			Exception = exception;
		}

		protected override string GetSubMessage()
		{
			// Empty or null SubMessage: only the exception text is used. Otherwise the message and
			// the exception are joined with a newline.
			return string.IsNullOrEmpty(SubMessage)
				? Exception.ToString()
				: string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", SubMessage, Environment.NewLine, Exception);
		}

		public Exception Exception { get; set; }
	}
}
