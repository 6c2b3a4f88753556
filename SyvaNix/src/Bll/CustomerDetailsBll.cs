/*
 * Fetches one customer's details by pin from the service, and retries with a fresh login ticket
 * while the returned name carries the no-data marker. Each retry logs an analytics event when
 * usage statistics are on, waits half a second and gets a new ticket from LoginBll. It then writes
 * that ticket into the caller's token and rebuilds the path, so the caller keeps the renewed
 * ticket afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SyvaNix.Helpers;
using SyvaNix.Models;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Microsoft.AppCenter.Analytics;

namespace SyvaNix.Bll
{
    public class CustomerDetailsBll : BaseBll
    {
        private CustomerDetailModel _data;

        public async Task<CustomerDetailModel> GetTheData(RenveVoTokenModel token, int pinNumber)
        {
            var svcPath = $"InfoForPin/{token.Ticket}/{pinNumber}/{token.LoginName}/{token.ChosenPeriod}/";
            if (!token.TokenIsValid())
                return new CustomerDetailModel { CustName = RenveVoTokenModel.NoDataMsg };
            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<CustomerDetailModel>(svcPath);

                // A null reply ends the call at once with null; only a reply holding the marker is
                // retried.
                if (_data == null) return null;

                if (_data != null && !_data.CustName.ToLower().Contains(RenveVoTokenModel.NoDataMsg)) break;

                if (Settings.SendUsageStatistics)
                {
                    var retryCountMssg = $"No data CustDetails cnt={cnt}";
                    Analytics.TrackEvent(retryCountMssg, new Dictionary<string, string>() {
                                { "Pin", token.Pin.ToString() }});
                }
                await Task.Delay(500);
                var newTicket = await new LoginBll().Login(token);
                if (newTicket == null)
                    return new CustomerDetailModel { CustName = RenveVoTokenModel.NoDataMsg };
                token.Ticket = newTicket;
                svcPath = $"InfoForPin/{token.Ticket}/{pinNumber}/{token.LoginName}/{token.ChosenPeriod}/";
            }
            // When the attempts run out, the last reply is returned even if its name still holds
            // the marker.
            return _data;
        }
    }
}
