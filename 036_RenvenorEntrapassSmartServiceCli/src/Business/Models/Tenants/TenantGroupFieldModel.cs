using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    /// <summary>
    /// Define flags used to get TenantGroup properties
    /// </summary>
    public enum TenantGroupFieldType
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
        /// TenantIdLength
        /// </summary>
        TenantIdLength = 4,
        /// <summary>
        /// PinLength
        /// </summary>
        PinLength = 8,
        /// <summary>
        /// Wiegand Display Format
        /// </summary>
        WiegandDisplayFormat = 16,
        /// <summary>
        /// Tenant List Count
        /// </summary>
        TenantListCount = 32,
        /// <summary>
        /// Tenant List
        /// </summary>
        TenantList = 64,
        All = ParentId | Description | TenantIdLength | PinLength | WiegandDisplayFormat | TenantListCount | TenantList,
        /// <summary>
        /// The group's id only
        /// </summary>
        Id = Standard,
        /// <summary>
        /// The group's names and lengths
        /// </summary>
        Base = Description | TenantIdLength | PinLength | WiegandDisplayFormat,
        /// <summary>
        /// The group's fields without its tenants
        /// </summary>
        AllSafe = ParentId | Base | TenantListCount
    }

    /// <summary>
    /// Extension class to convert List<TenantGroupFieldType> type to a string array
    /// that includes all the specified fields.
    /// The string array elements match the column names of the TenantGroup table.
    /// </summary>
    public static class TenantGroupFieldTypeExtensions
    {
        /// <summary>
        /// Converts TenantGroupFieldType list to a string array that can be used to fetch TenantGroupData
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public static string[] ToStringArray(this TenantGroupFieldType fields)
        {
            // Same scheme as the tenant helper; each member is one bit, so a combined value maps
            // to the union of its columns in declaration order.
            List<string> sa = new List<string>();

            if (fields.HasFlag(TenantGroupFieldType.ParentId))
                sa.Add("FkParent");
            if (fields.HasFlag(TenantGroupFieldType.Description))
            {
                sa.Add("Description1");
                sa.Add("Description2");
            }
            if (fields.HasFlag(TenantGroupFieldType.TenantIdLength))
                sa.Add("TenantIdLength");
            if (fields.HasFlag(TenantGroupFieldType.PinLength))
                sa.Add("PinLength");
            if (fields.HasFlag(TenantGroupFieldType.WiegandDisplayFormat))
                sa.Add("WiegandDisplayFormat");
            if (fields.HasFlag(TenantGroupFieldType.TenantListCount))
                sa.Add("TenantListCount");
            // TenantList is read as raw bytes into TenantGroupFieldModel.TenantList, unlike the
            // typed list in TenantGroupModel.
            if (fields.HasFlag(TenantGroupFieldType.TenantList))
                sa.Add("TenantList");
            // A value of 0 returns an empty array. Example: TenantIdLength | PinLength, value 12,
            // gives TenantIdLength and PinLength.
            return sa.ToArray();
        }
    }

    /// <summary>
    /// Tenant Group Model - Contains all the Tenant Group Fields.
    /// The specified TenantGroupFieldType defines which properties will be populated in each TenantGroupModel
    /// </summary>
    public class TenantGroupFieldModel : ModelBase
    {
        #region Tenant Group Requested Properties
        public int Id { get { return GetProperty<int>(); } set { SetProperty(value); } }
        public int ParentId { get { return GetProperty<int>(); } set { SetProperty(value); } }
        public ComponentType Component { get { return GetProperty<ComponentType>(); } set { SetProperty(value); } }
        public string Description { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Description1 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Description2 { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public short? TenantIdLength { get { return GetProperty<short?>(); } set { SetProperty(value); } }
        public short? PinLength { get { return GetProperty<short?>(); } set { SetProperty(value); } }
        public short? WiegandDisplayFormat { get { return GetProperty<short?>(); } set { SetProperty(value); } }
        public int? TenantListCount { get { return GetProperty<int?>(); } set { SetProperty(value); } }
        public byte[] TenantList { get { return GetProperty<byte[]>(); } set { SetProperty(value); } }

        #endregion
    }
}
