using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    /// <summary>
    /// Define flags used to get Tenant properties
    /// </summary>
    public enum TenantFieldType
    {
        Standard = 0,
        /// <summary>
        /// TenantOf FkParent
        /// </summary>
        ParentId = 1,
        /// <summary>
        /// Tenant Primary and Secondary Name
        /// </summary>
        Description = 2,
        /// <summary>
        /// Tenant Name, Id, Profile, Language, Status etc
        /// </summary>
        TenantInfo = 4,
        /// <summary>
        /// NIP
        /// </summary>
        Nip = 8,
        /// <summary>
        /// Tenant Schedule Id
        /// </summary>
        Schedule = 16,
        /// <summary>
        /// Card Access Granted, Granted By Tenant, TenantCardNumber and Flag
        /// </summary>
        CardInfo = 32,
        /// <summary>
        /// Use Card Holder Access and Use Card Holder Access Granted By
        /// </summary>
        CardHolderInfo = 64,
        /// <summary>
        /// Second Phone Number, Second Phone Schedule Id and Flag
        /// </summary>
        SecondaryPhoneInfo = 128,
        /// <summary>
        /// The tenant's code (TenantId) comes with its information
        /// </summary>
        TenantCode = TenantInfo,
        /// <summary>
        /// Every field but the PIN
        /// </summary>
        AllSafe = ParentId | Description | TenantInfo | Schedule | CardInfo | CardHolderInfo | SecondaryPhoneInfo,
        All = AllSafe | Nip
    }

    /// <summary>
    /// Extension class to convert List<TenantFieldType> type to a string array
    /// that includes all the specified fields.
    /// The string array elements match the column names of the Tenant table.
    /// </summary>
    public static class TenantFieldTypeExtensions
    {
        /// <summary>
        /// Converts TenantFieldType list to a string array that can be used to fetch TenantModel data
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static string[] ToStringArray(this TenantFieldType fields)
        {
            // Columns are added in flag order, so the result keeps a fixed order whatever order
            // the flags were combined in.
            List<string> sa = new List<string>();

            // HasFlag works only because every member is a distinct power of two; a new member
            // must use the next free bit, 256.
            if (fields.HasFlag(TenantFieldType.ParentId))
                sa.Add("FkParent");
            // One flag can add several columns; Description yields both Description1 and
            // Description2.
            if (fields.HasFlag(TenantFieldType.Description))
            {
                sa.Add("Description1");
                sa.Add("Description2");
            }
            // TenantInfo adds fifteen columns, including the do-not-disturb schedule and hide flag
            // that map to DoNotDisturbScheduleId and DoNotDisturbHideTenant.
            if (fields.HasFlag(TenantFieldType.TenantInfo))
            {
                sa.Add("TenantName");
                sa.Add("TenantId");
                sa.Add("TenantLanguage");
                sa.Add("TenantProfile");
                sa.Add("TenantState");
                sa.Add("Trace");
                sa.Add("ExtendedAccessDelay");
                sa.Add("ExtendedRing");
                sa.Add("HideTenant");
                sa.Add("FirstPhoneNumber");
                sa.Add("StartDate");
                sa.Add("UsingEndDate");
                sa.Add("EndDate");
                // Column names do not always match property names; FkDndSchedule fills
                // DoNotDisturbScheduleId, and NIP fills Nip.
                sa.Add("FkDndSchedule");
                sa.Add("DndHideTenant");
            }
            if (fields.HasFlag(TenantFieldType.Nip))
                sa.Add("NIP");
            if (fields.HasFlag(TenantFieldType.Schedule))
                sa.Add("FkTenantSchedule");
            if (fields.HasFlag(TenantFieldType.CardInfo))
            {
                sa.Add("FkCardAccessGranted");
                sa.Add("FkCardGrantedByTenant");
                sa.Add("TenantCardNumber");
                sa.Add("CardNumberGrantedByTenant");
            }
            if (fields.HasFlag(TenantFieldType.CardHolderInfo))
            {
                sa.Add("UseCardHolderForAccess");
                sa.Add("UseCardHolderForGrantedByTenant");
            }
            if (fields.HasFlag(TenantFieldType.SecondaryPhoneInfo))
            {
                sa.Add("SecondPhoneNumber");
                sa.Add("FkSecondPhoneSchedule");
                sa.Add("SecondPhoneOnSchedule");
            }

            // A value of 0 sets no flag and returns an empty array; bits outside the defined
            // members are ignored. Example: ParentId | Nip, value 9, gives FkParent and NIP.
            return sa.ToArray();
        }
    }

    /// <summary>
    /// Tenant Model - Contains all the Tenant Fields.
    /// The specified TenantFieldType defines which properties will be populated in each TenantModel
    /// </summary>
    public class TenantFieldModel : ModelBase
    {
        #region Tenant Requested Properties
        /// <summary>
        /// Properties outside the requested TenantFieldType flags stay at their defaults: 0 for Id
        /// and ParentId, null for the nullable ones.
        /// </summary>
        public int Id { get { return GetProperty<int>(); } set { SetProperty(value); } }
        public int ParentId { get { return GetProperty<int>(); } set { SetProperty(value); } }
        /// <summary>
        /// Component, Description and Id have no matching flag in ToStringArray, so they are not
        /// chosen through it.
        /// </summary>
        public ComponentType Component { get { return GetProperty<ComponentType>(); } set { SetProperty(value); } }
        public string Description { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Description1 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Description2 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string TenantName { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public int? TenantId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public string TenantLanguage { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public short? TenantProfile { get { return GetProperty<short?>(); } set { SetProperty(value); } }
        public short? TenantState { get { return GetProperty<short?>(); } set { SetProperty(value); } }
        public bool? Trace { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public bool? ExtendedAccessDelay { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public bool? ExtendedRing { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public bool? HideTenant { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public string FirstPhoneNumber { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public DateTime? StartDate { get { return GetProperty<DateTime?>(); } set { SetProperty(value); } }
        public bool? UsingEndDate { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public DateTime? EndDate { get { return GetProperty<DateTime?>(); } set { SetProperty(value); } }
        public int? DoNotDisturbScheduleId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public bool? DoNotDisturbHideTenant { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public string Nip { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public int? TenantScheduleId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? CardAccessGrantedId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public int? CardGrantedByTenantId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public string TenantCardNumber { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public bool? CardNumberGrantedByTenant { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public bool? UseCardHolderForAccess { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public bool? UseCardHolderForGrantedByTenant { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        public string SecondPhoneNumber { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public int? SecondPhoneScheduleId { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public bool? SecondPhoneOnSchedule { get { return GetProperty<bool?>(); } set { SetProperty(value); } }
        #endregion
    }
}
