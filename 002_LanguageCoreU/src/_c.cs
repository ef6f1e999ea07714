/// <summary>
/// Shared values of the commodity filters.
/// </summary>
public static class _c
{
    /// <summary>
    /// The "all / no limit" entry of a filter list. The option buttons use the same "-1" as the key
    /// of their all option (ClassificationItemComponent.ItemKey).
    /// </summary>
    public const string Limited_AllPosition = "-1";
}
