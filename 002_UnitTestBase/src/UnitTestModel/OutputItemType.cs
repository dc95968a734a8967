/*
 * Categories for collected output; only Warning and Error count as problems.
 */
namespace UnitTestBase.UnitTestModel
{
    public enum OutputItemType
    {
        BuildList,
        Info,
        Warning,
        Error
    }
}
