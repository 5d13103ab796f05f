/*
 * Registration settings and messages for PicRename: a 30-day trial length, the licence server and
 * purchase page read from the application's config file, and the name of the saved registration
 * file.
 */
using System.Configuration;

namespace PicRename {
    static class GlobalAppRegistration {
        public static string TrialDaysTotals = "30";
        public static string TargetURLBase = ConfigurationManager.AppSettings["TargetURLBase"];
        public static string PurchasePage = ConfigurationManager.AppSettings["PurchasePage"];
        public static string RegCodeFile = "PicRenameRegCode.xml";
        public static string RegistrationInfo = "Please enter your email address to register PicRename on this computer.";
        public static string UnregisteredInfo = "Thank you for trying PicRename.  Please purchase a registration to keep using it after the free trial.";
    }
}
