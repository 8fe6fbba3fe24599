/*
 * Service contract with two operations: push a model, or clear it.
 */
using System.ServiceModel;

namespace Xray.Common
{
    [ServiceContract]
    public interface IContainerXrayService
    {
        [OperationContract]
        void Update(Model model);

        [OperationContract]
        void ClearModel();
    }
}
