namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Base of the hierarchy tree nodes; T is the node type itself.
    /// </summary>
    public abstract class HierarchyTreeModel<T> : ModelBase
        where T : HierarchyTreeModel<T>
    {
    }
}
