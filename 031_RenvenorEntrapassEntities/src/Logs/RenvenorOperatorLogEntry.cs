/*
 * Builds an error-level log entry about an operation on an operator. Its sub message names the
 * operation, the operator's name and directory id. The CSV form adds the exception message and a
 * list of the operator's properties that came back null, found by reflection over the OperatorInfo
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ApplicationFramework;
using ApplicationFramework.Extensions;
using ApplicationFramework.Models;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Entities.Logs
{
    public class RenvenorOperatorLogEntry : RenvenorLogEntryBase
    {
        private readonly OperatorInfo _operatorToLog;
        private readonly string _operation;
        private readonly Exception _exception;

        /// <summary>
        /// The level is always Error, whatever the caller passes as category.
        /// </summary>
        public RenvenorOperatorLogEntry(RenvenorLogCategory category, OperatorInfo operatorToLog, string operation, Exception exception, int callStackFrameToSkip = 4)
            : base(LoggingLevelType.Error, category, callStackFrameToSkip)
        {
            _operatorToLog = operatorToLog;
            _operation = operation;
            _exception = exception;
        }

        protected override string GetSubMessage()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} operator: {1} ({2})", Operation, Operator.Name, Operator.LdapUniqueId);
        }

        public override string GetCsvMessage()
        {
            // CSV columns: timestamp, operation, "operator: name (id)", missing-property list,
            // then the exception message, or empty when there is no exception.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, CsvLogFormat, System.DateTime.Now, Operation, string.Format(System.Globalization.CultureInfo.InvariantCulture, "operator: {0} ({1})", 
				Operator.Name, Operator.LdapUniqueId), GetFormattedListOfEmptyProperties(), Exception != null ? Exception.Message : string.Empty);
        }

        private string GetFormattedListOfEmptyProperties()
        {
            // Reads every public property of the runtime type, so any property added to
            // OperatorInfo is checked automatically.
            PropertyInfo[] fieldInfos = _operatorToLog.GetType().GetProperties();
            var listOfEmptyProperties = new List<string>();

            foreach (PropertyInfo info in fieldInfos)
            {
                object value = info.GetValue(_operatorToLog);
                // Non-nullable value types are never null, so they are never listed. Null
                // DateTime? properties such as OperatorExpiryDate are skipped on purpose. Null
                // bool?, int?, long? and string properties are listed.
                bool isPropertyEmpty = (value == null) && (info.PropertyType != typeof(DateTime?));

                if (isPropertyEmpty)
                    listOfEmptyProperties.Add(info.Name);
            }

            // With no nulls the CSV column stays empty and has no label.
            if (listOfEmptyProperties.None())
                return string.Empty;

            var sb = new StringBuilder("Missing properties from LDAP: ");

            // Example: if only OperatorDisabled and Email are null, the output is "Missing
            // properties from LDAP: OperatorDisabled - Email". Names appear in the order
            // GetProperties returns them.
            foreach (string emptyProperty in listOfEmptyProperties)
            {
                sb.Append(emptyProperty);
                sb.Append(" - ");
            }

            // Removes the trailing " - " (3 characters) left after the last name.
            if (sb.Length > 3)
			    sb.Remove(sb.Length - 3, 3);

            return sb.ToString();
        }

        public string Operation
        {
            get { return _operation; }
        }

        public OperatorInfo Operator
        {
            get { return _operatorToLog; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }
    }
}
