namespace TORLATIX.Core
{
    public partial class Messaging
    {
        /// <summary>
        /// The program's message text of the given number: the translation's message text (class Messaging, element the
        /// number); without one, the number with a place for the first argument.
        /// </summary>
        public static string GetMessage(int messageNumber)
        {
            return Translation.Msg(nameof(Messaging), messageNumber.ToString(), "#" + messageNumber + ": {0}");
        }
    }
}
