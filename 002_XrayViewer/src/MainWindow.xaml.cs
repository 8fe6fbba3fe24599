/*
 * The window hosts the xray service with itself as the view, and draws the components it receives
 * as a graph, adding vertices and edges as each model delta arrives. A placeholder vertex fills
 * the graph at start and after a reset, until real components arrive. Closing the window disposes
 * the host.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GraphSharp.Controls;
using QuickGraph;
using Xray.Common;

namespace Xray.Viewer
{
    public partial class MainWindow : IModelUpdate
    {
        private const string WaitingForUpdate = "No Components";

        private readonly HostWrapper<IContainerXrayService> _containerService;

        private readonly BidirectionalGraph<object, IEdge<object>>
            _graphToVisualize;

        public IBidirectionalGraph<object, IEdge<object>> GraphToVisualize
        {
            get { return _graphToVisualize; }
        }

        public MainWindow()
        {
            _containerService =
                new HostWrapper<IContainerXrayService>(
                   new ContainerXrayService(this),
                    new System.Uri("http://localhost:8999/xray"));
            // The graph starts with the placeholder vertex so the layout shows "No Components"
            // before the first update. Parallel edges are refused, as a component that leaves one
            // model and comes back in a later one has its links reported again.
            _graphToVisualize = new BidirectionalGraph<object, IEdge<object>>(false);
            _graphToVisualize.AddVertex(WaitingForUpdate);
            InitializeComponent();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The service host was created in the constructor and is disposed here, along with the
            // window.
            _containerService.Dispose();
            base.OnClosing(e);
        }

        public void UpdateModel(ModelDeltas modelDelta)
        {
            lock (_graphToVisualize)
            {
                foreach (Component newVertex in modelDelta.NewComponents)
                {
                    _graphToVisualize.AddVertex(newVertex);
                }

                foreach (Pair newEdge in modelDelta.NewDependents)
                {
                    _graphToVisualize.AddEdge(new Edge<object>(newEdge.Component, newEdge.Dependent));
                }

                // Example: after a reset the graph holds only the placeholder (count 1). A delta
                // with two new components raises the count to 3, so the placeholder is dropped. An
                // empty delta leaves it in place.
                if (_graphToVisualize.ContainsVertex(WaitingForUpdate) && _graphToVisualize.VertexCount>1) {
                    _graphToVisualize.RemoveVertex(WaitingForUpdate);
                }
            }
            // The layout is refreshed outside the lock, once all additions are done.
            graphLayout.UpdateLayout();
        }

        public void Clear()
        {
            // Edges and vertices are copied to lists first, so the graph is not changed while its
            // own collections are being enumerated.
            var edges = _graphToVisualize.Edges.ToList();
            foreach(var edge in edges) {
                _graphToVisualize.RemoveEdge(edge);
            }

            var vertices = _graphToVisualize.Vertices.ToList();
            foreach(var vertex in vertices) {
                _graphToVisualize.RemoveVertex(vertex);
            }
            // The placeholder is put back so the empty graph shows it, as it did at start.
            _graphToVisualize.AddVertex(WaitingForUpdate);

        }

        private void CboLayoutSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The layout algorithm is chosen by the text of the selected combo box item.
            graphLayout.LayoutAlgorithmType = ((ComboBoxItem)(cboLayout.SelectedValue)).Content.ToString();            
        }

        private void BtnClearClick(object sender, RoutedEventArgs e)
        {
            // This calls the service's ClearModel instead of calling Clear directly. That also
            // resets the model that ContainerXrayService tracks, so the next update is shown in
            // full.
            _containerService.HostInstance().ClearModel();
        }
    }
}
