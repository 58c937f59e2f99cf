using System;
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    /// <summary>
    /// Contract between a commissioning test result and CommissioningModel: ToCommissioning builds
    /// a new model from this result and LoadFromCommissioning fills it back. Pictures has only a
    /// getter, so callers add or remove photos on the list itself. ReferenceId is nullable, so a
    /// result may have no commissioning record behind it, and Passed reduces the test outcome to
    /// one flag.
    /// </summary>
    public interface IComponentCommissioningResultModel
    {
        /// <summary>
        /// Gets or sets the component identifier
        /// </summary>
        int ComponentId { get; set; }
        /// <summary>
        /// Gets or sets the commissioning identifier
        /// </summary>
        int? ReferenceId { get; set; }
        /// <summary>
        /// Gets or sets the Component Description
        /// </summary>
        string ComponentDescription { get; set; }
        /// <summary>
        /// Gets or sets the date of commissioning
        /// </summary>
        DateTime Date { get; set; }
        /// <summary>
        /// Gets or sets the commissioning comment
        /// </summary>
        string Comment { get; set; }
        /// <summary>
        /// Gets Pictures of the commissioning
        /// </summary>
        IList<byte[]> Pictures { get; }
        /// <summary>
        /// Gets the pictures count
        /// </summary>
        int PicturesCount { get; }
        /// <summary>
        /// Check if Component is passed or not
        /// </summary>
        bool Passed { get; }
        /// <summary>
        /// return a new object of commissioning
        /// </summary>
        /// <returns></returns>
        CommissioningModel ToCommissioning();
        /// <summary>
        /// Load a CommissioningResultModel from commissioning object
        /// </summary>
        /// <param name="commissioning"></param>
        void LoadFromCommissioning(CommissioningModel commissioning);
    }
}
