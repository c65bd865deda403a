// Stand-in for Silmoon.Service: Windows service control through System.ServiceProcess.
// Where the machine has no service manager (as under Mono), no service exists.
using System;
using System.ServiceProcess;
using System.Threading;

namespace Silmoon.Service
{
    public enum ServiceOptions { Start, Stop }

    public class SmServiceEventArgs : EventArgs
    {
        public ServiceOptions ServiceOption;
        /// <summary>
        /// Whether the service reached the state the option asked for.
        /// </summary>
        public bool CompleteState;
    }

    public delegate void SmServiceEventHandler(object sender, SmServiceEventArgs e);

    public class ServiceControl : IDisposable
    {
        public event SmServiceEventHandler OnServiceStateChange;

        public static bool IsExisted(string serviceName)
        {
            try
            {
                foreach (ServiceController s in ServiceController.GetServices())
                    if (string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase)) return true;
            }
            catch (Exception) { }
            return false;
        }

        public void StartService(string serviceName)
        {
            Control(serviceName, ServiceOptions.Start);
        }

        public void StopService(string serviceName)
        {
            Control(serviceName, ServiceOptions.Stop);
        }

        /// <summary>
        /// Starts or stops the service on a background thread, then raises OnServiceStateChange.
        /// </summary>
        public void AsyncService(string serviceName, ServiceOptions option)
        {
            Thread t = new Thread(() =>
            {
                bool done;
                try { Control(serviceName, option); done = true; }
                catch (Exception) { done = false; }
                if (OnServiceStateChange != null)
                    OnServiceStateChange(this, new SmServiceEventArgs { ServiceOption = option, CompleteState = done });
            });
            t.IsBackground = true;
            t.Start();
        }

        private static void Control(string serviceName, ServiceOptions option)
        {
            using (ServiceController c = new ServiceController(serviceName))
            {
                if (option == ServiceOptions.Start)
                {
                    c.Start();
                    c.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
                else
                {
                    c.Stop();
                    c.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
