namespace Pridemex.Foundation.Core
{
    /// <summary>
    /// Marks a mask whose items carry values.
    /// </summary>
    public interface IMaskValue
    {
    }

    /// <summary>
    /// A mask whose items carry values.
    /// </summary>
    public interface IMaskValue<TItem> : IMaskValue, IMask<TItem>
        where TItem : IMaskValueItem
    {
    }
}
