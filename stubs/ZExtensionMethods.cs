// Stand-in for Z.ExtensionMethods (not served for net48): the conversion that the plug-in calls.
using System;

namespace Z.ExtensionMethods
{
    public static class ObjectExtensions
    {
        public static int ToInt(this object value) => Convert.ToInt32(value);
    }
}
