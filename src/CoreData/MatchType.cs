/*
 * Lists the match formats T20, ODI and TEST, valued 0 to 2 in that order.
 */
namespace CoreData
{
    public enum MatchType
    {
        T20,
        ODI,
        TEST
    }
}
