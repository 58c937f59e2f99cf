/*
 * Pairs a DateTime with a flag saying whether it is valid.
 */
using System;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.QuickReport
{
    public class DateTimeResult
    {
        public bool IsValid { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Value { get; set; }
    }
}
