using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using SocketSystem;
using MultiLang;
using MLRuntime;
using System.Net.Sockets;

namespace LAN_Modul
{
    /// <summary>
    /// Wrapper around one CSocketClient. Received data and connection status are static, so all
    /// instances share one buffer.
    /// </summary>
    public class EtherNet
    {
        public delegate void CONNECT_HANDLER(EtherNet eth, int conn);
        private CONNECT_HANDLER ethConnectHandler;
        public CONNECT_HANDLER GetConnectHandler
        {
            get { return this.ethConnectHandler; }
            set { this.ethConnectHandler = value; }
        }



        /// <summary>
        /// Static and shared across instances.
        /// </summary>
        public static int connected = 0;        // 0: nicht verbunden ; 1: verbunden ; 2: Fehler
        private CSocketClient client;
        public static volatile bool haveRx = false;      // sonst Fehler bei serialPort1_DataReceived, wenm die Antwort tröpfelnd kommt
        public static string rxString;

        public static bool gotRx = false;       // true, wenn ein T020537 von der Uhr abgeschickt wurde und eine Antwort an Program oder Form1 gesendet wurde

        /// <summary>
        /// Appends each received chunk as ASCII, so a reply arriving in pieces accumulates until
        /// ClearRX.
        /// </summary>
        public static void MessageHandlerClient(CSocketClient pSocket, int iNbrOfBytes)
        {
            // Extract data received from the UDP/Ethernet port
            try
            {
                rxString += System.Text.Encoding.ASCII.GetString(pSocket.GetRawBuffer, 0, iNbrOfBytes);
                haveRx = true;
            }
            catch (Exception e)
            {
                ErrTexte et = new ErrTexte();

                MessageBox.Show(e.Message, et.GetErrtext((int)ERRCANTSENDUHR.MESSAGEHANDLER),MessageBoxButtons.OK, MessageBoxIcon.Error /* Hand */);
            }
        }

        public static void CloseHandler(CSocketClient pSocket)
        {
            Console.WriteLine("Socket geschlossen (CloseHandler)");
        }

        public static void ErrorHandler(CSocketClient pSocket, Exception ex)
        {
            ErrTexte et = new ErrTexte();

            MessageBox.Show(ex.Message, et.GetErrtext((int)ERRCANTSENDUHR.ERRORHANDLER), MessageBoxButtons.OK, MessageBoxIcon.Error /* Hand */);
        }

        public static void ClearRX()
        {
            rxString = "";
        }

        public EtherNet()
        {
            connected = 0;     // nicht verbunden

            client = new CSocketClient(1024, null, MessageHandlerClient, CloseHandler, ErrorHandler);
        }

        public void OpenNet(string IPaddr, Int16 port)
        {
            string myAddress = IPaddr;

            // prüfen, ob der erste Wert eine Char ist. Wenn ja, wurde entweder eine Adresse oder PC-Name eingegeben
            // Wenn es eine Adresse ist, soll der String uebergeben werden
            // bei einem PC-Namen muss mit gethostbyname die zugehoerige Adresse
            // geholt werden
            char first;
            // IPaddr must not be empty. A leading digit means an IP literal; anything else is
            // resolved by DNS using the first address returned. On failure the user is told and
            // loopback is used.
            first = System.Convert.ToChar(IPaddr.Substring(0, 1));
            if (Char.IsDigit(first) == false) {
            try {
	                IPHostEntry hostEntry;
                hostEntry = Dns.GetHostEntry(IPaddr);
                IPAddress[] hlpIP = hostEntry.AddressList;
                myAddress = hlpIP[0].ToString();
        } catch {
   	        ErrTexte et = new ErrTexte();                          
            MessageBox.Show(et.GetErrtext((int)ERRCANTSENDUHR.HOSTSTIMMENNICHTUEBEREIN), et.GetErrtext((int)ERRORMESSAGES.ERROR), MessageBoxButtons.OK, MessageBoxIcon.Error /* Hand */);
            myAddress = "127.0.0.1";
		}
        }

            try
            {
                client.Connect(myAddress,port);
                // Set to 1 only after Connect returns; a failure leaves 2, and WriteNet sends only
                // when it is 1.
                connected = 1;
                System.Console.WriteLine("Verbindung erfolgt mit {0}", myAddress);


            }
            catch (Exception e)  {
                connected = 2;
                Console.WriteLine("Exception kommt: \n" + e.ToString() );
            }
        }

        public void CloseNet()
        {
            if (connected != 0)  {
                try {
                    client.Disconnect();
                    Console.WriteLine("Verbindung geschlossen");
                    client.Dispose();
                }
                catch (Exception e) {
                    Console.WriteLine("001 "+ e.ToString());
                }
            }
                // Reset in every case, even when Disconnect throws.
                connected = 0;       // nicht verbunden  

        }

        public void WriteNet(string cmd)
        {
            if (connected == 1) {
                // Cleared before sending so a flag left from an earlier reply is not taken as this
                // answer.
                haveRx = false;
                client.Send(cmd);
            }
        }

        public void WriteNet(Byte[] arr) {
            if (connected == 1) {
                haveRx = false;
                client.Send(arr);
            }
        }



    }
}
