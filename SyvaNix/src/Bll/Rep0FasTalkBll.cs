/*
 * Loads the downline report for the token's period and retries with renewed tickets while the
 * first row's LevelStr carries the no-data marker. It then replaces raw numbers with text
 * formatted for the user's language and appends a total row. An invalid token or a failed renewal
 * yields a single marker row built by SetupData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using SyvaNix.Models;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SyvaNix.Bll
{
    public class Rep0FasTalkBll : BaseBll
    {
        private DliDownlineModel _data;
        public async Task<DliDownlineModel> GetTheData(RenveVoTokenModel token)
        {
            var svcPath = $"Downline/{token.Ticket}/{token.ChosenPeriod}/";
            if (!token.TokenIsValid())
            {
                SetupData();
                return _data;
            }

            for (var cnt = 0; cnt < RenveVoTokenModel.RetryCount; cnt++)
            {
                _data = await GetData<DliDownlineModel>(svcPath);
                // A null reply returns an empty model straight away instead of retrying.
                if (_data == null) return new DliDownlineModel();

                if (_data?.Rows.Count > 0 && !_data.Rows[0].LevelStr.ToLower().Contains(RenveVoTokenModel.NoDataMsg)) break;

                var newTicket = await new LoginBll().Login(token);
                if (newTicket == null)
                {
                    SetupData();
                    return _data;
                }
                token.Ticket = newTicket;
                svcPath = $"Downline/{token.Ticket}/{token.ChosenPeriod}/";
            }
            // Retries used up with no rows or the marker row: handed back unformatted.
            if (_data.Rows.Count == 0 || _data.Rows[0].LevelStr.ToLower().Contains(RenveVoTokenModel.NoDataMsg)) return _data;

            // The total sums the raw ValActual of every row from index 6 onward, parsed as en-US.
            // It must run before the loop below overwrites ValActual with formatted text. For
            // example, with 8 rows holding "12.5" and "7.5" at indexes 6 and 7, mem is 20.
            decimal mem=0;
            var ci = new CultureInfo("en-US");
            for (var x = 6; x < _data.Rows.Count; x++)
            {
                mem += decimal.Parse(_data.Rows[x].ValActual, ci);
            }
            _data.Rows[0].ValActual = FormatIp(decimal.Parse(_data.Rows[0].ValActual, ci), token.Language);
            // Row 0 and every row from index 4 onward are formatted; rows 1 to 3 keep their
            // strings as received.
            for (var x = 4; x < _data.Rows.Count; x++)
            {
                _data.Rows[x].ValActual = FormatIp(decimal.Parse(_data.Rows[x].ValActual, ci), token.Language);
                _data.Rows[x].ValCompressed = FormatIp(decimal.Parse(_data.Rows[x].ValCompressed, ci), token.Language);
            }
            // LevelId is the row count before the add, so it equals the total row's own index.
            _data.Rows.Add(new Rep0FastalkRowModel {LevelId=_data.Rows.Count, LevelStr = "Total", ValCompressed = FormatIp(mem, token.Language)});
            return _data;
        }

        private void SetupData()
        {
            _data = new DliDownlineModel
            {
                Rows =
                    new List<Rep0FastalkRowModel>
                    {
                        new Rep0FastalkRowModel {LevelStr = RenveVoTokenModel.NoDataMsg}
                    }
            };
        }
    }
}
