/*
 * Holds fixed values shared across the plugin: module and source names, action keys, form heights,
 * paging sizes, the required framework level, two byte arrays and UI strings. Every member is a
 * static field, set when the class is first used. The public constructor sets nothing.
 */
using System.Text;

namespace MailMergePlugin.classes
{
    class Constants
    {
        public Constants()
        {
        }

        public static string MODULE_CONTACTS = "Contacts";
        public static string MODULE_INVOICES = "Invoices";
        public static string MODULE_REGISTRATIONS = "Registrations";
        public static string MODULE_ATTENDEES = "Attendees";
        public static string MODULE_CASES = "Cases";

        public static string CREATE_TEMPLATE = "createTemplate";
        public static string RUN_MAIL_MERGE = "runMailMerge";
        public static string SEND_FEEDBACK = "sendFeedback";
        public static string TEMPLATE_LIST = "templateList";


        public static string SOURCE_CONTACT_VIEWS = "Contact Views";
        public static string SOURCE_TARGET_VIEWS = "Target Views";
        public static string SOURCE_INVOICE_VIEWS = "Invoice Views";
        public static string SOURCE_REGISTRATION_VIEWS = "Registration Views";
        public static string SOURCE_ATTENDEE_VIEWS = "Attendee Views";
        public static string SOURCE_CASE_VIEWS = "Case Views";

        
        public static string SOURCE_COMPLETED_CAMPAIGNS = "Completed Campaigns";
        

        public static int COLLAPSED_MERGE_FORM_HEIGHT = 100;
        public static int EXPANDED_MERGE_FORM_CONTACT_ONLY_HEIGHT = 490;
        public static int EXPANDED_MERGE_FORM_CONTACT_FULL_CAMPAIGN_HEIGHT = 580;
        public static int EXPANDED_MERGE_FORM_CONTACT_HALF_CAMPAIGN_HEIGHT = 200;
        public static int PAGE_SIZE = 100;
        public static int PAGE_UNLIMITED_SIZE = -1;
        public static int FETCH_CHUNK = 200;
        /// <summary>
        /// Stored as a double, so joining it into a string formats it in the current culture: 3.5
        /// becomes "3,5" where the comma is the decimal separator.
        /// </summary>
        public static double DOT_NET_FRAMEWORK_VERSION = 3.5;
        public static int DOT_NET_SERVICE_PACK = 1;
        
        /// <summary>
        /// UTF8Encoding.ASCII is the inherited Encoding.ASCII, so both arrays hold one ASCII byte
        /// per character of their literal.
        /// </summary>
        public static byte[] KEY = UTF8Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_24CHARS!");
        public static byte[] VECTOR = UTF8Encoding.ASCII.GetBytes("IV_PLACEHOLDER_21CHRS");

        public static string HINT_TEXT = "Search Fields";
        public static string FIELD_DELIMITER = "➜";
        
    }
}
