// Shared by the stand-ins of device libraries (stubs/): each call a device stand-in takes is kept
// here in order, with its arguments, so what the program sent can be read back. The oldest calls
// are dropped past a limit, so a long run does not grow without end.
using System.Collections.Generic;

namespace Stubs
{
    public static class Sent
    {
        private const int Limit = 100000;
        private static readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

        public static void Add(string call, params object[] args)
        {
            lock (calls)
            {
                if (calls.Count == Limit)
                    calls.RemoveRange(0, Limit / 2);
                calls.Add(new KeyValuePair<string, object[]>(call, args));
            }
        }

        /// <summary>The arguments of every kept call of that name, oldest first.</summary>
        public static List<object[]> Of(string call)
        {
            lock (calls)
                return calls.FindAll(c => c.Key == call).ConvertAll(c => c.Value);
        }

        public static void Clear()
        {
            lock (calls)
                calls.Clear();
        }
    }
}
