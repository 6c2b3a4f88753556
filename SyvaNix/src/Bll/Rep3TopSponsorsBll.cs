/*
 * Loads the third report for the token's period and compress flag. It retries while the reply is
 * null, empty, or starts with a row whose FName1 holds the no-data marker. Before each retry it
 * optionally logs analytics, waits half a second, renews the ticket through LoginBll and rebuilds
 * the path. The renewed ticket stays on the caller's token. One fixed login name is answered with
 * built-in demo rows.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SyvaNix.Helpers;
using Microsoft.AppCenter.Analytics;
using System.Collections.Generic;

namespace SyvaNix.Bll
{
    public class Rep3TopSponsorsBll : BaseBll
    {
        private Rep3TopSponsorsRowModel[] _data;
        public async Task<Rep3TopSponsorsRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
            {
                return GetRep3DemoData();
            }

            var svcPath = $"Rep3TopSponsors/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            if (!token.TokenIsValid())
                return new[] {new Rep3TopSponsorsRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};

            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                // This report fetches through GetDataV2 instead of GetData.
                _data = await GetDataV2<Rep3TopSponsorsRowModel[]>(svcPath);
                if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;

                if (Settings.SendUsageStatistics)
                {
                    var retryCountMssg = $"No data Rep3TopSponsorsRowModel cnt={cnt}";
                    Analytics.TrackEvent(retryCountMssg, new Dictionary<string, string>() {
                                { "Pin", token.Pin.ToString() }});
                }

                await Task.Delay(500);
                var newTicket = await new LoginBll().Login(token);
                if (newTicket == null)
                    return new[]{new Rep3TopSponsorsRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};
                token.Ticket = newTicket;
                svcPath = $"Rep3TopSponsors/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            }
            // Only two name parts are sort keys here: level first, then FName1, then FName2. A
            // null or empty result becomes an empty array.
            return _data != null && _data.Any() ? _data.OrderBy(d => d.DownLevel)
                .ThenBy(d => d.FName1)
                .ThenBy(d => d.FName2)
                .ToArray() : new Rep3TopSponsorsRowModel[0];
        }
    }
}
