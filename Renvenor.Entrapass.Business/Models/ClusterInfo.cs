using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// A cluster (a site of the hardware setup) as its window edits it; any change of its names or
    /// comment marks it changed until the indicator is reset.
    /// </summary>
    public class ClusterInfo
    {
        private string primaryName;
        private string secondaryName;
        private string comment;

        public ClusterInfo()
        {
        }

        /// <summary>
        /// The server's cluster, unchanged.
        /// </summary>
        public ClusterInfo(ClusterDTO dto)
        {
            ID = dto.ID;
            primaryName = dto.PrimaryName;
            secondaryName = dto.SecondaryName;
            comment = dto.Comment;
        }

        public string ID { get; set; }

        public string PrimaryName
        {
            get { return primaryName; }
            set { primaryName = value; HasBeenChanged = true; }
        }

        public string SecondaryName
        {
            get { return secondaryName; }
            set { secondaryName = value; HasBeenChanged = true; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; HasBeenChanged = true; }
        }

        public bool HasBeenChanged { get; private set; }

        public void ResetHasBeenChangedIndicator()
        {
            HasBeenChanged = false;
        }

        /// <summary>
        /// The server's cluster for this one.
        /// </summary>
        public ClusterDTO ToDTO()
        {
            return new ClusterDTO { ID = ID, PrimaryName = PrimaryName, SecondaryName = SecondaryName, Comment = Comment };
        }
    }
}
