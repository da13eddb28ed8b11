// Stand-in for the ServiceStack web framework's self-host (not served): a small HTTP host on
// HttpListener. POST /json/reply/{Request class name} reads the JSON body into the request, calls the
// Any(Request) of the service that takes it, and writes the returned object as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace ServiceStack.WebHost.Endpoints
{
    /// <summary>
    /// Serves each public Any method with one parameter on a Service type as POST
    /// /json/reply/{parameter type name}, reading a JSON body into the request (an empty body gives
    /// a new instance) and writing the result as JSON; ServiceStack also serves other verbs,
    /// formats and routes.
    /// </summary>
    public abstract class AppHostHttpListenerBase : IDisposable
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
        private readonly Dictionary<string, MethodInfo> operations = new Dictionary<string, MethodInfo>();
        private HttpListener listener;

        protected AppHostHttpListenerBase(string serviceName, params Assembly[] assembliesWithServices)
        {
            var services = assembliesWithServices.SelectMany(a => a.GetTypes())
                .Where(t => !t.IsAbstract && typeof(ServiceInterface.Service).IsAssignableFrom(t));
            foreach (var method in services.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance)))
            {
                if (method.Name == "Any" && method.GetParameters().Length == 1)
                    operations[method.GetParameters()[0].ParameterType.Name] = method;
            }
        }

        /// <summary>
        /// Does nothing and returns the host, unlike ServiceStack, where Init runs the host's
        /// Configure.
        /// </summary>
        public AppHostHttpListenerBase Init()
        {
            return this;
        }

        /// <summary>Listens on urlBase (ending in '/') until Stop or Dispose.</summary>
        public void Start(string urlBase)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(urlBase);
            listener.Start();
            Task.Run(Listen);
        }

        private async Task Listen()
        {
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var path = context.Request.Url.AbsolutePath.TrimEnd('/');
                const string prefix = "/json/reply/";
                MethodInfo method;
                if (context.Request.HttpMethod != "POST" || !path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                    || !operations.TryGetValue(path.Substring(prefix.Length), out method))
                {
                    response.StatusCode = 404;
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                var requestType = method.GetParameters()[0].ParameterType;
                var request = string.IsNullOrWhiteSpace(body)
                    ? Activator.CreateInstance(requestType)
                    : JsonSerializer.Deserialize(body, requestType, Json);

                var service = Activator.CreateInstance(method.DeclaringType, true);
                var result = method.Invoke(service, new[] { request });
                var bytes = result == null ? new byte[0] : JsonSerializer.SerializeToUtf8Bytes(result, result.GetType(), Json);
                response.ContentType = "application/json";
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (JsonException ex)
            {
                response.StatusCode = 400;
                response.StatusDescription = ex.Message.Split('\n')[0];
            }
            finally
            {
                response.Close();
            }
        }

        public void Stop()
        {
            var l = listener;
            listener = null;
            if (l != null) l.Close();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
