// GameNetwork.DispatchAndLogin.cs imports these namespaces; nothing from them is used.
namespace TabAssets.ReadTab
{
}
