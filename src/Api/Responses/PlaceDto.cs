/*
 * Record holding only a place name, nested in checkpoint snapshots.
 */
namespace Peldevio.Agent.Api.Responses;

public record PlaceDto
{
    public string Name { get; init; }
}
