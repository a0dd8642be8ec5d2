/*
 * Body of the checkpointHost PUT call: the three enum fields go out as integers through
 * CheckpointHostEnumConverter, and the start and closing times travel under "_unixtime" property
 * names.
 */
using System.Text.Json.Serialization;
using Peldevio.Agent.Api.Converters;

namespace Peldevio.Agent.Api.Requests;

public sealed class CheckpointHostUpdateRequestDto
{
		/// <summary>
		/// Callers must set the required members in the initializer, or the code does not compile.
		/// </summary>
		public required long CheckpointId { get; init; }

		[JsonConverter(typeof(CheckpointHostEnumConverter<CheckpointHostAction>))]
		public required CheckpointHostAction StateAction { get; init; }

		public string? HostName { get; init; }

		public long? HostOperatorId { get; init; }

		[JsonConverter(typeof(CheckpointHostEnumConverter<CheckpointScheduleMode>))]
		public required CheckpointScheduleMode WorkScheduleMode { get; init; }

		public required bool StaffScheduleEnabled { get; init; }

		[JsonPropertyName("startTime_unixtime")]
		public long? StartTime { get; init; }

		[JsonPropertyName("closingTime_unixtime")]
		public long? ClosingTime { get; init; }

		public required bool ServiceWithPause { get; init; }

		public required bool IsAnyHourOpened { get; init; }

		public required bool IsWeekend { get; init; }

		/// <summary>
		/// The array must be set, and it is an empty array when no service is enabled.
		/// </summary>
		public required long[] EnabledServiceIds { get; init; }

		public required CheckpointHostPause[] Pauses { get; init; }

		public string? Reason { get; init; }
}
