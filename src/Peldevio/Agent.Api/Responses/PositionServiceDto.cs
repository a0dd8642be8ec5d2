/*
 * A service on a position, with an optional persons quantity.
 */
namespace Peldevio.Agent.Api.Responses;

public record PositionServiceDto
{
    public required long Id { get; init; }
    public required string Name { get; init; }
    public int? PersonsQuantity { get; init; }
}
