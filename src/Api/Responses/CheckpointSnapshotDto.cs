/*
 * Immutable snapshot of a checkpoint: its place, line, language, runtime state, operating window,
 * monitoring data and current position. Only the two operating bounds pass through
 * UnixDateTimeConverter; the other properties use default serialization.
 */
using System.Text.Json.Serialization;
using Peldevio.Agent.Api.Converters;
using Peldevio.Agent.Api.Enums;

namespace Peldevio.Agent.Api.Responses;

public record CheckpointSnapshotDto
{
    public PlaceDto Place { get; init; }
    public LineDto Line { get; init; }
    public string Name { get; init; }
    public string Language { get; init; }
    public CheckpointRuntimeState RuntimeState { get; init; }
    [JsonConverter(typeof(UnixDateTimeConverter))]
    public DateTime? OperatingFrom { get; init; }
    [JsonConverter(typeof(UnixDateTimeConverter))]
    public DateTime? OperatingTo { get; init; }
    public bool? NonStopService { get; init; }
    public AgentMonitoringDto? Monitoring { get; init; }
    public PositionDto CurrentPosition { get; init; }
}
