/*
 * Contract for a splash screen: status and info text as properties, show and close calls, and
 * progress steps that each carry a message.
 */
namespace TORLATIX.ValvaRia.SplashScreen
{
    public interface ISplashScreen
    {
        string SetStatus
        {
            get;
            set;
        }

        string SetInfo
        {
            get;
            set;
        }

        void ShowSplashScreen();

        void CloseSplashScreen();

        void PerformStep(string message, bool updateStep = true);
    }
}
