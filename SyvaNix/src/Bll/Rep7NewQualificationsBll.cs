/*
 * Loads the new-qualifications report for the token's period, using the same retry-and-relogin
 * loop as the other report loaders. A fixed login name short-circuits to demo rows. An invalid
 * token or a null ticket from LoginBll ends the call with a single row carrying the no-data marker
 * in its name. Otherwise the fetched rows are sorted and returned, or an empty array if nothing
 * came back.
 */
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Models;
using SyvaNix.Helpers;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Bll
{
    public class Rep7NewQualificationsBll : BaseBll
    {
        private Rep7NewQualificationsRowModel[] _data;
        public async Task<Models.Rep7NewQualificationsRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
                return GetRep7DemoData();

            string urlStr = string.Format("Rep7NewQualifications/{0}/{1}/{2}/", token.Ticket, token.ChosenPeriod, token.Compress ? "1" : "0");
            if (!token.TokenIsValid())
                return new Rep7NewQualificationsRowModel[] { new Rep7NewQualificationsRowModel { FName1 = RenveVoTokenModel.NoDataMsg } };

            for (int cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                // The reply is kept in the instance field, so the check after the loop sees the
                // result of the last attempt.
                _data = await GetData<Rep7NewQualificationsRowModel[]>(urlStr);
                if (_data != null && _data.Length != 0 && !_data[0].FName1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;

                if (Settings.SendUsageStatistics)
                    Analytics.TrackEvent(string.Format("No data Rep7NewQualificationsRowModel cnt={0}", cnt), new Dictionary<string, string> { { "Pin", token.Pin.ToString() } });

                // Waits 500 ms on every miss.
                await Task.Delay(500);
                var ticket = await new LoginBll().Login(token);
                if (ticket == null)
                    return new Rep7NewQualificationsRowModel[] { new Rep7NewQualificationsRowModel { FName1 = RenveVoTokenModel.NoDataMsg } };
                // The refreshed ticket is written back onto the caller's token object, so later
                // requests made with that token use it too.
                token.Ticket = ticket;
                urlStr = string.Format("Rep7NewQualifications/{0}/{1}/{2}/", token.Ticket, token.ChosenPeriod, token.Compress ? "1" : "0");
            }
            if (_data != null && _data.Length != 0)
            {
                // The rows are ordered by name, then by current rank, then by upline diamond. A
                // reply still holding the marker row after the final retry is returned this way
                // too.
                return (from d in _data orderby d.FName1, d.CurrentRank, d.UplineDiamond select d).ToArray();
            }
            return new Rep7NewQualificationsRowModel[] { };
        }
    }
}
