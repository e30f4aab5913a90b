// Part of the stand-in for the Unity engine. Empty: TrainMoveScript's using needs the namespace,
// and a namespace exists for other assemblies only through a type in it.
namespace UnityEngine.UI
{
    class NamespaceMarker
    {
    }
}
