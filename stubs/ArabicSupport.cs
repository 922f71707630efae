// Stand-in for the ArabicSupport plugin (not its code): the scripts only import its namespace.
namespace ArabicSupport
{
}
