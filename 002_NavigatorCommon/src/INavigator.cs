using System;
using Navigator.Common;

namespace GenericNavigator
{
    /// <summary>
    /// What the logbook asks of a car navigator. Each navigator assembly implements it.
    /// </summary>
    public interface INavigator
    {
        /// <summary>
        /// 0 when the installed navigator can be used, 1 when it is the wrong version, any other
        /// value when it is not usable.
        /// </summary>
        int CheckApplicationVersion();

        bool IsLoggingGPS { get; }

        void FlashMessage(string text, int delay, Sender sender);

        RouteInfo GetRouteSummary(Sender sender);

        bool IsApplicationRunning();

        bool BringNavigatorToForeground();

        void ApplicationToForeground();

        void StartGPSLogging(Sender sender);

        void StopGPSLogging(Sender sender);

        Address GetAddressFromCurrentPosition(Sender sender);

        /// <summary>
        /// Meters driven since StartGPSLogging.
        /// </summary>
        double GetLoggedDistance(Sender sender);
    }

    /// <summary>
    /// Holds the one navigator the process talks to, loaded by its type name.
    /// </summary>
    public class Navigator
    {
        private static INavigator _instance = null;

        /// <summary>
        /// Null until Initialize has loaded a navigator, and after a type that could not be loaded.
        /// </summary>
        public static INavigator Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Loads the assembly-qualified type typeName and keeps one instance of it.
        /// </summary>
        public static void Initialize(string typeName)
        {
            try
            {
                Type type = Type.GetType(typeName, false);
                _instance = type == null ? null : Activator.CreateInstance(type) as INavigator;
            }
            catch (Exception)
            {
                _instance = null;
            }
        }
    }
}
