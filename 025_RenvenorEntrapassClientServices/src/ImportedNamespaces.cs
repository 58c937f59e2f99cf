// Namespaces that files of this project import and that hold no types used by them.
namespace Renvenor.Entrapass.Client.Extension { }
namespace Renvenor.Entrapass.Exceptions { }
namespace Renvenor.Entrapass.Entities.Security { }
namespace Renvenor.Entrapass.Entities.Sitemanager.Security { }
namespace Renvenor.Entrapass.Framework.Utils.Extensions { }
