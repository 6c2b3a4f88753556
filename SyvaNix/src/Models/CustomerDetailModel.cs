/*
 * Holds one customer's details for display, mostly as strings, plus a few whole-number values and
 * a call flag, and builds a multi-line address block from them. The constructor sets every string
 * property to empty rather than null. FormattedCustomerName trims each part and replaces blank
 * ones with nothing, so partly filled records still give the same line layout.
 */
namespace SyvaNix.Models
{
    public class CustomerDetailModel
    {
        public string BlockedText { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CustName { get; set; }
        public string DayPhoneText { get; set; }
        public string EntryDateText { get; set; }
        public string LastSaleText { get; set; }
        public string Level1Info { get; set; }
        public string OrderCondition { get; set; }
        public string OsrpInfo { get; set; }
        public string PeriodRankText { get; set; }
        public string PersonalVolume { get; set; }
        public string State { get; set; }
        public string Street { get; set; }
        public string Street2 { get; set; }
        public string TeamInfo { get; set; }
        public string TheDataId { get; set; }
        public string Zip { get; set; }
        public int ALvl { get; set; }
        public int CLvl { get; set; }
        public int DownLineCarved { get; set; }
        public int PinNumber { get; set; }
        public bool CanCall { get; set; }

        public CustomerDetailModel()
        {
            BlockedText = "";
            City = "";
            Country = "";
            CustName = "";
            DayPhoneText = "";
            EntryDateText = "";
            LastSaleText = "";
            Level1Info = "";
            OrderCondition = "";
            OsrpInfo = "";
            PeriodRankText = "";
            PersonalVolume = "";
            State = "";
            Street = "";
            Street2 = "";
            TeamInfo = "";
            TheDataId = "";
            Zip = "";
        }

        public string FormattedCustomerName
        {
            get
            {
                // First two lines are the pin and name, then the street, each ending in CRLF. A
                // blank street still leaves its line, so PinNumber 12, CustName " Ann " and a
                // blank Street give "Pin 12 - Ann\r\n\r\n".
                var tmpStr = $"Pin {PinNumber} - {(string.IsNullOrWhiteSpace(CustName) ? "" : CustName.Trim())}\r\n{(string.IsNullOrWhiteSpace(Street) ? "" : Street.Trim())}\r\n";

                // Unlike Street, the second street line is added only when it has text, so there
                // is no empty line for it.
                if (!string.IsNullOrWhiteSpace(Street2))
                    tmpStr += $"{Street2.Trim()}\r\n";

                // City, State, Zip and Country share the last line, each of the first three
                // followed by a space. Blank parts keep their spaces, so only City "Oslo" gives
                // "Oslo" plus three trailing spaces. No CRLF is added after this line.
                tmpStr += $"{(string.IsNullOrWhiteSpace(City) ? "" : City.Trim())} {(string.IsNullOrWhiteSpace(State) ? "" : State.Trim())} ";
                tmpStr += $"{(string.IsNullOrWhiteSpace(Zip) ? "" : Zip.Trim())} ";
                tmpStr += $"{(string.IsNullOrWhiteSpace(Country) ? "" : Country.Trim())}";

                return tmpStr;
            }
        }
    }
}
