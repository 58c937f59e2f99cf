/*
 * Turns a web request error record into a multi-line text report for display. Each non-empty field
 * becomes a block of "- ", a label, a newline and the value, in a fixed order, and the date block
 * is always written. Labels come from GetLabel, which fetches localized text in the operator's
 * language and blocks until that lookup completes. A value that is not an error record, including
 * null, is returned unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Reactive.Linq;
using System.Windows.Data;

using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Contexts;

namespace Renvenor.Entrapass.Views.Converters
{
    public class EntrapassWebRequestErrorToTextConverter : IValueConverter
    {
        ///
        /// Returns a string containing detail infomation about the system matched to the info returned from the service.
        /// 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A safe cast, so any other type becomes null here instead of throwing.
            EntrapassWebRequestError request = value as EntrapassWebRequestError;

            if (request == null)
            {
                // The input is passed through as is, so a plain string bound to the same target
                // still shows.
                return value;
            }

            StringBuilder sb = new StringBuilder();

            // Fields that are null or empty are skipped entirely, label included; for example, a
            // TechnicalError of "Timeout" adds "- " plus its label, "\n", then "Timeout\n".
            if (!request.TechnicalError.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("TechnicalError", ".Technical error: "));                
                sb.Append("\n");
                sb.Append(request.TechnicalError + "\n");
            }

            if (!request.ProcCallerName.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("ProcCallerName", ".Process call name: "));
                sb.Append("\n");
                sb.Append(request.ProcCallerName + "\n");
            }

            if (!request.RequestUrl.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("RequestUrl", ".Request url: "));
                sb.Append("\n");
                sb.Append(request.RequestUrl + "\n");
            }

            if (!request.RequestContent.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("RequestContent", ".Request content: "));
                sb.Append("\n");
                sb.Append(request.RequestContent + "\n");
            }

            if (!request.AccountName.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("AccountName", ".Account name: "));
                sb.Append("\n");
                sb.Append(request.AccountName + "\n");
            }

            if (!request.OperatorName.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("OperatorName", ".Operator name: "));
                sb.Append("\n");
                sb.Append(request.OperatorName + "\n");
            }

            // Unlike the other fields, the date block has no emptiness check, so every report
            // contains at least this block.
            sb.Append("- ");
            sb.Append(GetLabel("Date", ".Date: "));
            sb.Append("\n");
            // The format gives year-month-day, a 24-hour time with seconds, and the UTC offset in
            // "+hh:mm" form.
            sb.Append(request.ErrorDate.ToString("yyyy-MM-dd HH:mm:ss zzz") + "\n");

            if (!request.EntrapassWebVersion.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("EntrapassWebVersion", ".Entrapass Web version: "));
                sb.Append("\n");
                sb.Append(request.EntrapassWebVersion + "\n");
            }

            if (!request.SmartServiceVersion.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("SmartServiceVersion", ".SmartService version: "));
                sb.Append("\n");
                sb.Append(request.SmartServiceVersion + "\n");
            }

            if (!request.SmartLinkVersion.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("SmartLinkVersion", ".SmartLink version: "));
                sb.Append("\n");
                sb.Append(request.SmartLinkVersion + "\n");
            }

            if (!request.EntrapassServerVersion.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("EntrapassServerVersion", ".Entrapass server version: "));
                sb.Append("\n");
                sb.Append(request.EntrapassServerVersion + "\n");
            }

            if (!request.SilverlightVersion.IsNullOrEmpty())
            {
                sb.Append("- ");
                sb.Append(GetLabel("SilverlightVersion", ".Silverlight version: "));
                sb.Append("\n");
                // This last block gets no trailing newline, so a report with a Silverlight version
                // ends on its value, while one without it ends with "\n".
                sb.Append(request.SilverlightVersion);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Called once per label, so a full report triggers up to ten lookups, each finished before
        /// the next starts.
        /// </summary>
        private string GetLabel(string key, string defaultLabel="")
        {

            // Wait on the returned observable blocks the calling thread until the sequence
            // completes and returns its last value. The resource type "Text" and the operator's
            // language code select the entry, and defaultLabel is passed along to the lookup.
            return "EntrapassWebRequestError".GetResourceAsync(key, "Text", RenvenorContext.Instance.Operator.LanguageCode, defaultLabel).Wait();
        }

        /// <summary>
        /// One-way converter; the report cannot be parsed back into an error record.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
