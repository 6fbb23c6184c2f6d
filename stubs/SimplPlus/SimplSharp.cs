// Stand-in for the control processor's SIMPL# runtime (Crestron.SimplSharp): only the members
// that the module calls, done plainly. It is not the real runtime.
using System.Threading;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        readonly string text;
        public SimplSharpString(string text) { this.text = text ?? ""; }
        public static implicit operator SimplSharpString(string text) => new SimplSharpString(text);
        public override string ToString() => text;
    }

    public class CCriticalSection { }

    public class CEvent
    {
        readonly AutoResetEvent signal = new AutoResetEvent(false);
        public void Close() => signal.Close();
        public bool Reset() => signal.Reset();
        public bool Set() => signal.Set();
        public bool Wait(int timeOutInMs) => signal.WaitOne(timeOutInMs);
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();
        public void Close() => mutex.Close();
        public void ReleaseMutex() => mutex.ReleaseMutex();
        public bool WaitForMutex() => mutex.WaitOne();
    }
}
