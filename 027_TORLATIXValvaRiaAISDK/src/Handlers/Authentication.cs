/*
 * Creates a fresh CURVE key pair for this client on construction and holds it with a fixed server
 * public key. The sender and receiver sockets use these keys to set up encrypted ZeroMQ
 * connections.
 */
using System.Text;
using ZeroMQ;

namespace TORLATIX.ValvaRia.AI.SDK.Handlers
{
    public class Authentication
    {
        public byte[] PublicKey { get; private set; }
        public byte[] PrivateKey { get; private set; }
        public byte[] ServerPublicKey { get; private set; }

        public Authentication()
        {
            GenerateKeys();
        }

        private void GenerateKeys()
        {
            byte[] test;
            byte[] test2;
            Z85.CurveKeypair(out test, out test2);
            PublicKey = test;
            PrivateKey = test2;

            ServerPublicKey = Encoding.UTF8.GetBytes("pwd{*Bm$EvLCFWsXMp!d{Go?&DU!&c3@)e=L$cTG");
        }
    }
}
