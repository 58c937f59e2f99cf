/*
 * Wraps another component state so that StatusId and Id read and write straight through to it,
 * while a property dictionary taken from the wrapped state at construction backs two typed views:
 * whether the controller exists and its failure type. Result is held by this model alone and is
 * not forwarded. The parameterless constructor supplies a private empty state to wrap.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public class ControllerStateModel : IComponentStateModelBase
    {
        /// <summary>
        /// A model with no state to wrap holds one of its own.
        /// </summary>
        public ControllerStateModel()
            : this(new State())
        {
        }

        public ControllerStateModel(IComponentStateModelBase componentState)
        {
            this.componentState = componentState;
            // The wrapped state's Properties is read only once, here; if that state later assigns
            // a new dictionary, this model keeps the earlier one.
            InternalProperties = componentState.Properties;
        }

        private readonly IComponentStateModelBase componentState;

        public int StatusId
        {
            get => componentState.StatusId;
            set => componentState.StatusId = value;
        }

        public int Id
        {
            get => componentState.Id;
            set => componentState.Id = value;
        }

        public ComponentStateResultType Result { get; set; }

        IDictionary<string, string> IComponentStateModelBase.Properties
        {
            get; set;
        }

        private IDictionary<string, string> InternalProperties
        {
            get => ((IComponentStateModelBase)this).Properties;
            set => ((IComponentStateModelBase)this).Properties = value;
        }

        public bool Exist
        {
            // Reads true for "yes" in any letter case or for exactly "1"; any other text reads
            // false. Writes always store "1" or "0".
            get => "YES".Equals(InternalProperties["EXIST"], System.StringComparison.OrdinalIgnoreCase)
                || "1".Equals(InternalProperties["EXIST"], System.StringComparison.Ordinal);
            set => InternalProperties["EXIST"] = value ? "1" : "0";
        }

        public ControllerFailureType ControllerFailure
        {
            get => ControllerFailureTypeExtensions.From(InternalProperties["CONTROLLERFAILURE"]);
            set
            {
                // Stores the enum's numeric value as invariant-culture text, so a member with
                // value 3 becomes "3".
                InternalProperties["CONTROLLERFAILURE"] = ((int)value).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Default state for a model built with no argument; its Properties starts as an empty
        /// Dictionary.
        /// </summary>
        private sealed class State : IComponentStateModelBase
        {
            public int StatusId { get; set; }

            public int Id { get; set; }

            public ComponentStateResultType Result { get; set; }

            public IDictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
        }
    }
}
