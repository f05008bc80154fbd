// Stand-in for Unity's Advertisements package (not its code): there is no ad network here, so an ad
// shown is only counted.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int showCount;

        public static void Show()
        {
            showCount++;
            Debug.Log("Unity ad shown");
        }
    }
}
