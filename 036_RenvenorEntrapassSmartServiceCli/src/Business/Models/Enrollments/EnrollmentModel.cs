/*
 * Holds the details of one enrollment request: the device's MAC address, KT type and serial
 * number, when and from which IP address the request came, and whether and through which master
 * connection it passed. It also holds the device's network settings. Every member goes through
 * GetProperty and SetProperty inherited via DataComponentModel, and this class validates none of
 * them.
 */
using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public class EnrollmentModel : DataComponentModel
    {
        #region [ Properties ]
        public string MacAddress
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// A plain DateTime, so it cannot be null, and this class does not fix its kind.
        /// </summary>
        public DateTime RequestDateTime
        {
            get { return GetProperty<DateTime>(); }
            set { SetProperty(value); }
        }

        public string RequestReceivedFromIPAddress
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// PkMasterConnection and MasterConnectionName below describe the master connection by key
        /// and by name.
        /// </summary>
        public PassedThroughMaster PassedThroughMaster
        {
            get { return GetProperty<PassedThroughMaster>(); }
            set { SetProperty(value); }
        }
        public int PkMasterConnection
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }

        public string MasterConnectionName
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Non-nullable here, unlike the nullable KtType on ElevatorFieldModel.
        /// </summary>
        public KTTypes KtType
        {
            get { return GetProperty<KTTypes>(); }
            set { SetProperty(value); }
        }

        public string SerialNumber
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public EnrollmentConnectionTypes ConnectionType
        {
            get { return GetProperty<EnrollmentConnectionTypes>(); }
            set { SetProperty(value); }
        }

        public bool DhcpEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }
        /// <summary>
        /// IPAddress, SubnetMask and GatewayIP are free strings and IpPort is a plain int. This
        /// class checks no address format or port range, whether or not DhcpEnabled is set.
        /// </summary>
        public string IPAddress
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public string SubnetMask
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public int IpPort
        {
            get { return GetProperty<int>(); }
            set { SetProperty(value); }
        }
        public string GatewayIP
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        public IPProtocols IPProtocol
        {
            get { return GetProperty<IPProtocols>(); }
            set { SetProperty(value); }
        }

        public EnrollTypes EnrollType
        {
            get { return GetProperty<EnrollTypes>(); }
            set { SetProperty(value); }
        }

        public string RecommendedGSI
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
        #endregion
    }
}
