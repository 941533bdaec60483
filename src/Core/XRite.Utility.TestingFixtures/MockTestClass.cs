using System;
using NUnit.Framework;
using Rhino.Mocks;

namespace XRite.Utility.TestingFixtures
{
    /// <summary>
    /// Test fixture base for tests with Rhino mocks. Before each test it makes a new repository and
    /// lets the test record its expectations in SetupImpl; ReplayAndVerify then replays them, builds
    /// the object under test through the stored constructor, runs the test body and verifies that
    /// every expected call was made.
    /// </summary>
    public abstract class MockTestClass
    {
        private Action _constructor;

        /// <summary>
        /// The repository of the current test's mocks.
        /// </summary>
        protected MockRepository Mocks { get; private set; }

        [SetUp]
        public void SetUpMocks()
        {
            Mocks = new MockRepository();
            _constructor = null;
            SetupImpl();
        }

        /// <summary>
        /// Creates the test's mocks and stores the constructor of the object under test.
        /// </summary>
        protected abstract void SetupImpl();

        /// <summary>
        /// The constructor runs in replay mode, so any call it makes on a mock must be expected.
        /// </summary>
        protected void StoreConstructor(Action constructor)
        {
            _constructor = constructor;
        }

        /// <summary>
        /// Replays the recorded expectations, constructs the object under test, runs the body and
        /// verifies that no expected call is left. Exceptions from the body propagate.
        /// </summary>
        protected void ReplayAndVerify(Action body)
        {
            Mocks.ReplayAll();
            if (_constructor != null)
            {
                _constructor();
            }
            body();
            Mocks.VerifyAll();
        }
    }
}
