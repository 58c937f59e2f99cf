/*
 * A tree node for inputs that carries a depth count, its input fields and a component state. The
 * type passes itself to HierarchyTreeModel, so the tree's node type is this class.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    public class InputHierarchyTreeWithComponentStateModel : HierarchyTreeModel<InputHierarchyTreeWithComponentStateModel>
    {
        public int DeepCount
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ICollection<InputFieldModel> Inputs
        {
            // The getter gives GetProperty a new empty list as its default, so an unset Inputs
            // reads as empty rather than null.
            get => GetProperty<ICollection<InputFieldModel>>(new List<InputFieldModel>(0));
            set => SetProperty(value);
        }

        public ComponentStateItemModel ComponentState { get; set; }
    }
}
