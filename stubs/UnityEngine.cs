// Stand-in for the Unity engine, which is not rebuilt here: only the member this mod calls.
namespace UnityEngine
{
    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)System.Math.Ceiling(f);
    }
}
