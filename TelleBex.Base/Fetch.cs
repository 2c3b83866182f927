/*
 * Static helpers that send GET and POST requests to the backend services. Each call builds a new
 * HttpClient whose base address comes from Constants: ApiUrl for the generic Get and Post,
 * TorvivioApiUrl for the tracking calls, and ApiUrlProd for the MyTrack.asmx posts. ConvertParams
 * builds the query strings, and Newtonsoft serializes request bodies as JSON. The typed variants
 * deserialize the response text into T whatever the status code, while GetContentOf returns
 * default on failure. The MyTrack posts write the status and the body text to the console before
 * returning the response.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TelleBex.Base.Models;

namespace TelleBex.Base
{
    public static class Fetch
    {
        /// <summary>
        /// Requests ApiUrl plus url plus the ConvertParams query; url "vehicles" with Key "id" and
        /// Value 5 becomes "vehicles?id=5". The status is left for the caller to check.
        /// </summary>
        public static async Task<HttpResponseMessage> Get(string url, params KeyValueModel[] queryParams)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.ApiUrl);

            var query = ConvertParams(queryParams);

            return await httpClient.GetAsync(url + query);
        }

        /// <summary>
        /// Any exception, whether from the request or from parsing the body, yields an empty list;
        /// a body of JSON null yields null instead.
        /// </summary>
        public static async Task<List<string>> GetManagerDataConflictResult(string url, string deviceTrackingId, DateTime date)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.BaseAddress = new Uri(Constants.TorvivioApiUrl);

                // Only year, month and day of the date are sent, so the time of day is dropped;
                // deviceTrackingId is inserted as given, without encoding.
                var requestUri = string.Format("{0}?deviceTrackingId={1}&date={2:yyyy-MM-dd}", url, deviceTrackingId, date);

                return JsonConvert.DeserializeObject<List<string>>(await (await httpClient.GetAsync(requestUri)).Content.ReadAsStringAsync());
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Same as Get except that it resolves against TorvivioApiUrl.
        /// </summary>
        public static async Task<HttpResponseMessage> GetTorvivio(string url, params KeyValueModel[] queryParams)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.TorvivioApiUrl);

            var query = ConvertParams(queryParams);

            return await httpClient.GetAsync(url + query);
        }

        /// <summary>
        /// Builds the query here and calls Get with no parameters, so ConvertParams runs once; the
        /// body is deserialized even when the status is an error.
        /// </summary>
        public static async Task<T> Get<T>(string url, params KeyValueModel[] queryParams)
        {
            return JsonConvert.DeserializeObject<T>(await (await Get(url + ConvertParams(queryParams))).Content.ReadAsStringAsync());
        }

        /// <summary>
        /// The path starts with "/", so it resolves from the host root of ApiUrlProd.
        /// </summary>
        public static async Task<HttpResponseMessage> GetLogs(string id, int days)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.ApiUrlProd);
            var body = new { id, days };
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");// content-type header
            HttpResponseMessage response = await httpClient.PostAsync("/MyTrack.asmx/GetLog", stringContent);
            var responseString = await response.Content.ReadAsStringAsync();

            Console.WriteLine(string.Format("Status Code: {0}", response.StatusCode));
            Console.WriteLine("Response: " + responseString);
            return response;
        }

        /// <summary>
        /// The anonymous type uses the parameter names as JSON keys, so renaming a parameter
        /// changes the request; the payload is logged before sending.
        /// </summary>
        public static async Task<HttpResponseMessage> SendApprove(string vehicleId, string id, string type, string statusId, string message, double time, string chr, DateTime timeOfRegistration, string remark, int days)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.ApiUrlProd);
            var body = new { vehicleId, id, type, statusId, message, time, chr, timeOfRegistration, remark, days };
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");// content-type header
            Console.WriteLine("Payload: " + JsonConvert.SerializeObject(body));
            HttpResponseMessage response = await httpClient.PostAsync("/MyTrack.asmx/SendApprove", stringContent);
            var responseString = await response.Content.ReadAsStringAsync();

            Console.WriteLine(string.Format("Status Code: {0}", response.StatusCode));
            Console.WriteLine("Response: " + responseString);
            return response;
        }

        public static async Task<HttpResponseMessage> SendManagerInfoV3(SendData data, string user, string password, string version)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.ApiUrlProd);

            // JSON keys come from the SendData property names, so renaming a SendData member
            // changes the key posted. Days of 0 is sent as 1.
            var body = new
            {
                user,
                password,
                data.VehicleId,
                data.UID,
                data.FunctionType,
                data.StatusId,
                data.TorvivioMessage,
                data.Time, data.CHR,
                data.TimeStamp,
                data.Rate,
                data.Message,
                data.InternalRemark,
                data.NumberOfSamples,
                data.IllnessReplacement,
                data.Training,
                version,
                days=data.Days==0?1:data.Days,
                data.IsWholeTrip
            };
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");// content-type header
            // Logs the whole SendData object rather than the body sent, so this output leaves out
            // user, password and version and includes fields that are not posted.
            Console.WriteLine("Payload: " + JsonConvert.SerializeObject(data));
            HttpResponseMessage response = await httpClient.PostAsync("/MyTrack.asmx/SendManagerInfoV3", stringContent);
            var responseString = await response.Content.ReadAsStringAsync();

            Console.WriteLine(string.Format("Status Code: {0}", response.StatusCode));
            Console.WriteLine("Response: " + responseString);

            return response;
        }

        /// <summary>
        /// A null body serializes to the JSON text null; the query is appended to url before the
        /// POST.
        /// </summary>
        public static async Task<HttpResponseMessage> Post(string url, object body, params KeyValueModel[] queryParams)
        {
            var queryString = ConvertParams(queryParams);

            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.ApiUrl);
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");// content-type header


            return await httpClient.PostAsync(url + queryString, stringContent);
        }

        /// <summary>
        /// Mirrors Get&lt;T&gt;: the query is built here, and the response body is deserialized
        /// without checking the status.
        /// </summary>
        public static async Task<T> Post<T>(string url, object body, params KeyValueModel[] queryParams)
        {
            return JsonConvert.DeserializeObject<T>(await (await Post(url + ConvertParams(queryParams), body)).Content.ReadAsStringAsync());
        }



        /// <summary>
        /// For a non-success status it returns default(T), which is null for reference types and 0
        /// for numbers; the body is not read.
        /// </summary>
        public static async Task<T> GetContentOf<T>(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
                return default;

            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Skips pairs with a null Value, puts "?" before the first pair kept and "&amp;" before
        /// the others, and URL-encodes only the values. For pairs a=1, b=null and c="x y" the
        /// result is "?a=1&amp;c=x+y", and it is "" when no pair is kept.
        /// </summary>
        private static string ConvertParams(params KeyValueModel[] queryParams)
        {
            var query = "";
            foreach (var keyValue in queryParams)
            {
                if (keyValue.Value == null) continue;

                if (query == "")
                    query = "?";
                else
                    query += "&";

                query += (keyValue.Key + "=" + System.Web.HttpUtility.UrlEncode(keyValue.Value.ToString()));
            }

            return query;
        }

        /// <summary>
        /// Sends username and password in the JSON body together with vehicleId and days, and logs
        /// the status and response text.
        /// </summary>
        public static async Task<HttpResponseMessage> GetMissingManagerData(string username, string password, string vehicleId, int days)
        {
            HttpClient httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(Constants.ApiUrlProd);
            var body = new { username, password, vehicleId, days };
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");// content-type header
            HttpResponseMessage response = await httpClient.PostAsync("/MyTrack.asmx/GetMissingManagerData", stringContent);
            var responseString = await response.Content.ReadAsStringAsync();

            Console.WriteLine(string.Format("Status Code: {0}", response.StatusCode));
            Console.WriteLine("Response: " + responseString);
            return response;
        }


    }

}
