using System;
using System.Net;
using System.Net.Sockets;

namespace Communication.Core.Socket
{
    /// <summary>
    /// Абстрактный класс обертка для сет сокета
    /// Содержит необходимый базовый функционал для работы с сетью
    /// За основу брался протокол TCP,
    /// но если требуется IPX, то унаследуйте класс и замените на сокет IPX
    /// </summary>
    public abstract class CommunicationBase : IDisposable
    {
        /// <summary>
        /// Инициализация адреса, порта и буфера данных
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        public CommunicationBase(IPAddress address, int port)
        {
            // Only negative ports are rejected here; port zero and values above 65535 pass through
            // to the socket layer unchanged.
            if (port < 0)
            {
                throw new NotSupportedException();
            }

            // The address is stored without a null check, so a null address only fails when a
            // derived class uses it.
            Address = address;
            Port = port;
            // Each instance owns its own buffer, and the length comes from BufferSize as it stands
            // at construction time.
            Buffer = new byte[BufferSize];
        }

        /// <summary>
        /// The static constructor runs before the first instance is built, so every instance
        /// allocates its buffer at 1024 bytes unless BufferSize is changed beforehand.
        /// </summary>
        static CommunicationBase()
        {
            BufferSize = 1024;
        }

        #region "События"

        public event EventHandler<HandlerEvent.StartEventArgs> Started;
        public event EventHandler<HandlerEvent.StopEventArgs> Stoped;
        public event EventHandler<HandlerEvent.SendDatadEventArgs> Sended;
        public event EventHandler<HandlerEvent.ReceiveDatadEventArgs> Received;
        public event EventHandler<HandlerEvent.ConnectedEventArgs> Connected;
        public event EventHandler<HandlerEvent.DisconnectedEventArgs> Disconnected;
        public event EventHandler<HandlerEvent.ErrorEventArgs> Errored;

        /// <summary>
        /// Метод возникающий при старте сервиса/подключении
        /// </summary>
        /// <param name="_socket"></param>
        protected void OnStarted(System.Net.Sockets.Socket _socket)
        {
            // Every handler runs on the thread that raised the event, and an exception thrown by a
            // handler propagates to the caller of this method.
            if (Started != null)
            {
                Started(this, new HandlerEvent.StartEventArgs(_socket));
            }
        }
        /// <summary>
        /// Метод возникающий при остановке сервиса/сокета
        /// </summary>
        /// <param name="_socket"></param>
        protected void OnStoped(System.Net.Sockets.Socket _socket)
        {
            if (Stoped != null)
            {
                Stoped(this, new HandlerEvent.StopEventArgs(_socket));
            }
        }
        /// <summary>
        /// Метод при отправке данных
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="_state"></param>
        protected void OnSended(System.Net.Sockets.Socket _socket, Enums.SendState _state)
        {
            if (Sended != null)
            {
                Sended(this, new HandlerEvent.SendDatadEventArgs(_socket, _state));
            }
        }
        /// <summary>
        /// Метод при получении данных
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="_data"></param>
        protected void OnReceived(System.Net.Sockets.Socket _socket, byte[] _data)
        {
            if (Received != null)
            {
                Received(this, new HandlerEvent.ReceiveDatadEventArgs(_socket, _data));
            }
        }
        /// <summary>
        /// Метод при подключении
        /// </summary>
        /// <param name="_socket"></param>
        protected void OnConnected(System.Net.Sockets.Socket _socket)
        {
            if (Connected != null)
            {
                Connected(this, new HandlerEvent.ConnectedEventArgs(_socket));
            }

        }
        /// <summary>
        /// Метод при отключении
        /// </summary>
        /// <param name="_socket"></param>
        protected void OnDisconnected(System.Net.Sockets.Socket _socket, int disconnectedMode)
        {
            if (Disconnected != null)
            {
                Disconnected(this, new HandlerEvent.DisconnectedEventArgs(_socket, disconnectedMode));
            }
        }
        /// <summary>
        /// Метод вызов при возникновении ошибок
        /// </summary>
        /// <param name="_socket"></param>
        /// <param name="error"></param>
        protected void OnErrored(System.Net.Sockets.Socket _socket, String error)
        {
            if (Errored != null)
            {
                Errored(this, new HandlerEvent.ErrorEventArgs(_socket, error));
            }
        }

        #endregion


        #region "Methods and Fields"

        /// <summary>
        /// Метод вызова освобождения ресурса
        /// </summary>
        public void Dispose()
        {
            // Вызов освобождения ресурсов т.к использрует ресурсы не управляемые
            Dispose(true);
            // Suppressing finalization relies on Dispose(true) having already stopped the
            // connection.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            #region Освобождение ресурсов
            if (!disposed)
            {
                if (disposing)
                {
                    // Stop runs before the socket reference is cleared so a derived class can
                    // still close the socket it holds.
                    try
                    {
                        Stop();
                        if (NetSocket != null)
                        {
                            NetSocket = null;
                        }
                    }
                    catch (SocketException)
                    {
                    }
                }
                // The flag is set even when disposing is false, so later calls do nothing and Stop
                // is never reached from that path.
                this.disposed = true;
            }
            #endregion
        }
        /// <summary>
        /// Запуск сервиса
        /// </summary>
        public abstract void Start();
        /// <summary>
        /// Остановка сервиса
        /// Обязательный метод во избежании потерь из памяти
        /// Мы не убираем с памяти все что не используем
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Определяет рабочий процесс повторного подключения к узлу сети
        /// </summary>
        public abstract void ReStart();

        #endregion

        #region Logic Method's


        /// <summary>
        /// Возвращает удаленный сокета
        /// </summary>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        public string GetRemoteAddress(EndPoint endPoint)
        {
            // The as cast yields null for any endpoint that is not an IPEndPoint, and ToString on
            // it then throws.
            return (endPoint as IPEndPoint).ToString();
        }

        #endregion
        
        #region "Fields and Properties"

        /// <summary>
        /// Инициализация нового сокета
        /// </summary>
        protected System.Net.Sockets.Socket NetSocket;
        /// <summary>
        /// Уникальный индисификационный номер сокета
        /// </summary>
        public string Identify { get; private set; }
        /// <summary>
        /// Буфер получения и отправки данных
        /// </summary>
        protected byte[] Buffer { get; set; }
        /// <summary>
        /// Размер буффера (Или передача будет более не стабильна,либо очень медленная)
        /// </summary>
        public static int BufferSize { get; set; }
        /// <summary>
        /// Сет порт или иначе говоря адрес для подключения
        /// </summary>
        public int Port { get; private set; }
        /// <summary>
        /// Признак запущенного сервиса
        /// </summary>
        internal bool IsRunning { get; set; }
        /// <summary>
        /// IP адрес
        /// </summary>
        public IPAddress Address { get; private set; }

        /// <summary>
        /// Возвращает или задает изменяемое состояние указанного экземпляра класса Socket
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool connectState = true;

                // A socket that was never created or never connected is reported as disconnected
                // without polling.
                if (NetSocket == null || !NetSocket.Connected)
                {
                    connectState = false;
                }
                else
                {
                    //Если Poll возвращает true и данных нет, соединение закрыто удаленной стороной
                    if (NetSocket.Poll(1 * 1000, SelectMode.SelectRead))
                    {
                        // Poll reports readable both when data is waiting and when the peer has
                        // closed the connection, so zero available bytes after a readable poll
                        // means the remote side has shut down.
                        connectState = (NetSocket.Available != 0);
                    }
                }

                return connectState;
            }
        }


        protected bool disposed = false;

        #endregion


    }
}
