// Stand-in for the TomTom navigator plug-in: the same stand-in as NavigatorDll.Navigator
// (NavigatorDll/Navigator.cs), under the type name the logbook loads for TomTom.
namespace TomTom.TTSDK6
{
    public class Navigator : NavigatorDll.Navigator
    {
    }
}
