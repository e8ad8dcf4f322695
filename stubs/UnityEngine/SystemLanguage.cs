// Stand-in for the Unity engine, written for this build: the device's language.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Afrikaans, Chinese, English, French, German, Japanese, Russian, Spanish, Unknown
    }
}
