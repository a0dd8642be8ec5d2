/*
 * Checkpoint runtime states serialized by member name, so renaming a member changes the JSON text.
 */
using System.Text.Json.Serialization;

namespace Peldevio.Agent.Api.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<CheckpointRuntimeState>))]
public enum CheckpointRuntimeState
{
	Started,
	Pause,
	Finishing,
	Finished,
	WaitingForCallPosition,
	CalledPosition,
	InServicePosition
}
