// Stand-in for the Boo language runtime, of which pauseMenu calls RuntimeServices.UnboxInt32, and a
// placeholder for the UnityScript.Lang namespace that most scripts import and nothing calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static int UnboxInt32(object value) => System.Convert.ToInt32(value);
    }
}

namespace UnityScript.Lang
{
    public static class Placeholder { }
}
