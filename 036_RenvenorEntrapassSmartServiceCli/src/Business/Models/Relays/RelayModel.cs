/*
 * Describes a full relay record: identity and names, graphic and video links, operation mode,
 * energize and deactivate schedules with their extended flags, a comment, a state and a parent id.
 * It implements IComponent with a fixed component kind, and every other value goes through
 * GetProperty and SetProperty on the base class.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public class RelayModel : ModelBase, IComponent
    {
        /// <summary>
        /// Computed on every read and never stored, so it is always Relay and cannot be set.
        /// </summary>
        public ComponentType Component => ComponentType.Relay;

        /// <summary>
        /// GraphicId and VideoViewId are non-nullable, so a relay with no link must still carry
        /// some number here.
        /// </summary>
        public int GraphicId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public int VideoViewId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public bool Defined
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable, so null stays distinct from every OperationModes value; this is a different
        /// type from RelayItemModel.Mode.
        /// </summary>
        public OperationModes? OperationMode
        {
            get => GetProperty<OperationModes?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Each schedule key is paired with an AllowExtended flag further down. All four are
        /// nullable and set independently, so nothing here keeps a flag null when its key is null.
        /// </summary>
        public int? FkEnergizeSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// This class fixes no unit for the period; the value is stored exactly as given.
        /// </summary>
        public int? ActivationPeriod
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? FkDeactivateSchedule
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public KTTypes? KtType
        {
            get => GetProperty<KTTypes?>();
            set => SetProperty(value);
        }

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public int ParentId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public bool? FkDeactivateScheduleAllowExtended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }

        public bool? FkEnergizeScheduleAllowExtended
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }
    }
}
