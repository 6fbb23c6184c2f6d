// Stand-in for the control processor's SIMPL+ runtime (Crestron.Logos.SplusObjects): the module
// base class, its signals, strings and waits, with only the members that a compiled module calls
// plus what a host needs to drive one. It is not the real runtime.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public delegate void WaitFunction(object stateInfo);

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    /// <summary>A module. One lock per module: a module runs one S+ thread at a time.</summary>
    public class SplusObject
    {
        internal readonly object SyncRoot = new object();
        readonly Dictionary<string, Wait> waits = new Dictionary<string, Wait>();

        public Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        public Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public Dictionary<uint, StringParameter> m_ParameterList = new Dictionary<uint, StringParameter>();
        public SplusStructureBase NVRAM;

        /// <summary>Told to the host on each output change: the output signal and its new value.</summary>
        public event Action<object, string> OutputChanged;

        public SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType) { }

        public virtual void LogosSplusInitialize() { }
        public virtual void LogosSimplSharpInitialize() { }
        public virtual object FunctionMain(object __obj__) => __obj__;

        internal void TellOutput(object signal, string value) => OutputChanged?.Invoke(signal, value);

        SplusExecutionContext Enter()
        {
            Monitor.Enter(SyncRoot);
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) => Enter();
        protected SplusExecutionContext SplusThreadStartCode(Wait wait) => Enter();
        protected SplusExecutionContext SplusFunctionMainStartCode() => Enter();
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() => Enter();

        protected void ObjectFinallyHandler()
        {
            if (Monitor.IsEntered(SyncRoot)) Monitor.Exit(SyncRoot);
        }

        protected void ObjectFinallyHandler(SignalEventArgs args) => ObjectFinallyHandler();

        protected void ObjectCatchHandler(Exception e) => Console.WriteLine("Module error: " + e);

        /// <summary>
        /// This stub returns at once. In the SIMPL+ runtime, this call holds Function Main until
        /// the whole program has finished initializing.
        /// </summary>
        protected void WaitForInitializationComplete() { }

        protected void Trace(string format, params object[] args) =>
            Console.WriteLine(string.Format(format, args).TrimEnd('\r', '\n'));

        protected void MakeString(CrestronString target, string format, params object[] args) =>
            target.UpdateValue(string.Format(format, args));

        /// <summary>Runs the callback once after the time in hundredths; a pending wait of that name is not started twice.</summary>
        protected void CreateWait(string name, uint hundredths, WaitFunction callback)
        {
            lock (waits)
            {
                if (waits.ContainsKey(name)) return;
                waits[name] = new Wait(this, name, callback, hundredths);
            }
        }

        protected void CancelWait(string name)
        {
            lock (waits)
            {
                if (waits.Remove(name, out Wait wait)) wait.Cancel();
            }
        }

        internal void RemoveWait(Wait wait)
        {
            lock (waits)
            {
                if (waits.TryGetValue(wait.Name, out Wait current) && current == wait) waits.Remove(wait.Name);
            }
        }
    }

    public class Wait
    {
        readonly SplusObject owner;
        readonly Timer timer;
        bool cancelled;
        internal string Name { get; }

        internal Wait(SplusObject owner, string name, WaitFunction callback, uint hundredths)
        {
            this.owner = owner;
            Name = name;
            timer = new Timer(_ =>
            {
                // The cancel flag is read under the module lock, which CancelWait's caller holds.
                lock (owner.SyncRoot)
                {
                    if (!cancelled) callback(this);
                }
            }, null, hundredths * 10L, Timeout.Infinite);
        }

        internal void Cancel()
        {
            cancelled = true;
            timer.Dispose();
        }

        public void RemoveFromList() => owner.RemoveWait(this);
    }

    public class SignalEventArgs : EventArgs
    {
        public object Signal { get; }
        public SignalEventArgs(object signal) { Signal = signal; }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;
        public InputChangeHandlerWrapper(Func<object, object> handler, bool unused) { this.handler = handler; }
        internal void Invoke(object signal) => handler(new SignalEventArgs(signal));
    }

    public class DigitalInput
    {
        ushort value;
        internal uint Number { get; }
        internal uint ArrayBase { get; }
        public List<InputChangeHandlerWrapper> OnDigitalPush { get; } = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalChange { get; } = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint number, SplusObject owner) : this(number, number, owner) { }
        public DigitalInput(uint number, uint arrayBase, SplusObject owner) { Number = number; ArrayBase = arrayBase; }

        /// <summary>Set by the host: push on 0 to 1, change on each change, on the host's thread.</summary>
        public ushort Value
        {
            get => value;
            set
            {
                ushort old = this.value;
                this.value = value == 0 ? (ushort)0 : (ushort)1;
                if (old == this.value) return;
                if (this.value == 1) OnDigitalPush.ForEach(h => h.Invoke(this));
                OnDigitalChange.ForEach(h => h.Invoke(this));
            }
        }
    }

    public class AnalogInput
    {
        ushort value;
        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new List<InputChangeHandlerWrapper>();
        public AnalogInput(uint number, SplusObject owner) { }

        /// <summary>Set by the host; each value driven raises the change event on the host's thread.</summary>
        public ushort UshortValue
        {
            get => value;
            set
            {
                this.value = value;
                OnAnalogChange.ForEach(h => h.Invoke(this));
            }
        }
    }

    /// <summary>A serial input that keeps what arrives until the module takes it.</summary>
    public class BufferInput
    {
        readonly SplusObject owner;
        readonly int maxLength;
        readonly StringBuilder buffer = new StringBuilder();
        bool running;
        public List<InputChangeHandlerWrapper> OnSerialChange { get; } = new List<InputChangeHandlerWrapper>();

        public BufferInput(uint number, int maxLength, SplusObject owner)
        {
            this.owner = owner;
            this.maxLength = maxLength;
        }

        internal int Length { get { lock (owner.SyncRoot) return buffer.Length; } }

        /// <summary>Called by the host: appends the text and runs the change event on a thread of its own.</summary>
        public void Append(string text)
        {
            lock (owner.SyncRoot)
            {
                buffer.Append(text);
                if (buffer.Length > maxLength) buffer.Remove(0, buffer.Length - maxLength);
                Monitor.PulseAll(owner.SyncRoot);
                if (running) return;
                running = true;
            }
            new Thread(Run) { IsBackground = true }.Start();
        }

        void Run()
        {
            while (true)
            {
                OnSerialChange.ForEach(h => h.Invoke(this));
                lock (owner.SyncRoot)
                {
                    if (buffer.Length == 0) { running = false; return; }
                }
            }
        }

        /// <summary>Waits, giving the module lock back meanwhile, until the delimiter has arrived; cuts off the text up to it.</summary>
        internal string Gather(string delimiter)
        {
            lock (owner.SyncRoot)
            {
                int at;
                while ((at = buffer.ToString().IndexOf(delimiter, StringComparison.Ordinal)) < 0)
                    Monitor.Wait(owner.SyncRoot);
                string taken = buffer.ToString(0, at + delimiter.Length);
                buffer.Remove(0, taken.Length);
                return taken;
            }
        }
    }

    /// <summary>A digital or analog output: each change of value is told to the host.</summary>
    public class ValueOutput
    {
        readonly SplusObject owner;
        ushort value;
        protected ValueOutput(SplusObject owner) { this.owner = owner; }

        public ushort Value
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                owner.TellOutput(this, value.ToString());
            }
        }
    }

    public class DigitalOutput : ValueOutput
    {
        public DigitalOutput(uint number, SplusObject owner) : base(owner) { }
    }

    public class AnalogOutput : ValueOutput
    {
        public AnalogOutput(uint number, SplusObject owner) : base(owner) { }
    }

    public class StringOutput
    {
        readonly SplusObject owner;
        public StringOutput(uint number, SplusObject owner) { this.owner = owner; }

        /// <summary>Every update is told, the same text again included (a serial line sends it again).</summary>
        public void UpdateValue(CrestronString value) => owner.TellOutput(this, value.ToString());
    }

    public class StringParameter
    {
        public StringParameter(uint number, SplusObject owner) { }

        /// <summary>Set by the host before FunctionMain.</summary>
        public string Value { get; set; } = "";

        public static bool operator ==(StringParameter parameter, string text) => parameter?.Value == text;
        public static bool operator !=(StringParameter parameter, string text) => !(parameter == text);
        public override bool Equals(object obj) => obj is StringParameter other && other.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value;
    }

    public class InOutArray<T>
    {
        readonly T[] items;
        public InOutArray(int count, SplusObject owner) { items = new T[count]; }

        /// <summary>1-based, like SIMPL+.</summary>
        public T this[uint index]
        {
            get => items[index - 1];
            set => items[index - 1] = value;
        }

        public int Count => items.Length;
    }

    /// <summary>Text of at most the length given when made; longer values are cut.</summary>
    public class CrestronString
    {
        readonly int maxLength;
        string value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) { this.maxLength = maxLength; }

        CrestronString(string value)
        {
            maxLength = int.MaxValue;
            this.value = value ?? "";
        }

        public static implicit operator CrestronString(string value) => new CrestronString(value);

        public void UpdateValue(CrestronString newValue)
        {
            string text = newValue?.value ?? "";
            value = text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        public static string operator +(CrestronString a, CrestronString b) => a?.value + b?.value;
        public static bool operator ==(CrestronString a, string b) => (a?.value ?? "") == (b ?? "");
        public static bool operator !=(CrestronString a, string b) => !(a == b);
        public override bool Equals(object obj) => obj is CrestronString other && other.value == value;
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value;
    }

    public class SocketInfo
    {
        public bool ResolveHostName = true;
        public SocketInfo(int count, SplusObject owner) { }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isPacked) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject __caller__) { }
        public void PopulateCustomAttributeList(bool value) { }
    }
}
