// Plain stand-in for Unity's UnityEngine.Rendering namespace: MarketManager names it in a `using` and uses none of its types.
namespace UnityEngine.Rendering
{
	internal static class NamespaceMarker { }
}
