using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Toolbox
{
    /// <summary>
    /// Signing of the tool manifests (ToolInfo.xml) and the local encryption of the portal code.
    /// The portal calls are in License.Portal.cs.
    /// </summary>
    public static partial class License
    {
        /// <summary>
        /// Stores the digest of the manifest's tool element in the Manifest's signature attribute.
        /// </summary>
        public static bool SignToolInfo(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                doc.Load(path);
                XmlElement tool = doc.DocumentElement?["tool"];
                if (tool == null)
                {
                    return false;
                }
                doc.DocumentElement.SetAttribute("signature", ToolDigest(tool));
                doc.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("SignToolInfo " + path + " : " + ex.Message, ToolboxLog.LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// True when the manifest carries a signature and it is the digest of its tool element as it is now.
        /// </summary>
        public static bool ValidateToolInfo(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                doc.Load(path);
                XmlElement tool = doc.DocumentElement?["tool"];
                string signature = doc.DocumentElement?.GetAttribute("signature") ?? "";
                return tool != null && signature != "" && signature == ToolDigest(tool);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ToolDigest(XmlElement tool)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(tool.OuterXml)));
            }
        }

        /// <summary>
        /// The portal code encrypted (Utilz.EncDec) with this user and machine as the password.
        /// </summary>
        public static string EncryptPassword(string password)
        {
            return Utilz.EncDec.Encrypt(password ?? "", PasswordKey());
        }

        /// <summary>
        /// The code that EncryptPassword encrypted; "" when the text was not made by it for this user and machine.
        /// </summary>
        public static string DecryptPassword(string cryptedPassword)
        {
            try
            {
                return Utilz.EncDec.Decrypt(cryptedPassword, PasswordKey());
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string PasswordKey()
        {
            return Environment.UserName + "@" + Environment.MachineName;
        }
    }
}
