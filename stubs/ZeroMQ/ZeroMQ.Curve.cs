// Stand-in for the clrzmq4 ZeroMQ binding, continued: the CURVE security members, the single-frame calls and the
// error's number and name that 027's MQ handlers call, handed to NetMQ (NetMQCertificate, SocketOptions).
using System;
using System.Text;
using NetMQ;

namespace ZeroMQ
{
    /// <summary>CURVE key pairs as clrzmq4 hands them out: the 40-character Z85 texts as bytes.</summary>
    public static class Z85
    {
        public static void CurveKeypair(out byte[] publicKey, out byte[] secretKey)
        {
            var cert = new NetMQCertificate();
            publicKey = Encoding.ASCII.GetBytes(cert.PublicKeyZ85);
            secretKey = Encoding.ASCII.GetBytes(cert.SecretKeyZ85);
        }
    }

    public partial class ZError
    {
        public int Number { get; set; }
        public string Name => Text;
    }

    public partial class ZSocket
    {
        private byte[] _curvePublic, _curveSecret;

        /// <summary>A key is 32 bytes, or 40 bytes of Z85 text.</summary>
        private static bool IsZ85(byte[] key) => key != null && key.Length == 40;

        public byte[] CurveServerKey { set { _socket.Options.CurveServerKey = IsZ85(value) ? NetMQCertificate.FromPublicKey(Encoding.ASCII.GetString(value)).PublicKey : value; } }
        public byte[] CurvePublicKey { set { _curvePublic = IsZ85(value) ? NetMQCertificate.FromPublicKey(Encoding.ASCII.GetString(value)).PublicKey : value; SetCertificate(); } }
        public byte[] CurveSecretKey { set { _curveSecret = IsZ85(value) ? NetMQCertificate.CreateFromSecretKey(Encoding.ASCII.GetString(value)).SecretKey : value; SetCertificate(); } }

        private void SetCertificate()
        {
            if (_curvePublic != null && _curveSecret != null)
                _socket.Options.CurveCertificate = new NetMQCertificate(_curveSecret, _curvePublic);
        }

        public void Close() => _socket.Close();

        public ZFrame ReceiveFrame(ZSocketFlags flags, out ZError error)
        {
            var message = ReceiveMessage(flags, out error);
            return message == null || message.Count == 0 ? null : message[0];
        }

        public bool SendFrame(ZFrame frame) => SendMessage(new ZMessage(new[] { frame }), ZSocketFlags.None, out _);
    }
}
