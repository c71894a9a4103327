namespace Galvavio.Common.Constants
{
    /// <summary>
    /// Whether the stock issue page issues stock or takes it back.
    /// </summary>
    public enum IssueReturnPageMode
    {
        Issue = 0,
        Return = 1
    }
}
