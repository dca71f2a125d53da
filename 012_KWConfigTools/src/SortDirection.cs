/*
 * Two sort orders, where Ascending is 0 and Descending is 1.
 */
namespace KW_ConfigTools
{
    internal enum SortDirection
    {
        Ascending = 0,
        Descending = 1
    }
}
