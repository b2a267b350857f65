/*
 * Holds the fixed values the rest of the program looks up: version strings, the PDF line spacing,
 * integer ids 1 to 25 for the screens, and four lookup tables keyed by those ids or by field
 * names. Button keys index two tables in parallel, with buttonTarget giving the screen id a button
 * leads to and buttonText giving its label under the same key. screenNames turns a screen id into
 * a title, and fieldNames turns a lowercase field or column key into a display label. All tables
 * are static and filled once by their initializers; they are mutable collections, so a write to
 * one changes it for every caller.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zalvofen
{
    static class Constants
    {
        /// <summary>
        /// Program and database versions are kept as two separate strings, so they can differ;
        /// nothing in this class parses or compares them.
        /// </summary>
        public const string constProgramVersion = "0.7";
        public const string constDatabaseVersion = "0.2";

        public const int constLineSpacing = 13;    // fontsize is 11 points (pdf) so lines should be 13 points apart

        /// <summary>
        /// Screen ids run without gaps from 1 to 25, and each one is also a key in screenNames,
        /// e.g. constInvoice is 10 and screenNames[10] is "Factuur". Every button key divided by 10
        /// also falls in this 1 to 25 range.
        /// </summary>
        public const int constAdministration = 1;
        public const int constSettings = 2;
        public const int constTemplates = 3;
        public const int constTemplate = 4;
        public const int constArchivedTemplates = 5;

        /// <summary>
        /// Customers, invoices and costs each use three consecutive ids in the same order: the
        /// list, the single record, then the archived list.
        /// </summary>
        public const int constCustomers = 6;
        public const int constCustomer = 7;
        public const int constArchivedCustomers = 8;

        /// <summary>
        /// The invoice list ids are also the return targets from the payments block, where buttons
        /// 121 and 125 both lead to constInvoices.
        /// </summary>
        public const int constInvoices = 9;
        public const int constInvoice = 10;
        public const int constArchivedInvoices = 11;
        /// <summary>
        /// Payments and correction come right after the three invoice ids, which pushes the cost
        /// ids to start at 14. Inserting a screen anywhere here would renumber every later id,
        /// while the literal keys in screenNames and the button key blocks would stay where they
        /// are.
        /// </summary>
        public const int constInvoicePayments = 12;
        /// <summary>
        /// No button key targets constInvoiceCorrection; block 13 only has targets for keys 131 and
        /// 132, which lead to the two invoice lists.
        /// </summary>
        public const int constInvoiceCorrection = 13;

        /// <summary>
        /// The cost ids are also the targets of cost button blocks 14 to 16, where save and cancel
        /// (154 and 155) both return to constCosts.
        /// </summary>
        public const int constCosts = 14;
        public const int constCost = 15;
        public const int constArchivedCosts = 16;

        /// <summary>
        /// This is the only target of buttons 171 to 174, whose labels in buttonText name four
        /// document types.
        /// </summary>
        public const int constSommations = 17;

        /// <summary>
        /// Eight report ids, 18 to 25, are used in the same slot order in every block from 181–188
        /// through 251–258, so buttons 183, 213 and 253 all lead to constReport3.
        /// </summary>
        public const int constReport1 = 18;
        public const int constReport2 = 19;
        public const int constReport3 = 20;
        public const int constReport4 = 21;
        public const int constReport5 = 22;
        public const int constReport6 = 23;
        public const int constReport7 = 24;
        public const int constReport8 = 25;

        /// <summary>
        /// Maps a button key to the screen id it opens. Keys come in blocks of ten: the tens part
        /// runs from 1 to 25 and the units part from 1 to 8 is the button slot, so 104 and 105 sit
        /// in block 10 with targets constInvoice (10) and constInvoices (9). Slots without an
        /// action have no key here. Because the field is typed as non-generic IDictionary, the
        /// indexer takes and returns object. A missing key, or a key that is not a boxed int (such
        /// as a long), gives null rather than throwing, and a found value must be unboxed with a
        /// cast to int.
        /// </summary>
        public static IDictionary buttonTarget = new Dictionary<int, int>() {
            { 11, constAdministration },
            { 12, constSettings },
            { 13, constTemplates },
            { 14, constArchivedTemplates },

            { 16, constAdministration },
            { 17, constAdministration },

            { 21, constAdministration },
            { 22, constSettings },
            { 23, constTemplates },
            { 24, constArchivedTemplates },

            { 26, constSettings },
            { 27, constSettings },
            { 28, constSettings },

            { 31, constAdministration },
            { 32, constSettings },
            { 33, constTemplates },
            { 34, constArchivedTemplates },

            { 36, constTemplate },
            { 37, constTemplate },
            { 38, constTemplates },

            { 41, constAdministration },
            { 42, constSettings },
            { 43, constTemplates },
            { 44, constArchivedTemplates },

            { 46, constTemplates },
            { 47, constTemplates },

            { 51, constAdministration },
            { 52, constSettings },
            { 53, constTemplates },
            { 54, constArchivedTemplates },

            { 56, constArchivedTemplates },
            { 57, constArchivedTemplates },

            { 61, constCustomers },
            { 62, constArchivedCustomers },

            { 64, constCustomer },
            { 65, constCustomer },
            { 66, constCustomers },
            { 67, constCustomers },

            { 71, constCustomers },
            { 72, constArchivedCustomers },

            { 74, constCustomers },
            { 75, constCustomers },

            { 81, constCustomers },
            { 82, constArchivedCustomers },

            { 84, constArchivedCustomers },
            { 85, constArchivedCustomers },

            { 91, constInvoices },
            { 92, constArchivedInvoices },

            { 94, constInvoice },
            { 95, constInvoice },
            { 96, constInvoices },
            { 97, constInvoices },

            { 101, constInvoices },
            { 102, constArchivedInvoices },

            { 104, constInvoice },
            { 105, constInvoices },
            { 106, constInvoice },
            { 107, constInvoice },

            { 108, constInvoicePayments },

            { 111, constInvoices },
            { 112, constArchivedInvoices },

            { 114, constArchivedInvoices },

            { 121, constInvoices },
            { 122, constArchivedInvoices },

            { 124, constInvoicePayments },
            { 125, constInvoices },
            { 126, constInvoicePayments },
            { 127, constInvoicePayments },

            { 131, constInvoices },
            { 132, constArchivedInvoices },

            { 141, constCosts },
            { 142, constArchivedCosts },

            { 144, constCost },
            { 145, constCost },
            { 146, constCosts },
            { 147, constCosts },

            { 151, constCosts },
            { 152, constArchivedCosts },

            { 154, constCosts },
            { 155, constCosts },

            { 161, constCosts },
            { 162, constArchivedCosts },

            { 164, constArchivedCosts },
            { 165, constArchivedCosts },

            { 171, constSommations },
            { 172, constSommations },
            { 173, constSommations },
            { 174, constSommations },

            { 181, constReport1 },
            { 182, constReport2 },
            { 183, constReport3 },
            { 184, constReport4 },
            { 185, constReport5 },
            { 186, constReport6 },
            { 187, constReport7 },
            { 188, constReport8 },

            { 191, constReport1 },
            { 192, constReport2 },
            { 193, constReport3 },
            { 194, constReport4 },
            { 195, constReport5 },
            { 196, constReport6 },
            { 197, constReport7 },
            { 198, constReport8 },

            { 201, constReport1 },
            { 202, constReport2 },
            { 203, constReport3 },
            { 204, constReport4 },
            { 205, constReport5 },
            { 206, constReport6 },
            { 207, constReport7 },
            { 208, constReport8 },

            { 211, constReport1 },
            { 212, constReport2 },
            { 213, constReport3 },
            { 214, constReport4 },
            { 215, constReport5 },
            { 216, constReport6 },
            { 217, constReport7 },
            { 218, constReport8 },

            { 221, constReport1 },
            { 222, constReport2 },
            { 223, constReport3 },
            { 224, constReport4 },
            { 225, constReport5 },
            { 226, constReport6 },
            { 227, constReport7 },
            { 228, constReport8 },

            { 231, constReport1 },
            { 232, constReport2 },
            { 233, constReport3 },
            { 234, constReport4 },
            { 235, constReport5 },
            { 236, constReport6 },
            { 237, constReport7 },
            { 238, constReport8 },

            { 241, constReport1 },
            { 242, constReport2 },
            { 243, constReport3 },
            { 244, constReport4 },
            { 245, constReport5 },
            { 246, constReport6 },
            { 247, constReport7 },
            { 248, constReport8 },

            { 251, constReport1 },
            { 252, constReport2 },
            { 253, constReport3 },
            { 254, constReport4 },
            { 255, constReport5 },
            { 256, constReport6 },
            { 257, constReport7 },
            { 258, constReport8 }
        };

        /// <summary>
        /// Gives a label for button keys in the same block scheme as buttonTarget, plus extra keys
        /// whose label is empty. Every key that has a target in buttonTarget has a non-empty label
        /// here, and every empty label belongs to a key without a target, such as 15 and 18 in
        /// block 1. Blocks differ in length, so buttonText[15] gives "" while buttonText[19] is
        /// absent and gives null. Blocks 18 through 25 repeat the same eight report labels.
        /// </summary>
        public static IDictionary buttonText = new Dictionary<int, string>() {
            { 11, "Administratie gegevens" },
            { 12, "Factuur lay-out" },
            { 13, "Sjablonen" },
            { 14, "Sjablonen archief" },
            { 15, "" },

            { 16, "Administratie opslaan" },
            { 17, "Annuleren" },
            { 18, "" },

            { 21, "Administratie gegevens" },
            { 22, "Factuur lay-out" },
            { 23, "Sjablonen" },
            { 24, "Sjablonen archief" },
            { 25, "" },

            { 26, "Factuur lay-out opslaan" },
            { 27, "Annuleren" },
            { 28, "PDF voorbeeld" },

            { 31, "Administratie gegevens" },
            { 32, "Factuur lay-out" },
            { 33, "Sjablonen" },
            { 34, "Sjablonen archief" },
            { 35, "" },

            { 36, "Sjabloon aanpassen" },
            { 37, "Nieuw sjabloon" },
            { 38, "Sjablonen archiveren" },

            { 41, "Administratie gegevens" },
            { 42, "Factuur lay-out" },
            { 43, "Sjablonen" },
            { 44, "Sjablonen archief" },
            { 45, "" },

            { 46, "Sjabloon opslaan" },
            { 47, "Annuleren" },
            { 48, "" },

            { 51, "Administratie gegevens" },
            { 52, "Factuur lay-out" },
            { 53, "Sjablonen" },
            { 54, "Sjablonen archief" },
            { 55, "" },

            { 56, "Sjabloon terugzetten" },
            { 57, "Sjabloon verwijderen" },
            { 58, "" },

            { 61, "Klanten" },
            { 62, "Klanten archief" },
            { 63, "" },

            { 64, "Klant aanpassen" },
            { 65, "Nieuwe klant" },
            { 66, "Klanten archiveren" },
            { 67, "Klanten verwijderen" },
            { 68, "" },

            { 71, "Klanten" },
            { 72, "Klanten archief" },
            { 73, "" },

            { 74, "Klant opslaan" },
            { 75, "Annuleren" },
            { 76, "" },
            { 77, "" },
            { 78, "" },

            { 81, "Klanten" },
            { 82, "Klanten archief" },
            { 83, "" },

            { 84, "Klanten terugzetten" },
            { 85, "Klanten verwijderen" },
            { 86, "" },
            { 87, "" },
            { 88, "" },

            { 91, "Facturen" },
            { 92, "Facturen archief" },
            { 93, "" },

            { 94, "Factuur aanpassen" },
            { 95, "Nieuwe factuur" },
            { 96, "Facturen archiveren" },
            { 97, "Facturen verwijderen" },
            { 98, "" },

            { 101, "Facturen" },
            { 102, "Facturen archief" },
            { 103, "" },

            { 104, "Factuur opslaan" },
            { 105, "Annuleren" },
            { 106, "Post toevoegen" },
            { 107, "Posten verwijderen" },
            { 108, "Betalingen" },

            { 111, "Facturen" },
            { 112, "Facturen archief" },
            { 113, "" },

            { 114, "Facturen terugzetten" },
            { 115, "" },
            { 116, "" },
            { 117, "" },
            { 118, "" },

            { 121, "Facturen" },
            { 122, "Facturen archief" },
            { 123, "" },

            { 124, "Betalingen opslaan" },
            { 125, "Annuleren" },
            { 126, "Betaling toevoegen" },
            { 127, "Betalingen verwijderen" },
            { 128, "" },

            { 131, "Facturen" },
            { 132, "Facturen archief" },
            { 133, "" },
            { 134, "" },
            { 135, "" },
            { 136, "" },
            { 137, "" },
            { 138, "" },

            { 141, "Kosten" },
            { 142, "Gearchiveerde kosten" },
            { 143, "" },

            { 144, "Kostenpost aanpassen" },
            { 145, "Nieuwe kostenpost" },
            { 146, "Kostenposten archiveren" },
            { 147, "Kostenposten verwijderen" },
            { 148, "" },

            { 151, "Kosten" },
            { 152, "Gearchiveerde kosten" },
            { 153, "" },

            { 154, "Kostenpost opslaan" },
            { 155, "Annuleren" },
            { 156, "" },
            { 157, "" },
            { 158, "" },

            { 161, "Kosten" },
            { 162, "Gearchiveerde kosten" },
            { 163, "" },

            { 164, "Kostenposten terugzetten" },
            { 165, "Kostenposten verwijderen" },
            { 166, "" },
            { 167, "" },
            { 168, "" },

            { 171, "PDF factuur" },
            { 172, "Herinnering" },
            { 173, "Aanmaning" },
            { 174, "Sommatie" },
            { 175, "" },
            { 176, "" },
            { 177, "" },
            { 178, "" },

            { 181, "Inkomsten" },
            { 182, "Uitgaven" },
            { 183, "Geldstroom" },
            { 184, "Open facturen" },
            { 185, "Open kosten" },
            { 186, "BTW per maand" },
            { 187, "BTW per kwartaal" },
            { 188, "BTW per jaar" },

            { 191, "Inkomsten" },
            { 192, "Uitgaven" },
            { 193, "Geldstroom" },
            { 194, "Open facturen" },
            { 195, "Open kosten" },
            { 196, "BTW per maand" },
            { 197, "BTW per kwartaal" },
            { 198, "BTW per jaar" },

            { 201, "Inkomsten" },
            { 202, "Uitgaven" },
            { 203, "Geldstroom" },
            { 204, "Open facturen" },
            { 205, "Open kosten" },
            { 206, "BTW per maand" },
            { 207, "BTW per kwartaal" },
            { 208, "BTW per jaar" },

            { 211, "Inkomsten" },
            { 212, "Uitgaven" },
            { 213, "Geldstroom" },
            { 214, "Open facturen" },
            { 215, "Open kosten" },
            { 216, "BTW per maand" },
            { 217, "BTW per kwartaal" },
            { 218, "BTW per jaar" },

            { 221, "Inkomsten" },
            { 222, "Uitgaven" },
            { 223, "Geldstroom" },
            { 224, "Open facturen" },
            { 225, "Open kosten" },
            { 226, "BTW per maand" },
            { 227, "BTW per kwartaal" },
            { 228, "BTW per jaar" },

            { 231, "Inkomsten" },
            { 232, "Uitgaven" },
            { 233, "Geldstroom" },
            { 234, "Open facturen" },
            { 235, "Open kosten" },
            { 236, "BTW per maand" },
            { 237, "BTW per kwartaal" },
            { 238, "BTW per jaar" },

            { 241, "Inkomsten" },
            { 242, "Uitgaven" },
            { 243, "Geldstroom" },
            { 244, "Open facturen" },
            { 245, "Open kosten" },
            { 246, "BTW per maand" },
            { 247, "BTW per kwartaal" },
            { 248, "BTW per jaar" },

            { 251, "Inkomsten" },
            { 252, "Uitgaven" },
            { 253, "Geldstroom" },
            { 254, "Open facturen" },
            { 255, "Open kosten" },
            { 256, "BTW per maand" },
            { 257, "BTW per kwartaal" },
            { 258, "BTW per jaar" }
        };

        /// <summary>
        /// Maps lowercase keys to display labels. The cost queries alias their columns to keys
        /// found here (id, invoice_date, category, description, amount, vat_amount, total_amount,
        /// payment_date), so each cost column name can be looked up directly. String keys compare
        /// with ordinary string equality, so case must match exactly, and a missing key makes the
        /// Hashtable indexer return null. Some labels carry a number in parentheses as part of
        /// their text; nothing in this class reads it.
        /// </summary>
        public static Hashtable fieldNames = new Hashtable() {
            { "address_horizontal", "Adres horizontaal (0)" },
            { "address_vertical", "Adres verticaal (0)" },
            { "amount", "Bedrag" },
            { "amount_ex", "Grondslag" },
            { "apr", "Apr" },
            { "attention", "T.a.v." },
            { "aug", "Aug" },
            { "bottom_margin", "Bodem marge (25)" },
            { "category", "Categorie" },
            { "country", "Land" },
            { "customer_address_horizontal", "Klantadres horizontaal (100)" },
            { "customer_address_vertical", "Klantadres verticaal (25)" },
            { "date", "Datum" },
            { "dec", "Dec" },
            { "description", "Omschrijving" },
            { "difference_amount", "Verschil" },
            { "element", "Kost element" },
            { "email", "E-mail" },
            { "fax", "Fax" },
            { "feb", "Feb" },
            { "footer1", "Voetnoot 1" },
            { "footer2", "Voetnoot 2" },
            { "id", "Id" },
            { "invoice_date", "Factuurdatum" },
            { "invoice_line_vertical", "Verticale positie factuurnummer (70)" },
            { "invoice_number", "Factuurnummer" },
            { "jan", "Jan" },
            { "jul", "Jul" },
            { "jun", "Jun" },
            { "layout", "Lay-out type" },
            { "left_margin", "Linker marge (25)" },
            { "logo_filename", "Logo bestandsnaam" },
            { "logo_horizontal", "Logo horizontaal (130)" },
            { "logo_size", "Logo hoogte (10)" },
            { "logo_vertical", "Logo verticaal (0)" },
            { "mei", "Mei" },
            { "message", "Boodschap" },
            { "month", "Maand" },
            { "mrt", "Mrt" },
            { "name", "Naam" },
            { "nov", "Nov" },
            { "number", "Aantal" },
            { "okt", "Okt" },
            { "open_amount", "Openstaand" },
            { "payment_amount", "Betaald" },
            { "payment_date", "Betaaldatum" },
            { "phone", "Telefoon" },
            { "postalcode", "Postcode" },
            { "q1", "Kwartaal 1" },
            { "q2", "Kwartaal 2" },
            { "q3", "Kwartaal 3" },
            { "q4", "Kwartaal 4" },
            { "received_amount", "Ontvangen" },
            { "remark", "Opmerking" },
            { "right_margin", "Rechter marge (15)" },
            { "sep", "Sep" },
            { "signature", "Ondertekening" },
            { "state_name", "Status" },
            { "top_margin", "Top marge (25)" },
            { "total_amount", "Totaal" },
            { "unit", "Aantallen" },
            { "vat_amount", "Btw" },
            { "vat_percentage", "Btw (%)" },
            { "xaddress", "* Adres" },
            { "xbankaccount", "* Bankrekeningnummer" },
            { "xkvk", "* KvK nummer" },
            { "xname", "* Naam" },
            { "xpostalcode", "* Postcode" },
            { "xtown", "* Plaats" },
            { "xvat_number", "* BTW identificatienummer" },
            { "xvat_number2", "(*) BTW identificatienummer" },
            { "year", "Jaar" }
        };

        /// <summary>
        /// Title for each screen id from 1 to 25. The keys are int literals that repeat the
        /// constant values instead of referring to them, so changing a constant above without
        /// changing its key here breaks the lookup. Hashtable compares boxed keys with Equals, so a
        /// lookup with a long or short of the same value does not match and returns null.
        /// </summary>
        public static Hashtable screenNames = new Hashtable() {
            { 1, "Administratie" },
            { 2, "Factuur instellingen" },
            { 3, "Sjablonen" },
            { 4, "Sjabloon" },
            { 5, "Gearchiveerde sjablonen" },
            { 6, "Klanten" },
            { 7, "Klant" },
            { 8, "Gearchiveerde klanten" },
            { 9, "Facturen" },
            { 10, "Factuur" },
            { 11, "Gearchiveerde facturen" },
            { 12, "Betalingen" },
            { 13, "Factuur correctie" },
            { 14, "Kostenposten" },
            { 15, "Kostenpost" },
            { 16, "Gearchiveerde kostenposten" },
            { 17, "Herinneringen" },
            { 18, "Inkomsten" },
            { 19, "Uitgaven" },
            { 20, "Geldstroom" },
            { 21, "Open facturen" },
            { 22, "Open kosten" },
            { 23, "Betaalde btw per maand" },
            { 24, "Betaalde btw per kwartaal" },
            { 25, "Betaalde btw per jaar" }
        };
    }
}
