/*
 * Pairs an integer id with a description; set both through the two-argument constructor, or assign
 * them after the parameterless one.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion
{
  public class DataRootFieldModel : ModelBase
  {
    public DataRootFieldModel()
    {
    }

    public DataRootFieldModel(int id, string description)
    {
      Id = id;
      Description = description;
    }

    public int Id { get; set; }
    public string Description { get; set; }
  }
}
