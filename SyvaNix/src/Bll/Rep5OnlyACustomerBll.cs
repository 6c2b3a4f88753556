/*
 * Loads the fifth report for the token's period and compress flag through GetDataV2. It retries
 * while the reply is null, empty, or marked as having no data. Each retry may log analytics, waits
 * half a second, renews the ticket through LoginBll and stores it on the caller's token. One fixed
 * login name gets built-in demo rows. Unlike the other reports, each attempt runs inside a try
 * block.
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
    public class Rep5OnlyACustomerBll : BaseBll
    {
        private Rep5OnlyACustomerRowModel[] _data;
        public async Task<Rep5OnlyACustomerRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
            {
                return GetRep5DemoData();
            }

            var req = $"Rep5OnlyACustomer/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            String newTicket = null;
            if (!token.TokenIsValid())
                return new[] {new Rep5OnlyACustomerRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};

            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                // Any exception in an attempt is caught, and the loop moves to the next attempt
                // without waiting or renewing the ticket. If the fetch itself throws, _data keeps
                // whatever an earlier attempt, or an earlier call on this instance, stored there.
                try {
                    _data = await GetDataV2<Rep5OnlyACustomerRowModel[]>(req);
                    if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                        break;


                    if (Settings.SendUsageStatistics)
                    {
                        var retryCountMssg = $"No data Rep5OnlyACustomerRowModel cnt={cnt}";
                        Analytics.TrackEvent(retryCountMssg, new Dictionary<string, string>() {
                                { "Pin", token.Pin.ToString() }});
                    }

                    await Task.Delay(500);
                    newTicket = await new LoginBll().Login(token);
                    if (newTicket == null)
                        return new[] { new Rep5OnlyACustomerRowModel { FName1 = RenveVoTokenModel.NoDataMsg } };
                    token.Ticket = newTicket;
                    req = $"Rep5OnlyACustomer/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
                }
                catch(Exception e)
                {
                }
            }
            // Rows are sorted by level and then the three name parts. A null or empty result,
            // including one left after every attempt threw, becomes an empty array.
            return _data != null && _data.Any() ? _data.OrderBy(d => d.DownLevel)
                .ThenBy(d => d.FName1)
                .ThenBy(d => d.FName2)
                .ThenBy(d => d.FName3)
                .ToArray() : new Rep5OnlyACustomerRowModel[0];
        }
    }
}
