// Stand-in for the ticketing web service: its data, held in memory as the data file's JSON.
using System.Text;
using System.Text.Json.Nodes;

namespace TalritecApi
{
    public class Store
    {
        public JsonObject Data { get; }

        public Store(JsonObject data)
        {
            Data = data;
            foreach (string name in new[] { "Users", "VenueGroups", "Venues", "Events", "Performances", "TicketTypes", "Categories", "Tickets", "Patrons", "Passes", "Sales" })
                Data[name] ??= new JsonArray();
        }

        public static string S(JsonNode node, string key) => node?[key]?.GetValue<object>()?.ToString();
        public static int? I(JsonNode node, string key) => node?[key] == null ? null : int.Parse(node[key].ToString());
        public static DateTime? D(JsonNode node, string key) => node?[key] == null ? null : DateTime.Parse(node[key].ToString());

        public IEnumerable<JsonNode> Array(string name) => Data[name].AsArray();

        public JsonNode ById(string name, int id) => Array(name).FirstOrDefault(n => I(n, "Id") == id);

        /// <summary>
        /// The user whose Basic credentials the request carries, or null.
        /// </summary>
        public JsonNode User(HttpContext ctx)
        {
            string header = ctx.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("Basic ")) return null;
            string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2);
            return Array("Users").FirstOrDefault(u => S(u, "UserName") == parts[0] && S(u, "Password") == parts.ElementAtOrDefault(1));
        }

        public static JsonNode WithoutPassword(JsonNode user)
        {
            JsonObject copy = user.DeepClone().AsObject();
            copy.Remove("Password");
            return copy;
        }

        /// <summary>
        /// Events whose FirstDate and LastDate (each optional) take in the date, with their venue.
        /// </summary>
        public IEnumerable<JsonNode> Events(DateTime date)
        {
            return Array("Events")
                .Where(e => (D(e, "FirstDate") ?? DateTime.MinValue) <= date && date <= (D(e, "LastDate") ?? DateTime.MaxValue))
                .Select(e => With(e, "Venue", ById("Venues", I(e, "VenueId").Value)));
        }

        public IEnumerable<JsonNode> Performances(int eventId, int venueId, DateTime date)
        {
            return Array("Performances")
                .Where(p => I(p, "EventId") == eventId && I(p, "VenueId") == venueId)
                .Select(p => With(p, "PerformanceTime", At(date, p)));
        }

        private static JsonNode At(DateTime date, JsonNode performance) =>
            date.Date.Add(TimeSpan.Parse(S(performance, "Time"))).ToString("yyyy-MM-ddTHH:mm:ss");

        private static JsonObject With(JsonNode node, string key, JsonNode value)
        {
            JsonObject copy = node.DeepClone().AsObject();
            copy[key] = value?.DeepClone();
            return copy;
        }

        /// <summary>
        /// One row a line of the tickets with that number (or sale), worked out against the event,
        /// venue and performance asked for: used or void lines cannot be chosen; a line for
        /// another event, venue, performance or day needs an override; the rest are chosen.
        /// </summary>
        public IEnumerable<JsonNode> TicketRows(string ticketNumber, int? salesNumber, int eventId, int venueId, int? performanceId)
        {
            var rows = new List<JsonNode>();
            foreach (JsonNode ticket in Array("Tickets").Where(t => ticketNumber != null ? S(t, "TicketNumber") == ticketNumber : I(t, "SalesNumber") == salesNumber))
            {
                foreach (JsonNode stored in ticket["Lines"].AsArray())
                {
                    JsonObject line = Line(stored);
                    DateTime admission = D(line, "AdmissionDate").Value;
                    string what = S(line, "AdmissionCategoryName") + " - " + S(line, "EventName");
                    string state = "", action = "", color = "green", line1 = what;
                    if (S(line, "StatusCode") == "U" || S(line, "StatusCode") == "V")
                    {
                        state = "D";
                        color = "gray";
                        line1 = (S(line, "StatusCode") == "U" ? "USED " + S(line, "StatusDateTime") : "VOID") + " - " + what;
                    }
                    else
                    {
                        string reason = I(line, "EventId") != eventId ? "WRONG EVENT"
                            : I(line, "VenueId") != venueId ? "WRONG VENUE"
                            : performanceId != null && I(line, "PerformanceId") != null && I(line, "PerformanceId") != performanceId ? "WRONG PERFORMANCE"
                            : admission.Date != DateTime.Today ? "WRONG DATE" : null;
                        if (reason != null)
                        {
                            action = "Override";
                            color = "red";
                            line1 = reason + " - " + what;
                        }
                    }
                    rows.Add(new JsonObject
                    {
                        ["TicketNumber"] = S(ticket, "TicketNumber"),
                        ["ExpirationDate"] = ticket["ExpirationDate"]?.DeepClone(),
                        ["BeginDate"] = ticket["BeginDate"]?.DeepClone(),
                        ["TicketLinesId"] = I(line, "TicketLinesId"),
                        ["TicketLines"] = new JsonArray(line),
                        ["IsRedeem"] = color == "green",
                        ["RowState"] = state,
                        ["RowAction"] = action,
                        ["RowColor"] = color,
                        ["RowLine1"] = line1,
                        ["RowLine2"] = "Ticket " + S(ticket, "TicketNumber"),
                        ["RowLine3"] = S(line, "PerformanceDateTime") ?? admission.ToString("yyyy-MM-dd"),
                    });
                }
            }
            return rows;
        }

        /// <summary>
        /// A stored line with its dates (DayOffset days from today), names and overrides.
        /// </summary>
        private JsonObject Line(JsonNode stored)
        {
            JsonObject line = stored.DeepClone().AsObject();
            DateTime admission = DateTime.Today.AddDays(I(stored, "DayOffset") ?? 0);
            line["AdmissionDate"] = admission.ToString("yyyy-MM-ddTHH:mm:ss");
            JsonNode performance = I(stored, "PerformanceId") == null ? null : ById("Performances", I(stored, "PerformanceId").Value);
            line["PerformanceDateTime"] = performance == null ? null : At(admission, performance);
            line["EventName"] = S(ById("Events", I(stored, "EventId").Value), "EventCode");
            line["VenueName"] = S(ById("Venues", I(stored, "VenueId").Value), "VenueName");
            return line;
        }

        public JsonNode StoredLine(int? id) => Array("Tickets").SelectMany(t => t["Lines"].AsArray()).FirstOrDefault(l => I(l, "TicketLinesId") == id);

        /// <summary>
        /// Marks the line used, or says why not: unknown, used or void, or in need of an override
        /// (another venue or day) that did not come with it.
        /// </summary>
        public string Redeem(JsonNode request, string user)
        {
            JsonNode stored = StoredLine(I(request, "TicketLinesId"));
            if (stored == null) return "Ticket line not found";
            if (S(stored, "StatusCode") == "U") return "Ticket line already used";
            if (S(stored, "StatusCode") == "V") return "Ticket line is void";
            JsonArray overrides = request["Overrides"]?.AsArray() ?? new JsonArray();
            bool otherVenue = I(stored, "VenueId") != I(request, "VenueId");
            bool otherDay = (I(stored, "DayOffset") ?? 0) != 0;
            if ((otherVenue || otherDay) && overrides.Count == 0) return "Override required";
            stored["StatusCode"] = "U";
            stored["StatusDateTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            stored["RedemptionCashier"] = S(request, "Cashier") ?? user;
            stored["Overrides"] = overrides.DeepClone();
            return null;
        }

        public IEnumerable<JsonNode> Patrons(int? idOrAltId, string lastName, string zipCode)
        {
            return Array("Patrons")
                .Where(p => idOrAltId != null
                    ? I(p, "PatronId") == idOrAltId || I(p, "AltId") == idOrAltId
                    : string.Equals(S(p, "LastName"), lastName, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(zipCode) || S(p, "ZipCode") == zipCode))
                .Select(p => With(p, "FamilyMembers", Listed("Patrons", "PatronId", p["FamilyIds"])));
        }

        public JsonNode Pass(string number)
        {
            JsonNode pass = StoredPass(number);
            if (pass == null) return null;
            return With(pass, "AdmissionCategories", Listed("Categories", "Id", pass["CategoryIds"]));
        }

        private JsonNode StoredPass(string number) => Array("Passes").FirstOrDefault(p => S(p, "PassNumber") == number);

        /// <summary>
        /// Copies of the entries of the named array whose key is one of the ids listed.
        /// </summary>
        private JsonArray Listed(string name, string key, JsonNode ids)
        {
            return new JsonArray(Array(name)
                .Where(n => ids?.AsArray().Any(id => (int)id == I(n, key)) == true)
                .Select(n => n.DeepClone()).ToArray());
        }

        /// <summary>
        /// Numbers and keeps the sale, and counts each line's quantity on the passes it names.
        /// </summary>
        public JsonNode AddSale(JsonObject sale)
        {
            sale["SalesNumber"] = Array("Sales").Select(s => I(s, "SalesNumber") ?? 0).DefaultIfEmpty(100000).Max() + 1;
            foreach (JsonNode line in sale["SaleLines"]?.AsArray() ?? new JsonArray())
            {
                foreach (JsonNode passOnLine in line["PatronPasses"]?.AsArray() ?? new JsonArray())
                {
                    JsonNode pass = StoredPass(S(passOnLine, "PassNumber"));
                    if (pass != null)
                        pass["AdmissionsUsed"] = (I(pass, "AdmissionsUsed") ?? 0) + (I(line, "CategoryNumber") ?? 0);
                }
            }
            Data["Sales"].AsArray().Add(sale);
            return sale;
        }
    }
}
