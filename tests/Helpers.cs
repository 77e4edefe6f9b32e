/*
 * Gives the tests access to what the program reaches only by reflection. Drivers are loaded from
 * their DLLs and called by method name through LateBinder, the same way the main form does, and
 * private members of program objects are invoked or read directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LateBinding;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SOLTEBEX.Tests
{
    static class Drivers
    {
        /// <summary>
        /// The same method name that the main form calls to decode port lines.
        /// </summary>
        public const string Decode = "_74DEEE3589B443DB867ECEAB28501D01";
        public const string Name = "_B15731220C7A4FBE934812E35E2A0A12";
        public const string Id = "_366000CFEF1C480AA45705B717805CC1";

        /// <summary>The driver's SOLTEBEX.ScaleInfo, from its DLL in Scales, as the program loads it.</summary>
        public static object Load(string number)
        {
            // For example, number "001" loads Scales/SOLTEBEX_001.dll under the program folder.
            string dll = Path.Combine(soltebex.GlobalPath.HomeDir, "Scales", "SOLTEBEX_" + number + ".dll");
            // CreateInstance returns null when the DLL has no SOLTEBEX.ScaleInfo type.
            return Assembly.LoadFrom(dll).CreateInstance("SOLTEBEX.ScaleInfo");
        }

        public static object Call(object driver, string method)
        {
            return LateBinder.CallMethod(driver, method);
        }

        /// <summary>Decodes lines through LateBinder; returns values, timestamps and units.</summary>
        public static (List<double> values, List<DateTime> times, List<string> units) Run(object driver, List<string> lines)
        {
            object[] r = (object[])LateBinder.CallMethod(driver, Decode, new object[] { lines });
            // The casts throw InvalidCastException if the driver returns other types.
            return ((List<double>)r[0], (List<DateTime>)r[1], (List<string>)r[2]);
        }
    }

    static class Private
    {
        /// <summary>Calls a member that the program keeps private.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            // Invoke wraps any exception the member throws in TargetInvocationException; a missing
            // method makes GetMethod return null.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static object Get(object target, string field)
        {
            // Only instance fields that are not public are found.
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
