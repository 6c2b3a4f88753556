/*
 * Loads the second report for the token's period and compress flag. It retries while the reply is
 * null, empty, or has the no-data marker in its first FName1. Each retry logs an analytics event
 * when statistics are on, pauses half a second, renews the ticket through LoginBll and writes it
 * into the caller's token. One fixed login name receives built-in demo rows instead.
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
    public class Rep2NewPartnerBll : BaseBll
    {
        private Rep2NewPartnerRowModel[] _data;
        public async Task<Rep2NewPartnerRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
            {
                return GetRep2DemoData();
            }

            var svcPath = $"Rep2NoOrders/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            if (!token.TokenIsValid())
                return new[] {new Rep2NewPartnerRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};

            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<Rep2NewPartnerRowModel[]>(svcPath);
                // Unlike Rep1OsrpBll, an empty reply is retried here just like a null one. Only a
                // non-empty reply whose first FName1 lacks the marker stops the loop.
                if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;


                if (Settings.SendUsageStatistics)
                {
                    var retryCountMssg = $"No data Rep2NewPartnerRowModel cnt={cnt}";
                    Analytics.TrackEvent(retryCountMssg, new Dictionary<string, string>() {
                                { "Pin", token.Pin.ToString() }});
                }

                await Task.Delay(500);
                var newTicket = await new LoginBll().Login(token);
                if (newTicket == null)
                    return new Rep2NewPartnerRowModel[]{new Rep2NewPartnerRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};
                token.Ticket = newTicket;
                svcPath = $"Rep2NoOrders/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            }
            // EntryDate is the last sort key, after level and the three name parts. It orders rows
            // whose names match at the same level.
            return _data != null && _data.Any() ? _data.OrderBy(d => d.DownLevel)
                .ThenBy(d => d.FName1)
                .ThenBy(d => d.FName2)
                .ThenBy(d => d.FName3)
                .ThenBy(d => d.EntryDate)
                .ToArray() : new Rep2NewPartnerRowModel[0];
        }
    }
}
