/*
 * Immutable records carry checkpoint host data: status changes with their user, services with a
 * duration in seconds, and two pause shapes.
 */
using System;
using System.Text.Json.Serialization;

namespace Peldevio.Agent.Api;

public sealed record CheckpointHostStatusChange(
    DateTimeOffset? Date,
    CheckpointHostUser? User);

public sealed record CheckpointHostUser(string? Id, string? FirstName, string? SecondName);

public sealed record CheckpointHostService(
    long Id,
    string? Name,
    string? ShortName,
    string? DisplayName,
    string? Category,
    string? DisplayCategory,
    int DurationSeconds);

/// <summary>
/// Same shape as CheckpointHostPause plus a nullable CanChangeService flag; System.Text.Json reads
/// and writes StartTime and EndTime under the attribute names, not the property names.
/// </summary>
public sealed record CheckpointHostPauseView(
    [property: JsonPropertyName("startHour_unixtime")]
    long StartTime,
    [property: JsonPropertyName("endHour_unixtime")]
    long EndTime,
    long? ServiceId,
    long? BreakPositionId,
    bool? CanChangeService);

public sealed record CheckpointHostPause(
    [property: JsonPropertyName("startHour_unixtime")]
    long StartTime,
    [property: JsonPropertyName("endHour_unixtime")]
    long EndTime,
    long? ServiceId,
    long? BreakPositionId);
