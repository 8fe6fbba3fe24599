// Stand-in for QuickGraph, which no registry here serves: just the types MainWindow uses, each
// deriving from QuikGraph's type of the same name so QuikGraph does the work.
namespace QuickGraph
{
    public interface IEdge<TVertex> : QuikGraph.IEdge<TVertex>
    {
    }

    public class Edge<TVertex> : QuikGraph.Edge<TVertex>, IEdge<TVertex>
    {
        public Edge(TVertex source, TVertex target) : base(source, target)
        {
        }
    }

    public interface IBidirectionalGraph<TVertex, TEdge> : QuikGraph.IBidirectionalGraph<TVertex, TEdge>
        where TEdge : IEdge<TVertex>
    {
    }

    public class BidirectionalGraph<TVertex, TEdge> : QuikGraph.BidirectionalGraph<TVertex, TEdge>, IBidirectionalGraph<TVertex, TEdge>
        where TEdge : IEdge<TVertex>
    {
        public BidirectionalGraph(bool allowParallelEdges) : base(allowParallelEdges)
        {
        }
    }
}
