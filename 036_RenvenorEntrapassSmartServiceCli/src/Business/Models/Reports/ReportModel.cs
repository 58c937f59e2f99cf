/*
 * Holds a report's id and description together with a string-to-string dictionary of extra fields,
 * all read and written through the base class accessors.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class ReportModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// The setter swaps in the whole dictionary; adding or removing keys on the held dictionary
        /// never calls it.
        /// </summary>
        public IDictionary<string, string> ExtendedFields
        {
            get => GetProperty<IDictionary<string, string>>();
            set => SetProperty(value);
        }
    }
}
