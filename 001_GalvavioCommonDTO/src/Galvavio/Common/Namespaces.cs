// Named only by using directives in this assembly, so it is declared here for them to compile.
namespace Galvavio.Common.Protocol
{
}
