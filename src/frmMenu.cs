/*
 * Runs the main menu of a bridge between a medical accounting server's push WebSocket and local
 * export files. The constructor loads settings into the static AppInfo, tests the HTTP API, checks
 * the stored activation key, and starts a five-second timer that opens the WebSocket whenever
 * AppInfo._websocket is null. Each pushed message names a patient or a form. The handler then
 * fetches patient and reservation data over HTTP into _lstPatientInforAndReservation, and runs the
 * EXE, CSV, TXT or XML outputs configured for that event's category. Background work is started
 * with Task.Run, and the caller spins until the tri-state _flag or _flagAPI is set. _flag is set
 * by CallAPI or the socket event handlers; _flagAPI is set by the API helpers.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ORCA_Bridge.Models;
using ORCA_Bridge.Properties;
using ORCA_Bridge.Utilities;
using SuperSocket.ClientEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using WebSocket4Net;
using Timer = System.Timers.Timer;
using System.Net.NetworkInformation;

namespace ORCA_Bridge
{
    public partial class frmMenu : Form
    {
        /// <summary>
        /// One logger shared by every instance, named after this form's type.
        /// </summary>
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Key/description template loaded once at startup. GetPatientInfor refills it from API
        /// data, and it is passed by ref to the Helpers format routines, so every export reads the
        /// values of the most recent patient fetched.
        /// </summary>
        private List<ITEM> _lstPatientInforAndReservation = new List<ITEM>();
        private List<List<ITEM>> _lstStorageInfoAll = new List<List<ITEM>>();
        private List<ITEM> _lstStorageInfo = new List<ITEM>();

        /// <summary>
        /// Tri-state result for the API test and the WebSocket connect: null means pending, true
        /// means success, false means failure. CallAPI, Websocket_MessageReceived and
        /// Websocket_Error set it from other threads, and the wait loops spin until it is non-null.
        /// </summary>
        private bool? _flag = null;
        /// <summary>
        /// Tri-state result of the latest HTTP API helper. It is cleared to null before each call
        /// and set by the helper once the response is known, so only one helper call may be awaited
        /// at a time.
        /// </summary>
        private bool? _flagAPI = null;
        /// <summary>
        /// Set while OnElapsed_TimersTimer runs, so a tick that fires during a slow connect returns
        /// at once instead of starting a second connection.
        /// </summary>
        bool _isProcessing;
        /// <summary>
        /// System.Timers.Timer (aliased above), so Elapsed runs on a thread-pool thread, not on the
        /// UI thread.
        /// </summary>
        private Timer _ConnectTimer;
        /// <summary>
        /// Holds the raw stored activation value for the current mode. ValidateVersion replaces it
        /// with "True" once it decrypts to AppInfo.KEY_ACTIVE, and it is handed to frmMain when a
        /// sub-screen opens.
        /// </summary>
        private string _sActive;
        private string _sPassWord;
        #region Init form
        public frmMenu()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides the designer's border style.
            this.FormBorderStyle = FormBorderStyle.None;
            // Settings are loaded only while CHECK_SOCKET is false. Websocket_MessageReceived sets
            // it to true once a push message has arrived.
            if (!AppInfo.CHECK_SOCKET)
            {
                // The order matters: LoadInitConfig fills AppInfo's server, credential and
                // CLOUD_LOCAL fields, which ValidateVersion, ActiveApp and the connect timer read
                // below.
                GetListKeyPatientInforAndReser();
                LoadInitConfig();
                ReadGeeConfigFile();
            }

            // Enables the menu buttons at once when the stored activation for the current
            // cloud/local mode is valid.
            ValidateVersion();
            // Runs the remote activation check now and then on every timer1 tick.
            CheckActive();

            // Lets the form reconnect the socket after the network comes back when it was closed
            // because the internet was lost.
            NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;
            // Fires every 5000 ms. Each tick reconnects the socket if it is null (see
            // OnElapsed_TimersTimer).
            _ConnectTimer = new Timer();
            _ConnectTimer.Elapsed += OnElapsed_TimersTimer;
            _ConnectTimer.Interval = 1000 * 5;
            _ConnectTimer.Start();
            _isProcessing = false;

            // Starting with no socket makes the first tick, about five seconds later, open the
            // connection.
            AppInfo._websocket = null;
            Log4Net.Info($"Start ORCA_Bridge");
        }

        /// <summary>
        /// Acts only when the network becomes available and Websocket_Closed has recorded that the
        /// socket dropped for lack of internet. It retests the API first and reconnects only if the
        /// test passes.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            if (e.IsAvailable)
            {
                Log4Net.Info($"Form {Name} -NetworkChange_NetworkAvailabilityChanged: Start Event");
                if (AppInfo.CHECK_SOCKET && AppInfo.IsCloseSocketByInternet)
                {
                    try
                    {
                        // Gives the network five seconds to settle before the API test is sent.
                        System.Threading.Thread.Sleep(5000);
                        _flag = null;
                        // Wait blocks until CallAPI finishes. CallAPI sets _flag before it
                        // returns, so the loop normally runs once.
                        var theTask = Task.Run(() =>
                        {
                            return CallAPI();
                        });

                        while (!_flag.HasValue)
                        {
                            theTask.Wait();
                        }

                        // On a failed test, IsCloseSocketByInternet stays true, so the next
                        // availability event tries again.
                        if (_flag == false)
                        {
                            return;
                        }

                        _flag = null ;
                        // ConnectWebSocket returns right after Open, which works asynchronously.
                        // The loop then keeps calling Wait on the finished task until the first
                        // incoming message sets _flag to true, or an error or a missing
                        // certificate sets it to false.
                        var theTask1 = Task.Run(() =>
                        {
                            ConnectWebSocket();
                        });

                        while (!_flag.HasValue)
                        {
                            theTask1.Wait();
                        }

                        if (_flag == false)
                        {
                            MessageBox.Show("Websocketに接続できません。ネットワークの状態および設定を確認してください。", "ORCA_Bridge");
                            return;
                        }
                        // Cleared only after a successful reconnect, so later availability events
                        // leave the live socket alone.
                        AppInfo.IsCloseSocketByInternet = false;
                    }
                    catch (Exception ex)
                    {
                        Log4Net.Error($"Form {Name} -NetworkChange_NetworkAvailabilityChanged: " + ex.ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds AppInfo._lstConfigFormatDTOs from the config XML. The list is cleared first, so
        /// a repeat call does not duplicate entries. Dates are cut by fixed positions: characters
        /// 0–3 give the year, 5–6 the month and 8–9 the day, and the separators at 4 and 7 are not
        /// checked. A parse failure stops the loop and keeps the entries added so far. The method
        /// returns 0 in every case.
        /// </summary>
        private int ReadGeeConfigFile()
        {
            try
            {
                AppInfo._lstConfigFormatDTOs.Clear();
                XmlSerializer serializer = new XmlSerializer(typeof(GEE_CONFIG));
                GEE_CONFIG gee_Config;
                using (TextReader reader = new StreamReader(AppInfo.PATH_XML_GEE_CONFIG_FILE))
                {
                    gee_Config = (GEE_CONFIG)serializer.Deserialize(reader);
                }

                foreach (var item in gee_Config.GEE_DETAILS)
                {
                    GEE_CONFIGDTO Config = new GEE_CONFIGDTO();
                    if (string.IsNullOrEmpty(item.START_DATE))
                    {
                        Config.endDate = DateTime.MinValue;
                    }
                    else
                    {
                        Config.startDate = new DateTime(Int32.Parse(item.START_DATE.Substring(0, 4)), Int32.Parse(item.START_DATE.Substring(5, 2)), Int32.Parse(item.START_DATE.Substring(8, 2)));
                    }

                    if(!string.IsNullOrEmpty(item.END_DATE))
                    {
                        Config.endDate = new DateTime(Int32.Parse(item.END_DATE.Substring(0, 4)), Int32.Parse(item.END_DATE.Substring(5, 2)), Int32.Parse(item.END_DATE.Substring(8, 2)));
                    }
                    
                    Config.gee = item.GEE;
                    Config.gggee = item.GGGEE;
                    AppInfo._lstConfigFormatDTOs.Add(Config);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a missing or malformed file leaves the list empty or
                // partial without telling the user.
                Log4Net.Error($"Form {Name} -GEE_CONFIG_FILE: " + ex.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Picks the cloud or the local account fields by AppInfo.CLOUD_LOCAL. If the stored active
        /// value decrypts to KEY_ACTIVE, the menu is unlocked and _sActive becomes "True";
        /// otherwise _sActive keeps the raw stored value. A CLOUD_LOCAL other than "True" or
        /// "False" leaves both fields unset.
        /// </summary>
        private void ValidateVersion()
        {
            try
            {
                ACCOUNT objAccount = Helpers.GetAccount();
                if (AppInfo.CLOUD_LOCAL == "True")
                {
                    _sActive = objAccount.ACTIVE_CLOUD;
                    _sPassWord = objAccount.PASS_CLOUD;
                    if (!string.IsNullOrEmpty(_sActive) && Helpers.Decrypt(_sActive, true) == AppInfo.KEY_ACTIVE)
                    {
                        SuccessValid();
                        _sActive = "True";
                    }
                }
                if (AppInfo.CLOUD_LOCAL == "False")
                {
                    _sActive = objAccount.ACTIVE_LOCAL;
                    _sPassWord = objAccount.PASS_LOCAL;
                    if (!string.IsNullOrEmpty(_sActive) && Helpers.Decrypt(_sActive, true) == AppInfo.KEY_ACTIVE)
                    {
                        SuccessValid();
                        _sActive = "True";
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error($"Form {Name} -ValidateVersion: " + ex.Message);
            }

        }
        /// <summary>
        /// timer1 is a Windows Forms timer, so Tick runs on the UI thread. Its interval is
        /// AppInfo.KEY_24H seconds expressed in milliseconds. Each call adds another Tick handler,
        /// so a second call would run ActiveApp twice per tick.
        /// </summary>
        public void CheckActive()
        {
            timer1.Tick += Timer1_Tick;
            timer1.Interval = 1000 * AppInfo.KEY_24H;
            timer1.Enabled = true;
            timer1.Start();
            ActiveApp();
        }
        private void Timer1_Tick(object sender, EventArgs e)
        {
            ActiveApp();
        }

        /// <summary>
        /// Two-step remote check. It first asks the API (request number "04") for the institution
        /// id. It then fetches a password for that id and compares it with the locally stored one.
        /// If either call fails, or no local password is stored, it returns without changing
        /// anything.
        /// </summary>
        public void ActiveApp()
        {
            Log4Net.Info("Activation Check");
            try
            {
                _flagAPI = null;
                var theTask = Task.Run(() =>
                {
                    return GetAPIJapanCode("04");
                });

                while (!_flagAPI.HasValue)
                {
                    theTask.Wait();
                }

                if (_flagAPI == false)
                {
                    return;
                }

                // The institution id is read from the system01 response. A null node on the way
                // throws and ends up in the catch below.
                var jpCode = theTask.Result.system1001res.Medical_Information.Institution_Id;

                _flagAPI = null;
                var theTask1 = Task.Run(() =>
                {
                    return GetAPIPassword(jpCode, AppInfo.PASS_ACTIVE);
                });

                while (!_flagAPI.HasValue)
                {
                    theTask1.Wait();
                }

                if (_flagAPI == false)
                {
                    return;
                }

                var passText = Helpers.GetPasswordActive();

                if (!string.IsNullOrEmpty(passText))
                {
                    // Newlines are removed from the server text before the comparison, so a
                    // trailing line break does not cause a mismatch.
                    if (theTask1.Result.Replace("\n", "") != passText)
                    {
                        MessageBox.Show("アクティベーションに失敗しました。", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears the stored activation for the current mode before exiting, so the
                        // next start shows the activation button again.
                        UpdateActive();
                        Log4Net.Error($"Form {Name} -ActiveApp: Account is expire ");
                        System.Windows.Forms.Application.Exit();
                    }
                    else
                    {
                        Log4Net.Info($"Activation OK");
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error($"Form {Name} -ActiveApp: " + ex.ToString());
            }
        }
        #endregion



        #region Func
        /// <summary>
        /// Reads the API settings XML and copies it into AppInfo only when WS_SERVER is non-empty.
        /// LOCAL_SERVER "1" maps to CLOUD_LOCAL "True", and any other value maps to "False". It
        /// ends with a synchronous API test whose outcome stays in _flag.
        /// </summary>
        private void LoadInitConfig()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(M21_CONFIG_CONNECT_API));
                M21_CONFIG_CONNECT_API M21_CONFIG;
                using (TextReader reader = new StreamReader(AppInfo.PATH_XML_M12_SETTING_API))
                {
                    M21_CONFIG = (M21_CONFIG_CONNECT_API)serializer.Deserialize(reader);
                }
                if (!string.IsNullOrEmpty(M21_CONFIG.WS_SERVER))
                {
                    AppInfo.WS_SERVER = M21_CONFIG.WS_SERVER;
                    AppInfo.API_USER = M21_CONFIG.API_USER;
                    AppInfo.API_KEY = M21_CONFIG.API_KEY;
                    AppInfo.SERVER_API = M21_CONFIG.API_SERVER;
                    AppInfo.API_PORT = M21_CONFIG.API_PORT;
                    AppInfo.PATH_PEM = M21_CONFIG.API_PEM12;
                    AppInfo.PASSWORD_PEM = M21_CONFIG.PASS_PEM;

                    // A missing LOCAL_SERVER element throws here and is reported through the catch
                    // below, after the earlier fields have already been copied.
                    if (M21_CONFIG.LOCAL_SERVER.Equals("1"))
                    {
                        AppInfo.CLOUD_LOCAL = "True";
                    }
                    else
                    {
                        AppInfo.CLOUD_LOCAL = "False";
                    }

                    AppInfo.PATH_JSON = M21_CONFIG.PATH_JSON;
                    AppInfo.WEBORCA_ONPRE = M21_CONFIG.WEBORCA_ONPRE;
                    // The test result is not checked here. A failed test still leaves the settings
                    // in place for the timer's connect attempts.
                    _flag = null;
                    var theTask = Task.Run(() =>
                    {
                        return CallAPI();
                    });

                    while (!_flag.HasValue)
                    {
                        theTask.Wait();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing settings file, shows the exception text to the
                // user.
                MessageBox.Show("Path file xml Settting API " + ex.ToString(), "ORCA_Bridge");
                Log4Net.Error($"Form {Name} -LoadInitConfig: " + ex.ToString());
            }
        }
        /// <summary>
        /// Replaces any existing socket and builds a new one with Basic auth and a tenant header.
        /// In cloud mode (CLOUD_LOCAL "True") it also attaches a client certificate. Open is
        /// asynchronous, so the outcome reaches _flag later through the Error and MessageReceived
        /// handlers.
        /// </summary>
        private void ConnectWebSocket()
        {
            Log4Net.Info($"Form {Name} -ConnectWebSocket: Start Connect to WebSocket");
            try
            {
                if (AppInfo._websocket != null)
                {
                    AppInfo._websocket.Close();
                    AppInfo._websocket.Dispose();
                    AppInfo._websocket = null;
                }

                var apiUser = AppInfo.API_USER;
                var apiKey = AppInfo.API_KEY;

                _flag = null;
                // Example: user "u" and key "k" give "u:k", whose bytes 75 3A 6B encode to "dTpr".
                // Encoding.Default is the system ANSI code page, so non-ASCII credentials depend
                // on the machine's locale.
                string encoded = apiUser + ":" + apiKey;
                encoded = Convert.ToBase64String(Encoding.Default.GetBytes(encoded));
                List<KeyValuePair<string, string>> customHeaderItems
                   = new List<KeyValuePair<string, string>>();
                customHeaderItems.Add(new KeyValuePair<string, string>("Authorization", "Basic " + encoded));
                customHeaderItems.Add(new KeyValuePair<string, string>("X-GINBEE-TENANT-ID", "1"));

                // The arguments are the server URI, an empty subprotocol, no cookies and the two
                // custom headers.
                AppInfo._websocket = new WebSocket(AppInfo.WS_SERVER, "", null, customHeaderItems);

                if (AppInfo.CLOUD_LOCAL == "True")
                {
                    X509Certificate cert = ValidateCertificate();
                    // Without a loadable certificate the connect is abandoned: _flag is set to
                    // false so waiters stop. The new socket object stays in AppInfo._websocket
                    // without being opened.
                    if (cert == null)
                    {
                        _flag = false;
                        return;
                    }
                    AppInfo._websocket.Security.Certificates.Add(cert);
                }
                
                AppInfo._websocket.Security.EnabledSslProtocols = SslProtocols.Tls
                                                | SslProtocols.Tls11
                                                | SslProtocols.Tls12;

                AppInfo._websocket.Opened += new System.EventHandler(websocket_Opened);
                AppInfo._websocket.Error += Websocket_Error;
                AppInfo._websocket.Closed += Websocket_Closed;
                AppInfo._websocket.MessageReceived += Websocket_MessageReceived;
                AppInfo._websocket.DataReceived += Websocket_DataReceived;
                AppInfo._websocket.EnableAutoSendPing = true;
                // Keeps an idle connection alive with automatic pings every 30 seconds.
                AppInfo._websocket.AutoSendPingInterval = 30;
                AppInfo._websocket.Open();
            }
            catch (Exception ex)
            {
                // Only an invalid-URI failure is shown to the user. Every failure sets _flag to
                // false and clears the socket, so the next timer tick retries.
                if (ex.Message.Contains("Invalid uri"))
                {
                    var f = new frmMessageDialog($"警告", $"URLは無効になりました。", MessageBoxButtons.OK);
                    f.ShowDialog();
                }
                _flag = false;
                AppInfo._websocket = null;
                Log4Net.Error($"Form {Name} -ConnectWebSocket: " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the client certificate from the configured file and password, with the key marked
        /// exportable. Any failure is logged and returns null, which ConnectWebSocket treats as a
        /// failed connect.
        /// </summary>
        private X509Certificate ValidateCertificate()
        {
            try
            {
                X509Certificate x509Certificate = new X509Certificate(AppInfo.PATH_PEM, AppInfo.PASSWORD_PEM, X509KeyStorageFlags.Exportable);
                return x509Certificate;
            }
            catch (Exception ex)
            {
                Log4Net.Error($"Form {Name} -ConnectWebSocket: " + ex.ToString());
                return null;
            } 
        }

        private void GetListKeyPatientInforAndReser()
        {
            // Loads the key template that GetPatientInfor later fills and the exports read.
            _lstPatientInforAndReservation = PatientInformationAPI.LoadKeyPatientInformationReservation();
 
        }
        /// <summary>
        /// Fetches the patient's details (JSON), then the reservation list (XML), one after the
        /// other. If either call fails, it logs and returns, and _lstPatientInforAndReservation
        /// keeps the previous patient's values. Both results are then merged into the list by ref.
        /// The insurance combination number is passed through, and it is empty for every event
        /// except accept.
        /// </summary>
        private void GetPatientInfor(string patient_ID,string insurance_Combination_Number)
        {

            try
            {
                _flagAPI = null;
                Task<ApiPatientInformation> theTask = Task.Run<ApiPatientInformation>(() =>
                {
                    return GetAPIPatienInfo(patient_ID);
                });

                while (!_flagAPI.HasValue)
                {
                    theTask.Wait();
                }

                if (_flagAPI == false)
                {
                    Log4Net.Error($"Form {Name} -GetPatientInfor: No connect to server cloud. Please config API");
                    return;
                }
                _flagAPI = null;

                Task<xmlio2> theTask1 = Task.Run<xmlio2>(() =>
                 {
                     return GetAPIInfoReservation(patient_ID);
                 });

                while (!_flagAPI.HasValue)
                {
                    theTask1.Wait();
                }

                if (_flagAPI == false)
                {
                    Log4Net.Error($"Form {Name} -GetPatientInfor: No connect to server cloud. Please config API");
                    return;
                }

                PatientInformationAPI.GetPatientInforAndReservation(ref _lstPatientInforAndReservation, theTask1.Result.appointlst2res, theTask.Result.patientinfores, insurance_Combination_Number);

                if (_lstPatientInforAndReservation != null && _lstPatientInforAndReservation.Count > 0)
                {
                    Log4Net.Info($"Form {Name} -GetPatientInfor:  List Patient Infor And Reservation");
                    foreach (var item in _lstPatientInforAndReservation)
                    {
                        // Only date and time keys are written to the log; every other key is
                        // skipped.
                        switch (item.KEY)
                        {
                            case "BirthDate":
                            case "FirstVisit_Date":
                            case "LastVisit_Date":
                            case "System_Date":
                            case "System_Time":
                            case "Certificate_StartDate":
                            case "Certificate_ExpiredDate":
                            case "Certificate_IssuedDate":
                            case "PublicInsurance_Information_Certificate_ExpiredDate":
                                Log4Net.Info(" Key: " + item.KEY + "    Description: " + item.DESCRIPTION);
                                break;

                            default:
                                continue;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error($"Form {Name} -GetPatientInfor: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fetches the form data for data_ID and writes it to PATH_JSON as formID followed by a
        /// 14-digit timestamp and ".json". For example, formID "F1" gives "F1" plus 14 digits. Two
        /// pushes for the same form within one second produce the same name, and the second
        /// overwrites the first, because append is false.
        /// </summary>
        private void GetPatientInforPrint001(string data_ID,string formID)
        {
            try
            {
                _flagAPI = null;
                Task<Object> theTask = Task.Run<Object>(() =>
                {
                    return GetAPIPatietPrint001(data_ID);
                });

                while (!_flagAPI.HasValue)
                {
                    theTask.Wait();
                }
                if(_flagAPI == false)
                {
                    Log4Net.Error($"Form {Name} -GetPatientInforPrint001: Could not connect to API server");
                    return;
                }
                string outputFolder = AppInfo.PATH_JSON;
                // When the output folder is missing, the user is told and nothing is written; the
                // fetched data is dropped.
                if (!Directory.Exists(outputFolder))
                {
                    MessageBox.Show("帳票データファイル出力パスは存在しません。", "ORCA_Bridge");
                    return;
                }
                string now = DateTime.Now.ToString("yyyyMMddHHmmss");
                string filepath = outputFolder + "\\" + formID+ now + ".json";
                // Code page 65001 is UTF-8.
                StreamWriter writer = new StreamWriter(filepath, false, Encoding.GetEncoding(65001));
                writer.WriteLine(theTask.Result.ToString());
                writer.Close();
                Log4Net.Info($"Form {Name} -GetPatientInforPrint001: Print" + filepath);
            }
            catch(Exception ex)
            {
                Log4Net.Error($"Form {Name} -GetPatientInforPrint001: " + ex.ToString());
            }
            
        }

        /// <summary>
        /// Re-reads the screen XML on every call and acts on each item whose CATEGORIES_ID equals
        /// categoryId and whose STATUS_CHECK is "TRUE" in any case. EXTEND selects the action: run
        /// an EXE, or write CSV, TXT or XML. lstText is fresh for each item. An exception stops the
        /// items that remain.
        /// </summary>
        private void LoadM12Detail(string categoryId)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LST_M12_SCREEN));
                LST_M12_SCREEN lst_M12_SCREEN;
                using (TextReader reader = new StreamReader(AppInfo.PATH_XML_M12_DETAIL))
                {
                    lst_M12_SCREEN = (LST_M12_SCREEN)serializer.Deserialize(reader);
                }

                foreach (var item in lst_M12_SCREEN.lstM12_SCREEN)
                {
                    if (item.CATEGORIES_ID == categoryId && item.STATUS_CHECK.ToUpper() == "TRUE")
                    {
                        string lstText = "";
                        //Other
                        if (item.EXTEND == "EXE")
                        {
                            // The part of SCRIPT_FILE left after removing PATH+NAME is passed to
                            // the parameter builder. The program itself is then started with the
                            // built parameters.
                            string pathScript = item.SCRIPT_FILE.Replace(item.DATA.PATH + item.DATA.NAME, "");
                            string Params = Helpers.ConvertItemToEXE(item.DATA.PARAMS, pathScript, ref lstText, ref _lstPatientInforAndReservation);
                            string Arguments = item.DATA.PATH + item.DATA.NAME;
                            Helpers.RunFileExe(Params, Arguments);

                        }
                        //Output CSV
                        if (item.EXTEND == "CSV")
                        {
                            string exstend = string.Empty;
                            string name = string.Empty;
                            // Splits NAME_FILE at its last dot. "out.csv" gives name "out" and
                            // extension ".csv"; a name with no dot leaves both empty.
                            int indexExtend = item.NAME_FILE.LastIndexOf('.');
                            if (indexExtend > -1)
                            {
                                exstend = item.NAME_FILE.Substring(indexExtend, (item.NAME_FILE.Length - indexExtend));
                                name = item.NAME_FILE.Substring(0, indexExtend);
                            }

                            // The output file name is built from the name template and the current
                            // patient values. An empty result skips only this item, after a
                            // message to the user.
                            var nameFile = Helpers.ConvertItemToFormatNameCSV(item.DATA.PARAMS, name, ref _lstPatientInforAndReservation);
                            Log4Net.Info($"CSV name " + nameFile);
                            if (string.IsNullOrEmpty(nameFile))
                            {
                                MessageBox.Show("CSV出力に失敗しました。ファイル名称が空です。", "ORCA_Bridge");
                                continue;
                            }
                            // The folder is SCRIPT_FILE with the template file name removed. The
                            // generated name and the original extension are appended to it.
                            string pathSetupCSV = item.SCRIPT_FILE.Replace(name + exstend, "") + "\\" + nameFile + exstend;
                            Log4Net.Info($"param name csv " + pathSetupCSV);
                            // Without FORMAT_CSV the item writes no file.
                            if (!string.IsNullOrEmpty(item.FORMAT_CSV))
                            {
                                Log4Net.Info($"Format csv " + item.FORMAT_CSV);
                                string Params = Helpers.ConvertItemToFormat(item.DATA.PARAMS, item.FORMAT_CSV, ref lstText, ref _lstPatientInforAndReservation);
                                Log4Net.Info($"data csv " + Params);
                                Helpers.ExportCSV(lstText, Params, pathSetupCSV, item.SCRIPT_FILE.Replace(name + exstend, ""), item.ENCODING, item.WRITE_MODE);
                            }
                        }

                        //Output TXT
                        if (item.EXTEND == "TXT")
                        {
                            // Same name handling as CSV. Here the item's ENCODING is also passed
                            // to the formatter.
                            string exstend = string.Empty;
                            string name = string.Empty;
                            int indexExtend = item.NAME_FILE.LastIndexOf('.');
                            if (indexExtend > -1)
                            {
                                exstend = item.NAME_FILE.Substring(indexExtend, (item.NAME_FILE.Length - indexExtend));
                                name = item.NAME_FILE.Substring(0, indexExtend);
                            }

                            var nameFile = Helpers.ConvertItemToFormatNameCSV(item.DATA.PARAMS, name, ref _lstPatientInforAndReservation);
                            if (string.IsNullOrEmpty(nameFile))
                            {
                                MessageBox.Show("TXT出力に失敗しました。ファイル名称が空です。", "ORCA_Bridge");
                                continue;
                            }
                            string pathSetupCSV = item.SCRIPT_FILE.Replace(name + exstend, "") + "\\" + nameFile + exstend;
                            if (!string.IsNullOrEmpty(item.FORMAT_CSV))
                            {
                                // TXT formatting takes ENCODING as well, unlike the CSV and XML
                                // formatters.
                                string Params = Helpers.ConvertItemToFormatTXT(item.DATA.PARAMS, item.FORMAT_CSV, item.ENCODING, ref lstText, ref _lstPatientInforAndReservation);
                                Helpers.ExportTXT(lstText, Params, pathSetupCSV, item.SCRIPT_FILE.Replace(name + exstend, ""), item.ENCODING, item.WRITE_MODE);
                            }
                        }

                        //Output XML
                        if (item.EXTEND == "XML")
                        {
                            string exstend = string.Empty;
                            string name = string.Empty;
                            int indexExtend = item.NAME_FILE.LastIndexOf('.');
                            if (indexExtend > -1)
                            {
                                exstend = item.NAME_FILE.Substring(indexExtend, (item.NAME_FILE.Length - indexExtend));
                                name = item.NAME_FILE.Substring(0, indexExtend);
                            }

                            var nameFile = Helpers.ConvertItemToFormatNameCSV(item.DATA.PARAMS, name, ref _lstPatientInforAndReservation);
                            // IsNullOrWhiteSpace is used here, so a name made only of blanks is
                            // rejected as well, unlike in the CSV and TXT branches.
                            if (string.IsNullOrWhiteSpace(nameFile))
                            {
                                MessageBox.Show("XML出力に失敗しました。ファイル名称が空です。", "ORCA_Bridge");
                                continue;
                            }
                            string pathSetupCSV = item.SCRIPT_FILE.Replace(name + exstend, "") + "\\" + nameFile + exstend;
                            if (!string.IsNullOrWhiteSpace(item.FORMAT_CSV))
                            {
                                string Params = Helpers.ConvertItemToFormatXML(item.DATA.PARAMS, item.FORMAT_CSV, ref lstText, ref _lstPatientInforAndReservation);
                                Helpers.ExportXML(lstText, Params, pathSetupCSV, item.SCRIPT_FILE.Replace(name + exstend, ""), item.ENCODING, item.WRITE_MODE);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                Log4Net.Error($"Form {Name} -LoadM12Detail: " + ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Unlocks the menu. Row 1 of tlpButton (58 px) holds the activation button; setting its
        /// height to 0 collapses that row. Register and Settings are enabled, and Register changes
        /// from disabled silver to the form's blue. btnActivition_Click and EnableButton(true)
        /// repeat the same steps.
        /// </summary>
        public void SuccessValid()
        {
            tlpButton.RowStyles[1].Height = 0;
            btnActivition.Visible = false;
            btnRegister.Enabled = true;
            btnSetAPI.Enabled = true;
            btnRegister.BackColor = Color.FromArgb(0, 86, 153);
        }

        /// <summary>
        /// Blanks the activation value and password for the current cloud/local mode and rewrites
        /// the whole account XML in UTF-8. ValidateVersion will then find no key at the next start.
        /// </summary>
        private void UpdateActive()
        {
            ACCOUNT objAccount = Helpers.GetAccount();
            if (AppInfo.CLOUD_LOCAL == "True")
            {
                objAccount.ACTIVE_CLOUD = "";
                objAccount.PASS_CLOUD = "";
            }
            else
            {
                objAccount.PASS_LOCAL = "";
                objAccount.ACTIVE_LOCAL = "";
            }
            TextWriter writer = new StreamWriter(AppInfo.PATH_XML_ACCOUNT, false, Encoding.GetEncoding(65001));
            var serializer = new XmlSerializer(objAccount.GetType());
            serializer.Serialize(writer, objAccount);
            writer.Close();
        }
        #endregion

        #region Event Click

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Opens the register screen modally with the current activation value. The menu is
            // hidden first.
            frmMain f_frmMain = new frmMain("frmRegisterUser", _sActive);
            this.Hide();
            // frmMain._activated is read as a static flag, so the new window unlocks its buttons
            // before it is shown.
            if (frmMain._activated)
            {
                f_frmMain.EnableButton(true);
            }
            f_frmMain.ShowDialog();
        }

        private void btnSetAPI_Click(object sender, EventArgs e)
        {
            // Same flow as Register, but opens the API settings screen.
            frmMain f_frmMain = new frmMain("frmConnectAPI", _sActive);
            this.Hide();
            if (frmMain._activated)
            {
                f_frmMain.EnableButton(true);
            }
            f_frmMain.ShowDialog();
        }

        /// <summary>
        /// Shows the activation dialog modally. OK unlocks the menu, No quits the application, and
        /// any other result leaves the menu unchanged.
        /// </summary>
        private void btnActivition_Click(object sender, EventArgs e)
        {
            var _activePopup = new frmActivation(this);
            _activePopup.WindowState = FormWindowState.Normal;
            _activePopup.StartPosition = FormStartPosition.CenterScreen;
            var dialogResult = _activePopup.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                tlpButton.RowStyles[1].Height = 0;
                btnActivition.Visible = false;
                btnRegister.Enabled = true;
                btnSetAPI.Enabled = true;
                btnRegister.BackColor = Color.FromArgb(0, 86, 153);
            }
            else if (dialogResult == DialogResult.No)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Only true has an effect; passing false does not lock the buttons again.
        /// </summary>
        public void EnableButton(bool status)
        {
            if (status)
            {
                tlpButton.RowStyles[1].Height = 0;
                btnActivition.Visible = false;
                btnRegister.Enabled = true;
                btnSetAPI.Enabled = true;
                btnRegister.BackColor = Color.FromArgb(0, 86, 153);
            }
        }

        /// <summary>
        /// Only hides the form. The timers and the socket keep running.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Hide();
            return;
        }
        #endregion

        #region function websocket

        private void Websocket_DataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the socket library's thread. It first sets _flag to true, which ends any connect
        /// wait. The message is matched by substring against each push event name, and messages
        /// carrying the delete-mode marker are ignored. A message that matches several names is
        /// handled once for each, in order: information runs category "2", accounting "3", accept
        /// "1", and print writes one JSON file per body entry that has a Form_ID.
        /// </summary>
        private void Websocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            _flag = true;
            string message = e.Message;
            string patienInformation_Event = AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION;
            string patienAccounting_Event = AppInfo.PUSH_API_EVENT_PATIENT_ACCOUNT;
            string patienAccept_Event = AppInfo.PUSH_API_EVENT_PATIENT_ACCEPT;
            string patienPrint001_Event = AppInfo.PUSH_API_EVENT_PRINT001;
            string patient_Mode_Delete = AppInfo.PUSH_API_EVENT_PATIENT_MODE_DELETE;
            Log4Net.Info($"Form {Name} -Websocket_MessageReceived: " + message);
            if (message.Contains(patienInformation_Event) && !message.Contains(patient_Mode_Delete))
            {
                PUSH_PATIEN_INFOMATION push_Patien_Infomation = JsonConvert.DeserializeObject<PUSH_PATIEN_INFOMATION>(e.Message);
                GetPatientInfor(push_Patien_Infomation.Data.Body.Patient_ID, "");
                LoadM12Detail("2");
            }
            if (message.Contains(patienAccounting_Event) && !message.Contains(patient_Mode_Delete))
            {
                PUSH_PATIEN_ACCOUNT push_Patien_Account = JsonConvert.DeserializeObject<PUSH_PATIEN_ACCOUNT>(e.Message);
                GetPatientInfor(push_Patien_Account.Data.Body.Patient_ID, "");
                LoadM12Detail("3");
            }
            if (message.Contains(patienAccept_Event) && !message.Contains(patient_Mode_Delete))
            {
                PUSH_PATIEN_ACCEPT push_Patien_Accept = JsonConvert.DeserializeObject<PUSH_PATIEN_ACCEPT>(e.Message);
                // Accept is the only event that passes an insurance combination number on to the
                // merge.
                GetPatientInfor(push_Patien_Accept.Data.Body.Patient_ID, push_Patien_Accept.Data.Body.Insurance_Combination_Number);
                LoadM12Detail("1");
            }
            if (message.Contains(patienPrint001_Event) && !message.Contains(patient_Mode_Delete))
            {
                PUSH_PATIENT_PRINT001 push_Patien_Print = JsonConvert.DeserializeObject<PUSH_PATIENT_PRINT001>(e.Message);
                if(push_Patien_Print.Data.Body.Count > 0)
                {
                    foreach (var item in push_Patien_Print.Data.Body)
                    {
                        if(!string.IsNullOrEmpty(item.Form_ID))
                        {
                            GetPatientInforPrint001(item.Data_ID, item.Form_ID);
                        }
                    }
                }
            }
            // Set after the first message is handled. The constructor then skips settings loading,
            // and the network-recovery handler becomes active.
            AppInfo.CHECK_SOCKET = true;
        }
        /// <summary>
        /// Closed runs on the socket library's thread. If the internet is unreachable,
        /// IsCloseSocketByInternet is set, so NetworkChange_NetworkAvailabilityChanged reconnects
        /// once the network returns. Clearing the socket lets the five-second timer reconnect as
        /// well.
        /// </summary>
        private void Websocket_Closed(object sender, EventArgs e)
        {
           
            Log4Net.Info($"Form {Name} -Websocket_Closed: " + e.ToString());
            if(!Helpers.IsConnectedToInternet())
            {
                Log4Net.Info($"Form {Name} -Websocket_Closed: ネットワークから切断されました。");
                AppInfo.IsCloseSocketByInternet = true;
            }
            AppInfo._websocket = null;


        }

        /// <summary>
        /// Clears the socket so the timer reconnects, and sets _flag to false so any wait loop
        /// ends.
        /// </summary>
        private void Websocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            AppInfo._websocket = null;
            _flag = false;
            Log4Net.Error($"Form {Name} -Websocket_Error: " + e.ToString());
        }
        /// <summary>
        /// Subscribes to every event ("*") with a new GUID as req.id. Replace swaps the single
        /// "key" placeholder in the template for that GUID.
        /// </summary>
        private void websocket_Opened(object sender, EventArgs e)
        {
            string key = Guid.NewGuid().ToString();
            string convertString = "{\"command\": \"subscribe\",\"req.id\": \"key\",\"event\": \"*\"}";
            convertString = convertString.Replace("key", key);
            AppInfo._websocket.Send(convertString);
            Log4Net.Info($"Form {Name} -websocket_Opened: " + convertString);
        }


        #endregion

        #region Call API Websocket

        /// <summary>
        /// Runs every five seconds on a thread-pool thread. With no socket and a configured
        /// WS_SERVER, it connects and blocks until _flag is set. With a live socket and a
        /// SERVER_API containing "weborca", it sends an empty frame instead.
        /// </summary>
        private void OnElapsed_TimersTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
          
            if (_isProcessing)
                return;
            _isProcessing = true;
            try
            {
                if (AppInfo._websocket == null)
                {
                    if (!string.IsNullOrEmpty(AppInfo.WS_SERVER))
                    {
                        _flag = null;
                        var theTask = Task.Run(() =>
                        {
                            ConnectWebSocket();
                        });

                        while (!_flag.HasValue)
                        {
                            theTask.Wait();
                        }

                        if (_flag == false)
                        {
                            Log4Net.Info("Connection Failed...");
                            // The socket is cleared again after a failure, so the next tick makes
                            // a new attempt.
                            AppInfo._websocket = null;
                        }
                        else
                        {
                            Log4Net.Info("Reconnect Success");
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(AppInfo.SERVER_API) && AppInfo.SERVER_API.Contains("weborca"))
                {
                    AppInfo._websocket.Send(string.Empty);
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error("OnElapsed_TimersTimer" + ex.Message, ex);
            }
            finally
            {
                // Released in finally, so an exception cannot block later ticks.
                _isProcessing = false;
            }
        }

        #endregion

        #region api
        /// <summary>
        /// Posts the system01 list request with Request_Number "04" and returns the parsed XML. The
        /// path gets an "/api" prefix when SERVER_API contains "weborca" or WEBORCA_ONPRE contains
        /// "True". If SERVER_API is null, the URL stays empty.
        /// </summary>
        internal async Task<xmlio2> GetAPIJapanCode(string data_ID)
        {
            string url = string.Empty;
            if (AppInfo.SERVER_API != null)
            {
                if (AppInfo.SERVER_API.Contains("weborca") || AppInfo.WEBORCA_ONPRE.Contains("True"))
                {
                    url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api/api01rv2/system01lstv2";
                }
                else
                {
                    url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api01rv2/system01lstv2";
                }
            }

            string strTemp = "<data>" +
                             "<system01_managereq type = \"record\"> " +
                                "<Request_Number type = \"string\">04</Request_Number>  " +
                                "<Base_Date type = \"string\"></Base_Date> " +
                             "</system01_managereq> " +
                             "</data> ";

            // ConfigureAwait(false) keeps the continuation off the UI thread, which the caller
            // blocks with Wait.
            xmlio2 response = await ConnectAPI.CallAPIJapanCode<xmlio2>(url, strTemp).ConfigureAwait(false);
            if (response != null)
            {
                // _flagAPI is set before the method returns. This is what lets the caller's wait
                // loop end.
                _flagAPI = true;
            }
            else
            {
                _flagAPI = false;
            }
            return response;
        }

        /// <summary>
        /// Appends the institution code to the configured password URL, sends the fixed user name
        /// with the given password, and returns the raw response text. Null counts as failure.
        /// </summary>
        internal async Task<string> GetAPIPassword(string pnCode, string passWord)
        {

            string url = AppInfo.URL_ZALLEVEX_ORCARE + pnCode;
            string user = AppInfo.USER_NAME_ZALLEVEX_ORCARE;
            
            string response = await ConnectAPI.GetAPIPassword(url, user, passWord).ConfigureAwait(false);
            if (response != null)
            {
                _flagAPI = true;
            }
            else
            {
                _flagAPI = false;
            }
            return response;
        }

        /// <summary>
        /// Requests the form data for one Data_ID and parses the JSON reply into a plain object.
        /// The caller writes it out with ToString.
        /// </summary>
        private async Task<Object> GetAPIPatietPrint001(string data_ID)
        {
            string url = string.Empty;
            if (AppInfo.SERVER_API.Contains("weborca") || AppInfo.WEBORCA_ONPRE.Contains("True"))
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api/api01rv2/formdatagetv2";
            }
            else
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api01rv2/formdatagetv2";
            }
            
            // Data_ID is inserted into the request body through placeholder {0}.
            string content = string.Format("" +
                                    "<data>\t\t" +
                                    "<data type =\"record\">" +
                                        "<Data_ID type =\"string\">{0}</Data_ID>" +
                                    "</data>\t" +
                                    "</data>\t"
                                    , data_ID);
            Object response = await ConnectAPI.CallAPIFromServerJson<Object>(url, content).ConfigureAwait(false);
            if (response != null)
            {
                _flagAPI = true;
            }
            else
            {
                _flagAPI = false;
            }
            return response;
        }

        /// <summary>
        /// Gets the patient's details as JSON. Success requires both a response and a
        /// patientinfores section, so a reply without patient data counts as a failure.
        /// </summary>
        private async Task<ApiPatientInformation> GetAPIPatienInfo(string patient_ID)
        {
            string url = string.Empty;
            if (AppInfo.SERVER_API.Contains("weborca") || AppInfo.WEBORCA_ONPRE.Contains("True"))
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api/api01rv2/patientgetv2?id=" + patient_ID + "&format=json";
            }
            else
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api01rv2/patientgetv2?id=" + patient_ID + "&format=json";
            }
            ApiPatientInformation result = await ConnectAPI.CallAPIFromServer<ApiPatientInformation>(url, null).ConfigureAwait(false);
            if (result != null && result.patientinfores != null)
            {
                _flagAPI = true;
            }
            else
            {
                _flagAPI = false;
            }
            return result;
        }

        /// <summary>
        /// Asks for the patient's appointment list with class=01. Patient_ID is filled in through
        /// placeholder {0}.
        /// </summary>
        private async Task<xmlio2> GetAPIInfoReservation(string patient_ID)
        {
            string url = string.Empty;
            if (AppInfo.SERVER_API.Contains("weborca") || AppInfo.WEBORCA_ONPRE.Contains("True"))
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api/api01rv2/appointlst2v2?class=01";
            }
            else
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api01rv2/appointlst2v2?class=01";
            }

            string strTemp = "<data>" +
                             "<appointlst2req type = \"record\">" +
                                "<Patient_ID type =\"string\">{0}</Patient_ID> " +
                                "<Base_Date type =\"string\"></Base_Date> " +
                             "</appointlst2req> " +
                             "</data >";


            strTemp = string.Format(strTemp, patient_ID);

            xmlio2 response = await ConnectAPI.CallAPIJapanCode<xmlio2>(url, strTemp).ConfigureAwait(false);
            if (response != null)
            {
                _flagAPI = true;
            }
            else
            {
                _flagAPI = false;
            }
            return response;
        }

        private async Task<xmlio2> GetAPIInfoStorage(string patient_ID)
        {
            string url = string.Empty;
            if (AppInfo.SERVER_API.Contains("weborca") || AppInfo.WEBORCA_ONPRE.Contains("True"))
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api/api01rv2/incomeinfv2?class=01";
            }
            else
            {
                url = AppInfo.SERVER_API + ":" + AppInfo.API_PORT + "/api01rv2/incomeinfv2?class=01";
            }

            string strTemp = "<data>" +
                             "<private_objects type = \"record\">" +
                                "<Patient_ID type =\"string\">{0}</Patient_ID> " +
                                "<Perform_Month type =\"string\">{1}</Perform_Month> " +
                             "</private_objects> " +
                             "</data >";


            strTemp = string.Format(strTemp, patient_ID, DateTime.Now.ToString("yyyy-MM"));

            xmlio2 response = await ConnectAPI.CallAPIJapanCode<xmlio2>(url, strTemp).ConfigureAwait(false);
            if (response != null)
            {
                _flagAPI = true;
            }
            else
            {
                _flagAPI = false;
            }
            return response;
        }

        /// <summary>
        /// Tests the HTTP API with a fixed appointment request, using the certificate file,
        /// credentials and server:port from AppInfo. The boolean result goes only into _flag, which
        /// the constructor path and the network-recovery handler wait on.
        /// </summary>
        private async Task CallAPI()
        {
            data requestData = new data()
            {
                appointlst2req = new appointlst2req()
                {
                    Patient_ID = "00001",
                    Base_Date = "",
                },
            };
            string pathPem = AppInfo.PATH_PEM;
            string passwordPem = AppInfo.PASSWORD_PEM;
            string apiUser = AppInfo.API_USER;
            string apiPass = AppInfo.API_KEY;
            string apiServer = AppInfo.SERVER_API + ":" + AppInfo.API_PORT;
            bool response = await ConnectAPI.TestAPI<JSONResult<List<data>>>(pathPem, passwordPem, apiUser, apiPass, apiServer, requestData).ConfigureAwait(false);

            if (response)
            {
                _flag = true;
            }
            else
            {
                _flag = false;
            }
        }
        #endregion
    }
}
