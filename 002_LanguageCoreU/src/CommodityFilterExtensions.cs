using ScriptCoreU;

public static class CommodityFilterExtensions
{
    /// <summary>
    /// Deep copy of a filter: a new object of the same concrete filter class with its own lists,
    /// so changing the copy leaves the original as it was.
    /// </summary>
    public static ICommodityFilter Clone(this ICommodityFilter filter)
    {
        return AnonymousCoreU.Clone(filter);
    }
}
