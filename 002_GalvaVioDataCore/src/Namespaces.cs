// Namespaces that using directives in this project name and that hold no type. A namespace
// without types is not visible from another assembly, so they are declared where they are used.
namespace Galvavio.Common.Exceptions { }
namespace Galvavio.Common.Enums { }
namespace Galvavio.Data.Core.ContractsPCL.DTO { }
namespace CoreBase.Utils { }
namespace CoreBase.Data.DAL { }
namespace CoreBase.Data.EF.Repository { }
