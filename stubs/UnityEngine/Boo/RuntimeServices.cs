// Stand-in for the script runtime, written for this build: the string joining that compiled UnityScript calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, object right)
        {
            return left + right;
        }
    }
}
