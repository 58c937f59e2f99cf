/*
 * Declares one parameterless Initialize method for types that need an explicit setup step.
 */
namespace Indeed.Common
{
   public interface IInitializable
   {
      void Initialize();
   }
}
