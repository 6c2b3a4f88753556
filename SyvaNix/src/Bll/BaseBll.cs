/*
 * Wraps calls to a JSON web service and supplies fixed sample report rows that need no service.
 * PostData serializes a body and POSTs it, while GetData and GetDataV2 issue a GET. Each of them
 * joins the relative request name to the static prefix, asks for JSON and deserializes the reply
 * into the caller's type. Each returns default(T) on a non-success status or on any exception.
 * Every HTTP method and FormatIp first stamps the shared static lastDt with the local time, and
 * the GetRepNDemoData methods each turn an embedded JSON literal into a fresh model array.
 */
using SyvaNix.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace SyvaNix.Bll
{
    /// <summary>
    /// Instances hold no state of their own, because the prefix and lastDt are static and shared by
    /// every instance. No setup call is needed, and the HTTP methods may be called in any order and
    /// on any instance with the same result for the same input.
    /// </summary>
    public class BaseBll
    {
        /// <summary>
        /// Every request name is appended straight after this prefix. It ends in '/', so request
        /// names must be relative, with no leading slash, or the path gains "//". The setting
        /// RENVEVO_SERVICE_URL, read once, points it at another service.
        /// </summary>
        private static readonly String baseAddress = Environment.GetEnvironmentVariable("RENVEVO_SERVICE_URL") ?? "https://ws2.backoffice.example/RenveVoRest/api/v2/renvevo/";
        /// <summary>
        /// Set to DateTime.Now, in local time, at the very start of PostData, GetData, GetDataV2
        /// and FormatIp, before any work that could fail. It therefore records the last attempt,
        /// not the last success. As a public static field it is one value for the whole process,
        /// and until the first such call it holds the time the type was initialised. Nothing in
        /// this class reads it back.
        /// </summary>
        public static DateTime lastDt = DateTime.Now;

        /// <summary>
        /// Sends body as JSON with POST to the prefix plus request and returns the reply
        /// deserialized as T. The result is default(T) (null for reference types, zero or false for
        /// value types) when the status is outside 200–299 or when any exception is thrown. A
        /// caller cannot tell such a failure from a reply that really deserialized to null, so it
        /// has to treat a default result as "no data".
        /// </summary>
        public async Task<T> PostData<T>(String request, object body)
        {
            // The stamp comes before the request is even built, so a call that later fails or
            // returns default(T) still moves lastDt forward.
            lastDt = DateTime.Now;

            // A new client is made for each call and disposed when the using block ends. Headers
            // set below therefore apply to this one request only and do not carry over to later
            // calls.
            using (var client = new HttpClient())
            {
                // The try sits inside the using block, so the client is disposed on both the
                // normal and the failing path. Catching Exception turns every failure into
                // default(T), including connection errors, timeouts (which surface as a
                // cancellation exception) and malformed JSON.
                try
                {
                    // Clearing first guarantees that application/json, added on the next
                    // statement, is the only Accept value this client sends.
                    client.DefaultRequestHeaders.Accept.Clear();
                    // Asks the service for a JSON reply. The body is still parsed as JSON below
                    // whatever content type the service actually returns.
                    client.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));

                    // Serialized with Json.NET's default settings, so property names go out
                    // exactly as declared on the body's runtime type and null properties are
                    // included. A null body is sent as the JSON literal null.
                    var json = JsonConvert.SerializeObject(body);

                    // Plain concatenation with no slash added or removed and nothing escaped, so
                    // request must already be URL-safe. For example, a request of "a/b?x=1" is
                    // sent as the prefix followed by exactly "a/b?x=1". The parameter is
                    // overwritten here, so from this point on request holds the full address.
                    request = string.Format("{0}{1}", baseAddress, request);

                    // StringContent sends the UTF-8 bytes of json with a Content-Type of
                    // application/json and a utf-8 charset. The client here has no BaseAddress, so
                    // the combined string must form an absolute URI; otherwise PostAsync throws
                    // and the catch returns default(T).
                    HttpResponseMessage message = await client.PostAsync(request,
                        new StringContent(json, Encoding.UTF8, "application/json"));

                    // Any status outside 200–299, such as 404 or 500, returns default(T) at once
                    // without reading the body, so any error text the service sent is not kept.
                    if (!message.IsSuccessStatusCode) return default(T);

                    // The whole body is read as one string, decoded with the charset the response
                    // declares.
                    var result = await message.Content.ReadAsStringAsync();

                    // Json.NET maps the text onto T. Text that is not valid JSON, or that cannot
                    // be converted to T, throws a JsonException, which the catch below turns into
                    // default(T).
                    var resp = JsonConvert.DeserializeObject<T>(result);

                    // Reached only for a 2xx reply whose body parsed. The value can still be null
                    // if the body itself was the JSON literal null.
                    return resp;
                }
                catch (Exception)
                {
                    // Every exception type ends here. Nothing is logged or rethrown, so the caller
                    // sees a failure only as default(T).
                    return default(T);
                }
            }
        }
        

        /// <summary>
        /// Issues a GET for the prefix plus request and deserializes the JSON reply as T. It
        /// returns default(T) on a non-success status or any exception, just as PostData does. No
        /// body is sent, so any arguments must travel inside request itself, as path segments or an
        /// already-encoded query string.
        /// </summary>
        public async Task<T> GetData<T>(String request)
        {
            // Stamped before the try, so even a request that throws while its client is being set
            // up still updates lastDt.
            lastDt = DateTime.Now;
            // Unlike PostData, the try here also wraps creation of the client and its base Uri, so
            // an exception while building either of them becomes default(T) instead of reaching
            // the caller.
            try
            {
                // Joined the same way as in PostData, by plain concatenation with no escaping. For
                // example, "x/y" becomes the prefix followed by "x/y".
                String fullRequest = string.Format("{0}{1}", baseAddress, request);

                // A fresh client for this single request, disposed when the block ends, so no
                // headers or settings carry over between calls.
                using (var client = new HttpClient())
                {
                    // new Uri throws UriFormatException when the prefix is not a valid absolute
                    // URI, as can happen when the environment setting holds a bad value, and the
                    // catch then returns default(T). Because fullRequest is already absolute,
                    // HttpClient sends it as given and BaseAddress plays no part in forming the
                    // address.
                    client.BaseAddress = new Uri(baseAddress);
                    // Added without clearing first. A new client starts with an empty Accept list,
                    // so JSON is the only type requested.
                    client.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));

                    // With its default completion option, GetAsync finishes only after the
                    // response body has been buffered, so the read below comes from memory rather
                    // than from the network.
                    HttpResponseMessage message = await client.GetAsync(fullRequest);

                    // A status outside 200–299 returns default(T) without reading the body, which
                    // is the same outcome a caller sees for a thrown exception.
                    if (!message.IsSuccessStatusCode) return default(T);

                    // Decoded with the charset the response declares. The text is passed on
                    // unchanged, without any check of the content type.
                    String json = await message.Content.ReadAsStringAsync();

                    // Invalid JSON, or JSON whose shape does not fit T, throws a JsonException
                    // here, and the outer catch turns it into default(T).
                    var result = JsonConvert.DeserializeObject<T>(json);
                    
                    // Reached only for a 2xx reply that parsed. A body of the literal null still
                    // gives null for reference types.
                    return result;
                }
            }
            catch (Exception)
            {
                // Every failure, from the Uri constructor to the network or the parse, ends here
                // with nothing logged, so a default result is the only sign of it.
                return default(T);
            }
        }
        /// <summary>
        /// Takes the same steps as GetData, in the same order and with the same handling of
        /// failures. For a given request and T the two therefore send the same GET and return the
        /// same value, and either can be used wherever the other is.
        /// </summary>
        public async Task<T> GetDataV2<T>(String request)
        {
            // Stamped first, as in the other HTTP methods, so the attempt counts even when it
            // fails.
            lastDt = DateTime.Now;

            // The try covers client creation, the base Uri and the request alike, so any exception
            // among them becomes default(T).
            try
            {
                // Plain concatenation of the prefix and request. Because the prefix ends in '/',
                // request must not start with one, and any query text must already be escaped.
                String fullRequest = string.Format("{0}{1}", baseAddress, request);

                // One client per call, disposed when the block exits, whether the call succeeds or
                // fails.
                using (var client = new HttpClient())
                {
                    // Throws UriFormatException for an invalid prefix, which the catch turns into
                    // default(T). Since the address passed to GetAsync is absolute, this base is
                    // not used to build it.
                    client.BaseAddress = new Uri(baseAddress);
                    // The only Accept value on this fresh client, asking for a JSON reply.
                    client.DefaultRequestHeaders.Accept.Add(
                        new MediaTypeWithQualityHeaderValue("application/json"));

                    // Completes once the body is fully buffered, which is the default completion
                    // option, so reading it below does not wait on the network again.
                    HttpResponseMessage message = await client.GetAsync(fullRequest);

                    // A non-2xx status returns default(T) before the body is read.
                    if (!message.IsSuccessStatusCode) return default(T);

                    // The whole body as text, decoded using the declared charset.
                    String json = await message.Content.ReadAsStringAsync();

                    // Typed explicitly as T, which does not change what Json.NET produces compared
                    // with GetData's var. A parse failure throws and ends up in the catch.
                    T result = JsonConvert.DeserializeObject<T>(json);

                    // Returned only for a 2xx reply whose body parsed into T.
                    return result;
                }
            }
            catch (Exception)
            {
                // Swallows every exception type and returns default(T), the same value a
                // non-success status gives.
                return default(T);
            }
        }

        /// <summary>
        /// Formats ip as a currency amount in the culture named by language, then removes the
        /// currency symbol. What remains keeps the culture's grouping, decimal separator, digit
        /// count and negative pattern. For example, with "de-DE" the value 1234.5 formats as
        /// 1.234,50 followed by the euro sign; with the symbol emptied only the separating space
        /// follows, and Trim leaves "1.234,50". With "en-US" the same value gives "1,234.50".
        /// </summary>
        public static String FormatIp(decimal ip, String language)
        {
            // Although it is static and makes no request, it still stamps lastDt, so formatting a
            // number counts as activity on the same clock as the HTTP calls.
            lastDt = DateTime.Now;
            // A new CultureInfo is built on each call, so the change made to its number format
            // below touches only this object and not the shared, read-only cached cultures. A null
            // name throws ArgumentNullException, and a name the runtime cannot resolve throws
            // CultureNotFoundException. Unlike in the HTTP methods, either exception reaches the
            // caller.
            var info = new System.Globalization.CultureInfo(language);
            // Only the symbol text is emptied. The currency pattern still reserves its place, so a
            // space that separated it from the number remains until the Trim below.
            info.NumberFormat.CurrencySymbol = "";
            // The "c" format uses the culture's CurrencyDecimalDigits, which is two for most
            // cultures, and rounds away any extra places. For example, 64.6000 in en-US becomes
            // "$64.60", then "64.60" once the symbol is gone. Trim then strips the leftover space,
            // including a non-breaking one.
            return ip.ToString("c", info).Trim();
        }

        #region GetRepDemoData

        /// <summary>
        /// Returns twenty fixed rows for the first report, parsed from a JSON literal on every
        /// call. Each caller therefore gets a new array it may change without affecting later
        /// calls. No service is contacted, and lastDt is not stamped.
        /// </summary>
        public Rep1OsrpRowModel[] GetRep1DemoData()
        {
            // Json.NET fills a property whose name matches a key, falling back to a match that
            // ignores case, and by default it skips keys with no matching property. A renamed
            // model property therefore quietly stays at its default value instead of causing an
            // error. The Note text is kept exactly as written, with its internal spacing.
            return JsonConvert.DeserializeObject<Rep1OsrpRowModel[]>
                ("[{\"FName1\":\"Tommie Storie\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":2,\"Note\":\"OSRP:   3 /  5 / 1 / 0 \",\"PinNumber\":4577298}," +
                    "{\"FName1\":\"Jeniffer Lentine\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":2,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":7006502}," +
                    "{\"FName1\":\"Lawanna Dunning\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":3,\"Note\":\"OSRP:   7 /  9 / 1 / 0 \",\"PinNumber\":9982012}," +
                    "{\"FName1\":\"Ji Drayton\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":3,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":9553699}," +
                    "{\"FName1\":\"Angelina Beltran\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":4,\"Note\":\"OSRP:   17 /  19 / 1 / 0 \",\"PinNumber\":7059979}," +
                    "{\"FName1\":\"Bari Mcgeehan\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":4,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":9324150}," +
                    "{\"FName1\":\"Loyce Macdowell\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":4,\"Note\":\"OSRP:   3 /  5 / 1 / 0 \",\"PinNumber\":4276132}," +
                    "{\"FName1\":\"Annemarie Dunmore\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4" +
                    ",\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":9308213},{\"FName1\":\"Hester Gibeault\",\"FName2\":\"Angelina Beltran\"" +
                    ",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":5222863},{\"FName1\":\"" +
                    "Caroline Klassen\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"Note\":\"OSRP:   7 /  9 / 1 / 0 \",\"" +
                    "PinNumber\":1355222},{\"FName1\":\"Mary Mann\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"" +
                    "Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":5958029},{\"FName1\":\"Irish Crass\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"Note\":\"OSRP:   3 /  5 / 1 / 0 \",\"PinNumber\":9284111},{\"FName1\":\"" +
                    "Reynalda Heit\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":6,\"Note\":\"OSRP:   1 /  3 / 1 / 0 \",\"" +
                    "PinNumber\":6283615},{\"FName1\":\"Scarlet Grijalva\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"" +
                    "DownLevel\":6,\"Note\":\"OSRP:   1 /  3 / 1 / 0 \",\"PinNumber\":5289098},{\"FName1\":\"Leland Marquez\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":6,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":6381925},{\"FName1\":\"Librada Centeno\",\"" +
                    "FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":6,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":4995350},{\"" +
                    "FName1\":\"Bernard Klausner\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":7,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"" +
                    "PinNumber\":4066251},{\"FName1\":\"Ezekiel Malkin\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":7,\"Note\":\"" +
                    "OSRP:   1 /  3 / 1 / 0 \",\"PinNumber\":5531402},{\"FName1\":\"Kristy Quesnel\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"" +
                    "DownLevel\":7,\"Note\":\"OSRP:   6 /  8 / 1 / 0 \",\"PinNumber\":9659249},{\"FName1\":\"Seema Bate\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":7,\"Note\":\"OSRP:   0 /  2 / 1 / 0 \",\"PinNumber\":8487847}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the second report, parsed anew from the literal on each
        /// call, so the array is the caller's own. The rows carry PinNumber values from 2134 to
        /// 2153 in order and a PageSection of "A" or "B".
        /// </summary>
        public Rep2NewPartnerRowModel[] GetRep2DemoData()
        {
            // EntryDate is given as month/day/year text. A string property keeps it as written. A
            // DateTime property has it converted with Json.NET's default invariant culture, which
            // reads the month first. The Telephone values are kept as the literal strings shown.
            return JsonConvert.DeserializeObject<Rep2NewPartnerRowModel[]>
                ("[{\"FName1\":\"Tommie Storie\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2134,\"PageSection\"" +
                    ":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"9/29/2015\"},{\"FName1\":\"Jeniffer Lentine\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":3,\"PinNumber\":2135,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"11/3/2015\"},{\"" +
                    "FName1\":\"Lawanna Dunning\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"PinNumber\":2136,\"PageSection\":\"B\"" +
                    ",\"Telephone\":\"+765876...\",\"EntryDate\":\"9/30/2015\"},{\"FName1\":\"Ji Drayton\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":4,\"PinNumber\":2137,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"11/3/2015\"},{\"FName1\":\"Angelina Beltran\"" +
                    ",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"PinNumber\":2138,\"PageSection\":\"B\",\"Telephone\":\"+765876...\"" +
                    ",\"EntryDate\":\"8/3/2015\"},{\"FName1\":\"Bari Mcgeehan\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4" +
                    ",\"PinNumber\":2139,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"8/22/2015\"},{\"FName1\":\"Loyce Macdowell\",\"FName2\":\"" +
                    "Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"PinNumber\":2140,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\"" +
                    ":\"9/17/2015\"},{\"FName1\":\"Annemarie Dunmore\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"PinNumber\":2141" +
                    ",\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"7/31/2015\"},{\"FName1\":\"Hester Gibeault\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"PinNumber\":2142,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"EntryDate\":\"10/7/2015\"},{\"" +
                    "FName1\":\"Caroline Klassen\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":4,\"PinNumber\":2143,\"PageSection\":\"A" +
                    "\",\"Telephone\":\"+765876...\",\"EntryDate\":\"10/6/2015\"},{\"FName1\":\"Mary Mann\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\"" +
                    ",\"DownLevel\":5,\"PinNumber\":2144,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"7/31/2015\"},{\"FName1\":\"Irish Crass\"," +
                    "\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\":2145,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"" +
                    "EntryDate\":\"9/12/2015\"},{\"FName1\":\"Reynalda Heit\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\"" +
                    ":2146,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"EntryDate\":\"10/15/2015\"},{\"FName1\":\"Scarlet Grijalva\",\"FName2\":\"Angelina Beltran\"," +
                    "\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\":2147,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"EntryDate\":\"10/30/2015\"},{\"" +
                    "FName1\":\"Leland Marquez\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\":2148,\"PageSection\":\"B\"" +
                    ",\"Telephone\":\"+765876...\",\"EntryDate\":\"7/19/2015\"},{\"FName1\":\"Librada Centeno\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva" +
                    "\",\"DownLevel\":5,\"PinNumber\":2149,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"8/3/2015\"},{\"FName1\":\"Bernard Klausner" +
                    "\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\":2150,\"PageSection\":\"B\",\"Telephone\":\"+765876...\"" +
                    ",\"EntryDate\":\"8/26/2015\"},{\"FName1\":\"Ezekiel Malkin\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\"" +
                    ":2151,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"8/31/2015\"},{\"FName1\":\"Kristy Quesnel\",\"FName2\":\"Angelina Beltran\"," +
                    "\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\":2152,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"EntryDate\":\"9/4/2015\"},{\"" +
                    "FName1\":\"Seema Bate\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":5,\"PinNumber\":2153,\"PageSection\":\"A\"" +
                    ",\"Telephone\":\"+765876...\",\"EntryDate\":\"10/5/2015\"}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the third report, rebuilt from the literal on each call.
        /// Unlike most of the other demo reports, the rows have no FName3 key, so a model property
        /// of that name would stay at its default.
        /// </summary>
        public Rep3TopSponsorsRowModel[] GetRep3DemoData()
        {
            // IsBonusQualified is a JSON boolean and maps onto a bool property. TextInfo is free
            // text that is passed through without being parsed. The rows are ordered by PinNumber,
            // from 2134 to 2153.
            return JsonConvert.DeserializeObject<Rep3TopSponsorsRowModel[]>
                ("[{\"DownLevel\":2,\"FName1\":\"Tommie Storie\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":false,\"PinNumber\":2134,\"TextInfo\"" +
                    ":\"OSRP:   3 /  5 / 1 / 0 [3]\"},{\"DownLevel\":2,\"FName1\":\"Jeniffer Lentine\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true" +
                    ",\"PinNumber\":2135,\"TextInfo\":\"OSRP:   0 /  3 / 0 / 3 [3]\"},{\"DownLevel\":3,\"FName1\":\"Lawanna Dunning\",\"FName2\":\"Angelina Beltran\"," +
                    "\"IsBonusQualified\":true,\"PinNumber\":2136,\"TextInfo\":\"OSRP:   0 /  9 / 0 / 9 [9]\"},{\"DownLevel\":3,\"FName1\":\"Ji Drayton\",\"FName2\"" +
                    ":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2137,\"TextInfo\":\"OSRP:   18 /  22 / 0 / 4 [5]\"},{\"DownLevel\":3,\"FName1\"" +
                    ":\"Angelina Beltran\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":false,\"PinNumber\":2138,\"TextInfo\":\"OSRP:   5 /  4 / 4 / 0 [3]" +
                    "\"},{\"DownLevel\":3,\"FName1\":\"Bari Mcgeehan\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2139,\"TextInfo\"" +
                    ":\"OSRP:   0 /  3 / 0 / 3 [3]\"},{\"DownLevel\":3,\"FName1\":\"Loyce Macdowell\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber" +
                    "\":2140,\"TextInfo\":\"OSRP:   0 /  3 / 0 / 3 [3]\"},{\"DownLevel\":3,\"FName1\":\"Annemarie Dunmore\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified" +
                    "\":false,\"PinNumber\":2141,\"TextInfo\":\"OSRP:   9 /  8 / 4 / 0 [3]\"},{\"DownLevel\":3,\"FName1\":\"Hester Gibeault\",\"FName2\":\"Angelina Beltran\"" +
                    ",\"IsBonusQualified\":true,\"PinNumber\":2142,\"TextInfo\":\"OSRP:   10 /  14 / 0 / 4 [6]\"},{\"DownLevel\":4,\"FName1\":\"Caroline Klassen\",\"" +
                    "FName2\":\"Angelina Beltran\",\"IsBonusQualified\":false,\"PinNumber\":2143,\"TextInfo\":\"OSRP:   11 /  9 / 5 / 0 [3]\"},{\"DownLevel\":4,\"" +
                    "FName1\":\"Mary Mann\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2144,\"TextInfo\":\"OSRP:   3 /  7 / 0 / 4 [4]\"}" +
                    ",{\"DownLevel\":4,\"FName1\":\"Irish Crass\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2145" +
                    ",\"TextInfo\":\"OSRP:   9 /  14 / 0 / 5 [5]\"},{\"DownLevel\":4,\"FName1\":\"Reynalda Heit\",\"FName2\":\"Angelina Beltran\"," +
                    "\"IsBonusQualified\":true,\"PinNumber\":2146,\"TextInfo\":\"OSRP:   5 /  8 / 0 / 3 [3]\"},{\"DownLevel\":4,\"FName1\":\"Scarlet Grijalva\"," +
                    "\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2147,\"TextInfo\":\"OSRP:   16 /  19 / 0 / 3 [3]\"}" +
                    ",{\"DownLevel\":4,\"FName1\":\"Leland Marquez\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2148" +
                    ",\"TextInfo\":\"OSRP:   5 /  8 / 0 / 3 [7]\"},{\"DownLevel\":4,\"FName1\":\"Librada Centeno\",\"FName2\":\"Angelina Beltran\"," +
                    "\"IsBonusQualified\":false,\"PinNumber\":2149,\"TextInfo\":\"OSRP:   21 /  7 / 17 / 0 [3]\"},{\"DownLevel\":4,\"FName1\":\"Bernard Klausner\"," +
                    "\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2150,\"TextInfo\":\"OSRP:   4 /  8 / 0 / 4 [5]\"}," +
                    "{\"DownLevel\":5,\"FName1\":\"Ezekiel Malkin\",\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2151" +
                    ",\"TextInfo\":\"OSRP:   7 /  11 / 0 / 4 [5]\"},{\"DownLevel\":5,\"FName1\":\"Kristy Quesnel\",\"FName2\":\"Angelina Beltran\"," +
                    "\"IsBonusQualified\":true,\"PinNumber\":2152,\"TextInfo\":\"OSRP:   3 /  6 / 0 / 3 [3]\"},{\"DownLevel\":5,\"FName1\":\"Seema Bate\"," +
                    "\"FName2\":\"Angelina Beltran\",\"IsBonusQualified\":true,\"PinNumber\":2153,\"TextInfo\":\"OSRP:   1 /  4 / 0 / 3 [3]\"}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the fourth report. Each call parses the literal again, so
        /// callers never share an array.
        /// </summary>
        public Rep4CancelledAsapsRowModel[] GetRep4DemoData()
        {
            // LastSale is month/day/year text, handled like EntryDate in the second report: kept
            // verbatim by a string property, or parsed with the invariant culture for a DateTime
            // one. DownLevel here takes only the values 1 and 2, and PageSection mixes "A" and
            // "B".
            return JsonConvert.DeserializeObject<Rep4CancelledAsapsRowModel[]>
                ("[{\"FName1\":\"Tommie Storie\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":2134,\"PageSection\"" +
                    ":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/21/2015\"},{\"FName1\":\"Jeniffer Lentine\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"" +
                    "Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":2135,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/2/2015\"},{\"FName1\"" +
                    ":\"Lawanna Dunning\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":2136,\"PageSection\":\"A\",\"" +
                    "Telephone\":\"+765876...\",\"LastSale\":\"9/14/2015\"},{\"FName1\":\"Ji Drayton\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva" +
                    "\",\"DownLevel\":2,\"PinNumber\":2137,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/14/2015\"},{\"FName1\":\"Angelina Beltran" +
                    "\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2138,\"PageSection\":\"A\",\"Telephone\":\"+765876...\"" +
                    ",\"LastSale\":\"9/11/2015\"},{\"FName1\":\"Bari Mcgeehan\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\"" +
                    ":2139,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"LastSale\":\"8/24/2015\"},{\"FName1\":\"Loyce Macdowell\",\"FName2\":\"Angelina Beltran" +
                    "\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2140,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"LastSale\":\"8/17/2015\"" +
                    "},{\"FName1\":\"Annemarie Dunmore\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2141,\"PageSection" +
                    "\":\"B\",\"Telephone\":\"+765876...\",\"LastSale\":\"8/19/2015\"},{\"FName1\":\"Hester Gibeault\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"" +
                    "Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2142,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/11/2015\"},{\"FName1\":\"" +
                    "Caroline Klassen\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2143,\"PageSection\":\"B\"," +
                    "\"Telephone\":\"+765876...\",\"LastSale\":\"8/21/2015\"},{\"FName1\":\"Mary Mann\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva" +
                    "\",\"DownLevel\":2,\"PinNumber\":2144,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/23/2015\"},{\"FName1\":\"Irish Crass" +
                    "\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2145,\"PageSection\":\"B\",\"Telephone\":\"+765876...\"" +
                    ",\"LastSale\":\"8/21/2015\"},{\"FName1\":\"Reynalda Heit\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\"" +
                    ":2146,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/8/2015\"},{\"FName1\":\"Scarlet Grijalva\",\"FName2\":\"Angelina Beltran\"," +
                    "\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2147,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"LastSale\":\"8/25/2015\"},{\"" +
                    "FName1\":\"Leland Marquez\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2148,\"PageSection\":\"B\"" +
                    ",\"Telephone\":\"+765876...\",\"LastSale\":\"8/25/2015\"},{\"FName1\":\"Librada Centeno\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva" +
                    "\",\"DownLevel\":2,\"PinNumber\":2149,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/22/2015\"},{\"FName1\":\"Bernard Klausner" +
                    "\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2150,\"PageSection\":\"B\",\"Telephone\":\"+765876...\"" +
                    ",\"LastSale\":\"8/20/2015\"},{\"FName1\":\"Ezekiel Malkin\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\"" +
                    ":2151,\"PageSection\":\"B\",\"Telephone\":\"+765876...\",\"LastSale\":\"8/20/2015\"},{\"FName1\":\"Kristy Quesnel\",\"FName2\":\"Angelina Beltran\"," +
                    "\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2152,\"PageSection\":\"A\",\"Telephone\":\"+765876...\",\"LastSale\":\"9/23/2015\"},{\"" +
                    "FName1\":\"Seema Bate\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":2153,\"PageSection\":\"B\"" +
                    ",\"Telephone\":\"+765876...\",\"LastSale\":\"8/21/2015\"}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the fifth report, freshly parsed on each call. The
        /// PinNumber values here are seven-digit numbers in no particular order, unlike the
        /// consecutive run used by several other demo reports.
        /// </summary>
        public Rep5OnlyACustomerRowModel[] GetRep5DemoData()
        {
            // TextInfo holds short bracketed text that is passed through unparsed. EntryDate is
            // month/day/year text, and how it lands depends on the model property's type, as in
            // the second report.
            return JsonConvert.DeserializeObject<Rep5OnlyACustomerRowModel[]>
                ("[{\"FName1\":\"Tommie Storie\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":1068605,\"PageSection\":\"A\"" +
                    ",\"TextInfo\":\"[1]\",\"EntryDate\":\"11/12/2004\"},{\"FName1\":\"Jeniffer Lentine\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"" +
                    "DownLevel\":1,\"PinNumber\":9791528,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"11/6/2001\"},{\"FName1\":\"Lawanna Dunning\",\"FName2\":\"" +
                    "Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":724736,\"PageSection\":\"A\",\"TextInfo\":\"[2]\",\"EntryDate\":\"6/16/2000\"}" +
                    ",{\"FName1\":\"Ji Drayton\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":5332508,\"PageSection\":\"B\"," +
                    "\"TextInfo\":\"[0]\",\"EntryDate\":\"9/9/2013\"},{\"FName1\":\"Angelina Beltran\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel" +
                    "\":1,\"PinNumber\":8976228,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"2/4/2015\"},{\"FName1\":\"Bari Mcgeehan\",\"FName2\":\"Angelina Beltran\"," +
                    "\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":4189592,\"PageSection\":\"A\",\"TextInfo\":\"[1]\",\"EntryDate\":\"4/4/2013\"},{\"FName1\":\"Loyce Macdowell" +
                    "\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":5500177,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"9/2/2013" +
                    "\"},{\"FName1\":\"Annemarie Dunmore\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":1,\"PinNumber\":716956,\"PageSection\":\"A\",\"TextInfo" +
                    "\":\"[1]\",\"EntryDate\":\"5/3/2000\"},{\"FName1\":\"Hester Gibeault\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":6297560," +
                    "\"PageSection\":\"A\",\"TextInfo\":\"[1]\",\"EntryDate\":\"12/5/2000\"},{\"FName1\":\"Caroline Klassen\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"" +
                    "DownLevel\":2,\"PinNumber\":3829936,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"2/28/2011\"},{\"FName1\":\"Mary Mann\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":9889842,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"1/2/2014\"},{\"FName1\":\"Irish Crass\"," +
                    "\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":9602945,\"PageSection\":\"A\",\"TextInfo\":\"[2]\",\"" +
                    "EntryDate\":\"12/6/2007\"},{\"FName1\":\"Reynalda Heit\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber" +
                    "\":8958052,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"2/3/2012\"},{\"FName1\":\"Scarlet Grijalva\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":4958975,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"6/30/2009\"},{\"" +
                    "FName1\":\"Leland Marquez\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":3974295,\"PageSection" +
                    "\":\"A\",\"TextInfo\":\"[1]\",\"EntryDate\":\"3/5/2012\"},{\"FName1\":\"Librada Centeno\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva" +
                    "\",\"DownLevel\":2,\"PinNumber\":7214367,\"PageSection\":\"A\",\"TextInfo\":\"[2]\",\"EntryDate\":\"2/12/2014\"},{\"FName1\":\"Bernard Klausner\"," +
                    "\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":4292312,\"PageSection\":\"B\",\"TextInfo\":\"[0]\"" +
                    ",\"EntryDate\":\"11/8/2012\"},{\"FName1\":\"Ezekiel Malkin\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\"" +
                    ":5295372,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"1/17/2001\"},{\"FName1\":\"Kristy Quesnel\",\"FName2\":\"Angelina Beltran\",\"" +
                    "FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":3696460,\"PageSection\":\"B\",\"TextInfo\":\"[0]\",\"EntryDate\":\"7/19/2005\"},{\"" +
                    "FName1\":\"Seema Bate\",\"FName2\":\"Angelina Beltran\",\"FName3\":\"Scarlet Grijalva\",\"DownLevel\":2,\"PinNumber\":3490581,\"PageSection\":\"B" +
                    "\",\"TextInfo\":\"[0]\",\"EntryDate\":\"3/29/2012\"}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the sixth report, parsed anew on each call. The level key
        /// here is spelled DownLvl rather than DownLevel, so only a model property named DownLvl
        /// (in any letter case) receives it.
        /// </summary>
        public Rep6NewPartnersRowModel[] GetRep6DemoData()
        {
            // Ip values carry four decimal places and fit a decimal property. IsAsap and
            // QualifyingIp are JSON booleans, and IsAsap is false in two of the twenty rows.
            return JsonConvert.DeserializeObject<Rep6NewPartnersRowModel[]>
                ("[{\"DownLvl\":1,\"FName1\":\"Tommie Storie\",\"FName2\":\"Angelina Beltran\",\"Ip\":64.6000,\"IsAsap\":true,\"PinNumber\":7456937,\"QualifyingIp\":true" +
                    "},{\"DownLvl\":2,\"FName1\":\"Jeniffer Lentine\",\"FName2\":\"Angelina Beltran\",\"Ip\":40.0000,\"IsAsap\":true,\"PinNumber\":8652253,\"QualifyingIp\"" +
                    ":true},{\"DownLvl\":2,\"FName1\":\"Lawanna Dunning\",\"FName2\":\"Angelina Beltran\",\"Ip\":102.9000,\"IsAsap\":true,\"PinNumber\":8061597,\"QualifyingIp\"" +
                    ":true},{\"DownLvl\":2,\"FName1\":\"Ji Drayton\",\"FName2\":\"Angelina Beltran\",\"Ip\":130.0000,\"IsAsap\":true,\"PinNumber\":8928775,\"QualifyingIp\":true" +
                    "},{\"DownLvl\":2,\"FName1\":\"Angelina Beltran\",\"FName2\":\"Angelina Beltran\",\"Ip\":40.0000,\"IsAsap\":true,\"PinNumber\":6763923,\"QualifyingIp\":true}" +
                    ",{\"DownLvl\":3,\"FName1\":\"Bari Mcgeehan\",\"FName2\":\"Angelina Beltran\",\"Ip\":50.0000,\"IsAsap\":true,\"PinNumber\":5935021,\"QualifyingIp\":true},{\"DownLvl" +
                    "\":3,\"FName1\":\"Loyce Macdowell\",\"FName2\":\"Angelina Beltran\",\"Ip\":106.7000,\"IsAsap\":true,\"PinNumber\":4783784,\"QualifyingIp\":true},{\"DownLvl\":3,\"" +
                    "FName1\":\"Annemarie Dunmore\",\"FName2\":\"Angelina Beltran\",\"Ip\":40.0000,\"IsAsap\":true,\"PinNumber\":4254448,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"" +
                    "Hester Gibeault\",\"FName2\":\"Angelina Beltran\",\"Ip\":80.0000,\"IsAsap\":true,\"PinNumber\":9448378,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Caroline Klassen" +
                    "\",\"FName2\":\"Angelina Beltran\",\"Ip\":96.9000,\"IsAsap\":true,\"PinNumber\":8037215,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Mary Mann\",\"FName2\":\"" +
                    "Angelina Beltran\",\"Ip\":60.3000,\"IsAsap\":true,\"PinNumber\":9188469,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Irish Crass\",\"FName2\":\"Angelina Beltran\"," +
                    "\"Ip\":96.9000,\"IsAsap\":false,\"PinNumber\":7636750,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Reynalda Heit\",\"FName2\":\"Angelina Beltran\",\"Ip\":191.9000,\"" +
                    "IsAsap\":true,\"PinNumber\":5656554,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Scarlet Grijalva\",\"FName2\":\"Angelina Beltran\",\"Ip\":41.7000,\"IsAsap\":true,\"" +
                    "PinNumber\":9805182,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Leland Marquez\",\"FName2\":\"Angelina Beltran\",\"Ip\":50.0000,\"IsAsap\":true,\"PinNumber\":9412768,\"" +
                    "QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Librada Centeno\",\"FName2\":\"Angelina Beltran\",\"Ip\":80.0000,\"IsAsap\":false,\"PinNumber\":2304581,\"QualifyingIp\":true},{\"" +
                    "DownLvl\":3,\"FName1\":\"Bernard Klausner\",\"FName2\":\"Angelina Beltran\",\"Ip\":120.0000,\"IsAsap\":true,\"PinNumber\":8066187,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"" +
                    "Ezekiel Malkin\",\"FName2\":\"Angelina Beltran\",\"Ip\":102.9000,\"IsAsap\":true,\"PinNumber\":3951347,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Kristy Quesnel\",\"" +
                    "FName2\":\"Angelina Beltran\",\"Ip\":83.4000,\"IsAsap\":true,\"PinNumber\":9937211,\"QualifyingIp\":true},{\"DownLvl\":3,\"FName1\":\"Seema Bate\",\"FName2\":\"Angelina Beltran\"," +
                    "\"Ip\":41.7000,\"IsAsap\":true,\"PinNumber\":6121848,\"QualifyingIp\":true}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the seventh report, rebuilt from the literal on every
        /// call. The rank texts in CurrentRank and PrevRank are padded with trailing spaces to a
        /// fixed width, so code that compares or displays them needs to Trim first.
        /// </summary>
        public Rep7NewQualificationsRowModel[] GetRep7DemoData()
        {
            // IsCarved is given as the number 1 or 0, not as true or false. Json.NET converts it
            // for either an integer or a bool property. NewLastPeriod and NewThisPeriod are
            // booleans that are opposite in every row, and Qgv is a decimal with up to four
            // places.
            return JsonConvert.DeserializeObject<Rep7NewQualificationsRowModel[]>
                ("[{\"CurrentRank\":\"Bronze              \",\"FName1\":\"Tommie Storie\",\"IsCarved\":1,\"NewLastPeriod\":true,\"NewThisPeriod\":false,\"PinNumber\":3935262,\"" +
                    "PrevRank\":\"Bronze              \",\"Qgv\":4726.0500,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Builder             \",\"FName1\":\"Jeniffer Lentine\",\"" +
                    "IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":9633697,\"PrevRank\":\"Believer            \",\"Qgv\":2352.2000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"" +
                    "CurrentRank\":\"Believer            \",\"FName1\":\"Lawanna Dunning\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":6642702,\"" +
                    "PrevRank\":\"Not Ranked          \",\"Qgv\":571.7000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Ji Drayton" +
                    "\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":6471621,\"PrevRank\":\"Not Ranked          \",\"Qgv\":958.3500,\"UplineDiamond" +
                    "\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Bronze              \",\"FName1\":\"Angelina Beltran\",\"IsCarved\":0,\"NewLastPeriod\":false,\"" +
                    "NewThisPeriod\":true,\"PinNumber\":1983819,\"PrevRank\":\"Builder             \",\"Qgv\":3621.4500,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"" +
                    "2 Star Diamond      \",\"FName1\":\"Bari Mcgeehan\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":6122504,\"PrevRank\":\"1 Star " +
                    "Diamond      \",\"Qgv\":27196.8800,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Loyce Macdowell\",\"IsCarved\":1,\"" +
                    "NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":4656963,\"PrevRank\":\"Not Ranked          \",\"Qgv\":733.9500,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"" +
                    "CurrentRank\":\"Not Ranked          \",\"FName1\":\"Annemarie Dunmore\",\"IsCarved\":1,\"NewLastPeriod\":true,\"NewThisPeriod\":false,\"PinNumber\":7232008,\"PrevRank\":" +
                    "\"Believer            \",\"Qgv\":1397.7000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Hester Gibeault\",\"IsCarved\":1,\"" +
                    "NewLastPeriod\":true,\"NewThisPeriod\":false,\"PinNumber\":4328790,\"PrevRank\":\"Believer            \",\"Qgv\":1094.7500,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"" +
                    "CurrentRank\":\"Believer            \",\"FName1\":\"Caroline Klassen\",\"IsCarved\":1,\"NewLastPeriod\":true,\"NewThisPeriod\":false,\"PinNumber\":9904053,\"PrevRank\":\"" +
                    "Believer            \",\"Qgv\":951.4000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Mary Mann\",\"IsCarved\":1,\"" +
                    "NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":7841875,\"PrevRank\":\"Not Ranked          \",\"Qgv\":795.1500,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"" +
                    "CurrentRank\":\"Believer            \",\"FName1\":\"Irish Crass\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":5979287,\"PrevRank\":\"" +
                    "Not Ranked          \",\"Qgv\":1314.2500,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Reynalda Heit\",\"IsCarved\":1,\"" +
                    "NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":6568802,\"PrevRank\":\"Not Ranked          \",\"Qgv\":987.5200,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"" +
                    "CurrentRank\":\"Believer            \",\"FName1\":\"Scarlet Grijalva\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":7990967,\"PrevRank\":\"" +
                    "Not Ranked          \",\"Qgv\":630.5000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Leland Marquez\",\"IsCarved\":1,\"" +
                    "NewLastPeriod\":true,\"NewThisPeriod\":false,\"PinNumber\":5844510,\"PrevRank\":\"Believer            \",\"Qgv\":507.6000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"" +
                    "CurrentRank\":\"Believer            \",\"FName1\":\"Librada Centeno\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":5546955,\"" +
                    "PrevRank\":\"Not Ranked          \",\"Qgv\":519.7000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Bronze              \",\"FName1\":\"Bernard Klausner" +
                    "\",\"IsCarved\":1,\"NewLastPeriod\":false,\"NewThisPeriod\":true,\"PinNumber\":5835935,\"PrevRank\":\"Builder             \",\"Qgv\":3039.8000,\"UplineDiamond\":" +
                    "\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \",\"FName1\":\"Ezekiel Malkin\",\"IsCarved\":0,\"NewLastPeriod\":false,\"NewThisPeriod\":true," +
                    "\"PinNumber\":8898040,\"PrevRank\":\"Not Ranked          \",\"Qgv\":695.9000,\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Believer            \"," +
                    "\"FName1\":\"Kristy Quesnel\",\"IsCarved\":0,\"NewLastPeriod\":true,\"NewThisPeriod\":false,\"PinNumber\":6061370,\"PrevRank\":\"Believer            \",\"Qgv\":849.2000," +
                    "\"UplineDiamond\":\"Scarlet Grijalva\"},{\"CurrentRank\":\"Bronze              \",\"FName1\":\"Seema Bate\",\"IsCarved\":1,\"NewLastPeriod\":false,\"" +
                    "NewThisPeriod\":true,\"PinNumber\":5471891,\"PrevRank\":\"Not Ranked          \",\"Qgv\":3951.8500,\"UplineDiamond\":\"Scarlet Grijalva\"}]");
        }

        /// <summary>
        /// Returns twenty fixed rows for the eighth report, parsed on every call. The rows come
        /// ordered by PinNumber, not by any volume or points column, so a caller that needs them
        /// ranked must sort them itself.
        /// </summary>
        public Rep8PartnersSortedByPointsRowModel[] GetRep8DemoData()
        {
            // The name keys are spelled Fname1 and Fname2 here. A model property named FName1
            // still receives them through Json.NET's case-ignoring fallback. MtdRank texts are
            // padded with trailing spaces, so callers should Trim before comparing. HighLight
            // holds either "None" or "Orange".
            return JsonConvert.DeserializeObject<Rep8PartnersSortedByPointsRowModel[]>
                ("[{\"Asap\":true,\"AvgIp\":107.0,\"DownLevel\":0,\"Fname1\":\"Tommie Storie\",\"Fname2\":\"Angelina Beltran\"" +
                    ",\"HighLight\":\"None\",\"LegsA\":28,\"LegsB\":17,\"LegsD\":13,\"MtdRank\":\"13 Star Diamond\",\"PersonalVolume\":774.3000,\"PinNumber\":2134,\"Qgv\":119364.0" +
                    ",\"Telephone\":\"+765876...\",\"TotalVolume\":9653859.0},{\"Asap\":true,\"AvgIp\":90.0,\"DownLevel\":1,\"Fname1\":\"Jeniffer Lentine\",\"" +
                    "Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":13,\"LegsB\":1,\"LegsD\":1,\"MtdRank\":\"Diamond        \",\"PersonalVolume\":153.4000," +
                    "\"PinNumber\":2135,\"Qgv\":20391.0,\"Telephone\":\"+765876...\",\"TotalVolume\":490248.0},{\"Asap\":true,\"AvgIp\":98.0,\"DownLevel\":1,\"Fname1\":\"" +
                    "Lawanna Dunning\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":9,\"LegsB\":1,\"LegsD\":0,\"MtdRank\":\"Bronze         \"" +
                    ",\"PersonalVolume\":270.4500,\"PinNumber\":2136,\"Qgv\":5798.0,\"Telephone\":\"+765876...\",\"TotalVolume\":10637.0},{\"Asap\":true,\"AvgIp\":112.0,\"" +
                    "DownLevel\":1,\"Fname1\":\"Ji Drayton\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":4,\"LegsB\":1,\"LegsD\":0,\"MtdRank\":\"Bronze         " +
                    "\",\"PersonalVolume\":130.0000,\"PinNumber\":2137,\"Qgv\":3168.0,\"Telephone\":\"+765876...\",\"TotalVolume\":9074.0},{\"Asap\":true,\"AvgIp\":86.0,\"" +
                    "DownLevel\":1,\"Fname1\":\"Angelina Beltran\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":1,\"LegsB\":1,\"LegsD\":1,\"MtdRank\":\"\"" +
                    ",\"PersonalVolume\":0.0000,\"PinNumber\":2138,\"Qgv\":2609.0,\"Telephone\":\"+765876...\",\"TotalVolume\":1571108.0},{\"Asap\":true,\"AvgIp\":84.0,\"" +
                    "DownLevel\":1,\"Fname1\":\"Bari Mcgeehan\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":18,\"LegsB\":1,\"LegsD\":0,\"MtdRank\":\"" +
                    "Gold           \",\"PersonalVolume\":331.4000,\"PinNumber\":2139,\"Qgv\":11289.0,\"Telephone\":\"+765876...\",\"TotalVolume\":13906.0},{\"Asap\":true,\"AvgIp" +
                    "\":95.0,\"DownLevel\":1,\"Fname1\":\"Loyce Macdowell\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":2,\"LegsB\":0,\"LegsD\":0,\"MtdRank\":\"" +
                    "\",\"PersonalVolume\":40.0000,\"PinNumber\":2140,\"Qgv\":423.0,\"Telephone\":\"+765876...\",\"TotalVolume\":383.0},{\"Asap\":false,\"AvgIp\":113.0,\"" +
                    "DownLevel\":1,\"Fname1\":\"Annemarie Dunmore\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"Orange\",\"LegsA\":2,\"LegsB\":2,\"LegsD\":2,\"MtdRank\":\"" +
                    "7 Star Diamond \",\"PersonalVolume\":0.0000,\"PinNumber\":2141,\"Qgv\":28739.0,\"Telephone\":\"+765876...\",\"TotalVolume\":1442383.0},{\"Asap\":true,\"AvgIp" +
                    "\":106.0,\"DownLevel\":1,\"Fname1\":\"Hester Gibeault\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":16,\"LegsB\":4,\"LegsD\":3,\"MtdRank\":\"" +
                    "3 Star Diamond \",\"PersonalVolume\":317.9500,\"PinNumber\":2142,\"Qgv\":25885.0,\"Telephone\":\"+765876...\",\"TotalVolume\":117462.0},{\"Asap\":true,\"AvgIp" +
                    "\":81.0,\"DownLevel\":1,\"Fname1\":\"Caroline Klassen\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":26,\"LegsB\":3,\"LegsD\":2,\"MtdRank\":\"" +
                    "2 Star Diamond \",\"PersonalVolume\":80.0000,\"PinNumber\":2143,\"Qgv\":18451.0,\"Telephone\":\"+765876...\",\"TotalVolume\":525814.0},{\"Asap\":true,\"AvgIp" +
                    "\":109.0,\"DownLevel\":1,\"Fname1\":\"Mary Mann\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":22,\"LegsB\":2,\"LegsD\":0,\"MtdRank\":\"" +
                    "Diamond        \",\"PersonalVolume\":823.4000,\"PinNumber\":2144,\"Qgv\":15161.0,\"Telephone\":\"+765876...\",\"TotalVolume\":23674.0},{\"Asap\":true,\"AvgIp" +
                    "\":129.0,\"DownLevel\":1,\"Fname1\":\"Irish Crass\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":1,\"LegsB\":0,\"LegsD\":0,\"MtdRank\":\"" +
                    "\",\"PersonalVolume\":33.7500,\"PinNumber\":2145,\"Qgv\":162.0,\"Telephone\":\"+765876...\",\"TotalVolume\":129.0},{\"Asap\":true,\"AvgIp\":86.0,\"" +
                    "DownLevel\":1,\"Fname1\":\"Reynalda Heit\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":14,\"LegsB\":3,\"LegsD\":1,\"MtdRank\":\"" +
                    "1 Star Diamond \",\"PersonalVolume\":150.9000,\"PinNumber\":2146,\"Qgv\":15320.0,\"Telephone\":\"+765876...\",\"TotalVolume\":209697.0},{\"Asap\":true,\"AvgIp" +
                    "\":96.0,\"DownLevel\":1,\"Fname1\":\"Scarlet Grijalva\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":13,\"LegsB\":3,\"LegsD\":1,\"MtdRank\":\"" +
                    "1 Star Diamond \",\"PersonalVolume\":192.6000,\"PinNumber\":2147,\"Qgv\":15093.0,\"Telephone\":\"+765876...\",\"TotalVolume\":103252.0},{\"Asap\":true,\"AvgIp" +
                    "\":40.0,\"DownLevel\":1,\"Fname1\":\"Leland Marquez\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":2,\"LegsB\":0,\"LegsD\":0,\"MtdRank\":\"" +
                    "2 Star Diamond \",\"PersonalVolume\":329.2000,\"PinNumber\":2148,\"Qgv\":410.0,\"Telephone\":\"+765876...\",\"TotalVolume\":81.0},{\"Asap\":true,\"AvgIp\":64.0,\"" +
                    "DownLevel\":1,\"Fname1\":\"Librada Centeno\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":17,\"LegsB\":0,\"LegsD\":0,\"MtdRank\":\"" +
                    "Builder        \",\"PersonalVolume\":105.5000,\"PinNumber\":2149,\"Qgv\":2179.0,\"Telephone\":\"+765876...\",\"TotalVolume\":2074.0},{\"Asap\":true,\"AvgIp" +
                    "\":120.0,\"DownLevel\":1,\"Fname1\":\"Bernard Klausner\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":13,\"LegsB\":1,\"LegsD\":1,\"MtdRank\":\"" +
                    "Diamond        \",\"PersonalVolume\":237.4500,\"PinNumber\":2150,\"Qgv\":31032.0,\"Telephone\":\"+765876...\",\"TotalVolume\":3269394.0},{\"Asap\":true,\"AvgIp" +
                    "\":90.0,\"DownLevel\":1,\"Fname1\":\"Ezekiel Malkin\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":4,\"LegsB\":1,\"LegsD\":1,\"MtdRank\":\"" +
                    "Bronze         \",\"PersonalVolume\":116.3000,\"PinNumber\":2151,\"Qgv\":5205.0,\"Telephone\":\"+765876...\",\"TotalVolume\":109496.0},{\"Asap\":true" +
                    ",\"AvgIp\":106.0,\"DownLevel\":1,\"Fname1\":\"Kristy Quesnel\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"Orange\",\"LegsA\":12,\"LegsB\":5,\"LegsD\":5," +
                    "\"MtdRank\":\"7 Star Diamond \",\"PersonalVolume\":212.4000,\"PinNumber\":2152,\"Qgv\":46896.0,\"Telephone\":\"+765876...\",\"TotalVolume\":867142.0},{\"" +
                    "Asap\":true,\"AvgIp\":77.0,\"DownLevel\":1,\"Fname1\":\"Seema Bate\",\"Fname2\":\"Angelina Beltran\",\"HighLight\":\"None\",\"LegsA\":5,\"LegsB\":1,\"LegsD\":0," +
                    "\"MtdRank\":\"2 Star Diamond \",\"PersonalVolume\":0.0000,\"PinNumber\":2153,\"Qgv\":4039.0,\"Telephone\":\"+765876...\",\"TotalVolume\":6163.0}]");
        }
        #endregion
    }
}
