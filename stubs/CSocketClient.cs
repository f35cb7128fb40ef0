// Ersatz für SocketSystem.CSocketClient: TCP-Client, der empfangene Bytes
// asynchron (eigener Lese-Thread) an den MessageHandler weitergibt.
using System;
using System.Net.Sockets;
using System.Threading;

namespace SocketSystem
{
    public class CSocketClient : IDisposable
    {
        public delegate void MESSAGE_HANDLER(CSocketClient pSocket, int iNumberOfBytes);
        public delegate void CLOSE_HANDLER(CSocketClient pSocket);
        public delegate void ERROR_HANDLER(CSocketClient pSocket, Exception pException);

        private byte[] rawBuffer;
        private MESSAGE_HANDLER messageHandler;
        private CLOSE_HANDLER closeHandler;
        private ERROR_HANDLER errorHandler;
        private TcpClient tcpClient;
        private volatile NetworkStream stream;     // null nach Disconnect

        public CSocketClient(int rawBufferSize, object userArg, MESSAGE_HANDLER messageHandler,
                             CLOSE_HANDLER closeHandler, ERROR_HANDLER errorHandler)
        {
            rawBuffer = new byte[rawBufferSize];
            this.messageHandler = messageHandler;
            this.closeHandler = closeHandler;
            this.errorHandler = errorHandler;
        }

        public byte[] GetRawBuffer
        {
            get { return rawBuffer; }
        }

        /// <summary>
        /// Baut jedesmal eine neue Verbindung auf (auch nach Dispose).
        /// </summary>
        public void Connect(string ipAddress, short port)
        {
            Disconnect();
            tcpClient = new TcpClient();
            tcpClient.Connect(ipAddress, port);
            stream = tcpClient.GetStream();
            Thread leser = new Thread(Empfangen);
            leser.IsBackground = true;
            leser.Name = "CSocketClient";
            leser.Start(stream);
        }

        private void Empfangen(object s)
        {
            NetworkStream ns = (NetworkStream)s;
            try
            {
                int anzahl;
                while ((anzahl = ns.Read(rawBuffer, 0, rawBuffer.Length)) > 0)
                    messageHandler(this, anzahl);
                if (ns == stream && closeHandler != null)
                    closeHandler(this);
            }
            catch (Exception ex)
            {
                // beim Programmende bricht mono den Lese-Thread ab: das ist kein Fehler der Verbindung
                bool abgebrochen = (Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0;
                // eine Verbindung, die dieser Client selbst geschlossen oder ersetzt hat, meldet nichts
                if (ns == stream && !abgebrochen && errorHandler != null)
                    errorHandler(this, ex);
            }
        }

        public void Send(string message)
        {
            Send(System.Text.Encoding.ASCII.GetBytes(message));
        }

        public void Send(byte[] buffer)
        {
            stream.Write(buffer, 0, buffer.Length);
        }

        public void Disconnect()
        {
            stream = null;
            if (tcpClient != null)
            {
                tcpClient.Close();
                tcpClient = null;
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
