namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    /// <summary>
    /// Commissioning State Type enumeration
    /// </summary>
    public enum ComponentCommissioningStateType
    {
        /// <summary>
        /// Component is commissioned and test failed
        /// </summary>
        Failed = 0,
        /// <summary>
        /// Component is commissioned and test passed
        /// </summary>
        Passed = 1,
        /// <summary>
        /// Not Commissioned
        /// </summary>
        NotCommissioned,
        /// <summary>
        /// Not Applicable
        /// </summary>
        NotApplicable
    }
}
