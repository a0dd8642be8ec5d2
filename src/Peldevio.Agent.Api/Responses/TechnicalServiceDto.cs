/*
 * A service whose duration is given as required minutes plus an optional seconds value.
 */
namespace Peldevio.Agent.Api.Responses;

public record TechnicalServiceDto
{
	public required long Id { get; init; }

	public required string Name { get; init; }

	public required int DurationInMinutes { get; init; }

	public int? DurationSeconds { get; init; }
}
