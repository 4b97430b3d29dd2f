// Stand-in for the accounting gateway service, which can't be had here: not the real service.
using GALREVAN.Framework.Common.Responses;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace GALREVAN.AccountingGateway.Stub
{
    /// <summary>
    /// Serves the routes that the client calls under one URL and keeps the records in memory, apart
    /// for each application id and each kind of record, keyed by Code (RefNo for documents).
    /// </summary>
    public class AccountingGatewayStub
    {
        private static readonly string[] Documents = { "saleorder", "saleinvoice", "puorder", "purchaseinvoice", "stocktransfer" };

        private static readonly Dictionary<string, string[]> Routes = new Dictionary<string, string[]>
        {
            ["POST create"] = new[] { "saleorder", "saleinvoice", "puorder", "purchaseinvoice", "stocktransfer", "accountingobject", "item", "accoungtingobjectcategory", "itemcategory", "autobusiness" },
            ["PUT update"] = new[] { "accoungtingobjectcategory", "itemcategory", "autobusiness" },
            ["POST delete"] = new[] { "item", "accountingobject", "accoungtingobjectcategory", "itemcategory", "autobusiness" },
        };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _publicKey;
        private readonly Dictionary<string, Dictionary<string, JObject>> _records = new Dictionary<string, Dictionary<string, JObject>>();

        public AccountingGatewayStub(string url, string publicKey)
        {
            _listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
            _publicKey = publicKey;
        }

        public void Start()
        {
            _listener.Start();
            _ = Serve();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }

                var (code, message, data) = Handle(context.Request);
                Console.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {code}");
                var reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new ResponseObject<JObject> { Code = code, Message = message, Data = data }));
                context.Response.StatusCode = code;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private (int, string, JObject) Handle(HttpListenerRequest request)
        {
            if (request.Headers["Authorization"] != "Bearer " + _publicKey)
                return (401, "Authorization must be the bearer public key", null);
            if (!Guid.TryParse(request.Headers["X-ApplicationId"], out var applicationId))
                return (400, "X-ApplicationId must be a single GUID", null);

            var path = request.Url.AbsolutePath;
            var route = path.StartsWith("/v1/accounting/") ? path.Substring("/v1/accounting/".Length).Split('-', 2) : new string[0];
            if (route.Length != 2 || !Routes.TryGetValue(request.HttpMethod + " " + route[0], out var kinds) || Array.IndexOf(kinds, route[1]) < 0)
                return (404, "No route " + request.HttpMethod + " " + path, null);
            var (action, kind) = (route[0], route[1]);

            JObject body;
            try
            {
                using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                body = JObject.Parse(reader.ReadToEnd());
            }
            catch (JsonReaderException)
            {
                return (400, "The body must be a JSON object", null);
            }

            var keyName = Array.IndexOf(Documents, kind) >= 0 ? "RefNo" : "Code";
            var key = (body[keyName] as JValue)?.Value?.ToString();
            if (string.IsNullOrEmpty(key))
                return (400, $"The {kind} has no {keyName}", null);

            var store = applicationId + " " + kind;
            if (!_records.TryGetValue(store, out var records))
                _records[store] = records = new Dictionary<string, JObject>();
            if (action == "create" && records.ContainsKey(key))
                return (409, $"The {kind} '{key}' exists already", null);
            if (action != "create" && !records.ContainsKey(key))
                return (404, $"The {kind} '{key}' is not found", null);

            if (action == "delete")
                records.Remove(key);
            else
                records[key] = body;
            return (200, $"The {kind} '{key}' is {action}d", body);
        }
    }
}
