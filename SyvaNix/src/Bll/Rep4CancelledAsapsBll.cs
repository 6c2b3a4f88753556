/*
 * Loads the fourth report for the token's period and compress flag. It retries while the reply is
 * null, empty, or has the no-data marker in the first row's FName1. Each retry may log an
 * analytics event, then waits half a second, asks LoginBll for a fresh ticket and stores it on the
 * caller's token before rebuilding the path. One fixed login name receives built-in demo rows.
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
    public class Rep4CancelledAsapsBll : BaseBll
    {
        private Rep4CancelledAsapsRowModel[] _data;
        public async Task<Rep4CancelledAsapsRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
            {
                return GetRep4DemoData();
            }

            var svcPath = $"Rep4CancelledAsaps/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            if (!token.TokenIsValid())
                return new[] {new Rep4CancelledAsapsRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};

            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<Rep4CancelledAsapsRowModel[]>(svcPath);
                if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;


                if (Settings.SendUsageStatistics)
                {
                    var retryCountMssg = $"No data Rep4CancelledAsapsRowModel cnt={cnt}";
                    Analytics.TrackEvent(retryCountMssg, new Dictionary<string, string>() {
                                { "Pin", token.Pin.ToString() }});
                }

                await Task.Delay(500);
                var newTicket = await new LoginBll().Login(token);
                // A failed renewal returns a single marker row, so callers see the same shape as
                // for an invalid token.
                if (newTicket == null)
                    return new[]{new Rep4CancelledAsapsRowModel {FName1 = RenveVoTokenModel.NoDataMsg}};
                token.Ticket = newTicket;
                svcPath = $"Rep4CancelledAsaps/{token.Ticket}/{token.ChosenPeriod}/{(token.Compress ? 1 : 0)}/";
            }
            // LastSale is the final sort key, after level and the three name parts. After the last
            // attempt a reply still holding the marker is returned sorted, not replaced.
            return _data != null && _data.Any() ? _data.OrderBy(d => d.DownLevel)
                .ThenBy(d => d.FName1)
                .ThenBy(d => d.FName2)
                .ThenBy(d => d.FName3)
                .ThenBy(d => d.LastSale)
                .ToArray() : new Rep4CancelledAsapsRowModel[0];


        }
    }
}
