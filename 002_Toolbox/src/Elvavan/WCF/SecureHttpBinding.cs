/*
 * Builds a binding whose stack has just two elements: the credential-driven encrypting encoder
 * wrapped around binary encoding, then HTTP transport. From the base class, only the two-hour send
 * timeout set here carries over.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace Elvavan.WCF
{
    public class SecureHttpBinding : BasicHttpBinding
    {
        #region Public

        public SecureMessageCredential Crediential { get; set; }

        public SecureHttpBinding() : base()
        {
            SendTimeout = new TimeSpan(2, 0, 0);

        }

        /// <summary>
        /// Reads Crediential at call time, so it must be set before any channel factory or listener
        /// is built. CompressionSize is left at 0, which the encoder raises to 1024.
        /// </summary>
        public override BindingElementCollection CreateBindingElements()
        {
            var bindingElements = new BindingElementCollection();

            var factory = new BinaryMessageEncodingBindingElement();
            factory.ReaderQuotas.MaxArrayLength = int.MaxValue;
            var security = new SecureMessageEncodingBindingElement { InnerBindingElement = factory, Credential = Crediential };
            var transport = new HttpTransportBindingElement { MaxReceivedMessageSize = 262144000, KeepAliveEnabled = true };
            bindingElements.Add(security);
            bindingElements.Add(transport);
            return bindingElements;
        }

        #endregion
    }
}
