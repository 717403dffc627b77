/*
 * Holds the settings a .NET remoting proxy needs: channel name, application name, transport type,
 * port, machine name, binary formatter sink providers and the channel object. The class is
 * abstract, and derived classes fill the protected fields pMachineName, pChannelPort, pGuid and
 * _channel. The constructor creates both binary providers, which TypeFilterLevel then reads and
 * writes through.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics;
using System.Runtime.Remoting;

namespace Snail.Remoting
{
    public abstract class BasisProxy : Disposable, IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected string pMachineName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IClientFormatterSinkProvider _clientFormatterSinkProvider;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _channelName = System.Guid.NewGuid().ToString().ToUpper();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IServerFormatterSinkProvider _serverFormatterSinkProvider;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _applicationName = "A6010F32_3A22_4C62_8877_DCCBAC322E1C";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ChannelType _channelMode = ChannelType.Tcp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected IChannel _channel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected internal string pGuid = System.Guid.NewGuid().ToString().ToUpper();
        public BasisProxy()
        {
            // Both providers are built at construction, so the provider properties and
            // TypeFilterLevel have an object to work on from the start.
            _clientFormatterSinkProvider = new BinaryClientFormatterSinkProvider();
            _serverFormatterSinkProvider = new BinaryServerFormatterSinkProvider();
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected int pChannelPort = 2508;

        public virtual string ChannelName
        {
            get { return _channelName; }
            set { _channelName = value; }
        }
        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }
        public ChannelType ChannelMode
        {
            get { return _channelMode; }
            set { _channelMode = value; }
        }
        public virtual int ChannelPort
        {
            get { return pChannelPort; }
        }
        public string Guid
        {
            get { return pGuid; }
        }
        public virtual string MachineName
        {
            get { return pMachineName; }
        }
        public virtual IClientFormatterSinkProvider ClientFormatterSinkProvider
        {
            get { return _clientFormatterSinkProvider; }
        }
        public virtual IServerFormatterSinkProvider ServerFormatterSinkProvider
        {
            get { return _serverFormatterSinkProvider; }
        }
        /// <summary>
        /// Works only while ServerFormatterSinkProvider returns a
        /// BinaryServerFormatterSinkProvider, because the level is stored on that provider.
        /// </summary>
        public virtual TypeFilterLevel TypeFilterLevel
        {
            get { return ( ServerFormatterSinkProvider as BinaryServerFormatterSinkProvider ).TypeFilterLevel; }
            set { ( ServerFormatterSinkProvider as BinaryServerFormatterSinkProvider ).TypeFilterLevel = value; }
        }
        /// <summary>
        /// Nothing here assigns _channel, so it is null until a derived class sets it.
        /// </summary>
        public virtual IChannel Channel
        {
            get { return _channel; }
        }
    }
}
