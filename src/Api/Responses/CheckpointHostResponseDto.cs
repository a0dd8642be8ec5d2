/*
 * Carries one checkpoint's host state as a System.Text.Json payload: identity and display names,
 * permission flags, schedule mode and options, open and close times, limits, services, break
 * services and pauses. It holds no logic. Every member marked required must be set in any object
 * initializer, and System.Text.Json rejects a payload that lacks one of them.
 */
using System.Text.Json.Serialization;
using Peldevio.Agent.Api.Converters;

namespace Peldevio.Agent.Api.Responses;

public sealed class CheckpointHostResponseDto
{
    public required long CheckpointId { get; init; }
    public required long LineId { get; init; }
    public required long PlaceId { get; init; }
    public required string Name { get; init; }
    public required string LineName { get; init; }
    public required string PlaceName { get; init; }

    /// <summary>
    /// Both enum properties go through the same generic converter, closed over each enum type,
    /// instead of the default enum serialization.
    /// </summary>
    [JsonConverter(typeof(CheckpointHostEnumConverter<CheckpointHostAction>))]
    public required CheckpointHostAction StateAction { get; init; }

    /// <summary>
    /// Status, StatusChange, HostName and HostOperatorId are optional and stay null when the
    /// payload leaves them out, unlike the required flags around them.
    /// </summary>
    public string? Status { get; init; }
    public required bool IsHidden { get; init; }
    public CheckpointHostStatusChange? StatusChange { get; init; }
    public string? HostName { get; init; }
    public long? HostOperatorId { get; init; }
    public required bool CanChangeHostName { get; init; }
    public required bool CanStart { get; init; }
    public required bool CanStop { get; init; }
    public required bool CanStartHidden { get; init; }
    public required bool IsHiddenCheckpointsLimitExceeded { get; init; }
    public required bool CanChangeWorkScheduleMode { get; init; }
    public required bool CanEditWorkingHours { get; init; }
    public required bool CanEditServices { get; init; }

    [JsonConverter(typeof(CheckpointHostEnumConverter<CheckpointScheduleViewMode>))]
    public required CheckpointScheduleViewMode WorkScheduleMode { get; init; }

    public required CheckpointHostScheduleOption[] WorkScheduleOptions { get; init; }
    public required bool HasStaffScheduleForToday { get; init; }
    public required bool StaffScheduleEnabled { get; init; }

    /// <summary>
    /// The JSON key differs from the property name, so renaming the property leaves the wire name
    /// unchanged. The value stays a plain long and is not turned into a date here.
    /// </summary>
    [JsonPropertyName("startTime_unixtime")]
    public long? StartTime { get; init; }

    [JsonPropertyName("closingTime_unixtime")]
    public long? ClosingTime { get; init; }

    public required bool IsAnyHourOpened { get; init; }
    public required bool IsWeekend { get; init; }
    public required bool ServiceWithPause { get; init; }
    public required DateTimeOffset CurrentTime { get; init; }
    public required int MinServiceDurationForOpeningServicePoint { get; init; }
    public required int MaxBreakDuration { get; init; }
    public required CheckpointHostService[] Services { get; init; }
    public required CheckpointHostService[] BreakServices { get; init; }
    public required long[] EnabledServiceIds { get; init; }
    public required CheckpointHostPauseView[] Pauses { get; init; }
    public required bool RequestCheckpointHostEditReason { get; init; }
}
