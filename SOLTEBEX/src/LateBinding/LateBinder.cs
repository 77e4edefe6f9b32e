/*
 * Calls a public method, looked up by name on the target's runtime type, through reflection.
 */
namespace LateBinding
{
    internal class LateBinder
    {
        public static object CallMethod(object target, object methodName, object[] arguments = null)
        {
            return target.GetType().GetMethod(methodName.ToString()).Invoke(target, arguments);
        }
    }
}
