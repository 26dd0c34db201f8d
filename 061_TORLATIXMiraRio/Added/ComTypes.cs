// TORLATIX.MiraRio: ids the COMM names that no file declares, written from their uses: the counter a distance
// marker selects (ValvaRiaCOMM's SetCounterObject), the transparency of the manual OSD objects' background, and
// the subscription feature the COMM asks its host about (SubscriptionCheck).
namespace TORLATIX.MiraRio
{
    public static class clsValvaRiaCOMM
    {
        public enum CounterObject { Main = 0, Satellite = 1 }
    }

    public enum TransparencyImpact { off = 0, on = 1 }

    public enum ValvaRiaFeatures { Spiralloc = 1 }
}
