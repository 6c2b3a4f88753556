/*
 * Contract for checking fingerprint-reader availability and running an authentication prompt with
 * caller-supplied texts.
 */
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace SyvaNix.Interfaces
{
    public interface IFingerprintScannerInterface
    {
        Task<FingerprintAvailability> HasReader();
        Task<int> Authenticate(string msg, string cancelText, string fallbackText);
    }
}
