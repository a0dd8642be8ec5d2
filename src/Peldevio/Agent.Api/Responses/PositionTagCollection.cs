/*
 * Wraps tag DTOs so two collections are equal when their items match in order. The hash code adds
 * each item in that order, which keeps it in line with Equals.
 */
namespace Peldevio.Agent.Api.Responses;

public sealed record PositionTagCollection(
    IReadOnlyList<PositionTagDto> Items
)
{
    public bool Equals(PositionTagCollection? other)
    {
        return other is not null && Items.SequenceEqual(other.Items);
    }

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
