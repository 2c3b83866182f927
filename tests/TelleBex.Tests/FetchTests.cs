/*
 * Checks how Fetch.Get builds its request: a bare HttpListener on a loopback port stands in for
 * the API, and the test reads the raw URL the app sent before answering "true".
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TelleBex.Base;
using TelleBex.Base.Models;
using Xunit;

// Forms state is static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelleBex.Tests
{
    public class FetchTests
    {
        [Fact]
        public async Task GetEncodesValuesAndDropsPairsWithoutValue()
        {
            // Port 0 lets the system pick a free port, which is read back here and handed to the
            // HttpListener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var http = new HttpListener();
            listener.Stop();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            Constants.ApiUrl = $"http://127.0.0.1:{port}/";
            try
            {
                var request = Fetch.Get<bool>("auth/vehicles",
                    new KeyValueModel { Key = "Username", Value = "anna b" },
                    new KeyValueModel { Key = "VehicleId", Value = null },
                    new KeyValueModel { Key = "Days", Value = 3 });
                var context = await http.GetContextAsync();
                // A running app's status poll may come first.
                while (!context.Request.RawUrl.StartsWith("/auth/vehicles"))
                {
                    context.Response.Close();
                    context = await http.GetContextAsync();
                }
                // The space in "anna b" is sent as "+", the pair whose value is null is left out,
                // and 3 appears as "3".
                Assert.Equal("/auth/vehicles?Username=anna+b&Days=3", context.Request.RawUrl);
                context.Response.Close(System.Text.Encoding.UTF8.GetBytes("true"), false);
                Assert.True(await request);
            }
            finally
            {
                http.Stop();
            }
        }
    }
}
