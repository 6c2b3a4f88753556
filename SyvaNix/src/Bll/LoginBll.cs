/*
 * Signs in against the service's login endpoint in one of two ways. From entered credentials it
 * returns a full token. From the credentials already stored on a token it returns only a new
 * ticket, which the report classes' retry loops use to renew an expired session.
 */
using System;
using System.Threading.Tasks;
using SyvaNix.Models;

namespace SyvaNix.Bll
{
    public class LoginBll : BaseBll
    {
        public async Task<RenveVoTokenModel> Login(string userName, string password, string deviceId, string version, string language, string ipAddress)
        {
            var logonData = new LogonModel
            {
                UserName = userName,
                Password = password,
                DeviceId = deviceId,
                Version = version,
                Language = language,
                IpAddress = ipAddress
            };
            // No reply gives a token with ErrorCode 0, a failed sign-in.
            var result = await PostData<RenveVoTokenModel>("RenveVoLogin", logonData) ?? new RenveVoTokenModel();

            // Storing the credentials on the token lets the ticket-only overload sign in again
            // later without asking the user.
            result.LoginName = userName;
            result.Password = password;
            result.LastAccessed = DateTime.Now;
            return result;
        }

        public async Task<string> Login(RenveVoTokenModel token)
        {
            var logonData = new LogonModel
            {
                UserName = token.LoginName,
                Password = token.Password,
                DeviceId = token.DeviceId,
                Version = token.Version,
                Language = token.Language,
                IpAddress = ""
            };
            // Only the ticket is kept, and a missing reply yields null, which every caller here
            // treats as a failed renewal. LastAccessed is stamped whether or not a ticket came
            // back.
            var result = (await PostData<RenveVoTokenModel>("RenveVoLogin", logonData))?.Ticket;
            token.LastAccessed = DateTime.Now;
            return result;
        }
    }
}
