/*
 * Lets the service push graph changes or a reset to the view.
 */
namespace Xray.Viewer
{
    public interface IModelUpdate
    {
        void UpdateModel(ModelDeltas modelDelta);
        void Clear();
    }
}
