using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.Comparers
{
    /// <summary>
    /// Orders data roots as the tree shows them: the system level, then gateways, then sites, then
    /// any other component by its number.
    /// </summary>
    public class ComponentTypeComparer : IComparer<ComponentType>
    {
        private static readonly ComponentType[] Order = { ComponentType.Undefined, ComponentType.Gateway, ComponentType.Site };

        public int Compare(ComponentType x, ComponentType y)
        {
            return Rank(x).CompareTo(Rank(y));
        }

        private static int Rank(ComponentType type)
        {
            int index = System.Array.IndexOf(Order, type);
            return index >= 0 ? index : Order.Length + (int)type;
        }
    }
}
