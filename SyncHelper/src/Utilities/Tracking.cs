using MarkedUp;
using System;
using System.Globalization;

namespace SyncHelper.Utilities
{
    /// <summary>
    /// Helper class for tracking application events
    /// </summary>
    public static class Tracking
    {
        /// <summary>
        /// Types of events that can be recorded
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Numbering starts at 1, so default(EventType) (0) matches no case and Record sends
            /// nothing for it.
            /// </summary>
            SessionEvent = 1,
            NavigationEnter,
            NavigationExit,
            ExceptionRecord,
            TrialConversion,
            Information,
            Error,
            Misc,
            DebuggingInformation,
            user_login,
            new_user,
        };
        private const string ApiKey = "YOUR_MARKEDUP_API_KEY";
        private static bool isInitialised = false;

        /// <summary>
        /// Record an event in the logging system
        /// </summary>
        /// <param name="type">Type of event</param>
        /// <param name="parameter">String to pass</param>
        public static void Record(EventType type, string parameter = null)
        {
            // Runs before every event so the API key is registered before the first call reaches
            // the client.
            Initialise();
            switch (type)
            {
                case EventType.SessionEvent:       // User of session event
                case EventType.Information:
                case EventType.Misc:
                case EventType.DebuggingInformation:
                case EventType.user_login:
                case EventType.new_user:
                    MarkedUp.AnalyticClient.SessionEvent(parameter);
                    break;
                case EventType.NavigationEnter:       // User has moved to a different page
                    MarkedUp.AnalyticClient.EnterPage(parameter);
                    break;
                case EventType.NavigationExit:       // User has left a page
                    MarkedUp.AnalyticClient.ExitPage(parameter);
                    break;
                case EventType.ExceptionRecord:       // An exception occurred
                case EventType.Error:
                    MarkedUp.AnalyticClient.Error(parameter);
                    break;
                case EventType.TrialConversion:       // A trial has converted to a purchase
                    // The parameter is ignored here. The market is the current culture's
                    // two-letter language code, so en-GB gives "en".
                    MarkedUp.AnalyticClient.TrialConversionComplete(new TrialConversion() { ProductName = "WizardSync", CurrentMarket = CultureInfo.CurrentCulture.TwoLetterISOLanguageName });
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Send an AppStart event
        /// </summary>
        public static void Start()
        {
            AnalyticClient.AppStart();
        }

        /// <summary>
        /// Send an AppExit event
        /// </summary>
        public static void End()
        {
            AnalyticClient.AppExit();
        }

        /// <summary>
        /// Initialise the analytics system
        /// </summary>
        private static void Initialise()
        {
            // The flag is set only after Initialize returns, so a call that throws is retried on
            // the next Record.
            if (!isInitialised)
            {
                AnalyticClient.Initialize(ApiKey);
                isInitialised = true;
            }
        }
    }
}
