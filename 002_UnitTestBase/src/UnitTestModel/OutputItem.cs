/*
 * One finding of a check: its kind, a readable message and the name of the check that produced it,
 * which may be null.
 */
using System;

namespace UnitTestBase.UnitTestModel
{
    public class OutputItem
    {
        public OutputItemType Type { get; set; }
        public string Message { get; set; }
        public string TestName {get; set;}

        public OutputItem(OutputItemType type, string message, string testName = null)
        {
            Type = type;
            Message = message;
            TestName = testName;
        }
    }
}
