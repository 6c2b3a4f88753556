/*
 * Loads the first report for the token's period and compress flag. It retries while the first
 * row's FName1 holds the no-data marker or the reply is null. Each retry logs an analytics event
 * when usage statistics are on, waits half a second, renews the ticket through LoginBll and stores
 * it on the caller's token. One fixed login name gets built-in demo rows and makes no service
 * call.
 */
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Helpers;
using SyvaNix.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Microsoft.AppCenter.Analytics;
using System.Collections.Generic;

namespace SyvaNix.Bll
{
    public class Rep1OsrpBll : BaseBll
    {
        private Rep1OsrpRowModel[] _data;
        public async Task<Rep1OsrpRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
            {
                return GetRep1DemoData();
            }

            var svcPath = $"Rep1OSRP/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            if (!token.TokenIsValid())
                return new[] {new Rep1OsrpRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};

            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<Rep1OsrpRowModel[]>(svcPath);
                // An empty array ends retrying at once, while a null reply goes on to renew the
                // ticket and try again.
                if (_data?.Length == 0) break;

                if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;


                if (Settings.SendUsageStatistics)
                {
                    var retryCountMssg = $"No data Rep1OsrpRowModel cnt={cnt}";
                    Analytics.TrackEvent(retryCountMssg, new Dictionary<string, string>() {
                                { "Pin", token.Pin.ToString() }});
                }

                await Task.Delay(500);
                var newTicket = await new LoginBll().Login(token);
                if (newTicket == null)
                    return new[] { new Rep1OsrpRowModel { FName1 = RenveVoTokenModel.NoDataMsg } };
                token.Ticket = newTicket;
                svcPath = $"Rep1OSRP/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            }
            // Rows are sorted by level, then by the three name parts. A null or empty result
            // becomes an empty array, but a marker row left after the last attempt is returned as
            // is.
            return _data!= null && _data.Any()? _data.OrderBy(d=>d.DownLevel)
                .ThenBy(d => d.FName1)
                .ThenBy(d => d.FName2)
                .ThenBy(d => d.FName3)
                .ToArray() : new Rep1OsrpRowModel[0];
        }
    }
}
