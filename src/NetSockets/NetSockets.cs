using System;

namespace NetSockets
{
    /// <summary>
    /// Indica como una transferencia de datos debe ser reflejada en el sistema.
    /// </summary>
    public enum NetEchoMode
    {
        /// <summary>
        /// Ninguna transferencia es reflejada, a todos.
        /// </summary>
        None = 0,
        /// <summary>
        /// Todas las transferencias son reflejadas a todos.
        /// </summary>
        EchoAll = 1,
        /// <summary>
        /// Todas las transferencias son reflejadas a todos menos a quien envia esa transferencia.
        /// </summary>
        EchoAllExceptSender = 2,
        /// <summary>
        /// Todas las transferencias son reflejadas solo a quien envia esa transferencia.
        /// </summary>
        EchoSender = 3
    }

    /// <summary>
    /// Indica la razon por la que un origen o cliente no acepto una conexion.
    /// </summary>
    public enum NetRejectedReason
    {
        /// <summary>
        /// El origen o cliente no acepto la conexion debido a que ha alcanzado su maximo numero de conexiones.
        /// </summary>
        Full = 0,
        /// <summary>
        /// El origen o cliente no acepto la conexion debido a otras razones.
        /// </summary>
        Other = 1
    }

    /// <summary>
    /// Indica como se ha detenido un origen o cliente.
    /// </summary>
    public enum NetStoppedReason
    {
        /// <summary>
        /// El origen o cliente se ha detenido manualmente.
        /// </summary>
        Manually = 0,
        /// <summary>
        /// El origen o cliente se ha detenido por desconexion remota.
        /// </summary>
        Remote = 1,
        /// <summary>
        /// El origen o cliente se ha detenido debido a una excepcion.
        /// </summary>
        Exception = 2
    }

    /// <summary>
    /// Delegado para el evento "Accepted" del origen o en el evento "ClientAccepted" del origen.
    /// </summary>
    public delegate void NetClientAcceptedEventHandler(object sender, NetClientAcceptedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Connected" del origen o en el evento "ClientConnected" del origen.
    /// </summary>
    public delegate void NetClientConnectedEventHandler(object sender, NetClientConnectedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Disconnected" del origen o en el evento "ClientDisconnected" del origen.
    /// </summary>
    public delegate void NetClientDisconnectedEventHandler(object sender, NetClientDisconnectedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Received" del origen o en el evento "ClientReceived" del origen.
    /// </summary>
    /// <typeparam name="T">Tipo de dato.</typeparam>
    public delegate void NetClientReceivedEventHandler<T>(object sender, NetClientReceivedEventArgs<T> e);
    /// <summary>
    /// Delegado para el evento "ClientRejected" del origen.
    /// </summary>
    public delegate void NetClientRejectedEventHandler(object sender, NetClientRejectedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Connected" del cliente.
    /// </summary>
    public delegate void NetConnectedEventHandler(object sender, NetConnectedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Disconnected" del cliente.
    /// </summary>
    public delegate void NetDisconnectedEventHandler(object sender, NetDisconnectedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Excepcion".
    /// </summary>
    public delegate void NetExceptionEventHandler(object sender, NetExceptionEventArgs e);
    /// <summary>
    /// Delegado para el evento "Received" del cliente.
    /// </summary>
    /// <typeparam name="T">Tipo de dato.</typeparam>
    public delegate void NetReceivedEventHandler<T>(object sender, NetReceivedEventArgs<T> e);
    /// <summary>
    /// Delegado para el evento "Started" del origen.
    /// </summary>
    public delegate void NetStartedEventHandler(object sender, NetStartedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Stopped" del origen.
    /// </summary>
    public delegate void NetStoppedEventHandler(object sender, NetStoppedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Received".
    /// </summary>
    /// <typeparam name="T">Tipo de dato.</typeparam>
    public delegate void NetStreamReceivedEventHandler<T>(object sender, NetStreamReceivedEventArgs<T> e);
    /// <summary>
    /// Delegado para el evento "Started" del origen.
    /// </summary>
    public delegate void NetStreamStartedEventHandler(object sender, NetStreamStartedEventArgs e);
    /// <summary>
    /// Delegado para el evento "Stopped" del origen.
    /// </summary>
    public delegate void NetStreamStoppedEventHandler(object sender, NetStreamStoppedEventArgs e);
}
