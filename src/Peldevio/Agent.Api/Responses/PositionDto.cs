/*
 * Response record describing one position in a queue view, with its identifiers, customer details,
 * display time, minute durations, service and tag lists, and overrun flags. Both lists sit in
 * collection records that compare their items in order, so two positions with equal content
 * compare equal.
 */
using System.Text.Json.Serialization;
using Peldevio.Agent.Api.Converters;

namespace Peldevio.Agent.Api.Responses;

public record PositionDto
{
    public required long Id { get; init; }
    public string? CompanyName { get; init; }
    public string? CustomerFullName { get; init; }

    /// <summary>
    /// DisplayTime is read and written through UnixDateTimeConverter instead of the default
    /// DateTime format.
    /// </summary>
    [JsonConverter(typeof(UnixDateTimeConverter))]
    public DateTime? DisplayTime { get; init; }
    /// <summary>
    /// When the sender leaves this unset, it defaults to true.
    /// </summary>
    public bool ShouldDisplayTime { get; init; } = true;

    public string? ReservationCode { get; init; }
    public string? PhoneNumber { get; init; }

    /// <summary>
    /// When null, this is left out of the written JSON; the other durations have no such attribute.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? WaitingDelayInMinutes { get; init; }
    public int? WaitingToCallDurationInMinutes { get; init; }
    public int? TimeFromCallDurationInMinutes { get; init; }
    public int? TimeFromServiceStartDurationInMinutes { get; init; }

    /// <summary>
    /// Both lists default to empty collections, so a position built without services or tags still
    /// holds a list.
    /// </summary>
    public PositionServicesCollection ServicesCollection { get; init; } = new(Array.Empty<PositionServiceDto>());
    public PositionTagCollection TagsCollection { get; init; } = new(Array.Empty<PositionTagDto>());

    public bool IsBreak { get; init; }
    public bool IsCheckpointBreak { get; init; }

    public bool IsWaitingExceeded { get; init; }
    public bool IsCallExceeded { get; init; }
    public bool IsServiceExceeded { get; init; }
}
