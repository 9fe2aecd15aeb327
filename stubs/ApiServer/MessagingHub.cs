// Stand-in for the messaging API's live hub (messagingapi/messagingHub) as the app's SignalR client
// uses it: negotiate, then the WebSockets transport with the JSON hub protocol (each record ends in
// 0x1e): the handshake, invocations answered with completions, pings both ways and the server's own
// invocations. A connection joins its user's group (JoinNewMessageNotifications) and thread groups
// (JoinMessageReadNotifications, answered with the connection id). A message put to a thread over
// HTTP is answered as the API stores it: the data file's answer (its id, sender and time) with the
// thread id and the text and GuidId the app sent. That message goes to the thread's connections as
// "newMessage" (the app knows its own sent message by the GuidId) and to its participants as far
// as the hub knows them (users who joined the thread, and the sender) as "messageInboxHasChanged"
// (the thread id). Reading a thread sends "messagesRead" (the thread id and
// the ids of the messages put to it since it was last read) to the thread's connections.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace ApiServer
{
    public static class MessagingHub
    {
        private const string Path = "messagingapi/messagingHub";
        private const char Separator = '\u001e';
        private static readonly object Lock = new object();
        private static readonly Dictionary<string, Connection> Connections = new Dictionary<string, Connection>();
        private static readonly Dictionary<string, HashSet<string>> Participants = new Dictionary<string, HashSet<string>>();
        private static readonly Dictionary<string, List<int>> Unread = new Dictionary<string, List<int>>();

        private sealed class Connection
        {
            public string Id;
            public string UserId;
            public readonly HashSet<string> Threads = new HashSet<string>();
            public WebSocket Socket;
            public readonly SemaphoreSlim Sending = new SemaphoreSlim(1, 1);
        }

        public static bool Serves(string path) =>
            path.EndsWith(Path, StringComparison.OrdinalIgnoreCase) || path.EndsWith(Path + "/negotiate", StringComparison.OrdinalIgnoreCase);

        public static async Task Answer(HttpListenerContext context)
        {
            var request = context.Request;
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request.HttpMethod} {request.Url.PathAndQuery} (messaging hub)");
            if (request.Url.AbsolutePath.EndsWith("/negotiate", StringComparison.OrdinalIgnoreCase))
            {
                var id = Guid.NewGuid().ToString("N");
                lock (Lock) Connections[id] = new Connection { Id = id };
                var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new
                {
                    connectionId = id, connectionToken = id, negotiateVersion = 1,
                    availableTransports = new[] { new { transport = "WebSockets", transferFormats = new[] { "Text" } } }
                }));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                return;
            }

            Connection connection;
            lock (Lock) Connections.TryGetValue(request.QueryString["id"] ?? "", out connection);
            if (connection == null || !request.IsWebSocketRequest)
            {
                context.Response.StatusCode = connection == null ? 404 : 400;
                context.Response.Close();
                return;
            }

            connection.Socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
            try
            {
                await Receive(connection);
            }
            catch (Exception e) when (e is WebSocketException || e is JsonException)
            {
            }
            finally
            {
                lock (Lock) Connections.Remove(connection.Id);
                connection.Socket.Dispose();
            }
        }

        private static async Task Receive(Connection connection)
        {
            var buffer = new byte[16384];
            var text = new StringBuilder();
            var shookHands = false;
            while (connection.Socket.State == WebSocketState.Open)
            {
                var result = await connection.Socket.ReceiveAsync(buffer, CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await connection.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                    return;
                }
                text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                var all = text.ToString();
                var end = all.LastIndexOf(Separator);
                if (end < 0) continue;
                text.Clear().Append(all, end + 1, all.Length - end - 1);
                foreach (var record in all.Substring(0, end).Split(Separator))
                {
                    if (!shookHands)
                    {
                        // The handshake ({"protocol":"json","version":1}) is answered with an empty object.
                        shookHands = true;
                        await Send(connection, "{}");
                        _ = Ping(connection);
                        continue;
                    }
                    using var message = JsonDocument.Parse(record);
                    var root = message.RootElement;
                    var type = root.GetProperty("type").GetInt32();
                    if (type == 7) return;
                    if (type == 1) await Invoke(connection, root);
                }
            }
        }

        private static async Task Ping(Connection connection)
        {
            while (connection.Socket.State == WebSocketState.Open)
            {
                await Send(connection, "{\"type\":6}");
                await Task.Delay(TimeSpan.FromSeconds(15));
            }
        }

        private static async Task Invoke(Connection connection, JsonElement invocation)
        {
            var target = invocation.GetProperty("target").GetString();
            var argument = invocation.GetProperty("arguments").EnumerateArray().FirstOrDefault().ToString();
            string result = null, error = null;
            lock (Lock)
            {
                switch (target)
                {
                    case "JoinNewMessageNotifications": connection.UserId = argument; break;
                    case "LeaveNewMessageNotifications": connection.UserId = null; break;
                    case "JoinMessageReadNotifications":
                        connection.Threads.Add(argument);
                        if (connection.UserId != null) ParticipantsOf(argument).Add(connection.UserId);
                        result = connection.Id;
                        break;
                    case "LeaveMessageReadNotifications": connection.Threads.Remove(argument); break;
                    default: error = $"Unknown hub method '{target}'"; break;
                }
            }
            Console.WriteLine($"    hub: {target}({argument})");
            if (invocation.TryGetProperty("invocationId", out var invocationId))
            {
                var completion = new JsonObject { ["type"] = 3, ["invocationId"] = invocationId.GetString() };
                if (result != null) completion["result"] = result;
                if (error != null) completion["error"] = error;
                await Send(connection, completion.ToJsonString());
            }
        }

        /// <summary>
        /// The answer to a request: for a message put to a thread, the message as stored (the data's
        /// answer with the thread id and the sent text and GuidId); any other answer as it is.
        /// </summary>
        public static string Stored(string method, string path, Dictionary<string, string> query, string body, string answer)
        {
            if (method != "PUT" || !path.EndsWith("instantmessagethreads/putmessage", StringComparison.OrdinalIgnoreCase)
                || !query.TryGetValue("messagethreadid", out var thread) || answer == null
                || !(JsonNode.Parse(answer) is JsonObject stored) || !(JsonNode.Parse(body) is JsonObject sent))
            {
                return answer;
            }
            stored["MessageThreadId"] = int.Parse(thread);
            stored["Body"] = sent["Body"]?.DeepClone();
            stored["GuidId"] = sent["GuidId"]?.DeepClone();
            return stored.ToJsonString();
        }

        /// <summary>
        /// Tells the joined connections what an answered HTTP request changed.
        /// </summary>
        public static void Notify(string method, string path, Dictionary<string, string> query, string body, string answer)
        {
            if (!query.TryGetValue("messagethreadid", out var thread)) return;
            if (method == "PUT" && path.EndsWith("instantmessagethreads/putmessage", StringComparison.OrdinalIgnoreCase))
            {
                // The stored message (the put's answer), or what the app sent where the data answers nothing.
                var message = (answer != null ? JsonNode.Parse(answer) as JsonObject : null) ?? JsonNode.Parse(body).AsObject();
                message["MessageThreadId"] = int.Parse(thread);
                var id = (int?)message["Id"] ?? 0;
                var sender = message["SentBy"]?["Id"]?.ToString();
                List<Connection> inThread, participants;
                lock (Lock)
                {
                    if (!Unread.TryGetValue(thread, out var unread)) Unread[thread] = unread = new List<int>();
                    unread.Add(id);
                    if (sender != null) ParticipantsOf(thread).Add(sender);
                    inThread = Connections.Values.Where(c => c.Threads.Contains(thread)).ToList();
                    participants = Connections.Values.Where(c => c.UserId != null && ParticipantsOf(thread).Contains(c.UserId)).ToList();
                }
                Broadcast(inThread, "newMessage", message.ToJsonString());
                Broadcast(participants, "messageInboxHasChanged", thread);
            }
            else if (path.EndsWith("instantmessagethreads/read", StringComparison.OrdinalIgnoreCase))
            {
                List<int> read;
                List<Connection> inThread;
                lock (Lock)
                {
                    read = Unread.Remove(thread, out var unread) ? unread : new List<int>();
                    inThread = Connections.Values.Where(c => c.Threads.Contains(thread)).ToList();
                }
                Broadcast(inThread, "messagesRead", JsonSerializer.Serialize(new { MessageThreadId = int.Parse(thread), ReadMessageIds = read }));
            }
        }

        private static HashSet<string> ParticipantsOf(string thread) =>
            Participants.TryGetValue(thread, out var users) ? users : Participants[thread] = new HashSet<string>();

        private static void Broadcast(List<Connection> connections, string target, string argument)
        {
            var invocation = new JsonObject { ["type"] = 1, ["target"] = target, ["arguments"] = new JsonArray(argument) }.ToJsonString();
            Console.WriteLine($"    hub: {target} to {connections.Count} connection(s)");
            foreach (var connection in connections) _ = Send(connection, invocation);
        }

        private static async Task Send(Connection connection, string record)
        {
            await connection.Sending.WaitAsync();
            try
            {
                await connection.Socket.SendAsync(Encoding.UTF8.GetBytes(record + Separator), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception e) when (e is WebSocketException || e is ObjectDisposedException)
            {
            }
            finally
            {
                connection.Sending.Release();
            }
        }
    }
}
