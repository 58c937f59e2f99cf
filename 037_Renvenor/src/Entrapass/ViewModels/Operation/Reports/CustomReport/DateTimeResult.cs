using System;
namespace Renvenor.Entrapass.ViewModels.Operation.Reports.CustomReport
{
    
    /// <summary>
    /// The result of a datetime selection step in a report. 
    /// </summary>
    public class DateTimeResult
    {
        
        /// <summary>
        /// Flag to indicate if the step is valid.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// The selected date.
        /// </summary>
        public DateTime Value { get; set; }
    }
}
