// Stands in for Microsoft.Phone.Shell's application service and Microsoft.Phone.Tasks' mail
// composer. The composer shows no screen here: it writes To and Subject to standard output.
using System;
using System.Windows;

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        // Stand-in only: the phone raises Launching when it starts the app and Closing when the
        // back key leaves it.
        public void Launch()
        {
            Application.Raise(() => Launching?.Invoke(this, new LaunchingEventArgs()));
        }

        public void Close()
        {
            Application.Raise(() => Closing?.Invoke(this, new ClosingEventArgs()));
        }
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public void Show()
        {
            Console.WriteLine("Mail: To " + To + ", Subject " + Subject);
        }
    }
}
