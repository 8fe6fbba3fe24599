/*
 * Exercises the viewer side without Windsor: a sequence of service calls over WCF, and
 * ModelManager's delta rules as models change. Models are built by hand from components in the
 * Test namespace.
 */
using System;
using Xray.Common;
using Xray.Viewer;
using Xunit;

namespace Xray.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// Builds a Test-namespace component whose dependents are the given components, so
        /// Named("B", a) yields the link B-&gt;A.
        /// </summary>
        private static Component Named(string name, params Component[] dependents)
        {
            var component = new Component { Namespace = "Test", Name = name };
            foreach (var dependent in dependents)
            {
                component.AddDependent(dependent);
            }
            return component;
        }

        private static Model ModelOf(params Component[] components)
        {
            var model = new Model();
            foreach (var component in components)
            {
                model.Components.Add(component);
            }
            return model;
        }

        [Fact]
        public void ClearModelOverWcfClearsTheViewAndTheNextUpdateReportsEverything()
        {
            var view = new RecordingView();
            var a = Named("A");
            var model = ModelOf(a, Named("B", a));

            using (new HostWrapper<IContainerXrayService>(new ContainerXrayService(view), new Uri("http://localhost:8999/xray")))
            using (var client = ContainerXrayServiceClient.Create())
            {
                client.Update(model);
                // Clearing in between makes the second update, Updates[1], report A, B and their
                // link as new again, though the first update already sent them.
                client.ClearModel();
                client.Update(model);
            }

            Assert.Equal(1, view.Clears);
            Assert.Equal(new[] { "Test.A", "Test.B" }, RecordingView.Names(view.Updates[1]));
            Assert.Equal(new[] { "B->A" }, RecordingView.Links(view.Updates[1]));
        }

        [Fact]
        public void ModelManagerReportsOnlyWhatEachModelAdds()
        {
            // The starting model is the baseline, so A and B are already known before any update.
            var manager = new ModelManager(ModelOf(Named("A"), Named("B")));

            // A known component's new dependent is the only link reported.
            manager.ApplyUpdatedModel(ModelOf(Named("A", Named("B")), Named("B")));
            Assert.Empty(manager.LastModelDelta().NewComponents);
            Assert.Equal(new[] { "A->B" }, RecordingView.Links(manager.LastModelDelta()));

            // A dropped component reports nothing.
            manager.ApplyUpdatedModel(ModelOf(Named("A", Named("B"))));
            Assert.Empty(manager.LastModelDelta().NewComponents);
            Assert.Empty(manager.LastModelDelta().NewDependents);

            // A new component reports all its links.
            manager.ApplyUpdatedModel(ModelOf(Named("A", Named("B")), Named("C", Named("A"), Named("B"))));
            // B is only C's dependent here, not a listed component, and is still not reported as
            // new; only C and both of its links appear.
            Assert.Equal(new[] { "Test.C" }, RecordingView.Names(manager.LastModelDelta()));
            Assert.Equal(new[] { "C->A", "C->B" }, RecordingView.Links(manager.LastModelDelta()));
        }
    }
}
