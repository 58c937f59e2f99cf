namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Class CardSaltoDBUserDto.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SaltoDBUser", IsNullable = false, Namespace = "")]
    public class CardSaltoDBUserDto
    {
        /// <summary>
        /// Gets or sets the use ada.
        /// </summary>
        /// <value>The use ada.</value>
        [XmlElement(ElementName = "UseADA")]
        public int UseADA { get; set; }

        /// <summary>
        /// Gets or sets the override privacy.
        /// </summary>
        /// <value>The override privacy.</value>
        [XmlElement(ElementName = "OverridePrivacy")]
        public int OverridePrivacy { get; set; }

        /// <summary>
        /// Gets or sets the override lockdown.
        /// </summary>
        /// <value>The override lockdown.</value>
        [XmlElement(ElementName = "OverrideLockdown")]
        public int OverrideLockdown { get; set; }

        /// <summary>
        /// Gets or sets the lockdown enabled.
        /// </summary>
        /// <value>The lockdown enabled.</value>
        [XmlElement(ElementName = "LockdownEnabled")]
        public int LockdownEnabled { get; set; }

        /// <summary>
        /// Gets or sets the office.
        /// </summary>
        /// <value>The office.</value>
        [XmlElement(ElementName = "Office")]
        public int Office { get; set; }

        /// <summary>
        /// Gets or sets the use antipassback.
        /// </summary>
        /// <value>The use antipassback.</value>
        [XmlElement(ElementName = "UseAntipassback")]
        public int UseAntipassback { get; set; }

        /// <summary>
        /// Gets or sets the audit openings.
        /// </summary>
        /// <value>The audit openings.</value>
        [XmlElement(ElementName = "AuditOpenings")]
        public int AuditOpenings { get; set; }

        /// <summary>
        /// Gets or sets the pin enabled.
        /// </summary>
        /// <value>The pin enabled.</value>
        [XmlElement(ElementName = "PINEnabled")]
        public int PINEnabled { get; set; }

        /// <summary>
        /// Gets or sets the pincode.
        /// </summary>
        /// <value>The pincode.</value>
        [XmlElement(ElementName = "PINCode")]
        public string PINCode { get; set; } = "000000";

        /// <summary>
        /// Gets or sets the phonenumber.
        /// </summary>
        /// <value>The phonenumber.</value>
        [XmlElement(ElementName = "PhoneNumber")]
        public string PhoneNumber { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the user activation.
        /// </summary>
        /// <value>The user activation.</value>
        [XmlElement(ElementName = "UserActivation")]
        public DateTime? UserActivation { get; set; }

        /// <summary>
        /// Gets or sets the calendar identifier.
        /// </summary>
        /// <value>The calendar identifier.</value>
        [XmlElement(ElementName = "CalendarID")]
        public int CalendarID { get; set; }

        /// <summary>
        /// Gets or sets the key expiration different from user expiration.
        /// </summary>
        /// <value>The key expiration different from user expiration.</value>
        [XmlElement(ElementName = "KeyExpirationDifferentFromUserExpiration")]
        public int KeyExpirationDifferentFromUserExpiration { get; set; }

        /// <summary>
        /// Gets or sets the key validation update period.
        /// </summary>
        /// <value>The key validation update period.</value>
        [XmlElement(ElementName = "KeyRevalidation.UpdatePeriod")]
        public int KeyRevalidationUpdatePeriod { get; set; }

        /// <summary>
        /// Gets or sets the key validation unit of update period.
        /// </summary>
        /// <value>The key validation unit of update period.</value>
        [XmlElement(ElementName = "KeyRevalidation.UnitOfUpdatePeriod")]
        public int KeyRevalidationUnitOfUpdatePeriod { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the current key status.
        /// </summary>
        /// <value>The current key status.</value>
        [XmlElement(ElementName = "CurrentKeyStatus")]
        public string CurrentKeyStatus { get; set; } = string.Empty;
    }
}
