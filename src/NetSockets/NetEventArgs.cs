using System;
using System.Net;

namespace NetSockets
{
    /// <summary>
    /// Argumentos del evento "Accepted" del origen o del evento "ClientAccepted" del origen.
    /// </summary>
    public class NetClientAcceptedEventArgs : EventArgs
    {
        /// <summary>
        /// Identificador del cliente en el origen.
        /// </summary>
        public Guid Guid { get; }

        public NetClientAcceptedEventArgs(Guid guid)
        {
            Guid = guid;
        }
    }

    /// <summary>
    /// Argumentos del evento "Connected" del origen o del evento "ClientConnected" del origen.
    /// </summary>
    public class NetClientConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Identificador del cliente en el origen.
        /// </summary>
        public Guid Guid { get; }

        public NetClientConnectedEventArgs(Guid guid)
        {
            Guid = guid;
        }
    }

    /// <summary>
    /// Argumentos del evento "Disconnected" del origen o del evento "ClientDisconnected" del origen.
    /// </summary>
    public class NetClientDisconnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Identificador del cliente en el origen.
        /// </summary>
        public Guid Guid { get; }
        /// <summary>
        /// Razon por la que el cliente se ha detenido.
        /// </summary>
        public NetStoppedReason Reason { get; }

        public NetClientDisconnectedEventArgs(Guid guid, NetStoppedReason reason)
        {
            Guid = guid;
            Reason = reason;
        }
    }

    /// <summary>
    /// Argumentos del evento "Received" del origen o del evento "ClientReceived" del origen.
    /// </summary>
    /// <typeparam name="T">Tipo de dato.</typeparam>
    public class NetClientReceivedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Identificador del cliente que envio los datos.
        /// </summary>
        public Guid Guid { get; }
        /// <summary>
        /// Datos recibidos.
        /// </summary>
        public T Data { get; }

        public NetClientReceivedEventArgs(Guid guid, T data)
        {
            Guid = guid;
            Data = data;
        }
    }

    /// <summary>
    /// Argumentos del evento "ClientRejected" del origen.
    /// </summary>
    public class NetClientRejectedEventArgs : EventArgs
    {
        /// <summary>
        /// Razon por la que no se acepto la conexion.
        /// </summary>
        public NetRejectedReason Reason { get; }

        public NetClientRejectedEventArgs(NetRejectedReason reason)
        {
            Reason = reason;
        }
    }

    /// <summary>
    /// Argumentos del evento "Connected" del cliente.
    /// </summary>
    public class NetConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Punto final al que se conecto el cliente.
        /// </summary>
        public IPEndPoint EndPoint { get; }

        public NetConnectedEventArgs(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }
    }

    /// <summary>
    /// Argumentos del evento "Disconnected" del cliente.
    /// </summary>
    public class NetDisconnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Razon por la que el cliente se ha detenido.
        /// </summary>
        public NetStoppedReason Reason { get; }

        public NetDisconnectedEventArgs(NetStoppedReason reason)
        {
            Reason = reason;
        }
    }

    /// <summary>
    /// Argumentos del evento "Excepcion".
    /// </summary>
    public class NetExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Excepcion producida.
        /// </summary>
        public Exception Exception { get; }

        public NetExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }

    /// <summary>
    /// Argumentos del evento "Received" del cliente.
    /// </summary>
    /// <typeparam name="T">Tipo de dato.</typeparam>
    public class NetReceivedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Datos recibidos.
        /// </summary>
        public T Data { get; }

        public NetReceivedEventArgs(T data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Argumentos del evento "Started" del origen.
    /// </summary>
    public class NetStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Punto final en el que escucha el origen.
        /// </summary>
        public IPEndPoint EndPoint { get; }

        public NetStartedEventArgs(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }
    }

    /// <summary>
    /// Argumentos del evento "Stopped" del origen.
    /// </summary>
    public class NetStoppedEventArgs : EventArgs
    {
        /// <summary>
        /// Razon por la que el origen se ha detenido.
        /// </summary>
        public NetStoppedReason Reason { get; }

        public NetStoppedEventArgs(NetStoppedReason reason)
        {
            Reason = reason;
        }
    }

    /// <summary>
    /// Argumentos del evento "Received".
    /// </summary>
    /// <typeparam name="T">Tipo de dato.</typeparam>
    public class NetStreamReceivedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Datos recibidos.
        /// </summary>
        public T Data { get; }

        public NetStreamReceivedEventArgs(T data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Argumentos del evento "Started" del origen.
    /// </summary>
    public class NetStreamStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Punto final en el que escucha el origen.
        /// </summary>
        public IPEndPoint EndPoint { get; }

        public NetStreamStartedEventArgs(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }
    }

    /// <summary>
    /// Argumentos del evento "Stopped" del origen.
    /// </summary>
    public class NetStreamStoppedEventArgs : EventArgs
    {
        /// <summary>
        /// Razon por la que el origen se ha detenido.
        /// </summary>
        public NetStoppedReason Reason { get; }

        public NetStreamStoppedEventArgs(NetStoppedReason reason)
        {
            Reason = reason;
        }
    }
}
