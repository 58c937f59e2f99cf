/*
 * Keeps widgets whose UserClass contains the given class as a whole word, checked through
 * HasUserClass. The class is fixed at construction, and nodes that are not widgets are rejected.
 */
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.NOV
{
    public class UserClassFilter : INFilter<NNode>
    {
        private string userClass;

        public UserClassFilter(string userClass)
        {
            this.userClass = userClass;
        }

        public bool Filter(NNode item)
        {
            if (item is NWidget widget)
            {
                return widget?.HasUserClass(this.userClass) == true;
            }

            return false;
        }
    }
}
