/*
 * Sealed list of position services that uses the base class's content equality.
 */
namespace Peldevio.Agent.Api.Responses;

public sealed record PositionServicesCollection(
    IReadOnlyList<PositionServiceDto> Items
) : ServicesCollection<PositionServiceDto>(Items);
