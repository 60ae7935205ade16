/*
 * Exposes a single SecureMessageEncoder, built once around the inner factory's encoder. Every
 * channel using this factory shares that encoder and its credential, and MessageVersion comes from
 * it.
 */
using System.ServiceModel.Channels;


namespace Elvavan.WCF
{
    public class SecureMessageEncoderFactory : MessageEncoderFactory
    {
        public SecureMessageEncoderFactory(MessageEncoderFactory innerMessageEncoderFactory, SecureMessageCredential credential, bool disableTimestampCheck, int compressionSize)
        {
            _encoder = new SecureMessageEncoder(innerMessageEncoderFactory.Encoder, credential, disableTimestampCheck, compressionSize);
        }
        public override MessageEncoder Encoder => _encoder;

        public override MessageVersion MessageVersion => _encoder.MessageVersion;

        private SecureMessageEncoder _encoder;
    }
}
