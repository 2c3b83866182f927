// Stand-in for the company's web services (which can't be had here): answers the paths the app's
// jobs call, computing each answer from what it is sent and from data.json.
//
// Run:   dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080
// Tests: var app = ServerStandIn.Build(new[] { "--urls", "http://127.0.0.1:0" }); await app.StartAsync();
//        app.Urls then holds the bound address and ServerStandIn.StoreOf(app) what was sent.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace TelleBex.Stubs.Server
{
    public static class ServerStandIn
    {
        private static readonly JsonSerializerOptions _jsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly CultureInfo _inv = CultureInfo.InvariantCulture;

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Each call gets its own data and store, so servers built side by side share nothing.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            // Config files are not watched, so many in-process servers don't use up file watchers.
            var builder = WebApplication.CreateBuilder([.. args, "--hostBuilder:reloadConfigOnChange=false"]);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.AddSingleton(StandInData.Load(Path.Combine(AppContext.BaseDirectory, "data.json")));
            builder.Services.AddSingleton(new StandInStore());

            var app = builder.Build();
            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("Stand-in listening on " + string.Join(", ", app.Urls)));
            MapPaths(app, app.Services.GetRequiredService<StandInData>(), StoreOf(app));
            return app;
        }

        public static StandInStore StoreOf(WebApplication app) => app.Services.GetRequiredService<StandInStore>();

        private static void MapPaths(WebApplication app, StandInData data, StandInStore store)
        {
            app.MapPost("/auth/checklogin", async ctx =>
            {
                var body = await ReadJson(ctx);
                var user = Prop(body, "Name");
                var ok = data.FindUser(user, Prop(body, "Password")) != null;
                Say(ctx, user, ok ? "true" : "false");
                await WriteJson(ctx, ok);
            });

            app.MapGet("/auth/vehicles", async ctx =>
            {
                var user = data.FindUser(Q(ctx, "Username"), Q(ctx, "Password"));
                var vehicles = (user?.Vehicles ?? []).Select(v => new { v.Id, v.Name, v.Description }).ToList();
                Say(ctx, Q(ctx, "Username"), user == null ? "[] (forkert brugernavn eller adgangskode)" : $"{vehicles.Count} vehicles");
                await WriteJson(ctx, vehicles);
            });

            app.MapGet("/midabex/validateVehicle", async ctx =>
            {
                var answer = CheckVehicle(data, Q(ctx, "username"), Q(ctx, "password"), Q(ctx, "vehicleId")) ?? "SUCCESS";
                Say(ctx, Q(ctx, "username"), answer);
                await WriteText(ctx, answer);
            });

            app.MapGet("/xpoint/getvehiclestopstatus", async ctx =>
            {
                var reason = CheckVehicle(data, Q(ctx, "Username"), Q(ctx, "Password"), Q(ctx, "VehicleId"));
                if (reason != null)
                {
                    Say(ctx, Q(ctx, "Username"), "refused: " + reason);
                    await WriteText(ctx, reason, 403);
                    return;
                }

                var last = Happened(data.FindVehicle(Q(ctx, "VehicleId"))!).LastOrDefault();
                if (last == null)
                {
                    Say(ctx, Q(ctx, "Username"), "no events, status 3");
                    await WriteJson(ctx, new { LastEventDate = (string?)null, LastEventType = (string?)null, ConnectionStatus = 3 });
                    return;
                }

                var age = DateTime.Now - last.At;
                var status = age < TimeSpan.FromHours(1) ? 1 : age < TimeSpan.FromHours(24) ? 2 : 3;
                var type = last.GpsType == "Start" ? "Start" : "Stop";
                Say(ctx, Q(ctx, "Username"), $"{type} {Iso(last.At)} status {status}");
                await WriteJson(ctx, new { LastEventDate = Iso(last.At), LastEventType = type, ConnectionStatus = status });
            });

            app.MapGet("/managerdata/getcheckformanagerdataconflicts", async ctx =>
            {
                var vehicle = data.FindVehicle(Q(ctx, "deviceTrackingId"));
                var rows = new List<string>();
                if (vehicle != null && DateTime.TryParseExact(Q(ctx, "date"), "yyyy-MM-dd", _inv, DateTimeStyles.None, out var day))
                {
                    rows.AddRange(MissingStops(store, vehicle, day, day.AddDays(1)).Select(e => $"{e.Chr} -/ {e.At.ToString("HH:mm", _inv)}"));
                }

                Say(ctx, "vehicle=" + Q(ctx, "deviceTrackingId"), vehicle == null ? "[] (ukendt køretøj)" : $"{Q(ctx, "date")}: [{string.Join(", ", rows)}]", false);
                await WriteJson(ctx, rows);
            });

            app.MapGet("/mytrack/chrorassistentinfo", async ctx =>
            {
                var id = Q(ctx, "chrOrAssistentId").Trim();
                var info = data.Chrs.GetValueOrDefault(id) ?? data.Assistants.GetValueOrDefault(id) ?? "";
                Say(ctx, "id=" + id, info == "" ? "unknown, empty" : info, false);
                await WriteText(ctx, info);
            });

            app.MapPost("/MyTrack.asmx/SendManagerInfoV3", async ctx =>
            {
                var body = await ReadJson(ctx) as JsonObject;
                var user = Prop(body, "user");
                var reason = body == null ? "Ugyldig forespørgsel" : CheckVehicle(data, user, Prop(body, "password"), Prop(body, "VehicleId"));
                if (reason != null)
                {
                    Say(ctx, user, "refused: " + reason);
                    await WriteJson(ctx, new { d = reason });
                    return;
                }

                var registration = new Registration(body!, user!, Prop(body, "VehicleId")!, Prop(body, "UID") ?? "", Prop(body, "FunctionType") ?? "",
                    (Prop(body, "CHR") ?? "").Trim(), DateOf(Prop(body, "TimeStamp")));
                var replaced = store.Add(registration);
                Say(ctx, user, $"{(replaced ? "replaced" : "stored")} {registration.FunctionType} CHR {registration.Chr} {registration.Date.ToString("yyyy-MM-dd", _inv)}");
                await WriteJson(ctx, new { d = (string?)null });
            });

            app.MapPost("/log", async ctx =>
            {
                var isSuccess = bool.TryParse(Q(ctx, "isSuccess"), out var parsed) && parsed;
                store.Add(new LogEntry(Q(ctx, "user"), isSuccess, await ReadJson(ctx)));
                Say(ctx, Q(ctx, "user"), $"stored log isSuccess={isSuccess}");
                await WriteJson(ctx, "success");
            });

            app.MapPost("/MyTrack.asmx/GetLog", async ctx =>
            {
                var body = await ReadJson(ctx);
                var vehicle = data.FindVehicle(Prop(body, "id"));
                var from = DateTime.Today.AddDays(-IntProp(body, "days"));
                var rows = vehicle == null ? new List<object>() : Happened(vehicle).Where(e => e.At >= from).Select(e => LogRow(store, vehicle.Id, e)).ToList();
                Say(ctx, "vehicle=" + Prop(body, "id"), vehicle == null ? "[] (ukendt køretøj)" : $"{rows.Count} events since {from.ToString("yyyy-MM-dd", _inv)}", false);
                await WriteJson(ctx, new { d = rows });
            });

            app.MapPost("/MyTrack.asmx/SendApprove", async ctx =>
            {
                var body = await ReadJson(ctx) as JsonObject;
                var vehicle = data.FindVehicle(Prop(body, "vehicleId"));
                if (body == null || vehicle == null)
                {
                    Say(ctx, "vehicle=" + Prop(body, "vehicleId"), "refused: Ukendt køretøj", false);
                    // The app reads a refusal here from the status code alone.
                    await WriteJson(ctx, new { d = "Ukendt køretøj" }, 400);
                    return;
                }

                var days = IntProp(body, "days");
                var ids = Happened(vehicle).Where(e => e.At >= DateTime.Today.AddDays(-days)).Select(e => e.Id).ToList();
                store.Add(new Approval(body, vehicle.Id, days, Prop(body, "remark") ?? "", ids));
                Say(ctx, "vehicle=" + vehicle.Id, $"approved {ids.Count} events of {days} days, remark \"{Prop(body, "remark")}\"", false);
                await WriteJson(ctx, new { d = (string?)null });
            });

            app.MapGet("/mytrack/sendmessage", async ctx =>
            {
                var reason = CheckVehicle(data, Q(ctx, "Username"), Q(ctx, "Password"), Q(ctx, "VehicleId"));
                if (reason != null)
                {
                    Say(ctx, Q(ctx, "Username"), "refused: " + reason);
                    await WriteText(ctx, reason, 403);
                    return;
                }

                store.Add(new SentMessage(Q(ctx, "Username"), Q(ctx, "VehicleId"), Q(ctx, "messageType"), Q(ctx, "statusId"), Q(ctx, "message")));
                Say(ctx, Q(ctx, "Username"), $"stored {Q(ctx, "messageType")} \"{Q(ctx, "message")}\"");
                await WriteText(ctx, "OK");
            });

            app.MapPost("/MyTrack.asmx/GetMissingManagerData", async ctx =>
            {
                var body = await ReadJson(ctx);
                var user = Prop(body, "username");
                var reason = CheckVehicle(data, user, Prop(body, "password"), Prop(body, "vehicleId"));
                var stops = reason != null ? new List<EventRecord>()
                    : MissingStops(store, data.FindVehicle(Prop(body, "vehicleId"))!, DateTime.Today.AddDays(-IntProp(body, "days")), DateTime.MaxValue).ToList();
                var rows = stops.Select(e => new
                {
                    Title = e.Chr,
                    e.Address,
                    e.Type,
                    Distance = (int)Math.Round(e.Distance),
                    e.GpsType,
                    LogDate = Iso(e.At),
                    Time = e.At.ToString("HH:mm", _inv),
                    e.SubType,
                    Remarks = e.Remark,
                });
                Say(ctx, user, reason != null ? "[] refused: " + reason : $"{stops.Count} missing: {string.Join(", ", stops.Select(e => e.Chr + "@" + e.At.ToString("MM-dd HH:mm", _inv)))}");
                await WriteJson(ctx, new { d = rows });
            });

            app.MapFallback(async ctx =>
            {
                Say(ctx, null, "404 unknown path", false);
                await WriteText(ctx, "Ukendt sti", 404);
            });
        }

        /// <summary>
        /// Null when the user and password are right and the vehicle is theirs; otherwise the
        /// Danish reason the app can show.
        /// </summary>
        private static string? CheckVehicle(StandInData data, string? user, string? password, string? vehicleId)
        {
            var found = data.FindUser(user, password);
            if (found == null) return "Forkert brugernavn eller adgangskode";
            if (string.IsNullOrWhiteSpace(vehicleId)) return "Der er ikke valgt et køretøj";
            if (found.Vehicles.Any(v => v.Id == vehicleId)) return null;
            return data.FindVehicle(vehicleId) == null ? "Ukendt køretøj" : "Køretøjet tilhører ikke brugeren";
        }

        /// <summary>
        /// The vehicle's events up to now, oldest first; later events of today have not happened yet.
        /// </summary>
        private static IEnumerable<EventRecord> Happened(VehicleRecord vehicle)
        {
            var now = DateTime.Now;
            return vehicle.Events.Where(e => e.At <= now).OrderBy(e => e.At);
        }

        /// <summary>
        /// Stops at a farm from 'from' up to 'until' whose CHR has no registration for that day.
        /// </summary>
        private static IEnumerable<EventRecord> MissingStops(StandInStore store, VehicleRecord vehicle, DateTime from, DateTime until)
        {
            return Happened(vehicle).Where(e => e.GpsType == "Stop" && !string.IsNullOrWhiteSpace(e.Chr) && e.At >= from && e.At < until && !store.Covers(e.Chr, e.At.Date));
        }

        private static object LogRow(StandInStore store, string vehicleId, EventRecord e)
        {
            var approval = store.ApprovalOf(vehicleId, e.Id);
            return new
            {
                e.Title,
                e.Address,
                e.Type,
                Distance = e.Distance.ToString(_inv),
                e.GpsType,
                LogDate = Iso(e.At.Date),
                Time = e.At.ToString("HH:mm:ss", _inv),
                e.SubType,
                Remark = string.IsNullOrEmpty(approval?.Remark) ? e.Remark : approval.Remark,
                AprovedByUser = approval != null,
                e.Id,
                StatusID = e.StatusId,
                e.Message,
                CHR = e.Chr,
            };
        }

        /// <summary>
        /// Null for an empty body; text that is not JSON comes back as a JSON string.
        /// </summary>
        private static async Task<JsonNode?> ReadJson(HttpContext ctx)
        {
            var raw = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
            try
            {
                return string.IsNullOrWhiteSpace(raw) ? null : JsonNode.Parse(raw);
            }
            catch (JsonException)
            {
                return JsonValue.Create(raw);
            }
        }

        /// <summary>
        /// A top-level property of a JSON object as text, matched without regard to case.
        /// </summary>
        private static string? Prop(JsonNode? node, string name)
        {
            if (node is not JsonObject obj) return null;
            foreach (var (key, value) in obj)
            {
                if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase)) return value?.ToString();
            }

            return null;
        }

        private static int IntProp(JsonNode? node, string name)
        {
            return double.TryParse(Prop(node, name), NumberStyles.Float, _inv, out var value) ? (int)value : 0;
        }

        /// <summary>
        /// The date as written in the text, for example "2026-12-12T10:00:00+01:00" gives 2026-12-12.
        /// </summary>
        private static DateTime DateOf(string? text)
        {
            if (text != null && text.Length >= 10 && DateTime.TryParseExact(text[..10], "yyyy-MM-dd", _inv, DateTimeStyles.None, out var day)) return day;
            return DateTime.TryParse(text, _inv, DateTimeStyles.None, out var any) ? any.Date : DateTime.MinValue;
        }

        /// <summary>
        /// Query keys are matched without regard to case by ASP.NET Core itself.
        /// </summary>
        private static string Q(HttpContext ctx, string key) => ctx.Request.Query[key].ToString();

        private static string Iso(DateTime time) => time.ToString("yyyy-MM-dd'T'HH:mm:ss", _inv);

        private static void Say(HttpContext ctx, string? subject, string outcome, bool isUser = true)
        {
            var who = subject == null ? "" : isUser ? " user=" + subject : " " + subject;
            Console.WriteLine($"{ctx.Request.Method} {ctx.Request.Path}{who} -> {outcome}");
        }

        private static async Task WriteJson(HttpContext ctx, object? value, int status = 200)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            await ctx.Response.WriteAsync(JsonSerializer.Serialize(value, _jsonOut));
        }

        private static async Task WriteText(HttpContext ctx, string text, int status = 200)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            await ctx.Response.WriteAsync(text);
        }
    }

    /// <summary>
    /// A SendManagerInfoV3 body as received, with the fields the answers are computed from.
    /// Date is the date part of TimeStamp.
    /// </summary>
    public sealed record Registration(JsonObject Body, string User, string VehicleId, string Uid, string FunctionType, string Chr, DateTime Date);

    public sealed record LogEntry(string User, bool IsSuccess, JsonNode? Body);

    public sealed record SentMessage(string User, string VehicleId, string MessageType, string StatusId, string Message);

    /// <summary>
    /// A SendApprove body as received, with the ids of the vehicle's events it approved.
    /// </summary>
    public sealed record Approval(JsonObject Body, string VehicleId, int Days, string Remark, IReadOnlyList<string> EventIds);

    /// <summary>
    /// What the app has sent, kept in memory for the life of the server; the lists read as copies.
    /// </summary>
    public sealed class StandInStore
    {
        private readonly object _gate = new object();
        private readonly List<Registration> _registrations = new List<Registration>();
        private readonly List<LogEntry> _logs = new List<LogEntry>();
        private readonly List<SentMessage> _messages = new List<SentMessage>();
        private readonly List<Approval> _approvals = new List<Approval>();

        public IReadOnlyList<Registration> Registrations => Copy(_registrations);
        public IReadOnlyList<LogEntry> Logs => Copy(_logs);
        public IReadOnlyList<SentMessage> Messages => Copy(_messages);
        public IReadOnlyList<Approval> Approvals => Copy(_approvals);

        /// <summary>
        /// A registration sent again with the same UID replaces the earlier one; true then.
        /// </summary>
        public bool Add(Registration registration)
        {
            lock (_gate)
            {
                var removed = registration.Uid != "" && _registrations.RemoveAll(r => r.Uid == registration.Uid) > 0;
                _registrations.Add(registration);
                return removed;
            }
        }

        public void Add(LogEntry entry) => Locked(() => _logs.Add(entry));

        public void Add(SentMessage message) => Locked(() => _messages.Add(message));

        public void Add(Approval approval) => Locked(() => _approvals.Add(approval));

        /// <summary>
        /// True when a registration with this CHR and date has been received.
        /// </summary>
        public bool Covers(string chr, DateTime date)
        {
            lock (_gate)
            {
                return _registrations.Any(r => r.Chr == chr.Trim() && r.Date == date.Date);
            }
        }

        /// <summary>
        /// The latest approval of the vehicle that took in this event, or null.
        /// </summary>
        public Approval? ApprovalOf(string vehicleId, string eventId)
        {
            lock (_gate)
            {
                return _approvals.LastOrDefault(a => a.VehicleId == vehicleId && a.EventIds.Contains(eventId));
            }
        }

        private void Locked(Action action)
        {
            lock (_gate)
            {
                action();
            }
        }

        private IReadOnlyList<T> Copy<T>(List<T> list)
        {
            lock (_gate)
            {
                return list.ToArray();
            }
        }
    }

    /// <summary>
    /// data.json: users with their vehicles and each vehicle's GPS events, and the info texts of
    /// the known CHR and assistant numbers.
    /// </summary>
    public sealed class StandInData
    {
        public List<UserRecord> Users { get; set; } = new List<UserRecord>();
        public Dictionary<string, string> Chrs { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> Assistants { get; set; } = new Dictionary<string, string>();

        public static StandInData Load(string path)
        {
            return JsonSerializer.Deserialize<StandInData>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true })
                ?? throw new InvalidDataException("Empty data file: " + path);
        }

        /// <summary>
        /// User names are matched without regard to case, passwords exactly.
        /// </summary>
        public UserRecord? FindUser(string? name, string? password)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase) && u.Password == password);
        }

        public VehicleRecord? FindVehicle(string? id) => Users.SelectMany(u => u.Vehicles).FirstOrDefault(v => v.Id == id);
    }

    public sealed class UserRecord
    {
        public string Name { get; set; } = "";
        public string Password { get; set; } = "";
        public List<VehicleRecord> Vehicles { get; set; } = new List<VehicleRecord>();
    }

    public sealed class VehicleRecord
    {
        public string Id { get; set; } = "";
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public List<EventRecord> Events { get; set; } = new List<EventRecord>();
    }

    /// <summary>
    /// One tracked GPS event, dated DaysAgo days before today at Time ("HH:mm"), so the data
    /// stays current.
    /// </summary>
    public sealed class EventRecord
    {
        public int DaysAgo { get; set; }
        public string Time { get; set; } = "00:00";
        public string Title { get; set; } = "";
        public string Address { get; set; } = "";
        public string Type { get; set; } = "";
        public double Distance { get; set; }
        public string GpsType { get; set; } = "";
        public string SubType { get; set; } = "";
        public string Remark { get; set; } = "";
        public string Chr { get; set; } = "";
        public string Id { get; set; } = "";
        public string StatusId { get; set; } = "";
        public string Message { get; set; } = "";

        public DateTime At => DateTime.Today.AddDays(-DaysAgo) + TimeSpan.ParseExact(Time, @"hh\:mm", CultureInfo.InvariantCulture);
    }
}
