// Stand-in for the Unity engine, written for this build: scene lighting and fog settings; kept, not rendered.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Light sun;
        public static Material skybox;
        public static float ambientIntensity = 1;
        public static bool fog;
        public static FogMode fogMode = FogMode.ExponentialSquared;
        public static Color fogColor = Color.gray;
        public static float fogStartDistance;
        public static float fogEndDistance = 300;
    }
}
