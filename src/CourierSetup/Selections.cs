/*
 * Shares setup choices across the program through static fields, so every caller reads and writes
 * the same instances; all start empty, and the untyped ArrayList and Hashtable entries come back
 * as object and need casts.
 */
using System.Collections;

namespace CourierSetup
{
    public static class Selections
    {
        public static ArrayList addonsToDownload = new ArrayList();
        public static ArrayList filesToDownload = new ArrayList();
        public static string installedTo = string.Empty;

        public static string cart = string.Empty;
        public static string acct = string.Empty;
        public static Hashtable accountingModules = new Hashtable();
        public static Hashtable shoppingCartModules = new Hashtable();
        public static Hashtable systemFiles = new Hashtable();
        public static Hashtable webServiceFiles = new Hashtable();
        public static Hashtable subfixData = new Hashtable();

    }
}
