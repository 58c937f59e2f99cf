/*
 * Flat commissioning record with one property per stored field, each kept through ModelBase's
 * GetProperty and SetProperty. CommissioningResultModelBase.ToCommissioning fills it from a result
 * model, and LoadFromCommissioning reads it back into one.
 */
using System;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CommissioningModel : ModelBase
    {
        public string Command { get => GetProperty<string>(); set => SetProperty(value); }

        public int ComponentId { get => GetProperty<int>(); set => SetProperty(value); }

        /// <summary>
        /// Copied into ReferenceId on load; ToCommissioning does not set it.
        /// </summary>
        public int? Reference { get => GetProperty<int?>(); set => SetProperty(value); }

        public DateTime LastChanged { get => GetProperty<DateTime>(); set => SetProperty(value); }

        public DataComponentState State { get => GetProperty<DataComponentState>(); set => SetProperty(value); }

        /// <summary>
        /// ToCommissioning writes "Passed" or "Failed" here, matching CommissioningState.
        /// </summary>
        public string Result { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// A string of per-item state digits from a subclass's ToBitmask; on load it is left-padded
        /// with '0' to 32 characters and read from the right end.
        /// </summary>
        public string BitMask { get => GetProperty<string>(); set => SetProperty(value); }

        public string Comment { get => GetProperty<string>(); set => SetProperty(value); }

        public string Information { get => GetProperty<string>(); set => SetProperty(value); }

        public int PictureCount { get => GetProperty<int>(); set => SetProperty(value); }

        public string Description { get => GetProperty<string>(); set => SetProperty(value); }

        public CommissioningStates CommissioningState { get => GetProperty<CommissioningStates>(); set => SetProperty(value); }
    }
}
