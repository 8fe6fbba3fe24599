/*
 * Subclasses build a model, and Update sends it to the local monitor service, logging send
 * failures to an attached debugger instead of throwing.
 */
using System;
using System.Diagnostics;

namespace Xray.Common
{
    public abstract class XrayClient
    {
        protected abstract Model PopulateModel();

        public void Update()
        {
            Model model = PopulateModel();
            using (var client = ContainerXrayServiceClient.Create())
            {
                try
                {
                    client.Update(model);
                }
                catch (Exception e)
                {
                    Debugger.Log(1, "Xray - connection to monitor", e.ToString());
                }
            }
        }
    }
}
