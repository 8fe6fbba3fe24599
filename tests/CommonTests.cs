/*
 * Checks three things apart from view updates: pushing a container with no viewer listening
 * returns, the service host publishes its WSDL and releases its address on disposal, and
 * components are identified by namespace plus name.
 */
using System;
using System.Net;
using Castle.Windsor;
using Xray.Common;
using Xray.Viewer;
using Xray.Windsor;
using Xunit;

namespace Xray.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// This is the same address the Windsor tests host on, and the assembly-wide serial test
        /// setting keeps these hosts from competing for it.
        /// </summary>
        private static readonly Uri Address = new Uri("http://localhost:8999/xray");

        [Fact]
        public void UpdateWithNothingListeningReturns()
        {
            new XrayWindsor(new WindsorContainer()).Update();
        }

        [Fact]
        public void HostWrapperPublishesWsdlAndFreesTheAddress()
        {
            using (new HostWrapper<IContainerXrayService>(new ContainerXrayService(new RecordingView()), Address))
            using (var web = new WebClient())
            {
                Assert.Contains("definitions", web.DownloadString(Address + "?wsdl"));
            }

            // Opening a second host on the same address only works because disposing the first one
            // freed it.
            using (var host = new HostWrapper<IContainerXrayService>(new ContainerXrayService(new RecordingView()), Address))
            {
                Assert.NotNull(host.HostInstance());
            }
        }

        [Fact]
        public void ComponentIdentityIsTheFullName()
        {
            var component = new Component { Namespace = "Test", Name = "A" };
            component.AddDependent(new Component { Namespace = "Test", Name = "B" });
            // This second B is a separate instance with the same full name, yet Dependents keeps a
            // single entry.
            component.AddDependent(new Component { Namespace = "Test", Name = "B" });

            var model = new Model();
            model.Components.Add(component);

            Assert.Single(component.Dependents);
            Assert.Same(component, model.FindComponentByFullName("Test.A"));
            Assert.Null(model.FindComponentByFullName("Test.Unknown"));
        }
    }
}
