/// <summary>
/// The platform bridge's namespace; Network imports it.
/// </summary>
namespace PlatformBridgeNameSpace
{
}
