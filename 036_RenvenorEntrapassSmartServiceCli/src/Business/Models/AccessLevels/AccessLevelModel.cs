/*
 * Access level record with its names, comment, default ids and an AccessLevelItems list of item
 * entries, each property stored through ModelBase.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels
{
    public class AccessLevelModel : DataComponentModel
    {
        /// <summary>
        /// This is non-nullable here, while AccessLevelFieldModel declares GatewaySiteId as int?.
        /// </summary>
        public int GatewaySiteId { get => GetProperty<int>(); set => SetProperty(value); }

        public int? AllSchedule { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? AllFloorGroup { get => GetProperty<int?>(); set => SetProperty(value); }

        /// <summary>
        /// Spelled AllValId, where AccessLevelFieldModel uses AllValid; the two names differ in the
        /// case of one letter.
        /// </summary>
        public bool? AllValId { get => GetProperty<bool?>(); set => SetProperty(value); }

        public int? DefaultScheduleId { get => GetProperty<int?>(); set => SetProperty(value); }

        public int? DefaultFloorGroupId { get => GetProperty<int?>(); set => SetProperty(value); }

        public string PrimaryName { get => GetProperty<string>(); set => SetProperty(value); }

        public string SecondaryName { get => GetProperty<string>(); set => SetProperty(value); }

        public string Comment { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// This is a List&lt;AccessLevelItemModel&gt;, so items can be added or removed without
        /// assigning the property again.
        /// </summary>
        public List<AccessLevelItemModel> AccessLevelItems { get => GetProperty<List<AccessLevelItemModel>>(); set => SetProperty(value); }
    }
}
