// Stand-in for the clinic's accounting server (its HTTP API under /api01rv2/ and /api/api01rv2/,
// and its push WebSocket at /ws) and for the licence server (/licence/, which always refuses).
// It answers only from what it is given at run time through its control calls:
//   POST /control/patient           a patient as JSON: {"Patient_Information": {...}, "Appointlst_Information": [...]}
//   POST /control/formdata/{dataId} the form data (JSON) that formdatagetv2 returns for that Data_ID
//   POST /control/event             a push event (JSON), relayed unchanged to every subscriber
// Start: dotnet run --project stubs/OrcaStandIn -- PORT
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;

var port = args.Length > 0 ? args[0] : "8090";
var builder = WebApplication.CreateBuilder(args.Skip(1).ToArray());
builder.WebHost.UseUrls($"http://localhost:{port}");
var app = builder.Build();
var settings = app.Configuration;
var credentials = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(settings["User"] + ":" + settings["Key"]));
var patients = new ConcurrentDictionary<string, JsonObject>();
var forms = new ConcurrentDictionary<string, string>();
var subscribers = new ConcurrentDictionary<WebSocket, SemaphoreSlim>();

app.UseWebSockets();
app.Use(async (context, next) =>
{
    var path = context.Request.Path.Value ?? "";
    bool guarded = path.StartsWith("/api01rv2/") || path.StartsWith("/api/api01rv2/") || path == "/ws";
    if (guarded && context.Request.Headers.Authorization.ToString() != credentials)
    {
        context.Response.StatusCode = 401;
        return;
    }
    await next();
});

static async Task<string> ReadBody(HttpRequest request) => await new StreamReader(request.Body).ReadToEndAsync();
static IResult Xml(XElement element) => Results.Content(new XDocument(element).ToString(), "application/xml; charset=utf-8");
static XElement Element(string name, JsonNode node) =>
    node is JsonObject obj ? new XElement(name, obj.Select(p => Element(p.Key, p.Value))) : new XElement(name, node?.ToString() ?? "");
static string Result(bool found) => found ? "00" : "10";
static string Message(bool found) => found ? "処理終了" : "該当患者なし";

foreach (var prefix in new[] { "", "/api" })
{
    app.MapPost(prefix + "/api01rv2/system01lstv2", () => Xml(new XElement("xmlio2", new XElement("system1001res",
        new XElement("Api_Result", "00"),
        new XElement("Api_Result_Message", "処理終了"),
        new XElement("Medical_Information",
            new XElement("Institution_Id", settings["Institution_Id"]),
            new XElement("Institution_WholeName", settings["Institution_WholeName"]),
            new XElement("Establisher_WholeName", settings["Establisher_WholeName"]))))));

    app.MapGet(prefix + "/api01rv2/patientgetv2", (string id) =>
    {
        bool found = patients.TryGetValue(id ?? "", out var patient);
        var reply = new JsonObject { ["Api_Result"] = Result(found), ["Api_Result_Message"] = Message(found) };
        if (found)
        {
            reply["Patient_Information"] = patient["Patient_Information"]?.DeepClone();
        }
        return Results.Content(new JsonObject { ["patientinfores"] = reply }.ToJsonString(), "application/json; charset=utf-8");
    });

    app.MapPost(prefix + "/api01rv2/appointlst2v2", async (HttpRequest request) =>
    {
        var id = XElement.Parse(await ReadBody(request)).Descendants("Patient_ID").FirstOrDefault()?.Value.Trim() ?? "";
        bool found = patients.TryGetValue(id, out var patient);
        var reply = new XElement("appointlst2res", new XElement("Api_Result", Result(found)), new XElement("Api_Result_Message", Message(found)));
        if (found)
        {
            reply.Add(new XElement("Patient_Information", new XElement("Patient_ID", id), new XElement("WholeName", patient["Patient_Information"]?["WholeName"]?.ToString())));
            var list = new XElement("Appointlst_Information");
            foreach (var child in patient["Appointlst_Information"]?.AsArray() ?? new JsonArray())
            {
                list.Add(Element("Appointlst_Information_child", child));
            }
            reply.Add(list);
        }
        return Xml(new XElement("xmlio2", reply));
    });

    app.MapPost(prefix + "/api01rv2/formdatagetv2", async (HttpRequest request) =>
    {
        var id = XElement.Parse(await ReadBody(request)).Descendants("Data_ID").FirstOrDefault()?.Value.Trim() ?? "";
        return forms.TryGetValue(id, out var json) ? Results.Content(json, "application/json; charset=utf-8") : Results.NotFound();
    });
}

app.Map("/licence/{**rest}", () => Results.Unauthorized());

app.MapPost("/control/patient", async (HttpRequest request) =>
{
    var patient = JsonNode.Parse(await ReadBody(request)).AsObject();
    patients[patient["Patient_Information"]["Patient_ID"].ToString()] = patient;
    return Results.Ok();
});

app.MapPost("/control/formdata/{dataId}", async (string dataId, HttpRequest request) =>
{
    forms[dataId] = await ReadBody(request);
    return Results.Ok();
});

app.MapPost("/control/event", async (HttpRequest request) =>
{
    var message = Encoding.UTF8.GetBytes(await ReadBody(request));
    foreach (var (socket, gate) in subscribers)
    {
        await gate.WaitAsync();
        try { await socket.SendAsync(message, WebSocketMessageType.Text, true, CancellationToken.None); }
        catch (WebSocketException) { subscribers.TryRemove(socket, out _); }
        finally { gate.Release(); }
    }
    return Results.Ok(subscribers.Count);
});

app.Map("/ws", async (HttpContext context) =>
{
    if (!context.WebSockets.IsWebSocketRequest)
    {
        context.Response.StatusCode = 400;
        return;
    }
    using var socket = await context.WebSockets.AcceptWebSocketAsync();
    var gate = new SemaphoreSlim(1);
    var buffer = new byte[8192];
    try
    {
        while (socket.State == WebSocketState.Open)
        {
            var received = await socket.ReceiveAsync(buffer, CancellationToken.None);
            if (received.MessageType == WebSocketMessageType.Close)
            {
                break;
            }
            var text = Encoding.UTF8.GetString(buffer, 0, received.Count);
            if (text.Trim().Length == 0 || JsonNode.Parse(text)?["command"]?.ToString() != "subscribe")
            {
                continue;
            }
            var reply = new JsonObject { ["command"] = "subscribed", ["req.id"] = JsonNode.Parse(text)["req.id"]?.ToString(), ["sub.id"] = Guid.NewGuid().ToString() };
            await gate.WaitAsync();
            try { await socket.SendAsync(Encoding.UTF8.GetBytes(reply.ToJsonString()), WebSocketMessageType.Text, true, CancellationToken.None); }
            finally { gate.Release(); }
            subscribers[socket] = gate;
        }
    }
    catch (WebSocketException)
    {
    }
    subscribers.TryRemove(socket, out _);
});

app.Run();
