/*
 * Base record that gives item lists equality by content rather than by list reference.
 */
namespace Peldevio.Agent.Api.Responses;

public record ServicesCollection<T>(
    IReadOnlyList<T> Items
)
{
    /// <summary>
    /// A null argument is unequal. Two empty lists are equal.
    /// </summary>
    public virtual bool Equals(ServicesCollection<T>? other)
    {
        return other is not null && Items.SequenceEqual(other.Items);
    }

    /// <summary>
    /// Item hashes are combined in list order, so lists that are equal under Equals get equal hash
    /// codes.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        foreach (var item in Items)
        {
            hash.Add(item);
        }
        return hash.ToHashCode();
    }
}
