// Stand-in for Microsoft.AppCenter.Crashes: the crash-reporting service that AppCenter.Start names.
namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
    }
}
