/*
 * Builds an Xray model from a Windsor container's registrations. PopulateModel stores the handlers
 * assignable to object in _handlers and adds one Component per handler, named by its
 * implementation type. A second pass links each component to the components whose handlers serve
 * its constructor and property dependencies. That pass has to come second because links are
 * resolved by full name, which needs every component to exist already. AddComponentDependency
 * reads _handlers, so it works only after PopulateModel has filled it.
 */
using System;
using System.Linq;
using Castle.Core;
using Castle.MicroKernel;
using Castle.Windsor;
using Castle.Windsor.Installer;
using Xray.Common;

namespace Xray.Windsor
{
    public class XrayWindsor : XrayClient
    {
        private readonly IWindsorContainer _container;
        /// <summary>
        /// Filled by PopulateModel on each call and searched by AddComponentDependency.
        /// </summary>
        private IHandler[] _handlers;

        public XrayWindsor(IWindsorContainer container)
        {
            _container = container;
        }

        protected override Model PopulateModel()
        {
            var model = new Model();
            var kernel = _container.Kernel;
            
            // Asking for handlers assignable to object matches every registered service type.
            _handlers = kernel.GetAssignableHandlers(typeof (object));

            foreach (var handler in _handlers)
            {
                var component = new Component();
                component.Name = GetName(handler);
                component.Namespace = GetNamespace(handler);
                model.Components.Add(component);
            }

            foreach (var handler in _handlers)
            {
                var component = model.FindComponentByFullName(GetFullName(handler));

                // Only the constructor with the fewest dependencies counts, and OrderBy keeps the
                // first one listed when counts tie; First throws if the model lists no constructor
                // candidates.
                foreach (var dependency in handler.ComponentModel.Constructors.OrderBy(x => x.Dependencies.Length).First().Dependencies)
                {
                    AddComponentDependency(model, component, dependency.TargetItemType);
                }

                foreach (var dependency in handler.ComponentModel.Properties)
                {
                    AddComponentDependency(model, component, dependency.Dependency.TargetItemType);
                }
            }

            return model;
        }

        private void AddComponentDependency(Model model, Component component, Type dependentType)
        {
            // Registrations of open generics use the generic definition as their service, so a
            // closed type such as IRepository<User> that no handler serves as it stands is reduced
            // to IRepository<> before matching.
            var dependentTypeDefinition = dependentType.IsGenericType
                                              ? dependentType.GetGenericTypeDefinition()
                                              : dependentType;

            // An exact service match beats a generic-definition match, and when several handlers
            // serve a type the earliest in _handlers wins.
            var dependentHandler = _handlers.Where(x => x.ComponentModel.Services.Contains(dependentType)).FirstOrDefault()
                                   ?? _handlers.Where(x => x.ComponentModel.Services.Contains(dependentTypeDefinition)).FirstOrDefault();
            
            // Dependencies that no registered handler serves add no link.
            if (dependentHandler == null)
            {
                return;
            }

            var dependentComponent = model.FindComponentByFullName(GetFullName(dependentHandler));
            component.AddDependent(dependentComponent);
        }

        private string GetFullName(IHandler handler)
        {
            // Built as Component.FullName() builds it, so a closed generic implementation, whose
            // Type.FullName carries its type arguments, is found in the model.
            return GetNamespace(handler) + "." + GetName(handler);
        }

        private string GetNamespace(IHandler handler)
        {
            return handler.ComponentModel.Implementation.Namespace;
        }

        private string GetName(IHandler handler)
        {
            // Dots are removed from the name so that the separator GetFullName adds is the only
            // dot between namespace and name.
            return handler.ComponentModel.Implementation.Name.Replace(".", "");
        }
    }
}
