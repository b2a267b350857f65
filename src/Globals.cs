/*
 * Holds process-wide mutable state in static fields: the selected database path, current screen
 * and invoice ids, a separator flag, and page, frame and column sizes.
 */
namespace Zalvofen
{
    static class Globals
    {
        /// <summary>
        /// The Customers read methods pass this path to SQLConnect.SelectQuery, so it must be set
        /// before they run.
        /// </summary>
        public static string currentDatabase = string.Empty;
        public static int currentScreen = 0;
        public static int invoiceId = 0;
        public static bool decimalSeparatorReceived = false;

        public static double pageWidth = 210;
        public static double pageHeight = 297;
        public static double AddressFrameHeight = 30;
        public static double AddressFrameWidth = 70;
        public static double ConceptFrameHeight = 30;
        public static double ConceptFrameWidth = 70;
        public static double dateWidth = 24;
        public static double numberWidth = 16;
        public static double amountWidth = 24;
        public static double totalWidth = 24;
        public static double vatWidth = 20;
    }

}
