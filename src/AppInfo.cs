using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using ORCA_Bridge.Models;
using WebSocket4Net;

namespace ORCA_Bridge
{
    /// <summary>
    /// Shared state of the bridge: the data-file paths, the settings that frmMenu.LoadInitConfig
    /// reads, the push event names and the push socket.
    /// </summary>
    public static class AppInfo
    {
        // The data files lie in the folder XML beside the program.
        public static string PATH_XML = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML");
        public static string PATH_XML_M12_SETTING_API => Path.Combine(PATH_XML, "M21_CONFIG_CONNECT_API.xml");
        public static string PATH_XML_M12_DETAIL => Path.Combine(PATH_XML, "M12_SCREEN.xml");
        public static string PATH_XML_M12_DETAIL_SELECT_ITEM => Path.Combine(PATH_XML, "M12_DETAIL_SELECT_ITEM.xml");
        public static string PATH_XML_INSURRANCE => Path.Combine(PATH_XML, "INSURRANCE.xml");
        public static string PATH_XML_GEE_CONFIG_FILE => Path.Combine(PATH_XML, "GEE_CONFIG.xml");
        public static string PATH_XML_ACCOUNT => Path.Combine(PATH_XML, "ACCOUNT.xml");

        // Filled by frmMenu.LoadInitConfig and frmConnectAPI from the API settings file.
        public static string WS_SERVER = "";
        public static string SERVER_API = "";
        public static string API_PORT = "";
        public static string API_USER = "";
        public static string API_KEY = "";
        public static string PATH_PEM = "";
        public static string PASSWORD_PEM = "";
        public static string PATH_JSON = "";
        public static string WEBORCA_ONPRE = "";
        public static string CLOUD_LOCAL = "";

        // The "event" values of the push messages, and the patient mode of a delete.
        public const string PUSH_API_EVENT_PATIENT_INFORMATION = "patient_infomation";
        public const string PUSH_API_EVENT_PATIENT_ACCEPT = "patient_accept";
        public const string PUSH_API_EVENT_PATIENT_ACCOUNT = "patient_account";
        public const string PUSH_API_EVENT_PRINT001 = "print001";
        public const string PUSH_API_EVENT_PATIENT_MODE_DELETE = "delete";

        public static WebSocket _websocket;
        public static bool CHECK_SOCKET = false;
        public static bool IsCloseSocketByInternet = false;
        public static List<GEE_CONFIGDTO> _lstConfigFormatDTOs = new List<GEE_CONFIGDTO>();

        // Seconds in a day: the activation is checked again once a day.
        public const int KEY_24H = 86400;
        // The plain text of an activated account's ACTIVE_* value, and the key of its cipher.
        public const string KEY_ACTIVE = "ORCA_Bridge_Activated";
        public const string KEY_CRYPT = "ORCA_Bridge_Account_Key!";

        // The licence server: settings in App.config.
        public static string URL_ZALLEVEX_ORCARE = ConfigurationManager.AppSettings["LicenceServerUrl"] ?? "";
        public static string USER_NAME_ZALLEVEX_ORCARE = ConfigurationManager.AppSettings["LicenceServerUser"] ?? "";
        public static string PASS_ACTIVE = ConfigurationManager.AppSettings["LicenceServerPassword"] ?? "";
    }
}
