/*
 * Inserts the encrypting encoder into a WCF stack by wrapping another encoding element. Its
 * settings pass straight into each SecureMessageEncoderFactory it creates.
 */
using System.ServiceModel.Channels;

namespace Elvavan.WCF
{
    public class SecureMessageEncodingBindingElement : MessageEncodingBindingElement
    {
        public SecureMessageEncodingBindingElement() : base()
        {
            InnerBindingElement = null;
            Credential = null;
            DisableTimestampCheck = false;
            CompressionSize = 0;
        }

        public MessageEncodingBindingElement InnerBindingElement { get; set; }

        public SecureMessageCredential Credential { get; set; }

        public bool DisableTimestampCheck { get; set; }

        public int CompressionSize { get; set; }

        /// <summary>
        /// Delegates to InnerBindingElement, so that element must be set before MessageVersion is
        /// read or written.
        /// </summary>
        public override MessageVersion MessageVersion
        {
            get
            {
                return InnerBindingElement.MessageVersion;
            }
            set
            {
                InnerBindingElement.MessageVersion = value;
            }
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // Adds itself to BindingParameters so the transport element below can find this
            // encoding element and use its encoder factory.
            context.BindingParameters.Add(this);
            return base.BuildChannelFactory<TChannel>(context);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return base.BuildChannelListener<TChannel>(context);
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new SecureMessageEncoderFactory(InnerBindingElement.CreateMessageEncoderFactory(), Credential, DisableTimestampCheck, CompressionSize);
        }

        public override BindingElement Clone()
        {
            // Shallow copy: the clone shares the same inner element and credential instances.
            return new SecureMessageEncodingBindingElement() { InnerBindingElement = InnerBindingElement, Credential = Credential, DisableTimestampCheck = DisableTimestampCheck, CompressionSize = CompressionSize };
        }

        public override T GetProperty<T>(BindingContext context)
        {
            // Asks the inner encoding element first and falls through to the rest of the stack
            // only when it returns null.
            var property = InnerBindingElement.GetProperty<T>(context);
            if (property == null)
                property = context.GetInnerProperty<T>();
            return property;
        }
    }
}
