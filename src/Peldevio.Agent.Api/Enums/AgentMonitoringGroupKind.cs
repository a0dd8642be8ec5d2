/*
 * Group kinds that JSON carries as member names such as "InService", not as integers.
 */
using System.Text.Json.Serialization;

namespace Peldevio.Agent.Api.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<AgentMonitoringGroupKind>))]
public enum AgentMonitoringGroupKind
{
	Unknown,
	InService,
	Called,
	Suggested,
	Waiting
}
