/*
 * Starts the real application host on a free loopback port and talks to it with HttpClient over
 * JSON. It checks a category row seeded by the shared BrowseData fixture, the answer to an unknown
 * operation name, and a null body sent to every operation found by reflection.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using JALVIREN.KUGI2015.Http;
using Xunit;

namespace JALVIREN.KUGI2015.Tests
{
    public class HostTests : IClassFixture<BrowseData>
    {
        /// <summary>
        /// Blocks on the async calls with Result and asserts the status code before returning the
        /// body, so a wrong status fails the test here.
        /// </summary>
        private static string Post(HttpClient client, string url, string json, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var response = client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            Assert.Equal(expected, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AppHostAnswersEveryOperationOverHttp()
        {
            // Port 0 makes the system assign a free port, which is read back and then released so
            // the host can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            using (var host = new AppHost())
            using (var client = new HttpClient())
            {
                host.Init().Start(url);

                // Category code Z comes from the BrowseData fixture, which xUnit creates once for
                // this class and shares.
                var json = Post(client, url + "json/reply/CategoryRetrieve", "{\"CategoryCode\":\"Z\",\"CurrentPage\":1,\"RecordPerPage\":10}");
                var root = JsonDocument.Parse(json).RootElement;
                Assert.Equal(0, root.GetProperty("State").GetInt32());
                Assert.Equal("", root.GetProperty("Message").GetString());
                Assert.Equal(1, root.GetProperty("RecordCount").GetInt32());
                Assert.Equal("Zeta Category", root.GetProperty("Categories")[0].GetProperty("TypeName").GetString());

                // An operation name that no request type matches yields 404.
                Post(client, url + "json/reply/NoSuchRequest", "{}", HttpStatusCode.NotFound);

                // Request types are every type in the operations namespace whose name does not end
                // in Response. The count of 58 must change whenever an operation is added or
                // removed.
                var requests = typeof(AppHost).Assembly.GetTypes()
                    .Where(t => t.Namespace == "JALVIREN.KUGI2015.Http.Operations" && !t.Name.EndsWith("Response"))
                    .ToList();
                Assert.Equal(58, requests.Count);
                foreach (var request in requests)
                {
                    // A JSON null body must give status 200 with the "Invalid request" message on
                    // every operation.
                    var answer = JsonDocument.Parse(Post(client, url + "json/reply/" + request.Name, "null")).RootElement;
                    Assert.Equal("Invalid request", answer.GetProperty("Message").GetString());
                }
            }
        }
    }
}
