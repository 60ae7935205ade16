using System;
using System.Collections.Generic;

namespace Toolbox
{
    public static partial class License
    {
        /// <summary>
        /// The portal user is valid when the portal answers calls made with the user's own
        /// credentials (a message under a wrong password cannot be read at either end). Then
        /// Toolboxen.PortalFuldtnavn and PortalVærtKundenavn hold the portal's names; else both are
        /// emptied.
        /// </summary>
        public static bool PortalUserValid(string user, string code)
        {
            using var portalCall = WebService.WithoutSynchronizationContext();
            string fuldtnavn = "";
            string kundenavn = "";
            try
            {
                using (ToolboxService.ToolboxServiceClient service = WebService.CreateToolboxServiceProxy(user, code))
                {
                    foreach (KeyValuePair<string, string> credential in service.ToolboxCredentials())
                    {
                        if (credential.Key == "Fuldtnavn")
                            fuldtnavn = credential.Value;
                    }
                }
                using (TimeService.TimeServiceClient timeService = WebService.CreateTimeServiceProxy(user, code))
                {
                    kundenavn = timeService.GetCustomerName();
                }
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("Portal bruger " + user + " blev ikke godkendt : " + ex.Message, ToolboxLog.LogType.Log);
                Toolboxen.PortalFuldtnavn = "";
                Toolboxen.PortalVærtKundenavn = "";
                return false;
            }
            Toolboxen.PortalFuldtnavn = fuldtnavn;
            Toolboxen.PortalVærtKundenavn = kundenavn;
            return true;
        }
    }
}
