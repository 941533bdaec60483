// Rhino.Mocks replacement: this project's own stand-in (see MockRepository.cs).
using System;

namespace Rhino.Mocks
{
    /// <summary>
    /// Sets up the call just recorded on a mock: Expect.Call(mock.Method(args)).Return(value).
    /// </summary>
    public static class Expect
    {
        /// <summary>
        /// The argument is the result of the call being recorded and is not used; the call itself
        /// is the last one a mock recorded.
        /// </summary>
        public static IMethodOptions<T> Call<T>(T ignored)
        {
            Expectation expectation = MockRepository.LastRecorded;
            if (expectation == null)
            {
                throw new InvalidOperationException("No call was recorded on a mock before Expect.Call.");
            }
            MockRepository.LastRecorded = null;
            return new MethodOptions<T>(expectation);
        }
    }

    /// <summary>
    /// What a recorded call does when it is replayed.
    /// </summary>
    public interface IMethodOptions<T>
    {
        /// <summary>
        /// The value the call returns when replayed.
        /// </summary>
        IMethodOptions<T> Return(T value);
    }

    internal class MethodOptions<T> : IMethodOptions<T>
    {
        private readonly Expectation _expectation;

        public MethodOptions(Expectation expectation)
        {
            _expectation = expectation;
        }

        public IMethodOptions<T> Return(T value)
        {
            _expectation.SetReturnValue(value);
            return this;
        }
    }

    /// <summary>
    /// A call that was not expected, or an expected call that was not made.
    /// </summary>
    public class ExpectationViolationException : Exception
    {
        public ExpectationViolationException(string message)
            : base(message)
        {
        }
    }
}
