// Stand-in for GraphSharp's GraphLayout, which no registry here serves: a plain WPF control that
// holds the graph and the algorithm names the viewer sets. It lays out and draws nothing.
using System.Windows;
using System.Windows.Controls;
using QuickGraph;

namespace GraphSharp.Controls
{
    public class GraphLayout : Control
    {
        public static readonly DependencyProperty GraphProperty =
            DependencyProperty.Register("Graph", typeof(IBidirectionalGraph<object, IEdge<object>>), typeof(GraphLayout));

        public IBidirectionalGraph<object, IEdge<object>> Graph
        {
            get { return (IBidirectionalGraph<object, IEdge<object>>)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }

        public string LayoutAlgorithmType { get; set; }

        public string OverlapRemovalAlgorithmType { get; set; }

        public string HighlightAlgorithmType { get; set; }
    }
}
