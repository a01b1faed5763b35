// Plain stand-in for Unity's Unity.Collections package: GameData names it in a `using` and uses none of its types.
namespace Unity.Collections
{
	internal static class NamespaceMarker { }
}
