namespace Toolbox
{
    /// <summary>
    /// The fields of a tool's ticket file (Settings\Tokens\&lt;guid&gt;.key) as ToolsXMLReader.readToken reads them.
    /// </summary>
    public class Token
    {
        public string Signature1 = "";
        public string Signature2 = "";
        public string LicenseType = "";
        public string LicenseTypeText = "";
        public string ModulName = "";
        public string ToolGuid = "";
        public string DeviceName = "";
        public string DeviceId = "";
        public string KundeID = "";
        public string Antallicenser = "";
        public string LicenseUsers = "";
        public string LicenceExpireDate = "";
        public string ExpireDate = "";
        public string OfflineDays = "";
    }
}
