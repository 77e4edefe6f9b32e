namespace LateBinding
{
    using System.Runtime.CompilerServices;

    internal class LateBinder
    {
        /// <summary>
        /// methodName is typed object, not string. When arguments is omitted it is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object CallMethod(object target, object methodName, object[] arguments = null)
        {
            return target.GetType().GetMethod(methodName.ToString()).Invoke(target, arguments);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LateBinder()
        {
        }
    }
}
