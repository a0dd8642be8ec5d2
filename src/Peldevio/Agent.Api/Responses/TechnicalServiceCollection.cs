/*
 * List of technical service DTOs that uses the base class's content equality.
 */
namespace Peldevio.Agent.Api.Responses;

public record TechnicalServiceCollection(
    IReadOnlyList<TechnicalServiceDto> Items
) : ServicesCollection<TechnicalServiceDto>(Items);
