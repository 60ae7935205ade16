/*
 * Detects Outlook and Access by creating their COM objects by class ID and records the results in
 * static fields. MicrosoftPressent checks Outlook first and checks Access only when Outlook was
 * found. The Outlook check also reads the user's name and first account address and shows them in
 * a tray balloon.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Utilz
{
    public static class StartUp
    {

        public static string AccessVersion = "";
        private static string OutlookCurrentUser = "";
        private static string OutlookAddress = "";
        private static string OutlookName = "";
        public static bool AccessPresent = false;
        public static bool OutlookPresent = false;



        public static bool MicrosoftPressent()
        {

            // The assignments inside the conditions store each result. When Outlook is absent,
            // Access is not started and AccessPresent keeps its earlier value.
            if ((OutlookPresent = _OutlookPresent()))
                if ((AccessPresent = _AccessPresent()))
                    return true;

            return false;
        }


        private static bool _AccessPresent()
        {
            try
            {

                var AccessApp = (Microsoft.Office.Interop.Access.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("73A4C9C1-D68D-11D0-98BF-00A0C90DC8D9")));
                AccessVersion = AccessApp.Application.Version;
                // Creation throws when the class is not registered, so reaching this line means
                // the result is true.
                return AccessApp != null;
            }
            catch (Exception)
            {

            }
            return false;

        }

        private static bool _OutlookPresent()
        {
            try
            {


                // Needs an open form to take its icon from. With no open form, the exception lands
                // in the catch, which shows the setup balloon and returns false.
                NIcon.Icon = System.Windows.Forms.Application.OpenForms[0].Icon;
                NIcon.Visible = true;

                NIcon.ShowBalloonTip(5000, "Toolbox Kontaktinfo", "Forsøger at udtrække brugernavn og email adresse..!", ToolTipIcon.Info);

                var OutlookApp = (Microsoft.Office.Interop.Outlook.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));
                var ns = OutlookApp.GetNamespace("MAPI");

                OutlookCurrentUser = ns.CurrentUser.Name;
                c_.bugreportUser = OutlookCurrentUser;

                // Office collections are 1-based, so index 1 is the first account. With no account
                // this throws and the result is false; an empty user name still returns true.
                OutlookAddress = ns.Accounts[1].SmtpAddress;
                c_.bugreportEmail = OutlookAddress;

                if (c_.bugreportUser != "")
                {
                    NIcon.ShowBalloonTip(5000, "Toolbox Kontaktinfo", "Navn : " + c_.bugreportUser + "\nEmail : " + c_.bugreportEmail, ToolTipIcon.Info);
                }
                else
                {
                    NIcon.ShowBalloonTip(5000, "Toolbox Kontaktinfo", "Angiv Navn og Email adresse under opsætning", ToolTipIcon.Info);
                }
                return true;
            }
            catch (Exception)
            {
                NIcon.ShowBalloonTip(5000, "Toolbox Kontaktinfo", "Angiv Navn og Email adresse under opsætning", ToolTipIcon.Info);
                return false;
            }

        }


        private static NotifyIcon NIcon = new NotifyIcon();

    }



}
