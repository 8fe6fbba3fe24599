/*
 * Pushes a real Windsor container through XrayWindsor to a hosted service twice and checks what
 * the view receives. The theory registers the repository once as an open generic and once closed
 * over User, and both must yield the same component name. UserService has two constructors, one of
 * them taking a mailer, and a logger property.
 */
using System;
using Component = Castle.MicroKernel.Registration.Component;
using Castle.Windsor;
using Xray.Common;
using Xray.Viewer;
using Xray.Windsor;
using Xunit;

namespace Xray.Tests.Sample
{
    public class User
    {
    }

    public interface IRepository<T>
    {
    }

    public class Repository<T> : IRepository<T>
    {
    }

    public interface ILogger
    {
    }

    public class Logger : ILogger
    {
    }

    public interface IMailer
    {
    }

    public class Mailer : IMailer
    {
    }

    public class UserService
    {
        public UserService(IRepository<User> users)
        {
        }

        public UserService(IRepository<User> users, IMailer mailer)
        {
        }

        public ILogger Logger { get; set; }
    }
}

namespace Xray.Tests
{
    using Sample;

    public class WindsorTests
    {
        [Theory]
        [InlineData(typeof(IRepository<>), typeof(Repository<>))]
        [InlineData(typeof(IRepository<User>), typeof(Repository<User>))]
        public void UpdateSendsComponentsAndLinksToTheViewer(Type repository, Type implementation)
        {
            var container = new WindsorContainer();
            // Component here is the Windsor registration helper through the alias above, not
            // Xray.Common.Component.
            container.Register(
                Component.For(repository).ImplementedBy(implementation),
                Component.For<ILogger>().ImplementedBy<Logger>(),
                Component.For<IMailer>().ImplementedBy<Mailer>(),
                Component.For<UserService>());
            var view = new RecordingView();

            using (new HostWrapper<IContainerXrayService>(new ContainerXrayService(view), new Uri("http://localhost:8999/xray")))
            {
                new XrayWindsor(container).Update();
                new XrayWindsor(container).Update();
            }

            Assert.Equal(2, view.Updates.Count);
            Assert.Equal(new[] { "Xray.Tests.Sample.Logger", "Xray.Tests.Sample.Mailer", "Xray.Tests.Sample.Repository`1", "Xray.Tests.Sample.UserService" },
                         RecordingView.Names(view.Updates[0]));
            // Mailer is a component, but no UserService->Mailer link is expected, while the logger
            // property and repository links are.
            Assert.Equal(new[] { "UserService->Logger", "UserService->Repository`1" }, RecordingView.Links(view.Updates[0]));
            // The second push of an unchanged container reaches the view as an empty delta.
            Assert.Empty(view.Updates[1].NewComponents);
            Assert.Empty(view.Updates[1].NewDependents);
        }
    }
}
