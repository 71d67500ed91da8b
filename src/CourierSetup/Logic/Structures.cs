/*
 * Plain value types describe accounting and shopping cart modules and their downloadable files.
 */
using ErrorReporting;

namespace CourierSetup.Logic
{
    public class Structures
    {
        public struct accountingModule
        {
            public string name;
            public string description;
            /// <summary>
            /// The list is untyped, so items need a cast when read, and copies of the struct share
            /// one list.
            /// </summary>
            public System.Collections.ArrayList files;
        }

        public struct moduleFile
        {
            public string name;
            public string downloadLocation;
        }

        public struct shoppingcartModule
        {
            public string name;
            public string description;
            public System.Collections.ArrayList files;
            public string webserviceInstaller;
        }
    }
}
