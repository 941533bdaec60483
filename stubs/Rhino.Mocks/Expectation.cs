// Rhino.Mocks replacement: this project's own stand-in (see MockRepository.cs).
using System;
using System.Linq;
using System.Reflection;

namespace Rhino.Mocks
{
    /// <summary>
    /// One recorded call: the mock, the method, the arguments it must be called with, and what it
    /// returns when replayed.
    /// </summary>
    internal class Expectation
    {
        private readonly object _mock;
        private readonly MethodInfo _method;
        private readonly object[] _arguments;

        public Expectation(object mock, MethodInfo method, object[] arguments)
        {
            _mock = mock;
            _method = method;
            _arguments = (object[])arguments.Clone();
        }

        public bool Used { get; set; }

        public bool HasReturnValue { get; private set; }

        public object ReturnValue { get; private set; }

        public void SetReturnValue(object value)
        {
            ReturnValue = value;
            HasReturnValue = true;
        }

        /// <summary>
        /// The same mock, the same method and arguments equal one by one.
        /// </summary>
        public bool Matches(object mock, MethodInfo method, object[] arguments)
        {
            return ReferenceEquals(_mock, mock) && _method == method && _arguments.SequenceEqual(arguments);
        }

        public override string ToString()
        {
            return Describe(_method, _arguments);
        }

        public static string Describe(MethodInfo method, object[] arguments)
        {
            return method.DeclaringType.Name + "." + method.Name + "(" + string.Join(", ", arguments.Select(a => a == null ? "null" : a.ToString()).ToArray()) + ")";
        }
    }
}
