/*
 * Describes a site: its id, state, names and comment, optional graphic and video view ids, twenty
 * free-text Info fields, a SIACode and an optional site count. It implements IComponent with a
 * fixed Site kind, and every other value is stored and read through GetProperty and SetProperty on
 * ModelBase.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Sites
{
    public class SiteModel : ModelBase, IComponent
    {
        /// <summary>
        /// Computed on each read and not stored, so it is always Site whatever else is set.
        /// </summary>
        public ComponentType Component => ComponentType.Site;

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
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

        public string Comment
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable, so a site can have no graphic; RelayModel keeps GraphicId as a non-nullable
        /// int instead.
        /// </summary>
        public int? Graphic
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Info1 to Info20 are twenty separate string properties with no indexer. Code that fills
        /// them from a numbered source, for example slot 7 into Info7, must name each property or
        /// use reflection.
        /// </summary>
        public string Info1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info3
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info4
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info5
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info6
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info7
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info8
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info9
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info10
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info11
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info12
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info13
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info14
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info15
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info16
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info17
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info18
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info19
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Info20
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Nullable like Graphic, so null is kept distinct from any view id.
        /// </summary>
        public int? VideoView
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Kept as a string, so leading zeros or letters in the code are preserved rather than
        /// parsed away.
        /// </summary>
        public string SIACode
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// A nullable int that the class stores as given; it is not computed from any other field
        /// here.
        /// </summary>
        public int? SiteCount
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
