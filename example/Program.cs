/*
 * Registers a small order graph in a Windsor container and pushes its components once to the Xray
 * viewer, then prints a notice. Checkout takes OrderService, which takes a repository of orders
 * through its constructor and a clock through a settable property.
 */
using System;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Xray.Windsor;

namespace Xray.Example
{
    public class Order
    {
    }

    public interface IRepository<T>
    {
    }

    public class Repository<T> : IRepository<T>
    {
    }

    public interface IClock
    {
    }

    public class Clock : IClock
    {
    }

    public class OrderService
    {
        public OrderService(IRepository<Order> orders)
        {
        }

        public IClock Clock { get; set; }
    }

    public class Checkout
    {
        public Checkout(OrderService orders)
        {
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var container = new WindsorContainer();
            // The open generic repository registration is what lets the container supply
            // IRepository<Order> to OrderService.
            container.Register(
                Component.For(typeof(IRepository<>)).ImplementedBy(typeof(Repository<>)),
                Component.For<IClock>().ImplementedBy<Clock>(),
                Component.For<OrderService>(),
                Component.For<Checkout>());

            new XrayWindsor(container).Update();
            Console.WriteLine("Sent the container's components to the viewer at http://localhost:8999/xray");
        }
    }
}
