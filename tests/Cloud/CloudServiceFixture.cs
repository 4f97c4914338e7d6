/*
 * Starts one CloudServiceStandIn on a loopback port chosen by the system and points the client's
 * shared broker address at it, so the tests reach it through the real client controllers.
 * CloudCollection ties the fixture to the xunit "Cloud" collection, which builds it once, runs the
 * collection's tests one after another and disposes it at the end. Tests add their own accounts,
 * build client credentials with Behavior and poll asynchronous results with WaitFor.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Controllers;
using Stubs.CloudService;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Regional = SpExec.WebDrive.Client.WebDriveServer;

namespace Tests.Cloud
{
    /// <summary>
    /// The cloud service stand-in on a free port of this machine, set as the client's broker
    /// address; the cloud tests share it and run one after another.
    /// </summary>
    public class CloudServiceFixture : IDisposable
    {
        /// <summary>
        /// Shared by all instances and increased atomically, so every account id is unique; the
        /// first account gets 101.
        /// </summary>
        private static int s_nextAccountId = 100;

        public CloudServiceFixture()
        {
            // Port 0 lets the system pick a free port, which the service then binds once this
            // listener is stopped.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Service = new CloudServiceStandIn("http://127.0.0.1:" + port + "/SpeechLive/");
            ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().BrokerServiceAddress = Service.BaseAddress;
        }

        public CloudServiceStandIn Service { get; private set; }

        /// <summary>A new account with one typist, "typist@&lt;id&gt;.test", password "secret1".</summary>
        public CloudServiceStandIn.Account AddAccountWithTypist(out string email)
        {
            int id = Interlocked.Increment(ref s_nextAccountId);
            email = "typist@" + id + ".test";
            CloudServiceStandIn.Account account = Service.AddAccount(id, "Account " + id);
            Service.AddUser(id, email, "secret1", Regional.UserRole.Typist);
            return account;
        }

        public static ClientEndpointBehavior Behavior(int accountId, string email, string password)
        {
            return new ClientEndpointBehavior(new ClientMessageInspector(new UserAccount(accountId, email,
                Encryption.I.EncryptString(password), Regional.UserRole.Typist)));
        }

        /// <summary>
        /// Polls every 20 ms and fails the test once 30 seconds pass; a condition that already
        /// holds returns at once.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out waiting");
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            Service.Dispose();
        }
    }

    [CollectionDefinition("Cloud")]
    public class CloudCollection : ICollectionFixture<CloudServiceFixture>
    {
    }
}
