/*
 * Every public call goes through Call, which builds a new handler and HttpClient for each request,
 * sets Basic authentication, adds the client certificate when AppInfo.CLOUD_LOCAL is "True", and
 * passes the reply text to a reader delegate. CallAPIJapanCode reads the reply with XmlSerializer,
 * the two server calls read it with Json.NET, and GetAPIPassword and TestAPI keep the raw text.
 * Most calls read their credentials from AppInfo when they run, so those settings must be filled
 * first. TestAPI takes its credentials and certificate as arguments instead, though it still reads
 * CLOUD_LOCAL and WEBORCA_ONPRE from AppInfo.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using Newtonsoft.Json;
using ORCA_Bridge.Models;

namespace ORCA_Bridge.Utilities
{
    /// <summary>
    /// The HTTP calls to the accounting server and the licence server. Each call logs a failure
    /// (refused connection, an error status, an unreadable body) and returns null or false; none
    /// throws.
    /// </summary>
    public static class ConnectAPI
    {
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The reply is read as XML into T; a null body makes this a GET instead of a POST.
        /// </summary>
        public static Task<T> CallAPIJapanCode<T>(string url, string body)
        {
            return Call(url, body, AppInfo.API_USER, AppInfo.API_KEY, AppInfo.PATH_PEM, AppInfo.PASSWORD_PEM, text =>
            {
                using (var reader = new StringReader(text))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            });
        }

        public static Task<T> CallAPIFromServer<T>(string url, string body)
        {
            // This and CallAPIFromServerJson behave the same: the body is sent as XML and the
            // reply is parsed as JSON into T.
            return Call(url, body, AppInfo.API_USER, AppInfo.API_KEY, AppInfo.PATH_PEM, AppInfo.PASSWORD_PEM, JsonConvert.DeserializeObject<T>);
        }

        public static Task<T> CallAPIFromServerJson<T>(string url, string content)
        {
            return Call(url, content, AppInfo.API_USER, AppInfo.API_KEY, AppInfo.PATH_PEM, AppInfo.PASSWORD_PEM, JsonConvert.DeserializeObject<T>);
        }

        /// <summary>
        /// Sends a GET with the given user and password in place of the API credentials, and
        /// returns the reply text unchanged, or null on failure.
        /// </summary>
        public static Task<string> GetAPIPassword(string url, string user, string password)
        {
            return Call(url, null, user, password, AppInfo.PATH_PEM, AppInfo.PASSWORD_PEM, text => text);
        }

        /// <summary>
        /// Asks appointlst2v2 for the test patient: true when the server accepts the credentials.
        /// </summary>
        public static async Task<bool> TestAPI<T>(string pathPem, string passwordPem, string apiUser, string apiPass, string apiServer, data requestData)
        {
            string path = apiServer.Contains("weborca") || AppInfo.WEBORCA_ONPRE.Contains("True") ? "/api/api01rv2/appointlst2v2?class=01" : "/api01rv2/appointlst2v2?class=01";
            var body = new StringBuilder();
            using (var writer = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // The single empty namespace entry stops the xsi and xsd declarations, so the body
                // is just the data element with its appointlst2req child.
                new XmlSerializer(typeof(data)).Serialize(writer, requestData, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
            }
            // Any success status counts, whatever the body holds; only the null of a failed call
            // makes the test false.
            return await Call(apiServer + path, body.ToString(), apiUser, apiPass, pathPem, passwordPem, text => text).ConfigureAwait(false) != null;
        }

        /// <summary>
        /// GETs url when body is null, else POSTs body as XML; Basic auth with user and password,
        /// and in the cloud mode the client certificate.
        /// </summary>
        private static async Task<T> Call<T>(string url, string body, string user, string password, string pathPem, string passwordPem, Func<string, T> read)
        {
            try
            {
                var handler = new HttpClientHandler();
                // The value must equal "True" exactly; any other value, including empty, sends no
                // certificate.
                if (AppInfo.CLOUD_LOCAL == "True")
                {
                    // A missing certificate file or a wrong password throws here, and the catch
                    // below turns that into a logged default.
                    handler.ClientCertificates.Add(new X509Certificate2(pathPem, passwordPem));
                }
                // When the 30-second timeout runs out, the request throws a cancellation
                // exception, which is logged and returned as default.
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) })
                {
                    // Basic authentication sends user:password as UTF-8 bytes encoded in Base64;
                    // e.g. user a with password b gives YTpi.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
                    var response = body == null
                        ? await client.GetAsync(url).ConfigureAwait(false)
                        : await client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/xml")).ConfigureAwait(false);
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        Log4Net.Error($"ConnectAPI: {url} {(int)response.StatusCode} {response.ReasonPhrase}");
                        // For the string readers this is null; for a value type T it would be that
                        // type's default.
                        return default(T);
                    }
                    // A reader that throws on malformed XML or JSON also lands in the catch, so
                    // parse errors come back as default too.
                    return read(text);
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error($"ConnectAPI: {url} " + ex.Message);
                return default(T);
            }
        }
    }
}
