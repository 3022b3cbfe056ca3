using System.Windows.Forms;
using System.Media;

namespace melveLia.UI
{
    /// <summary>
    /// Maps outcomes of user actions to system sounds so they sound the same throughout the tools.
    /// </summary>
    public static class Feedback
    {
        /// <summary>
        /// This sound is a benign exclamation sound. Use it for events that require the user's attention such as modal message box exclamations.
        /// </summary>
        public static void Failure()
        {
            // Failure uses the exclamation sound.
            SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// This sound is a benign warning sound. Use it for warning events like an input error or invalid command.
        /// </summary>
        public static void PartiallyExecuted()
        {
            // Partial success uses the plain beep.
            SystemSounds.Beep.Play();
        }

        /// <summary>
        /// This sound is a random Windows sound. Since this sound conflicts with webbrowsers backbutton features don't use it
        /// </summary>
        public static void Wizard()
        {
            SystemSounds.Question.Play();
        }

        /// <summary>
        /// This sound is the standard Windows Ding sound. Use it for general notifications.
        /// </summary>
        public static void Successful()
        {
            // Success uses the asterisk sound.
            SystemSounds.Asterisk.Play();
        }

        /// <summary>
        /// This sound is silent or any random click. You propably does not want to use it.
        /// </summary>
        public static void Cancled()
        {
        }
    }
}
