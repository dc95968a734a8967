using NUnit.Framework;
using UnitTestBase.Base;

namespace CleverBuyUnitTest
{
    /// <summary>
    /// Reads the build-server parameters before all tests and writes the report after them.
    /// </summary>
    [SetUpFixture]
    public class TestSetup : SetupBase
    {
        [OneTimeSetUp]
        public void RunBeforeAllTests()
        {
            RunBeforeAllTestsMethod();
        }

        [OneTimeTearDown]
        public void RunAfterAllTests()
        {
            RunAfterAllTestsMethod();
        }
    }
}
