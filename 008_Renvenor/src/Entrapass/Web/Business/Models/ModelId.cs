/*
 * Wraps a nullable integer id, with equality and hashing based on that id alone.
 */
namespace Renvenor.Entrapass.Web.Business.Models
{
    /// <summary>
   /// Identifies a model with an integer
   /// </summary>
    public class ModelId : ModelBase
    {
        public ModelId(int? id)
        {
            Id = id;
        }

        /// <summary>
        ///     Row ID.
        /// </summary>
        public int? Id { get; }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public bool Equals(ModelId other)
        {
            return Equals(Id, other.Id);
        }

        /// <summary>
        /// Any non-ModelId, including null, is unequal. Two ModelIds whose Ids are both null
        /// compare equal and hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ModelId;

            if (other == null)
            {
                return false;
            }

            return Id.Equals(other.Id);
        }
    }
}
