using NUnit.Framework;

namespace UnitTestBase.Helper
{
    /// <summary>
    /// An empty test so the assembly contains at least one test for the NUnit 3 console runner.
    /// </summary>
    [TestFixture]
    public class FakeTest
    {
        /// <summary>
        /// To enable Nunit 3 console update PackageReferencehintPath to 'WithoutPackageID' versionso it doesn't create a PackageReference element and adds PackagesDirectoryPath prop to project Directory.Build.props file
        /// </summary>
        [Test]
        public void MakeFakeForNunit3Conole()
        {
        }
    }
}
