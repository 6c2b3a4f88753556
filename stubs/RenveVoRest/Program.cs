// Stand-in for the RenveVo backoffice REST service: it serves the requests that the Bll classes
// make, with the JSON shapes of SyvaNix/src/Models, computing every report from data.json.
// Start: dotnet run --project stubs/RenveVoRest [--urls http://127.0.0.1:5080]
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")),
    new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
var backoffice = new Backoffice(data);
var api = app.MapGroup("/RenveVoRest/api/v2/renvevo");

// A good login gives a new ticket; a bad one ErrorCode 0 and no ticket.
api.MapPost("/RenveVoLogin", (Logon logon) => backoffice.Login(logon));

// The no-data marker stands in for every report when the ticket is unknown or expired.
api.MapGet("/Downline/{ticket}/{period}/", (string ticket, string period) =>
    backoffice.Session(ticket, out var user) ? backoffice.Downline(user, period)
        : new { DataId = "", Rows = new[] { new { LevelId = 0, LevelStr = Backoffice.NoData, ValActual = "0", ValCompressed = "0" } }, IsAsap = false });

// OSRP: every downline member with OSRP figures in the period.
api.MapGet("/Rep1OSRP/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => r.P?.Osrp != null, r => new { r.Row.FName1, r.Row.FName2, r.Row.FName3, r.Row.DownLevel, r.Row.PinNumber, Note = $"OSRP: {r.P.Osrp}" }));

// New partners (entered this period or the one before): A without orders this period, B with.
api.MapGet("/Rep2NoOrders/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => !r.M.Customer && backoffice.IsNew(r.M, period), r => new
    {
        r.Row.FName1, r.Row.FName2, r.Row.FName3, r.Row.DownLevel, r.Row.PinNumber, Telephone = r.M.Phone,
        EntryDate = Backoffice.Date(r.M.Entry), PageSection = (r.P?.Pv ?? 0) == 0 ? "A" : "B"
    }));

// Top sponsors: members who sponsored new partners, with their bonus qualification.
api.MapGet("/Rep3TopSponsors/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => backoffice.NewRecruits(r.M, period).Any(), r =>
    {
        var recruits = backoffice.NewRecruits(r.M, period).Select(n => n.Name).ToList();
        return new
        {
            r.Row.FName1, r.Row.FName2, r.Row.DownLevel, r.Row.PinNumber, IsBonusQualified = r.P?.Bonus ?? false,
            TextInfo = $"New partners: {recruits.Count} [{string.Join(", ", recruits)}]"
        };
    }));

// ASAPs: A possibly cancelled (ASAP on, no order this period), B cancelled this period.
api.MapGet("/Rep4CancelledAsaps/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => r.P != null && (r.P.Asap == "cancelled" || (r.P.Asap == "on" && r.P.Pv == 0)), r => new
    {
        r.Row.FName1, r.Row.FName2, r.Row.FName3, r.Row.DownLevel, r.Row.PinNumber, Telephone = r.M.Phone,
        LastSale = Backoffice.Date(r.P.LastSale), PageSection = r.P.Asap == "cancelled" ? "B" : "A"
    }));

// Only a customer: customers with a record in the period, A with a purchase, B without.
api.MapGet("/Rep5OnlyACustomer/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => r.M.Customer && r.P != null, r => new
    {
        r.Row.FName1, r.Row.FName2, r.Row.FName3, r.Row.DownLevel, r.Row.PinNumber, EntryDate = Backoffice.Date(r.M.Entry),
        PageSection = r.P.Pv > 0 ? "A" : "B", TextInfo = $"Customer [last order {Backoffice.Date(r.P.LastSale)}]"
    }));

// New partners with their IP and ASAP (the app splits them at IP 40 and by ASAP).
api.MapGet("/Rep6NewPartners/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => !r.M.Customer && backoffice.IsNew(r.M, period), r => new
    {
        r.Row.FName1, r.Row.FName2, DownLvl = r.Row.DownLevel, r.Row.PinNumber, Ip = r.P?.Ip ?? 0,
        IsAsap = r.P?.Asap == "on", QualifyingIp = (r.P?.Ip ?? 0) >= 40
    }));

// New qualifications: a rank that differs from the period before (this period or last period).
api.MapGet("/Rep7NewQualifications/{ticket}/{period}/{compress}/", (string ticket, string period, int compress) =>
    backoffice.Report(ticket, period, compress, r => backoffice.RankChanged(r.M, period) || backoffice.RankChanged(r.M, Backoffice.Previous(period)), r => new
    {
        r.Row.FName1, r.Row.PinNumber, CurrentRank = r.P?.Rank ?? "Not Ranked", PrevRank = backoffice.Rank(r.M, Backoffice.Previous(period)),
        NewThisPeriod = backoffice.RankChanged(r.M, period), NewLastPeriod = backoffice.RankChanged(r.M, Backoffice.Previous(period)),
        Qgv = backoffice.GroupVolume(r.M, period), UplineDiamond = backoffice.UplineDiamond(r.M, period), IsCarved = 0
    }));

// Partners sorted by points: partners with a record in the period, largest QGV first, at most maxRecords.
api.MapGet("/Rep8PartnersSortedByPoints/{ticket}/{period}/{compress}/{maxRecords}/", (string ticket, string period, int compress, int maxRecords) =>
    backoffice.Report(ticket, period, compress, r => !r.M.Customer && r.P != null, r => new
    {
        Fname1 = r.Row.FName1, Fname2 = r.Row.FName2, r.Row.DownLevel, r.Row.PinNumber, Telephone = r.M.Phone,
        PersonalVolume = r.P.Pv, Qgv = backoffice.GroupVolume(r.M, period), AvgIp = backoffice.AverageIp(r.M, period),
        TotalVolume = backoffice.GroupVolume(r.M, period), MtdRank = r.P.Rank, Asap = r.P.Asap == "on",
        LegsA = backoffice.Legs(r.M, period, "Believer"), LegsB = backoffice.Legs(r.M, period, "Bronze"), LegsD = backoffice.Legs(r.M, period, "Diamond"),
        HighLight = r.P.Asap == "cancelled" ? "Orange" : r.P.Bonus ? "Green" : "None"
    }, rows => rows.OrderByDescending(x => x.Qgv).Take(maxRecords)));

// Details of one member of the signed-in user's downline; any other pin is not found.
api.MapGet("/InfoForPin/{ticket}/{pin}/{loginName}/{period}/", (string ticket, int pin, string loginName, string period) =>
{
    if (!backoffice.Session(ticket, out var user))
        return Results.Json(new { CustName = Backoffice.NoData });
    var member = backoffice.DownlineOf(user).FirstOrDefault(m => m.Pin == pin);
    if (member == null || !string.Equals(user.Login, loginName, StringComparison.OrdinalIgnoreCase))
        return Results.NotFound();
    var p = member.In(period);
    return Results.Json(new
    {
        CustName = member.Name, member.Street, member.City, member.State, member.Zip, member.Country, DayPhoneText = member.Phone,
        PinNumber = member.Pin, EntryDateText = Backoffice.Date(member.Entry), LastSaleText = Backoffice.Date(p?.LastSale),
        PeriodRankText = p?.Rank ?? "", PersonalVolume = (p?.Pv ?? 0).ToString("0.00", CultureInfo.InvariantCulture), OsrpInfo = p?.Osrp ?? ""
    });
});

app.Run();

public class Data
{
    public string[] Periods { get; set; }
    public List<User> Users { get; set; }
    public List<Member> Members { get; set; }
}

public class User
{
    public string Login { get; set; }
    public string Password { get; set; }
    public int Pin { get; set; }
    public string Language { get; set; }
}

public class Member
{
    public int Pin { get; set; }
    public string Name { get; set; }
    public int Sponsor { get; set; }
    public string Phone { get; set; }
    public string Street { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public string Country { get; set; }
    public string Entry { get; set; }
    public bool Customer { get; set; }
    public Dictionary<string, PeriodFigures> Periods { get; set; } = new();

    public PeriodFigures In(string period) => Periods.TryGetValue(period, out var p) ? p : null;
}

public class PeriodFigures
{
    public decimal Pv { get; set; }
    public decimal Ip { get; set; }
    public string Asap { get; set; }
    public string LastSale { get; set; }
    public string Rank { get; set; }
    public bool Bonus { get; set; }
    public string Osrp { get; set; }
}

public record Logon(string UserName, string Password, string DeviceId, string Version, string Language, string IpAddress);

/// <summary>
/// One downline member as a report row: name, sponsor's name, leg owner's name and level.
/// </summary>
public record ReportRow(string FName1, string FName2, string FName3, int DownLevel, int PinNumber);

public record Candidate(Member M, PeriodFigures P, ReportRow Row);

public class Backoffice
{
    public const string NoData = "Ticket not found with this id";
    private static readonly string[] Ranks = { "Not Ranked", "Believer", "Builder", "Bronze", "Diamond" };
    private readonly Data _data;
    private readonly ConcurrentDictionary<string, (User User, DateTime Issued)> _tickets = new();

    public Backoffice(Data data)
    {
        _data = data;
    }

    public object Login(Logon logon)
    {
        var user = _data.Users.FirstOrDefault(u => string.Equals(u.Login, logon.UserName, StringComparison.OrdinalIgnoreCase) && u.Password == logon.Password);
        if (user == null)
            return new { ErrorCode = 0, ErrorStr = "Unknown user name or wrong password", Ticket = (string)null };
        var ticket = Guid.NewGuid().ToString("N");
        _tickets[ticket] = (user, DateTime.UtcNow);
        return new
        {
            ErrorCode = 1, ErrorStr = "", Ticket = ticket, user.Pin, UserName = Find(user.Pin).Name, user.Language,
            AvailablePeriods = _data.Periods
        };
    }

    /// <summary>
    /// A ticket counts for 20 minutes after it was issued.
    /// </summary>
    public bool Session(string ticket, out User user)
    {
        user = null;
        if (!_tickets.TryGetValue(ticket, out var session) || DateTime.UtcNow - session.Issued >= TimeSpan.FromMinutes(20))
            return false;
        user = session.User;
        return true;
    }

    public Member Find(int pin) => _data.Members.FirstOrDefault(m => m.Pin == pin);

    public IEnumerable<Member> DownlineOf(User user) => Below(user.Pin);

    private IEnumerable<Member> Below(int pin) =>
        _data.Members.Where(m => m.Sponsor == pin).SelectMany(m => new[] { m }.Concat(Below(m.Pin)));

    /// <summary>
    /// The members from the user down to the member, without the user.
    /// </summary>
    private List<Member> PathTo(User user, Member member)
    {
        var path = new List<Member>();
        for (var m = member; m != null && m.Pin != user.Pin; m = Find(m.Sponsor))
            path.Insert(0, m);
        return path;
    }

    /// <summary>
    /// The level below the user; compressed, only the members active in the period above the
    /// member count.
    /// </summary>
    public int Level(User user, Member member, string period, bool compress)
    {
        var path = PathTo(user, member);
        return compress ? path.Take(path.Count - 1).Count(m => m.In(period) != null) + 1 : path.Count;
    }

    public IResult Report<T>(string ticket, string period, int compress, Func<Candidate, bool> rule, Func<Candidate, T> row,
        Func<IEnumerable<T>, IEnumerable<T>> order = null)
    {
        if (!Session(ticket, out var user))
            return Results.Json(new[] { new { FName1 = NoData } });
        var rows = DownlineOf(user)
            .Select(m => new Candidate(m, m.In(period), new ReportRow(m.Name, Find(m.Sponsor).Name, PathTo(user, m)[0].Name,
                Level(user, m, period, compress == 1), m.Pin)))
            .Where(rule)
            .Select(row);
        return Results.Json((order ?? (r => r))(rows).ToArray());
    }

    public object Downline(User user, string period)
    {
        var me = Find(user.Pin);
        var members = DownlineOf(user).ToList();
        decimal Pv(Member m) => m.In(period)?.Pv ?? 0;
        var legs = members.Where(m => m.Sponsor == user.Pin).Select(l => new[] { l }.Concat(Below(l.Pin)).ToList()).ToList();
        var levels = members.Select(m => (Member: m, Actual: Level(user, m, period, false), Compressed: Level(user, m, period, true))).ToList();
        var rows = new List<(string, decimal, decimal)>
        {
            ("PV", Pv(me), Pv(me)),
            ("QLC", legs.Count(l => l.Sum(Pv) >= 100), legs.Count(l => l.Sum(Pv) >= 100)),
            ("Bronze", legs.Count(l => l.Any(m => RankAtLeast(m, period, "Bronze"))), legs.Count(l => l.Any(m => RankAtLeast(m, period, "Bronze")))),
            ("Diamond", legs.Count(l => l.Any(m => RankAtLeast(m, period, "Diamond"))), legs.Count(l => l.Any(m => RankAtLeast(m, period, "Diamond")))),
            ("QGV", Pv(me) + members.Sum(Pv), Pv(me) + members.Sum(Pv)),
            ("Lvl1-3", levels.Where(l => l.Actual <= 3).Sum(l => Pv(l.Member)), levels.Where(l => l.Compressed <= 3).Sum(l => Pv(l.Member)))
        };
        for (var n = 1; n <= levels.Select(l => l.Actual).DefaultIfEmpty(0).Max(); n++)
            rows.Add((n.ToString(), levels.Where(l => l.Actual == n).Sum(l => Pv(l.Member)), levels.Where(l => l.Compressed == n).Sum(l => Pv(l.Member))));
        return new
        {
            DataId = period, IsAsap = me.In(period)?.Asap == "on",
            Rows = rows.Select((r, i) => new
            {
                LevelId = i, LevelStr = r.Item1,
                ValActual = r.Item2.ToString("0.00", CultureInfo.InvariantCulture), ValCompressed = r.Item3.ToString("0.00", CultureInfo.InvariantCulture)
            })
        };
    }

    /// <summary>
    /// New: entered in the period or in the one before.
    /// </summary>
    public bool IsNew(Member m, string period)
    {
        var entry = m.Entry.Replace("-", "").Substring(0, 6);
        return entry == period || entry == Previous(period);
    }

    public IEnumerable<Member> NewRecruits(Member m, string period) =>
        _data.Members.Where(r => r.Sponsor == m.Pin && !r.Customer && IsNew(r, period));

    public static string Previous(string period)
    {
        var date = DateTime.ParseExact(period, "yyyyMM", CultureInfo.InvariantCulture).AddMonths(-1);
        return date.ToString("yyyyMM", CultureInfo.InvariantCulture);
    }

    public string Rank(Member m, string period) => m.In(period)?.Rank ?? "Not Ranked";

    public bool RankChanged(Member m, string period) =>
        m.In(period) != null && m.In(Previous(period)) != null && Rank(m, period) != Rank(m, Previous(period));

    private bool RankAtLeast(Member m, string period, string rank) => Array.IndexOf(Ranks, Rank(m, period)) >= Array.IndexOf(Ranks, rank);

    public decimal GroupVolume(Member m, string period) => (m.In(period)?.Pv ?? 0) + Below(m.Pin).Sum(d => d.In(period)?.Pv ?? 0);

    public decimal AverageIp(Member m, string period)
    {
        var ips = Below(m.Pin).Select(d => d.In(period)).Where(p => p != null).Select(p => p.Ip).ToList();
        return ips.Count == 0 ? 0 : Math.Round(ips.Average(), 1);
    }

    /// <summary>
    /// First-level legs of the member that hold someone of at least the given rank.
    /// </summary>
    public int Legs(Member m, string period, string rank) =>
        _data.Members.Where(l => l.Sponsor == m.Pin).Count(l => new[] { l }.Concat(Below(l.Pin)).Any(d => RankAtLeast(d, period, rank)));

    public string UplineDiamond(Member m, string period)
    {
        for (var up = Find(m.Sponsor); up != null; up = Find(up.Sponsor))
            if (RankAtLeast(up, period, "Diamond"))
                return up.Name;
        return "";
    }

    public static string Date(string isoDate) =>
        string.IsNullOrEmpty(isoDate) ? "" : DateTime.ParseExact(isoDate, "yyyy-MM-dd", CultureInfo.InvariantCulture).ToString("M/d/yyyy", CultureInfo.InvariantCulture);
}
