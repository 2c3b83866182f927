/*
 * Base addresses that Fetch assigns to HttpClient.BaseAddress; they are mutable static fields, so
 * any assignment repoints every later request.
 */
namespace TelleBex.Base
{
    public static class Constants
    {
        public static string ApiUrl = "https://manager-api.example/";

        public static string TorvivioApiUrl = "https://manager-tracking-api.example/";

        public static string StagingTorvivioApiUrl = "https://staging-manager.example/";

        public static string ApiUrlProd = "https://manager-web-service.example/";

        public static string ApiUrlSandbox = "https://manager-web-service-sandbox.example/";
    }
}
