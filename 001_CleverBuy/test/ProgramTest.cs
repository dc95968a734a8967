/*
 * Tests for the trial start count and for finding the program's build output from the test
 * assembly. The trial test builds the running-screen view model from a
 * CleverBuyTrialScreenParameter and checks the values it exposes. The path test sets the current
 * directory to the root and restores it afterwards.
 */
using System.IO;
using CleverBuy.Model;
using CleverBuy.ViewModel.ViewModels;
using NUnit.Framework;

namespace CleverBuyUnitTest
{
    public class ProgramTest : UnitTestBase.Base.UnitTestBase
    {
        /// <summary>
        /// With 3 starts allowed, 5 counted gives 3 - 5 = -2, which the parameter clamps to 0, the
        /// same as 3 counted.
        /// </summary>
        [TestCase(0, 3)]
        [TestCase(1, 2)]
        [TestCase(3, 0)]
        [TestCase(5, 0)]
        public void TrialScreen_StartsLeftCountDownAndStopAtZero(int startsCounted, int expectedStartsLeft)
        {
            var viewModel = new CleverBuyTrialRunningScreenViewModel(new CleverBuyTrialScreenParameter(3, startsCounted), null);

            Assert.That(viewModel.MaxStarts, Is.EqualTo(3));
            Assert.That(viewModel.StartsLeft, Is.EqualTo(expectedStartsLeft));
        }

        /// <summary>
        /// The helper takes the assembly's CodeBase after "file:///", as on Windows; here that leaves
        /// a path relative to "/".
        /// </summary>
        [Test]
        public void GetMainProjectPath_GivesTheProgramsOutput()
        {
            // The current directory belongs to the whole process, so it is saved here and restored
            // in finally.
            var previousDirectory = Directory.GetCurrentDirectory();
            var expected = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "src", "bin", "Debug"));
            try
            {
                Directory.SetCurrentDirectory("/");
                var path = Path.GetFullPath(GetMainProjectPathFromUnitTestPathOutputDirectory("src"));

                Assert.That(path, Is.EqualTo(expected));
                // This check needs the program built in Debug before the test runs.
                Assert.That(File.Exists(Path.Combine(path, "CleverBuy.exe")), Is.True);
            }
            finally
            {
                Directory.SetCurrentDirectory(previousDirectory);
            }
        }
    }
}
