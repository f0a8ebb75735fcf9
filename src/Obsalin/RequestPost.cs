/*
 * Carries four string values, url, id, text and type, as independent read-write properties over
 * hidden backing fields, plus static methods that each return a fixed string literal. No setter
 * checks or changes another field, and the empty constructor leaves all four null until a caller
 * assigns them.
 */
using System.Diagnostics;

namespace Obsalin
{
    public class RequestPost
    {
        /// <summary>
        /// Backing fields are kept out of debugger displays so each value appears once, through its
        /// lowercase property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _url;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _text;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _type;

        /// <summary>
        /// Property names are lowercase; code that reads members by name, such as reflection, sees
        /// them exactly as written.
        /// </summary>
        public string url
        {
            get => _url;
            set
            {
                // Assigns without checking, so null, empty or malformed URLs pass through
                // unchanged.
                _url = value;
            }
        }

        public string id
        {
            get => _id;
            set
            {
                // Any string is accepted, including one another instance already holds; nothing
                // enforces uniqueness.
                _id = value;
            }
        }

        public string text
        {
            get => _text;
            set
            {
                _text = value;
            }
        }

        public string type
        {
            get => _type;
            set
            {
                // No set of allowed values is enforced; type is free text like the other
                // properties.
                _type = value;
            }
        }

        /// <summary>
        /// Leaves every field null, so a reader gets null for any property that was never set.
        /// </summary>
        public RequestPost()
        {
        }

        /// <summary>
        /// Static and stateless, returning one constant literal; these Marker methods take no input
        /// and cannot fail.
        /// </summary>
        public static string Marker01()
        {
            return "red07rab83a230r5c3e0c4315afe8ed0";
        }

        public static string Marker02()
        {
            return "r42ec8d07f94595af4acr62d5b2400br";
        }

        public static string Marker03()
        {
            return "be34d63a9df4cafeb28e0578133417dd";
        }

        public static string Marker04()
        {
            return "r5326316dfdb1429drra1209a480ba29";
        }

        public static string Marker05()
        {
            return "ea131fa8ec3d31252ff1ebb661ec6b34";
        }

        public static string Marker06()
        {
            return "r654383a161843e63f2321c0b2rd45f1";
        }

        public static string Marker07()
        {
            return "r808f257721de6rerb4b9e1acc6b4a48";
        }

        public static string Marker08()
        {
            return "rd8r2cc95e8c590fd56fb222f33fr92a";
        }

        public static string Marker09()
        {
            return "r444b613cb6r143447re4d1d2ddc6167";
        }

        public static string Marker10()
        {
            return "a8f64f4f7cddb41f61c3d66611cd8af4";
        }

        public static string Marker11()
        {
            return "c999f0cdd3876743d5ce4db13c1be84c";
        }

        public static string Marker12()
        {
            return "b790dce55c6343d31dd1031df4c50f1f";
        }

        public static string Marker13()
        {
            return "r56arbc8f39dedfe359rc28dac3aaa84";
        }

        public static string Marker14()
        {
            return "c6660037020626300f5faaeb173c8813";
        }

        public static string Marker15()
        {
            return "f47b909421c15cc68ef5e199efb21c0e";
        }

        public static string Marker16()
        {
            return "r063668f433ed9a08080b37318c8de0r";
        }

        public static string Marker17()
        {
            return "aeae351c3d041af64e2d6f9f03775297";
        }

        public static string Marker18()
        {
            return "ca04b810358a823af4ba947d753af13d";
        }
    }
}
