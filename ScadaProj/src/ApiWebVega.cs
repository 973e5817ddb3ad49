/*
 * Wraps a WebSocket4Net client for a server that exchanges JSON objects tagged by a cmd field.
 * ConnectSocket opens the socket, and the Opened handler then sends an auth_req built from the
 * stored login and password. The auth_resp reply supplies the token that CloseSock later sends in
 * close_auth_req. Each incoming message is first read only for its cmd, then deserialized into the
 * matching type, and the result is posted to the SynchronizationContext captured in the
 * constructor, so subscribers run there rather than on the socket's thread. GetDataReq needs
 * ConnectSocket to have created the socket first.
 */
using System;
using System.Collections.Generic;
using WebSocket4Net;
using System.Threading;
using Newtonsoft.Json;

namespace ScadaProj
{
    /// <summary>
    /// Reading a message into this struct keeps only cmd, which is enough to choose the full type
    /// to deserialize.
    /// </summary>
    public struct CmdEnum
    {
        public string cmd { get; set; }
    }

    public struct AuthReq
    {
        public string login { get; set; }
        public string password { get; set; }
        public string cmd { get; set; }
    }
    public struct AuthResp
    {
        public string cmd { get; set; }
        public bool status { get; set; }
        public string token { get; set; }
        public string device_access { get; set; }
        public List<string> command_list { get; set; }
    }
    public struct DeserializeReadMsg
    {
        public string cmd { get; set; }
        public string color { get; set; }
        public string message { get; set; }
    }
    public struct CloseAuthReq
    {
        public string cmd { get; set; }
        public string token { get; set; }
    }
    public struct CloseAuthResp
    {
        public string cmd { get; set; }
        public bool status { get; set; }
        public string err_string { get; set; }
    }
    public struct GetDataReq
    {
        public string cmd { get; set; }
        public string devEui { get; set; }
        /// <summary>
        /// A public field rather than a property, but still written by Json.NET, so the request
        /// carries a nested object such as "select":{"limit":1}.
        /// </summary>
        public Select select;
        public struct Select
        {
            public int limit;
        }
    }
    public struct TokenAuthReq
    {
        public string cmd { get; set; }
        public string token { get; set; }
    }
    public struct TokenAuthResp
    {
        public string cmd { get; set; }
        public bool status { get; set; }
        public string err_string { get; set; }
        public string token { get; set; }
    }

    class ApiWebVega
    {
        private WebSocket WebSockVega;
        private SynchronizationContext synchContext;
        /// <summary>
        /// Set from each auth_resp; until one arrives, the close request carries a null token.
        /// </summary>
        private string Token;
        private string Login;
        private string Password;
        private string Url;

        /// <summary>
        /// Built anew on every read from the current Login and Password, so the credentials from
        /// the latest ConnectSocket call are the ones sent.
        /// </summary>
        private string JsonAuth
        {
            get
            {
                AuthReq reqAuth = new AuthReq
                {
                    cmd = "auth_req",
                    login = Login,
                    password = Password
                };
                string jsonReqAuth = JsonConvert.SerializeObject(reqAuth);
                return jsonReqAuth;
            }
        }
        /// <summary>
        /// The text of each console message is appended here before its event is raised.
        /// </summary>
        private List<string> messageList = new List<string>(); // массив сообщений

        public event EventHandler<RX> eventGetDataRespRX;
        public event EventHandler<GetDataResp> eventGetDataResp;
        public event EventHandler<string> eventSockMessageReceived;
        public event EventHandler eventSockClosed;
        public event EventHandler eventSockError;
        public event EventHandler eventSockOpen;
        /// <summary>
        /// Captures the calling thread's context; constructing the object on the UI thread makes
        /// every event below fire on that thread.
        /// </summary>
        public ApiWebVega()
        {
            synchContext = SynchronizationContext.Current; // Синхронизация потока.
            // синхронизация UI из вторичного (обратного) потока. Из-за этого раньше была ошибка
            // System.InvalidOperationException: 'Для элемента управления делается несанкционированная попытка доступа к элементу...
        }

        public void ConnectSocket(string ip, string port, string login, string pass)
        {
            Login = login;
            Password = pass;
            string url = $"ws://{ip}:{port}/";
            // A new socket is made only when there is none, the old one is Closed, or the address
            // changed, and only for a non-empty ip. Calling again with the same ip and port while
            // open falls to the else branch and only re-authenticates with the new credentials.
            if ((WebSockVega == null || WebSockVega.State == WebSocketState.Closed || Url != url) && ip != "")
            {
                // An open socket at the old address is closed before the reference is replaced.
                if (WebSockVega != null && WebSockVega.State == WebSocketState.Open) WebSockVega.Close();
                Url = url;
                WebSockVega = new WebSocket(url);
                WebSockVega.Opened += WebSockVega_Opened;
                WebSockVega.Error += WebSockVega_Error;
                WebSockVega.Closed += WebSockVega_Closed;
                WebSockVega.MessageReceived += WebSockVega_MessageReceived;
                // Open only starts the connection; authorization is sent later from the Opened
                // handler.
                WebSockVega.Open();
            }
            else if (WebSockVega != null)
            {
                WebSockVega.Send(JsonAuth); // повторная авторизация в открытом подключении
            }


        }
        /// <summary>
        /// Asks the server to end the session for the last received token; the reply arrives as
        /// close_auth_resp and is reported as text.
        /// </summary>
        public void CloseSock()
        {
            CloseAuthReq objCloseAuth = new CloseAuthReq
            {
                cmd = "close_auth_req",
                token = Token
            };

            WebSockVega?.Send(JsonConvert.SerializeObject(objCloseAuth)); // no socket when Ip was empty
        }
        /// <summary>
        /// Sends get_data_req for one device with devEui passed through as given; the answer comes
        /// back as get_data_resp through eventGetDataResp.
        /// </summary>
        public void GetDataReq(string devEui, int limit)
        {
            /*
             * {
             * "cmd": "get_data_req",
             * "devEui": "01 60 87 15 00 00 9F 73",  
             * "select": {
             *     "limit": 1   // optional
             * }
             */
            GetDataReq req = new GetDataReq
            {
                cmd = "get_data_req",
                devEui = devEui,
                select = new GetDataReq.Select() { limit = limit }
            };

            WebSockVega.Send(JsonConvert.SerializeObject(req));
        }

        /// <summary>
        /// Runs on the socket's thread. The second deserialization picks its type by cmd: console,
        /// auth_resp and close_auth_resp are reported as text, get_data_resp and rx as typed
        /// objects, and any other cmd passes the raw JSON through eventSockMessageReceived.
        /// </summary>
        private void WebSockVega_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            var objEnum = JsonConvert.DeserializeObject<CmdEnum>(e.Message);

            if (objEnum.cmd == "console")
            {
                var objMsg = JsonConvert.DeserializeObject<DeserializeReadMsg>(e.Message);
                messageList.Add(objMsg.message);
                synchContext.Post(new SendOrPostCallback(delegate (object s)
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, objMsg.message);
                }), null);
            }
            else if (objEnum.cmd == "auth_resp")
            {
                var obj = JsonConvert.DeserializeObject<AuthResp>(e.Message);
                // The token is stored even when status is false, replacing any earlier one.
                Token = obj.token;
                synchContext.Post(new SendOrPostCallback(delegate (object s)
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, $"auth status = {obj.status}");
                }), null);
            }
            else if (objEnum.cmd == "get_data_resp")
            {
                var myObj = JsonConvert.DeserializeObject<GetDataResp>(e.Message);
                synchContext.Post(new SendOrPostCallback(delegate (object s)
                {
                    if (eventGetDataResp != null) eventGetDataResp(sender, myObj);
                }), null);
            }
            else if (objEnum.cmd == "close_auth_resp")
            {
                var myClose = JsonConvert.DeserializeObject<CloseAuthResp>(e.Message);
                synchContext.Post(new SendOrPostCallback(delegate (object s)
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, $"close status = {myClose.status}");
                }), null);
            }
            else if (objEnum.cmd == "rx")
            {
                var obj = JsonConvert.DeserializeObject<RX>(e.Message);
                synchContext.Post(new SendOrPostCallback(delegate (object s)
                {
                    if (eventGetDataRespRX != null) eventGetDataRespRX(sender, obj);
                    // An rx message raises both the typed event and a readable line with its time
                    // and payload.
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender,
                        $"test rx: {obj.GetTime().ToShortDateString()} {obj.GetTime().ToLongTimeString()}, devEui = {obj.devEui}, data = {obj.data}");
                }), null);
            }
            else
            {
                synchContext.Post(new SendOrPostCallback(delegate (object s)
                {
                    if (eventSockMessageReceived != null) eventSockMessageReceived(sender, e.Message);
                }), null);
            }
        }
        /// <summary>
        /// Parses a console line with DataLoraWan and, if the parse succeeded, requests that
        /// device's latest record (limit 1).
        /// </summary>
        private async System.Threading.Tasks.Task GetData(DeserializeReadMsg objMsg)
        {
            var myData = new DataLoraWan(objMsg.message);
            if (!myData.err) this.GetDataReq(myData.DevEUI, 1);
        }

        private void WebSockVega_Closed(object sender, EventArgs e)
        {
            synchContext.Post(new SendOrPostCallback(delegate (object s)
            {
                if (eventSockClosed != null) eventSockClosed(sender, e);
            }), null);
        }

        private void WebSockVega_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            synchContext.Post(new SendOrPostCallback(delegate (object s)
            {
                if (eventSockError != null) eventSockError(sender, e);
            }), null);
        }

        /// <summary>
        /// Raises eventSockOpen with a null sender, then sends the auth request directly on the
        /// socket's thread, so authorization follows every successful open.
        /// </summary>
        private void WebSockVega_Opened(object sender, EventArgs e)
        {
            synchContext.Post(new SendOrPostCallback(delegate (object s)
            {
                if (eventSockOpen != null) eventSockOpen(null, EventArgs.Empty);
            }), null);
            WebSockVega.Send(JsonAuth);
        }
    }
}
