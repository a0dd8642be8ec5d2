/*
 * Schedule option records shaped for JSON. Mode is read and written through a custom enum
 * converter. The settings carry nullable times, flags, enabled service ids and pauses.
 */
using System.Text.Json.Serialization;
using Peldevio.Agent.Api.Converters;

namespace Peldevio.Agent.Api;

public sealed record CheckpointHostScheduleOption(
    [property: JsonConverter(typeof(CheckpointHostEnumConverter<CheckpointScheduleViewMode>))]
    CheckpointScheduleViewMode Mode,
    bool Available,
    CheckpointHostScheduleSettings Settings);

public sealed record CheckpointHostScheduleSettings(
    [property: JsonPropertyName("startTime_unixtime")]
    long? StartTime,
    [property: JsonPropertyName("closingTime_unixtime")]
    long? ClosingTime,
    bool IsAnyHourOpened,
    bool IsWeekend,
    bool ServiceWithPause,
    long[] EnabledServiceIds,
    CheckpointHostPauseView[] Pauses);
