using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Snail.Remoting;
using Xunit;

namespace Program.Tests.SnailSystem
{
    public interface IRoomCounter
    {
        string Next();
    }

    /// <summary>
    /// 远程对象：计数并返回所在应用程序域的名称
    /// </summary>
    public class RoomCounter : MarshalByRefObject, IRoomCounter
    {
        /// <summary>
        /// The count lives per instance: a SingleCall object always answers 1, a Singleton keeps
        /// counting, a client-activated object counts for its own caller.
        /// </summary>
        private int count;
        private readonly string prefix = "";

        public RoomCounter()
        {
        }

        public RoomCounter(string prefix)
        {
            this.prefix = prefix;
        }

        public string Next()
        {
            count++;
            // The domain name shows where the call ran; "pms-server:" proves it crossed into the
            // server domain.
            return AppDomain.CurrentDomain.FriendlyName + ":" + prefix + count;
        }
    }

    /// <summary>
    /// 在另一个应用程序域中启动的远程处理服务器（127.0.0.1:18520）
    /// </summary>
    public class PmsRemotingServer : MarshalByRefObject
    {
        public void Start(int port)
        {
            // Full filter level lets the server deserialize the delegates and object references
            // clients pass when subscribing to the broadcast.
            var provider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            IDictionary properties = new Hashtable();
            properties["port"] = port;
            properties["bindTo"] = "127.0.0.1";
            // Channel registration belongs to the current application domain, so it is done inside
            // the server domain and released when that domain is unloaded.
            ChannelServices.RegisterChannel(new TcpChannel(properties, null, provider), false);
            RemotingConfiguration.ApplicationName = "PmsRemote";
            // The same type is offered three ways: SingleCall builds a fresh object per call,
            // Singleton shares one object, the activated registration builds one object per client
            // creation with its constructor arguments.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RoomCounter), "Counter.rem", WellKnownObjectMode.SingleCall);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RoomCounter), "Total.rem", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterActivatedServiceType(typeof(RoomCounter));
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(BroadCastCallback), "Broadcast.rem", WellKnownObjectMode.Singleton);
        }
    }

    public class RemotingServerFixture : IDisposable
    {
        public const int Port = 18520;
        public readonly AppDomain Domain;
        public readonly string Directory = Path.Combine(Path.GetTempPath(), "remoting-providers-" + Guid.NewGuid().ToString("N"));

        public RemotingServerFixture()
        {
            System.IO.Directory.CreateDirectory(Directory);
            // Passing the current setup information lets the new domain load the test assembly
            // from the same base folder.
            Domain = AppDomain.CreateDomain("pms-server", null, AppDomain.CurrentDomain.SetupInformation);
            var server = (PmsRemotingServer)Domain.CreateInstanceAndUnwrap(typeof(PmsRemotingServer).Assembly.FullName, typeof(PmsRemotingServer).FullName);
            server.Start(Port);
        }

        public void Dispose()
        {
            // Unload can fail when a thread in the domain cannot be stopped; that is ignored so
            // the temporary folder is still removed.
            try
            {
                AppDomain.Unload(Domain);
            }
            catch (CannotUnloadAppDomainException)
            {
            }
            System.IO.Directory.Delete(Directory, true);
        }
    }

    public class BroadcastListener : MarshalByRefObject
    {
        public readonly List<string> Heard = new List<string>();

        public void OnBroadcast(object sender, BroadCastCallbackEventArgs e)
        {
            lock (Heard)
            {
                Heard.Add(e.Data);
            }
        }
    }

    /// <summary>
    /// 已断开的前台：每次回调都抛出异常
    /// </summary>
    public class GoneListener : MarshalByRefObject
    {
        public void OnBroadcast(object sender, BroadCastCallbackEventArgs e)
        {
            throw new InvalidOperationException("前台已断开");
        }
    }

    /// <summary>
    /// 在服务器的应用程序域中创建广播对象（应用程序域卸载时其线程随之结束），记下广播线程是否为后台线程
    /// </summary>
    public class BroadcastThreadProbe : MarshalByRefObject
    {
        public bool? IsBackground()
        {
            var heard = new ManualResetEvent(false);
            var background = false;
            new BroadCastCallback().CallbackBroad += (sender, e) =>
            {
                background = Thread.CurrentThread.IsBackground;
                heard.Set();
            };
            return heard.WaitOne(10000) ? background : (bool?)null;
        }
    }

    public class RemotingTests : IClassFixture<RemotingServerFixture>
    {
        /// <summary>
        /// Assembly-qualified on purpose: a type name without its assembly is refused by Configure.
        /// </summary>
        private const string Counter = "Program.Tests.SnailSystem.RoomCounter, Program.Tests";
        private readonly RemotingServerFixture server;

        public RemotingTests(RemotingServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// 写一个 providers 文件：每个 remoting 为 (名称, 模式, add 节点...)
        /// </summary>
        private string Providers(params string[] remotings)
        {
            var file = Path.Combine(server.Directory, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<remoting-mapping xmlns=\"urn:remoting-mapping-1.0\"><remotings>"
                + string.Join("", remotings) + "</remotings></remoting-mapping>");
            return file;
        }

        private static string Remoting(string name, string mode, params string[] adds)
        {
            return "<remoting name=\"" + name + "\" enabled=\"true\" ip=\"127.0.0.1\" port=\"" + RemotingServerFixture.Port
                + "\" mode=\"" + mode + "\" type=\"Tcp\">" + string.Join("", adds) + "</remoting>";
        }

        private static string Add(string url, string mode, string type)
        {
            // With no url only the type attribute is written, which registers the type as
            // client-activated.
            return "<add " + (url == null ? "" : "url=\"" + url + "\" mode=\"" + mode + "\" ") + "type=\"" + type + "\" />";
        }

        private static void Dispose(DataProxyChannel[] channels)
        {
            foreach (var channel in channels)
                channel.Dispose();
        }

        [Fact]
        public void RemoteChannelFromProvidersFileReturnsTheServersValue()
        {
            var channels = DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote", Add("Counter.rem", "SingleCall", Counter))));
            try
            {
                Assert.Equal(DataProxyChannelMode.Remote, channels[0].ProxyMode);
                var counter = channels[0].Create<RoomCounter>();
                Assert.True(RemotingServices.IsTransparentProxy(counter));
                // A SingleCall counter is new on every call, so the count is always 1.
                Assert.Equal("pms-server:1", counter.Next());
            }
            finally
            {
                Dispose(channels);
            }
        }

        [Fact]
        public void RemoteRegistrationModesKeepOrShareTheServersState()
        {
            var channel = DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote", Add("Counter.rem", "SingleCall", Counter), Add("Total.rem", "Singleton", Counter), Add(null, null, Counter))))[0];
            try
            {
                var single = channel.Create<RoomCounter>("Counter.rem");
                Assert.Equal("pms-server:1", single.Next());
                Assert.Equal("pms-server:1", single.Next());
                // The Singleton is shared with other tests, so only the step between two calls is
                // checked, e.g. "pms-server:4" then "pms-server:5".
                var first = channel.Create<RoomCounter>("Total.rem").Next();
                var second = channel.Create<RoomCounter>("Total.rem").Next();
                Assert.Equal(int.Parse(first.Substring(first.IndexOf(':') + 1)) + 1, int.Parse(second.Substring(second.IndexOf(':') + 1)));
                // An empty url selects the client-activated registration and "R318-" reaches the
                // constructor; this instance keeps its own count: R318-1, then R318-2.
                var own = channel.Create<RoomCounter>(string.Empty, "R318-");
                Assert.True(RemotingServices.IsTransparentProxy(own));
                Assert.Equal("pms-server:R318-1", own.Next());
                Assert.Equal("pms-server:R318-2", own.Next());
            }
            finally
            {
                channel.Dispose();
            }
        }

        [Fact]
        public void CreateByTypeUsesTheRegisteredUrlAndSingleton()
        {
            var channels = DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote", Add("Total.rem", "Singleton", Counter))));
            try
            {
                var first = ((RoomCounter)channels[0].Create(typeof(RoomCounter))).Next();
                var second = ((RoomCounter)channels[0].Create(typeof(RoomCounter))).Next();
                Assert.StartsWith("pms-server:", first);
                Assert.NotEqual(first, second);
            }
            finally
            {
                Dispose(channels);
            }
            // In Localhost mode objects are built in this domain: no proxy, the Singleton gives
            // back the same instance and SingleCall a new one each time.
            channels = DataProxyChannel.Configure(Providers(Remoting("Desk", "Localhost", Add("DeskTotal.rem", "Singleton", Counter), Add("DeskCounter.rem", "SingleCall", Counter))));
            var local = channels[0].Create(typeof(RoomCounter));
            Assert.False(RemotingServices.IsTransparentProxy(local));
            Assert.Same(local, channels[0].Create(typeof(RoomCounter)));
            Assert.NotSame(channels[0].Create<RoomCounter>("DeskCounter.rem"), channels[0].Create<RoomCounter>("DeskCounter.rem"));
        }

        [Fact]
        public void CreateUsesTheChannelThatRegistersTheType()
        {
            // Channels come back in file order, so channels[0] is Desk, yet RoomCounter created
            // through it must reach the PmsRemote server, and BroadcastListener through
            // channels[1] stays local.
            var channels = DataProxyChannel.Configure(Providers(
                Remoting("Desk", "Localhost", Add("Desk.rem", "SingleCall", "Program.Tests.SnailSystem.BroadcastListener, Program.Tests")),
                Remoting("PmsRemote", "Remote", Add("Counter.rem", "SingleCall", Counter))));
            try
            {
                Assert.Equal("pms-server:1", channels[0].Create<RoomCounter>().Next());
                Assert.False(RemotingServices.IsTransparentProxy(channels[1].Create<BroadcastListener>()));
            }
            finally
            {
                Dispose(channels);
            }
        }

        [Fact]
        public void AddMayNameAnInterfaceAndSeveralClientActivatedTypes()
        {
            // Registering the interface lets callers ask for IRoomCounter; two client-activated
            // types on one remoting must not clash.
            var channel = DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote",
                Add("Counter.rem", "SingleCall", "Program.Tests.SnailSystem.IRoomCounter, Program.Tests"),
                Add(null, null, Counter),
                Add(null, null, "Program.Tests.SnailSystem.BroadcastListener, Program.Tests"))))[0];
            try
            {
                var counter = channel.Create<IRoomCounter>();
                Assert.True(RemotingServices.IsTransparentProxy(counter));
                Assert.Equal("pms-server:1", counter.Next());
                Assert.Equal("pms-server:R501-1", channel.Create<RoomCounter>(string.Empty, "R501-").Next());
            }
            finally
            {
                channel.Dispose();
            }
        }

        [Fact]
        public void LocalhostFailuresAreReportedNotReturnedAsNull()
        {
            var channel = DataProxyChannel.Configure(Providers(Remoting("Desk", "Localhost", Add("DeskCounter.rem", "SingleCall", Counter))))[0];
            Assert.EndsWith(":R318-1", channel.CreateInstance<RoomCounter>("DeskCounter.rem", "R318-").Next());
            // No RoomCounter constructor takes (string, int), so the failure must surface as
            // MissingMethodException rather than a null result.
            Assert.ThrowsAny<MissingMethodException>(() => channel.CreateInstance<RoomCounter>("DeskCounter.rem", "R318-", 2));
            // Lobby.rem is registered nowhere.
            Assert.ThrowsAny<Exception>(() => channel.CreateObject("Lobby.rem"));
        }

        [Fact]
        public void AddTypeWithoutAssemblyIsRefused()
        {
            var e = Assert.Throws<Exception>(() => DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote", Add("Counter.rem", "SingleCall", "Program.Tests.SnailSystem.RoomCounter")))));
            Assert.Contains("add.type 配置错误", e.Message);
        }

        [Fact]
        public void BroadcastReachesEverySubscriber()
        {
            var channel = DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote")))[0];
            // The client side also needs Full filter level, since the server calls back into
            // objects in this domain.
            channel.TypeFilterLevel = TypeFilterLevel.Full;
            var desk = new BroadcastListener();
            var lobby = new BroadcastListener();
            var broadcast = channel.CreateObject<BroadCastCallback>("Broadcast.rem");
            try
            {
                broadcast.CallbackBroad += desk.OnBroadcast;
                broadcast.CallbackBroad += lobby.OnBroadcast;
                broadcast.OnCallbackBroad(null, new BroadCastCallbackEventArgs { Data = "318 退房" });
                // Waits up to 40 × 100 ms for two entries: the direct message and a timed
                // broadcast whose Data parses as a recent time.
                for (var i = 0; i < 40 && desk.Heard.Count < 2; i++)
                    Thread.Sleep(100);
                // The Broadcast.rem singleton outlives this test, so the listeners are taken off
                // it.
                broadcast.CallbackBroad -= desk.OnBroadcast;
                broadcast.CallbackBroad -= lobby.OnBroadcast;
                Assert.Equal("318 退房", desk.Heard[0]);
                Assert.Equal("318 退房", lobby.Heard[0]);
                Assert.True(DateTime.Parse(desk.Heard[1]) > DateTime.Now.AddMinutes(-1));
            }
            finally
            {
                channel.Dispose();
            }
        }

        [Fact]
        public void BroadcastGoesOnPastAFailingSubscriberOnABackgroundThread()
        {
            var channel = DataProxyChannel.Configure(Providers(Remoting("PmsRemote", "Remote")))[0];
            channel.TypeFilterLevel = TypeFilterLevel.Full;
            var gone = new GoneListener();
            var desk = new BroadcastListener();
            var broadcast = channel.CreateObject<BroadCastCallback>("Broadcast.rem");
            try
            {
                // The throwing subscriber comes first; the desk must still hear every later
                // broadcast.
                broadcast.CallbackBroad += gone.OnBroadcast;
                broadcast.CallbackBroad += desk.OnBroadcast;
                broadcast.OnCallbackBroad(null, new BroadCastCallbackEventArgs { Data = "501 入住" });
                // Locked because callbacks add to Heard on remoting threads while this thread
                // reads it.
                Func<string[]> ticks = () =>
                {
                    lock (desk.Heard)
                        return desk.Heard.Where(h => h != "501 入住").ToArray();
                };
                for (var i = 0; i < 50 && ticks().Length < 2; i++)
                    Thread.Sleep(100);
                Assert.Contains("501 入住", desk.Heard);
                Assert.True(ticks().Length >= 2, "前台没有收到定时广播");
                Assert.True(DateTime.Parse(ticks()[1]) > DateTime.Now.AddMinutes(-1));
            }
            finally
            {
                broadcast.CallbackBroad -= gone.OnBroadcast;
                broadcast.CallbackBroad -= desk.OnBroadcast;
                channel.Dispose();
            }
            // The probe runs in the server domain so it sees the broadcast thread there; null
            // means no broadcast arrived within 10 s.
            var probe = (BroadcastThreadProbe)server.Domain.CreateInstanceAndUnwrap(typeof(BroadcastThreadProbe).Assembly.FullName, typeof(BroadcastThreadProbe).FullName);
            Assert.Equal(true, probe.IsBackground());
        }
    }
}
