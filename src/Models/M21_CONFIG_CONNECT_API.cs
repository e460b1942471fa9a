namespace ORCA_Bridge.Models
{
    /// <summary>
    /// The API settings file. LOCAL_SERVER "1" is the cloud mode, with a client certificate.
    /// </summary>
    public class M21_CONFIG_CONNECT_API
    {
        public string WS_SERVER { get; set; }
        public string API_SERVER { get; set; }
        public string API_PORT { get; set; }
        public string API_USER { get; set; }
        public string API_KEY { get; set; }
        public string API_PEM12 { get; set; }
        public string PASS_PEM { get; set; }
        public string LOCAL_SERVER { get; set; }
        public string WEBORCA_ONPRE { get; set; }
        public string PATH_JSON { get; set; }
    }
}
