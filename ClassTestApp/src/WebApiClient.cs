/*
 * Talks to a LoRaWAN gateway over a WebSocket using JSON commands identified by their cmd field,
 * and defines the request and response shapes for that protocol. ApiWebVega opens the socket and
 * sends auth_req as soon as it opens. It keeps the token from auth_resp and sends data and close
 * requests built from the structs here. Each incoming message is read once to get cmd and again
 * into the matching type, and every event is raised through the SynchronizationContext captured in
 * the constructor. DataLoraWan separately parses a pipe-delimited text line into its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Sockets;
using System.Threading;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;


namespace ClassTestApp
{
    /// <summary>
    /// Fields hold raw substrings of the parsed line. DataByte is not filled by the parser.
    /// </summary>
    public class DataLoraWan
    {
        public string GatewayID { get; set; }
        public string DevEUI { get; set; }
        public string DateTime { get; set; }
        public string TypeData { get; set; }
        public string Data { get; set; }
        public byte[] DataByte { get; set; }
        public string DR { get; set; }
        public string Fcnt { get; set; }
        public string Freq { get; set; }
        public string Port { get; set; }
        public string RSSI { get; set; }
        public string SNR { get; set; }
        /// <summary>
        /// Set to true only when the line has no "GW-" marker. The default constructor leaves it
        /// false.
        /// </summary>
        public bool err = false;
        public DataLoraWan() { }
        public DataLoraWan(string st)
        {
            err = !InitializeData(st);
        }
        private bool InitializeData(string st)
        {
            // For "GW-12:rx|AA BB|d|868.1|SF7|RSSI -50|7.5|CNT 3|PORT 2|" this yields GatewayID
            // "12", TypeData "rx", DevEUI "AABB", DateTime "d", Freq "868.1", DR "SF7", RSSI "RSSI
            // -50", SNR "7.5", Fcnt "CNT 3" and Port "PORT 2". RSSI, Fcnt and Port keep their
            // labels.
            int k = st.IndexOf("GW-");
            // Only the GW- check reports failure. If a later delimiter or label is missing,
            // IndexOf returns -1 and Substring throws instead.
            if (k == -1) return false;
            else GatewayID = st.Substring(k+3, st.IndexOf(":", k+3) - (k + 3));
            k = st.IndexOf(":", k + 3);
            TypeData = st.Substring(k + 1, st.IndexOf("|", k + 1) - (k + 1));
            k = st.IndexOf("|", k + 1);
            DevEUI = st.Substring(k + 1, st.IndexOf("|", k + 1) - (k + 1));
            // Spaces are stripped, so "AA BB" becomes "AABB" and can be sent as the devEui of a
            // data request.
            DevEUI = DevEUI.Replace(" ", "");
            k = st.IndexOf("|", k + 1);
            DateTime = st.Substring(k + 1, st.IndexOf("|", k + 1) - (k + 1));
            k = st.IndexOf("|", k + 1);
            Freq = st.Substring(k + 1, st.IndexOf("|", k + 1) - (k + 1));
            k = st.IndexOf("|", k + 1);
            DR = st.Substring(k + 1, st.IndexOf("|", k + 1) - (k + 1));
            k = st.IndexOf("RSSI", k+1);
            RSSI = st.Substring(k, st.IndexOf("|", k + 5) - k);
            k = st.IndexOf("|", k + 5);
            SNR = st.Substring(k + 1, st.IndexOf("|", k + 1) - (k + 1));
            k = st.IndexOf("CNT", k+1);
            Fcnt = st.Substring (k, st.IndexOf("|", k+4) -k);
            k = st.IndexOf("PORT", k);
            Port = st.Substring(k, st.IndexOf("|", k + 5) - k);
            return true;
        }
    }

    /// <summary>
    /// Класс для получения информации, когда что-то прилетит на шлюз
    /// </summary>
    public class RX
    {
        /// <summary>
        /// Field names match the JSON keys of an rx message, which Newtonsoft maps onto these
        /// public fields.
        /// </summary>
        public bool ack;
        public string appEui;
        public string cmd;
        public string data;
        public string devEui;
        public string dr;
        public int fcnt;
        public int freq;
        public string gatewayId;
        public int port;
        public int rssi;
        public float snr;
        public long ts;
        public string type;
        public DateTime GetTime()
        {
            // ts is in milliseconds counted from the Unix epoch, and the base is four hours later.
            // For example, ts = 3600000 gives 05:00 on the epoch day, with DateTimeKind
            // Unspecified.
            DateTime dat = new DateTime(1970, 1, 1, 4, 0, 0);
            dat = dat.AddMilliseconds(ts);
            return dat;
        }
    }
    /// <summary>
    /// Класс для получения команды статуса работы
    /// </summary>
    public class GetDataResp
    {
        public string appEui { get; set; }
        public string cmd { get; set; }
        public List<DataList> data_list { get; set; } //!<--- структура данных со списком
        public string devEui { get; set; }
        public string direction { get; set; }
        public bool status { get; set; }
        public int totalNum { get; set; }
        public struct DataList
        {
            public bool ack { get; set; }
            public string data { get; set; }
            public string dr { get; set; }
            public int fcnt { get; set; }
            public int freq { get; set; }
            public string gatewayId { get; set; }
            public int port { get; set; }
            public int rssi { get; set; }
            public float snr { get; set; }
            public long ts { get; set; }
            public string type { get; set; }
        }
        public DateTime GetTime(int num)
        {
            DateTime dat = new DateTime(1970, 1, 1, 4, 0, 0);
            // num must not be negative and data_list must be set. A num at or past Count returns
            // the base time without adding any ts.
            if (num < data_list.Count)
            {
                dat = dat.AddMilliseconds(data_list[num].ts);
            }
            return dat;
        }
    }
    /// <summary>
    /// Класс для получения комманды
    /// </summary>
    public struct CmdEnum
    {
        /// <summary>
        /// Only cmd is read, which lets the receive handler check any message type before
        /// deserializing it fully.
        /// </summary>
        public string cmd{ get; set; }
    }

    /// <summary>
    /// Класс авторизации запрос
    /// </summary>
    public struct AuthReq
    {
        /// <summary>
        /// Property names become the JSON keys as written, so their lower-case spelling is part of
        /// the protocol.
        /// </summary>
        public string login { get; set; }
        public string password { get; set; }
        public string cmd { get; set; }
    }
    /// <summary>
    /// класс авторизации ответ
    /// </summary>
    public struct AuthResp
    {
        public string cmd { get; set; }
        public bool status { get; set; }
        public string token { get; set; }
        public string device_access { get; set; }
        public List<string> command_list { get; set; }//----------массив команд
    }
    /// <summary>
    /// Класс для работы со строками
    /// </summary>
    public struct DeserializeReadMsg
    {
        public string cmd { get; set; }
        public string color { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// класс для закрытия авторизации запрос
    /// </summary>
    public struct CloseAuthReq
    {
        public string cmd { get; set; }
        public string token { get; set; }
    }
    /// <summary>
    /// класс для закрытия авторизации ответ
    /// </summary>
    public struct CloseAuthResp
    {
        public string cmd { get; set; }
        public bool status { get; set; }
        public string err_string { get; set; }
    }
    /// <summary>
    /// Класс проверки работоспособности запрос 
    /// </summary>
    public struct GetDataReq
    {
        public string cmd { get; set; }
        public string devEui { get; set; }
        /// <summary>
        /// A public field, serialized as a nested "select" object holding limit.
        /// </summary>
        public Select select; 
        public struct Select
        {
            public int limit;
        }
    }
    /// <summary>
    /// Класс отправки бита ключа
    /// </summary>
    public struct TokenAuthReq
    {
        public string cmd { get; set; }
        public string token { get; set; }
    }
    /// <summary>
    /// Класс авторизации по токену
    /// </summary>
    public struct TokenAuthResp
    {
        public string cmd { get; set; }
        public bool status { get; set; }
        public string err_string { get; set; }
        public string token { get; set; }
    }
    /// <summary>
    /// Класс связи WebSocket для шлюза LoRaWan Vega
    /// </summary>
    class ApiWebVega
    {
        /// <summary>
        /// Replaced whenever ConnectSocket gets a different URL or finds the socket neither open
        /// nor connecting.
        /// </summary>
        private WebSocket4Net.WebSocket WebSockVega;
        /// <summary>
        /// Captured on the constructing thread, and all events are posted to it, so on a WinForms
        /// UI thread handlers run there. If that thread had no context, this is null and every Post
        /// call throws.
        /// </summary>
        private SynchronizationContext synchContext;
        /// <summary>
        /// Set from auth_resp and sent back by CloseSock. It stays null until the first auth
        /// response arrives.
        /// </summary>
        private string Token;
        private string Login;
        private string Password;
        private string SockUrl;

        private string JsonAuth
        {
            // Built on every read from the current Login and Password, which is why ConnectSocket
            // stores the credentials before anything is sent.
            get
            {
                AuthReq myAuthReq = new AuthReq
                {
                    cmd = "auth_req",
                    login = Login,
                    password = Password
                };
                string mysendMess = Newtonsoft.Json.JsonConvert.SerializeObject(myAuthReq);
                return mysendMess;
            }
             
        }

        public event EventHandler<RX> eventGetDataRespRX; //---событие получения RX
        public event EventHandler<GetDataResp> eventGetDataResp; //--событие получения данных
        public event EventHandler<string> eventSockMessageReceived; //--событие о принятом сообщении
        public event EventHandler eventSockClosed; //---событие о закрытии порта
        public event EventHandler eventSockError; //---событие об ошибке
        public event EventHandler eventSockOpen; //---событие об открытии порта

        /// <summary>
        /// Collects the text of every console message as it arrives.
        /// </summary>
        List<string> messageList = new List<string>();

        public ApiWebVega()
        {
            synchContext = SynchronizationContext.Current;
        }
        /// <summary>
        /// Функция подключения к устройству LoraWan по расширению WebSocket
        /// </summary>
        /// <param name="ip">IP-адрес сервера</param>
        /// <param name="port">Порт подключения</param>
        public void ConnectSocket(string ip, string port, string login, string pass)
        {
            Login = login;
            Password = pass;
            string url = string.Format("ws://{0}:{1}/", ip, port);
            // An existing socket is dropped when the URL changed or it is neither open nor
            // connecting. Its handlers are detached first so it can no longer raise events here,
            // and it is closed only while still active.
            if (WebSockVega != null && (SockUrl != url || (WebSockVega.State != WebSocket4Net.WebSocketState.Open && WebSockVega.State != WebSocket4Net.WebSocketState.Connecting)))
            {
                WebSockVega.Opened -= WebSockVega_Opened;
                WebSockVega.Error -= WebSockVega_Error;
                WebSockVega.Closed -= WebSockVega_Closed;
                WebSockVega.MessageReceived -= WebSockVega_MessageReceived;
                if (WebSockVega.State == WebSocket4Net.WebSocketState.Open || WebSockVega.State == WebSocket4Net.WebSocketState.Connecting)
                    WebSockVega.Close();
                WebSockVega = null;
            }
            // A new socket sends auth from its Opened handler. An open socket for the same URL
            // re-authenticates at once with the new credentials, and one still connecting is left
            // to its pending Opened event.
            if (WebSockVega == null)
            {
                SockUrl = url;
                WebSockVega = new WebSocket4Net.WebSocket(url,"",null,null,"","",WebSocket4Net.WebSocketVersion.None,null);
                WebSockVega.Opened += new EventHandler(WebSockVega_Opened);
                WebSockVega.Error += new EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>(WebSockVega_Error);
                WebSockVega.Closed += new EventHandler(WebSockVega_Closed);
                WebSockVega.MessageReceived += new EventHandler<WebSocket4Net.MessageReceivedEventArgs>(WebSockVega_MessageReceived);
                WebSockVega.Open();
            }
            else if (WebSockVega.State == WebSocket4Net.WebSocketState.Open) WebSockVega.Send(JsonAuth);
        }
        /// <summary>
        /// Отсоединение от шлюза
        /// </summary>
        public void CloseSock()
        {
            // Only asks the gateway to end the session with the stored Token. The socket stays
            // open, and WebSockVega must already exist.
            CloseAuthReq myClose = new CloseAuthReq
            {
                cmd = "close_auth_req",
                token = Token               
            };
            WebSockVega.Send(Newtonsoft.Json.JsonConvert.SerializeObject(myClose) );
        }
        /// <summary>
        /// Функция отправки запроса на получение данных
        /// </summary>
        /// <param name="devEui">Идентификатор устройства</param>
        /// <param name="limit">Количество записей</param>
        public void GetDataReq(string devEui, int limit)
        {
            // The nested initializer sets limit inside the Select struct field, so the request
            // carries a select object with the record count.
            GetDataReq TestReq = new GetDataReq
            {
                cmd = "get_data_req",
                devEui = devEui,
                select = {limit=limit }
            };
            
            string cc = Newtonsoft.Json.JsonConvert.SerializeObject(TestReq);

            WebSockVega.Send(Newtonsoft.Json.JsonConvert.SerializeObject(TestReq));
        }

        private void WebSockVega_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            // Runs on the socket's thread. The message is parsed once only for cmd and then again
            // into the matching type, and each event is posted to the captured context, not raised
            // inline.
            CmdEnum myCmd = Newtonsoft.Json.JsonConvert.DeserializeObject<CmdEnum>(e.Message);
            if (myCmd.cmd == "console")
            {
                DeserializeReadMsg objMsg = Newtonsoft.Json.JsonConvert.DeserializeObject<DeserializeReadMsg>(e.Message);
                messageList.Add(objMsg.message);
                synchContext.Post(delegate
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, objMsg.message);
                }, null);                
            }
            else if (myCmd.cmd == "auth_resp")
            {
                AuthResp _MessAuthResponse;
                _MessAuthResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<AuthResp>(e.Message);
                // Token is stored on the socket thread before posting, so CloseSock can use it
                // even before the handlers run.
                Token = _MessAuthResponse.token;
                synchContext.Post(delegate
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, string.Format("auth status = {0}", _MessAuthResponse.status));
                }, null);                    
            }
            else if (myCmd.cmd == "get_data_resp")
            {
                GetDataResp myObj = Newtonsoft.Json.JsonConvert.DeserializeObject<GetDataResp>(e.Message);
                synchContext.Post(delegate
                {
                    if (eventGetDataResp != null) eventGetDataResp(sender, myObj);
                }, null);                
            }
            else if (myCmd.cmd == "close_auth_resp")
            {
                CloseAuthResp myClose = Newtonsoft.Json.JsonConvert.DeserializeObject<CloseAuthResp>(e.Message);
                synchContext.Post(delegate
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, string.Format("close status = {0}", myClose.status));
                }, null);                
            }
            else if (myCmd.cmd == "rx")
            {
                // rx raises eventGetDataRespRX with the parsed object and also a summary line on
                // eventSockMessageReceived.
                RX myObj = Newtonsoft.Json.JsonConvert.DeserializeObject<RX>(e.Message);
                synchContext.Post(delegate
                {
                    if (eventGetDataRespRX != null) eventGetDataRespRX(sender, myObj);
                    if (eventSockMessageReceived != null)
                        eventSockMessageReceived(sender, string.Format("test rx: {2} {3}, devEui = {0}, data = {1}",myObj.devEui,myObj.data,myObj.GetTime().ToShortDateString(),myObj.GetTime().ToLongTimeString()));    
                }, null);
            }
            else
            {
                // Unrecognised cmd values are passed on as the raw message text.
                synchContext.Post(delegate
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, e.Message); 
                } ,null);
            }
        }

        
        private async Task GetData(DeserializeReadMsg objMsg)
        {
            
            // Parses a text line and, only when it has a GW- marker, requests one record for its
            // DevEUI.
            DataLoraWan myData = new DataLoraWan(objMsg.message);
            if (!myData.err)
                GetDataReq(myData.DevEUI, 1);
        }
        private void WebSockVega_Closed(object sender, EventArgs e)
        {
            // Closed and Error are only forwarded to the captured context; no reconnect is
            // attempted here.
            synchContext.Post(delegate
            {
                if (eventSockClosed != null) eventSockClosed(sender, e);
            }, null);
        }

        private void WebSockVega_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            synchContext.Post(delegate
            {
                if (eventSockError != null) eventSockError(sender, e); 
            }, null);
        }

        private void WebSockVega_Opened(object sender, EventArgs e)
        {
            synchContext.Post(delegate
            {
                // Posted with a null sender, unlike the other events, which pass the socket.
                if (eventSockOpen != null) eventSockOpen(null, EventArgs.Empty);
            }, null);
            // Sent directly on the socket thread right after the event is queued, without waiting
            // for the posted handler.
            WebSockVega.Send(JsonAuth);
        }
    }
}
