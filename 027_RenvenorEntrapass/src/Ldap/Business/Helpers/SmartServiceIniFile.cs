namespace Renvenor.Entrapass.Ldap.Business.Helpers
{
    using IniParser.Model;

    /// <summary>
    ///  Class to read SmartServiceIniFile file and provide Parsed data.
    /// </summary>
    internal class SmartServiceIniFile
    {
        #region Constructors and Destructors

        /// <summary>
        /// Private so that instances only come from ReadFile.
        /// </summary>
        private SmartServiceIniFile()
        {
        }

        #endregion

        #region Public Properties

        public string ApiProtocol { get; set; }

        public string ApiAddress { get; set; }

        public string ApiPort { get; set; }

        public string ApiServiceName { get; set; }

        public string EncrypterUsername { get; set; }

        public string EncryptedPassword { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Reads IniFile on the disk and populates a SmartServiceIniFile instance.
        /// </summary>
        public static SmartServiceIniFile ReadFile(string configPath)
        {
            // Reading happens from the local disk only.
            var data = IniDataHelper.ReadFileFromDisk(configPath);
            return Parse(data);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Collects all informations from the parsed data.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        private static SmartServiceIniFile Parse(IniData data)
        {
            var service = new SmartServiceIniFile();

            // Every setting is taken from the LDAPSection section; a key missing from that section
            // leaves its property null.
            var ldapInfos = data["LDAPSection"];

            service.ApiProtocol = ldapInfos["LDAPSmartlinkServiceProtocol"];
            service.ApiServiceName = ldapInfos["LDAPSmartlinkName"];
            service.EncrypterUsername = ldapInfos["LDAPLoginName"];
            service.EncryptedPassword = ldapInfos["LDAPLoginPassword"];
            // The address and port are kept as separate strings and are not validated here.
            service.ApiAddress = ldapInfos["LDAPSmartlinkConnect"];
            service.ApiPort = ldapInfos["LDAPSmartlinkPort"];
            return service;
        }

        #endregion
    }
}
