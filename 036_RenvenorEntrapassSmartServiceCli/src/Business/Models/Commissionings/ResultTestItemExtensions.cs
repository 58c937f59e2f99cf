/*
 * Converts ComponentCommissioningStateType values to display text and to and from the characters
 * used in commissioning bitmasks, which subclasses of CommissioningResultModelBase then place and
 * read by position.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public static class ResultTestItemExtensions
    {
        /// <summary>
        /// Any value outside the four listed cases is shown as "X".
        /// </summary>
        public static string GetFriendlyName(this ComponentCommissioningStateType item)
        {
            switch (item)
            {
                case ComponentCommissioningStateType.Passed:
                    return "Pass";
                case ComponentCommissioningStateType.Failed:
                    return "Fail";
                case ComponentCommissioningStateType.NotCommissioned:
                    return "Not Commissioned";

                case ComponentCommissioningStateType.NotApplicable:
                    return "N/A";
                default:
                    return "X";
            }
        }

        public static string ToBitmask(this ComponentCommissioningStateType item)
        {
            // Writes the enum's numeric value as decimal text; each item takes a single character
            // only while that value is between 0 and 9.
            return ((short)item).ToString();
        }

        /// <summary>
        /// '1' gives Passed, '0' gives Failed and '3' gives NotApplicable; any other character,
        /// such as '2' or '9', gives NotCommissioned.
        /// </summary>
        public static ComponentCommissioningStateType FromBitmask(char bitmask)
        {
            if ('1'.Equals(bitmask))
                return ComponentCommissioningStateType.Passed;
            if ('0'.Equals(bitmask))
                return ComponentCommissioningStateType.Failed;
            if ('3'.Equals(bitmask))
                return ComponentCommissioningStateType.NotApplicable;
            return ComponentCommissioningStateType.NotCommissioned;
        }
    }
}
