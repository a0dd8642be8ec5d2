/*
 * Tag on a position, with an optional name, type and hint text.
 */
namespace Peldevio.Agent.Api.Responses;

public record PositionTagDto
{
    public string? Name { get; init; }
    public string? Type { get; init; }
    public string? HintText { get; init; }
}
