/*
 * Fetches the new-partners report rows for the token's chosen period, retrying up to RetryCount
 * times. A fixed login name returns built-in demo rows instead. On each miss it logs an analytics
 * event when usage statistics are on, waits, logs in again and rebuilds the path with the new
 * ticket. An invalid token or a failed re-login yields one marker row.
 */
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Models;
using SyvaNix.Helpers;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Bll
{
    public class Rep6NewPartnersBll : BaseBll
    {
        private Rep6NewPartnersRowModel[] _data;
        public async Task<Models.Rep6NewPartnersRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
                return GetRep6DemoData();

            // The path segments are the ticket, the period and a 1/0 compress flag, so it must be
            // rebuilt whenever the ticket changes.
            string urlStr = string.Format("Rep6NewPartners/{0}/{1}/{2}/", token.Ticket, token.ChosenPeriod, token.Compress ? "1" : "0");
            if (!token.TokenIsValid())
                return new Rep6NewPartnersRowModel[] { new Rep6NewPartnersRowModel { FName1 = RenveVoTokenModel.NoDataMsg } };

            for (int cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<Rep6NewPartnersRowModel[]>(urlStr);
                // A null or empty reply is a miss. So is one whose first row's name contains the
                // no-data marker.
                if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;

                if (Settings.SendUsageStatistics)
                    Analytics.TrackEvent(string.Format("No data Rep6NewPartnersRowModel cnt={0}", cnt), new Dictionary<string, string> { { "Pin", token.Pin.ToString() } });

                // Waits half a second before logging in again.
                await Task.Delay(500);
                var ticket = await new LoginBll().Login(token);
                if (ticket == null)
                    return new Rep6NewPartnersRowModel[] { new Rep6NewPartnersRowModel { FName1 = RenveVoTokenModel.NoDataMsg } };
                token.Ticket = ticket;
                urlStr = string.Format("Rep6NewPartners/{0}/{1}/{2}/", token.Ticket, token.ChosenPeriod, token.Compress ? "1" : "0");
            }
            if (_data != null && _data.Length != 0)
            {
                // When every attempt misses, the last reply, which may be the marker row, is still
                // sorted and returned here, ordered by level and then by both names.
                return (from d in _data orderby d.DownLvl, d.FName1, d.FName2 select d).ToArray();
            }
            return new Rep6NewPartnersRowModel[] { };
        }
    }
}
