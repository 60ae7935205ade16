/*
 * Checks a signed XML ticket file. It loads the file and takes the root's first child element as
 * the signed content. It hashes that element's unformatted text as UTF-16 with SHA-1 and checks
 * the DSA signature, stored base64 in the root's signature1 attribute, against the embedded public
 * key. The ticket's ToolGuid must match the given application GUID, ignoring case. The ExpireDate
 * result is reported through the out flag rather than the return value, and any exception makes
 * both results false.
 */
using System;
using System.Text;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
 
 
namespace Elvavan.License
{
    public class TicketCryptoClient
    {
        /// <summary>
        /// local only..
        /// </summary>
        public static
        bool SHAValidateTicket(string xmlDocumentFilePath,string _AppGuid,out bool _DateTimeOk)
        {
            try
            {
                SHA1CryptoServiceProvider sha1p = new SHA1CryptoServiceProvider();	
                DSACryptoServiceProvider dsaProv = 
                    new DSACryptoServiceProvider();
 
 
                DSASignatureDeformatter def =
                    new DSASignatureDeformatter(dsaProv);
 
                XElement doc =
                    XElement.Load(xmlDocumentFilePath);
 
 
                
                // The signed payload is the first child node only; if that node is not an element,
                // the cast gives null and the Element call below throws into the catch.
                XElement signatureContent =
                doc.FirstNode as XElement;
               
                DateTime dt = new DateTime();
               string tg1= signatureContent.Element("ToolGuid").Value.ToString();
               string dvs1 = signatureContent.Element("ExpireDate").Value;
                // At this point _DateTimeOk only records whether ExpireDate parsed; it becomes the
                // expiry result below, and only when the signature verified.
                _DateTimeOk = DateTime.TryParse(dvs1,out dt);
                

            
                bool verify=false;
                def.SetHashAlgorithm("SHA1");

                string PublicKey = "<DSAKeyValue>"
                  + "<P>79li9Dy00qN2/1PDZypeYfkJZwf6C67xxPw/gccrw2mQTTWEcBTEUwi7GVJ0hUSRdJySiOgSXe9ppUI7YraMvkuwzQ2JWB9mFwyQPBgA3ja9imWON6o72OCKbI/fblmBUP1+gbsu2I8tGP8iV8j2KbJdVzJ8MskdZvrOrwUDK+s=</P>"
                  + "<Q>6JojZsxRZ8+nUruMtl5BZ4z3fC8=</Q>"
                  + "<G>qnxp1oT77DDpXPW7JV0iv9IpLgUKNFbgk27+/fUpU7lGwf4U6IKrTumNJ95gu0iYOVfMlBnXppkWxvSdWGGOU607Grofe9mJoYoZPVvm9P5i/PC3Hy2InonKwg/z2i4tnQ+gLTkZYeIT81jnTYCn5b7jrDNbmsFUcv1Y+oKbhuc=</G>"
                  + "<Y>TZm2OLZyC5tXI3uUOevM9+ue/k8jpk+BeFNhbiwWqg+zb/6LtXPSrIYe30ZF9/Gkwa/xM7FKa3hSBX3IEMx4NjnPwOWehtjObSCTokXeR4/tZseKuBLpviL21Ed4celp/tf8FltiFmnK3jAXro6JfwKqon3U7gLbsfCjqVafXeA=</Y>"
                  + "<J>AAAAAQf53wwGVFnQE5sePLDkM7OUkmc1+ApbIyns4DX0jL3V78lhxgzWj9uiMTnNY5Aw1ARZEZsJ7NpQ8bASzvDNS+JRyTBpJOKmEfsX4lDJ/IOucUwfALRzzBsp61Z0Pa386i/A+CnbR9JbQaAmNg==</J>"
                    + "<Seed>mMMfkyLfTt78rpqrZ8kK69cS5r0=</Seed>"
                    + "<PgenCounter>ZA==</PgenCounter>"
                   +"</DSAKeyValue>";

                dsaProv.FromXmlString(PublicKey);
                // The signer must have hashed the same unformatted UTF-16 text of this element, so
                // any whitespace change inside it makes verification fail.
                verify = def.VerifySignature(sha1p.ComputeHash(Encoding.Unicode.GetBytes(signatureContent.ToString(SaveOptions.DisableFormatting))), Convert.FromBase64String(doc.Attribute("signature1").Value));

                if (verify)
                {
                    if (_DateTimeOk)
                    {
                        DateTime da = DateTime.Now;
                        // Today's date at midnight is compared with the full parsed expiry, so an
                        // expiry later on the current day still counts as not expired.
                        _DateTimeOk = da.Date.Ticks <= dt.Ticks;
                    }
                }
                // This check runs after verification and overrides it: a mismatch returns false
                // even with a valid signature, and _DateTimeOk keeps whatever was set above.
                if (_AppGuid.ToUpper() != tg1.ToUpper())
                    return false;

                return verify;

            
            }
            catch (System.Exception)
            {
                _DateTimeOk = false;
                return false;
            }
            
        }
 
    }
}
