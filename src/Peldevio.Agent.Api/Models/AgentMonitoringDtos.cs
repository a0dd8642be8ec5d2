/*
 * Records that carry the agent monitoring response. The outer and group records override equality
 * to compare their lists element by element, in order, instead of by the lists' references. They
 * hash each element in the same order, so two payloads with identical content compare equal and
 * hash alike.
 */
using System.Linq;
using System.Text.Json.Serialization;

using Peldevio.Agent.Api.Enums;

namespace Peldevio.Agent.Api.Responses;

public sealed record AgentMonitoringDto
{
    /// <summary>
    /// A null value is left out of the JSON when serializing.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? IsCheckpointActive { get; init; }
    public IReadOnlyList<AgentMonitoringGroupDto> Groups { get; init; } = Array.Empty<AgentMonitoringGroupDto>();

    /// <summary>
    /// SequenceEqual is order-sensitive, so the same groups listed in a different order are not
    /// equal.
    /// </summary>
    public bool Equals(AgentMonitoringDto? other) =>
        other is not null &&
        IsCheckpointActive == other.IsCheckpointActive &&
        Groups.SequenceEqual(other.Groups);

    public override int GetHashCode()
    {
        // Elements are added to the hash in list order, which matches the order used by Equals.
        var hash = new HashCode();
        hash.Add(IsCheckpointActive);
        foreach (var group in Groups)
        {
            hash.Add(group);
        }
        return hash.ToHashCode();
    }
}
public sealed record AgentMonitoringGroupDto
{
    public AgentMonitoringGroupKind Kind { get; init; }
    public IReadOnlyList<AgentMonitoringPositionDto> Positions { get; init; } = Array.Empty<AgentMonitoringPositionDto>();

    public bool Equals(AgentMonitoringGroupDto? other) =>
        other is not null &&
        Kind == other.Kind &&
        Positions.SequenceEqual(other.Positions);

    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(Kind);
        foreach (var position in Positions)
        {
            hash.Add(position);
        }
        return hash.ToHashCode();
    }
}
public sealed record AgentMonitoringPositionDto : PositionDto
{
    public AgentMonitoringPositionState State { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? ServiceOverrunInMinutes { get; init; }
}
