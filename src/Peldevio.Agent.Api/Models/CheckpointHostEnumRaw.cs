using Peldevio.Agent.Api.Converters;

namespace Peldevio.Agent.Api;

public sealed record CheckpointHostScheduleOption(
    [property: System.Text.Json.Serialization
        .JsonConverter(typeof(CheckpointHostEnumConverter<CheckpointScheduleViewMode>))]
    CheckpointScheduleViewMode Mode,
    bool Available,
    CheckpointHostScheduleSettings Settings);

public sealed record CheckpointHostScheduleSettings(
    [property: System.Text.Json.Serialization.JsonPropertyName("startTime_unixtime")]
    long? StartTime,
    [property: System.Text.Json.Serialization.JsonPropertyName("closingTime_unixtime")]
    long? ClosingTime,
    bool IsAnyHourOpened,
    bool IsWeekend,
    bool ServiceWithPause,
    long[] EnabledServiceIds,
    CheckpointHostPauseView[] Pauses);
