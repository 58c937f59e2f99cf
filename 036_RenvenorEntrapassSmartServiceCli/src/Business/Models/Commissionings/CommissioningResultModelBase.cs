/*
 * Abstract base for per-component commissioning results that converts between an editable result
 * and the flat CommissioningModel record. LoadFromCommissioning copies the shared fields, stores
 * the source record in LoadedCommissioning, and then hands the padded bitmask to the subclass's
 * LoadFromBitmask. ToCommissioning goes the other way, asking the subclass for Passed, ToBitmask
 * and GetInformation. Subclasses must read LoadedCommissioning when the bitmask is null.
 */
using System;
using System.Collections.Generic;

using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{

    public abstract class CommissioningResultModelBase : ModelBase, IComponentCommissioningResultModel
    {
        public int ComponentId { get => GetProperty<int>(); set => SetProperty(value); }

        public int? ReferenceId { get => GetProperty<int?>(); set => SetProperty(value); }

        public string ComponentDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public DateTime Date { get => GetProperty<DateTime>(); set => SetProperty(value); }

        public string Comment { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// There is no setter, so callers change the list in place; GetProperty is given a factory
        /// for an empty list as its default.
        /// </summary>
        public virtual IList<byte[]> Pictures { get => GetProperty<IList<byte[]>>(getter: () => new List<byte[]>()); }

        /// <summary>
        /// Taken from the stored record on load and not kept in step with Pictures, while
        /// ToCommissioning counts the Pictures list instead.
        /// </summary>
        public int PicturesCount { get; private set; }

        public abstract bool Passed { get; }

        protected CommissioningModel LoadedCommissioning { get => GetProperty<CommissioningModel>(); set => SetProperty(value); }

        protected abstract string ToBitmask();
        protected abstract void LoadFromBitmask(string bitmask);
        protected abstract string GetInformation();

        public CommissioningModel ToCommissioning()
        {
            return new CommissioningModel
            {
                CommissioningState = Passed ? CommissioningStates.Passed : CommissioningStates.Failed,
                Description = ComponentDescription,
                BitMask = this.ToBitmask(),
                Comment = Comment,
                ComponentId = ComponentId,
                Information = GetInformation(),
                LastChanged = Date,
                PictureCount = Pictures?.Count ?? 0,
                Result = Passed ? "Passed" : "Failed"
            };
        }

        /// <summary>
        /// LoadedCommissioning is assigned first because LoadFromBitmask reads it when the bitmask
        /// is null. A null commissioning argument is dereferenced directly.
        /// </summary>
        public virtual void LoadFromCommissioning(CommissioningModel commissioning)
        {
            LoadedCommissioning = commissioning;
            ComponentDescription = commissioning.Description;
            Comment = commissioning.Comment;
            ComponentId = commissioning.ComponentId;
            Date = commissioning.LastChanged;
            ReferenceId = commissioning.Reference;
            PicturesCount = commissioning.PictureCount;
            // Padding keeps the rightmost characters at fixed positions from the end: "101111111"
            // becomes 23 zeros followed by those nine characters. A null BitMask stays null, which
            // sends subclasses to their fallback.
            LoadFromBitmask(commissioning.BitMask?.PadLeft(32, '0'));
        }
    }
}
