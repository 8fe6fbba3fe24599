/*
 * Implements the view interface by counting clears and keeping every delta in arrival order. It
 * renders deltas as sorted strings so that assertions do not depend on delta order. Tests run
 * serially because several of them bind the same local address.
 */
using System.Collections.Generic;
using System.Linq;
using Xray.Viewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Xray.Tests
{
    /// <summary>
    /// Stands where MainWindow would: records what the service hands the view.
    /// </summary>
    public class RecordingView : IModelUpdate
    {
        public readonly List<ModelDeltas> Updates = new List<ModelDeltas>();
        public int Clears;

        public void UpdateModel(ModelDeltas modelDelta)
        {
            Updates.Add(modelDelta);
        }

        public void Clear()
        {
            Clears++;
        }

        public static string[] Names(ModelDeltas delta)
        {
            return delta.NewComponents.Select(x => x.FullName()).OrderBy(x => x).ToArray();
        }

        public static string[] Links(ModelDeltas delta)
        {
            // For example, B depending on A gives "B->A".
            return delta.NewDependents.Select(x => x.Component.Name + "->" + x.Dependent.Name).OrderBy(x => x).ToArray();
        }
    }
}
