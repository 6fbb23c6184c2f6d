// Stand-in for the control processor's SIMPL+ runtime (Crestron.Logos.SplusLibrary): the SIMPL+
// functions that the module calls, 1-based like SIMPL+. It is not the real runtime.
using System;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    /// <summary>A truth value that also compares with 0 and 1, as generated code does.</summary>
    public readonly struct SplusBool
    {
        readonly bool value;
        public SplusBool(bool value) { this.value = value; }
        public static implicit operator bool(SplusBool b) => b.value;
        public static bool operator ==(SplusBool b, int i) => (b.value ? 1 : 0) == i;
        public static bool operator !=(SplusBool b, int i) => !(b == i);
        public override bool Equals(object obj) => obj is SplusBool other && other.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public static class Functions
    {
        public static SplusBool TestForTrue(int value) => new SplusBool(value != 0);

        public static int BoolToInt(bool value) => value ? 1 : 0;

        /// <summary>1-based position of what in text from start on, or 0.</summary>
        public static int Find(CrestronString what, CrestronString text, int start = 1) =>
            Find(what, text, start, StringComparison.Ordinal);

        public static int FindNoCase(CrestronString what, CrestronString text) =>
            Find(what, text, 1, StringComparison.OrdinalIgnoreCase);

        static int Find(CrestronString what, CrestronString text, int start, StringComparison comparison)
        {
            string s = text.ToString(), w = what.ToString();
            if (w.Length == 0 || start > s.Length) return 0;
            return s.IndexOf(w, Math.Max(start, 1) - 1, comparison) + 1;
        }

        /// <summary>count characters from the 1-based start; "" for a count of 0 or less or a start past the end.</summary>
        public static string Mid(CrestronString text, int start, int count)
        {
            string s = text.ToString();
            start = Math.Max(start, 1);
            if (count <= 0 || start > s.Length) return "";
            return s.Substring(start - 1, Math.Min(count, s.Length - start + 1));
        }

        public static int Length(CrestronString text) => text.ToString().Length;

        public static int Length(BufferInput buffer) => buffer.Length;

        /// <summary>The first run of digits, or 0.</summary>
        public static int Atoi(CrestronString text)
        {
            Match digits = Regex.Match(text.ToString(), "[0-9]+");
            return digits.Success ? int.Parse(digits.Value) : 0;
        }

        /// <summary>Cuts off and returns the text up to and including the delimiter, or "" when it is absent.</summary>
        public static string Remove(CrestronString delimiter, CrestronString text)
        {
            string s = text.ToString();
            int at = Find(delimiter, text);
            if (at == 0) return "";
            int end = at - 1 + delimiter.ToString().Length;
            text.UpdateValue(s.Substring(end));
            return s.Substring(0, end);
        }

        /// <summary>Waits, giving the module lock back meanwhile, until the delimiter has arrived; then as Remove.</summary>
        public static string Gather(CrestronString delimiter, BufferInput buffer) => buffer.Gather(delimiter.ToString());

        public static void SetArray(CrestronString[] array, CrestronString value)
        {
            foreach (CrestronString item in array) item.UpdateValue(value);
        }

        /// <summary>The declared upper bound.</summary>
        public static int GetNumArrayRows(CrestronString[] array) => array.Length - 1;

        public static ushort LowWord(uint value) => (ushort)(value & 0xFFFF);

        /// <summary>The 1-based element of an input array that raised the event.</summary>
        public static int GetLastModifiedArrayIndex(SignalEventArgs args)
        {
            DigitalInput input = (DigitalInput)args.Signal;
            return (int)(input.Number - input.ArrayBase + 1);
        }
    }
}
