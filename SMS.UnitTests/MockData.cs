/*
 * Declares an empty internal class within the unit test namespace.
 */
namespace SMS.UnitTests
{
    class MockData
    {
    }
}
