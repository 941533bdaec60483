// Rhino.Mocks replacement: this project's own small stand-in for the Rhino.Mocks library, which
// NuGet does not serve. It holds only what the tests call: strict mocks of classes, record and
// replay, Expect.Call(...).Return(...), ReplayAll and VerifyAll.
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;

namespace Rhino.Mocks
{
    /// <summary>
    /// Creates strict mocks of classes and keeps their expectations. A new mock records every call
    /// made on it as one expectation, matched later on the same method and equal arguments. After
    /// ReplayAll each call must use up a recorded expectation, in any order; an unexpected call
    /// throws, and VerifyAll fails for every expectation left unused.
    /// </summary>
    public class MockRepository
    {
        #region Private Members

        private static readonly ProxyGenerator s_proxyGenerator = new ProxyGenerator();

        private readonly List<Expectation> _expectations = new List<Expectation>();
        private bool _bReplaying;

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a strict mock of the class T, in record mode. Only virtual and abstract members
        /// can be recorded; the class's parameterless constructor runs.
        /// </summary>
        public T CreateMock<T>() where T : class
        {
            return (T)s_proxyGenerator.CreateClassProxy(typeof(T), new RecordReplayInterceptor(this));
        }

        /// <summary>
        /// Ends recording: from now on every call on the mocks must match a recorded expectation.
        /// </summary>
        public void ReplayAll()
        {
            _bReplaying = true;
        }

        /// <summary>
        /// Throws when a recorded expectation was not used up during replay.
        /// </summary>
        public void VerifyAll()
        {
            List<string> missing = new List<string>();
            foreach (Expectation expectation in _expectations)
            {
                if (!expectation.Used)
                {
                    missing.Add(expectation.ToString());
                }
            }
            if (missing.Count > 0)
            {
                throw new ExpectationViolationException("Expected calls that were not made: " + string.Join("; ", missing.ToArray()));
            }
        }

        #endregion

        #region Recording and replaying

        /// <summary>
        /// The expectation recorded last, on any repository; Expect.Call reads it.
        /// </summary>
        [ThreadStatic]
        internal static Expectation LastRecorded;

        private void Handle(IInvocation invocation)
        {
            if (!_bReplaying)
            {
                Expectation expectation = new Expectation(invocation.Proxy, invocation.Method, invocation.Arguments);
                _expectations.Add(expectation);
                LastRecorded = expectation;
                invocation.ReturnValue = DefaultValue(invocation.Method.ReturnType);
                return;
            }

            foreach (Expectation expectation in _expectations)
            {
                if (!expectation.Used && expectation.Matches(invocation.Proxy, invocation.Method, invocation.Arguments))
                {
                    expectation.Used = true;
                    invocation.ReturnValue = expectation.HasReturnValue ? expectation.ReturnValue : DefaultValue(invocation.Method.ReturnType);
                    return;
                }
            }
            throw new ExpectationViolationException("Unexpected call: " + Expectation.Describe(invocation.Method, invocation.Arguments));
        }

        private static object DefaultValue(Type type)
        {
            return (type.IsValueType && type != typeof(void)) ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Sends every intercepted call of a mock to its repository; the members of System.Object
        /// keep their own behaviour.
        /// </summary>
        private class RecordReplayInterceptor : IInterceptor
        {
            private readonly MockRepository _repository;

            public RecordReplayInterceptor(MockRepository repository)
            {
                _repository = repository;
            }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.DeclaringType == typeof(object))
                {
                    invocation.Proceed();
                    return;
                }
                _repository.Handle(invocation);
            }
        }

        #endregion
    }
}
