/*
 * Retrieves partners sorted by points for the chosen period, asking the server for a bounded
 * number of records. It uses the same loop as the sibling loaders. A fixed login name yields demo
 * rows. A valid token fetches, and a miss leads to an optional analytics event, a 500 ms pause, a
 * re-login and a rebuilt path. An invalid token or failed login returns one marker row, and an
 * empty reply after all attempts returns an empty array.
 */
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Models;
using SyvaNix.Helpers;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Bll
{
    public class Rep8PartnersSortedByPointsBll : BaseBll
    {
        private Rep8PartnersSortedByPointsRowModel[] _data;
        public async Task<Models.Rep8PartnersSortedByPointsRowModel[]> GetTheData(RenveVoTokenModel token)
        {
            if (token.LoginName == "AppleAppApproval001")
                return GetRep8DemoData();

            // It is sent as the fourth path segment on the first request and on every rebuilt one.
            const int maxRecords = 150;
            string urlStr = string.Format("Rep8PartnersSortedByPoints/{0}/{1}/{2}/{3}/", token.Ticket, token.ChosenPeriod, token.Compress ? "1" : "0", maxRecords);
            if (!token.TokenIsValid())
                return new Rep8PartnersSortedByPointsRowModel[] { new Rep8PartnersSortedByPointsRowModel { Fname1 = RenveVoTokenModel.NoDataMsg } };

            for (int cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<Rep8PartnersSortedByPointsRowModel[]>(urlStr);
                // Unlike the other reports, this model's name property is Fname1, and that is what
                // the no-data check inspects.
                if (_data != null && _data.Length != 0 && !_data[0].Fname1.ToLower().Contains(RenveVoTokenModel.NoDataMsg))
                    break;

                if (Settings.SendUsageStatistics)
                    Analytics.TrackEvent(string.Format("No data Rep8PartnersSortedByPointsRowModel cnt={0}", cnt), new Dictionary<string, string> { { "Pin", token.Pin.ToString() } });

                await Task.Delay(500);
                var ticket = await new LoginBll().Login(token);
                if (ticket == null)
                    return new Rep8PartnersSortedByPointsRowModel[] { new Rep8PartnersSortedByPointsRowModel { Fname1 = RenveVoTokenModel.NoDataMsg } };
                token.Ticket = ticket;
                urlStr = string.Format("Rep8PartnersSortedByPoints/{0}/{1}/{2}/{3}/", token.Ticket, token.ChosenPeriod, token.Compress ? "1" : "0", maxRecords);
            }
            if (_data != null && _data.Length != 0)
            {
                // The final order is level, then both names, then month-to-date rank.
                return (from d in _data orderby d.DownLevel, d.Fname1, d.Fname2, d.MtdRank select d).ToArray();
            }
            return new Rep8PartnersSortedByPointsRowModel[] { };
        }
    }
}
