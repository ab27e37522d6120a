// Stands in for the Unity engine, which is not part of this repo.
namespace UnityEngine
{
}
