using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An operator as the operators' screen lists it (a row of the operators' list) and as its
    /// window edits it (over the DTO sent to the server).
    /// </summary>
    public class OperatorItemInfo
    {
        public OperatorItemInfo()
            : this(new OperatorInfoDTO())
        {
        }

        public OperatorItemInfo(OperatorInfoDTO dto)
        {
            DTO = dto;
        }

        /// <summary>
        /// A row of the operators' list; an operator with an LDAP unique id is kept by the LDAP
        /// service, the others are normal operators.
        /// </summary>
        public OperatorItemInfo(SmartLinkDataRow row)
            : this(new OperatorInfoDTO
            {
                OperatorId = row.GetItemValue("OperatorID"),
                OperatorName = row.GetItemValue("OperatorName"),
                OperatorLoginName = row.GetItemValue("OperatorLoginName"),
                Email = row.GetItemValue("Email")
            })
        {
            IsNormalOperator = string.IsNullOrEmpty(row.GetItemValue("LDAPUniqueId"));
        }

        public OperatorInfoDTO DTO { get; private set; }

        /// <summary>
        /// 0 for an operator not stored yet.
        /// </summary>
        public int OperatorID
        {
            get { return string.IsNullOrEmpty(DTO.OperatorId) ? 0 : int.Parse(DTO.OperatorId); }
            set { DTO.OperatorId = value.ToString(); }
        }

        public string OperatorName
        {
            get { return DTO.OperatorName; }
            set { DTO.OperatorName = value; }
        }

        public string OperatorLoginName
        {
            get { return DTO.OperatorLoginName; }
            set { DTO.OperatorLoginName = value; }
        }

        public string OperatorPassword
        {
            get { return DTO.OperatorPassword; }
            set { DTO.OperatorPassword = value; }
        }

        public string Email
        {
            get { return DTO.Email; }
            set { DTO.Email = value; }
        }

        /// <summary>
        /// The operator's security level.
        /// </summary>
        public int? FkOperatorConfig
        {
            get { return string.IsNullOrEmpty(DTO.FkOperatorConfig) ? (int?)null : int.Parse(DTO.FkOperatorConfig); }
            set { DTO.FkOperatorConfig = value?.ToString(); }
        }

        /// <summary>
        /// The operator's workspace.
        /// </summary>
        public int? FkOperatorFilter
        {
            get { return string.IsNullOrEmpty(DTO.FkOperatorFilter) ? (int?)null : int.Parse(DTO.FkOperatorFilter); }
            set { DTO.FkOperatorFilter = value?.ToString(); }
        }

        public bool IsNormalOperator { get; private set; }

        /// <summary>
        /// The welcome e-mail chosen for the operator (the choice of the welcome e-mail window).
        /// </summary>
        public int WebWelcomeEmail { get; set; }
    }
}
