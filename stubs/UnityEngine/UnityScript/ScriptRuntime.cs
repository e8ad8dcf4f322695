// Stand-in for the script runtime, written for this build: the namespace UnityScript.Lang, which the scripts import and use nothing from.
namespace UnityScript.Lang
{
    public static class ScriptRuntime
    {
    }
}
