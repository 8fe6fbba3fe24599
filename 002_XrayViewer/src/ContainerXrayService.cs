/*
 * Receives whole models from the service host, uses ModelManager to turn each one into the changes
 * since the previous model, and passes those changes to the view.
 */
using System.ServiceModel;
using Xray.Common;

namespace Xray.Viewer
{
    /// <summary>
    /// A single instance serves every call, so the model that ModelManager remembers carries over
    /// between updates.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ContainerXrayService : IContainerXrayService
    {
        private readonly IModelUpdate _modelView;
        private readonly ModelManager _modelManager = new ModelManager(new Model());

        public ContainerXrayService(IModelUpdate modelView)
        {
            _modelView = modelView;
        }

        public void Update(Model model)
        {
            _modelManager.ApplyUpdatedModel(model);
            _modelView.UpdateModel(_modelManager.LastModelDelta());
        }

        public void ClearModel()
        {
            _modelManager.ApplyUpdatedModel(new Model());
            _modelView.Clear();
        }
    }
}
