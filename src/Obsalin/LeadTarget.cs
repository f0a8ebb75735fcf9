/*
 * Holds a name, a URL and a location as three independent string properties with no validation,
 * plus static methods that each return a fixed string literal. The parameterless constructor sets
 * nothing, so every property reads null until assigned, and setting one never touches the others.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class LeadTarget
    {
        /// <summary>
        /// Hidden from debugger variable windows so the value shows once, through Name; the same
        /// holds for the two fields below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _url;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _location;

        public string Name
        {
            get => _name;
            // Stores the value as given, including null or empty, with no trimming or format
            // check.
            set
            {
                _name = value;
            }
        }

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
            }
        }

        public string Location
        {
            get => _location;
            set
            {
                _location = value;
            }
        }

        /// <summary>
        /// Leaves all three fields null; callers fill them through the setters, for example with an
        /// object initializer.
        /// </summary>
        public LeadTarget()
        {
        }

        /// <summary>
        /// Returns the same literal on every call and reads no instance state, so it needs no
        /// LeadTarget instance; the Marker methods below work the same way.
        /// </summary>
        public static string Marker01()
        {
            return "r83e86a71aa623381a9648238cc4e412";
        }

        public static string Marker02()
        {
            return "r89e4fe224e4c1f367d93813c27b60r7";
        }

        public static string Marker03()
        {
            return "rd1234473r608b63a6ca0e5becbe1a5d";
        }

        public static string Marker04()
        {
            return "c29717413826d765e3994f1f01d7a73f";
        }

        public static string Marker05()
        {
            return "r86ed74d431fcebb3f12e4d6r64952d6";
        }

        public static string Marker06()
        {
            return "r7d47998094b8dr5ra99c5bf7da66090";
        }

        public static string Marker07()
        {
            return "r026r025r5522r3cdf5761fr95aeded6";
        }

        public static string Marker08()
        {
            return "r3d2dcc4dbb12c93cecd286218f4868a";
        }

        public static string Marker09()
        {
            return "r4ac10902e38713cbdfccf0d914fd744";
        }

        public static string Marker10()
        {
            return "cd31cef296dc01d06e8f458ef77528c6";
        }

        public static string Marker11()
        {
            return "rfc553d6r83a9237re66d07b0b2752ca";
        }

        public static string Marker12()
        {
            return "fcc129d645e1ba13c8796620122f3217";
        }

        public static string Marker13()
        {
            return "a36a7437582f85f68ddaa5fa73bdde9c";
        }

        public static string Marker14()
        {
            return "c1ff84aef2643d34e6793d621dcedca1";
        }
    }
}
