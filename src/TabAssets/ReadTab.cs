// GameNetwork.2.cs imports these namespaces; nothing from them is used.
namespace TabAssets.ReadTab
{
}
