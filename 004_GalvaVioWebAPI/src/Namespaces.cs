// Namespaces that using directives in this project name and that hold no type. A namespace
// without types is not visible from another assembly, so they are declared where they are used.
namespace GalvaVio.WebAPI.Providers { }
namespace GalvaVio.WebAPI.Helpers { }
namespace Galvavio.Global.Common { }
namespace GalvaVio.Common.Mapping { }
