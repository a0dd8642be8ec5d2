/*
 * Position states that JSON carries as member names such as "CalledNotVisited", not as integers.
 */
using System.Text.Json.Serialization;

namespace Peldevio.Agent.Api.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<AgentMonitoringPositionState>))]
public enum AgentMonitoringPositionState
{
	Unknown,
	InService,
	Called,
	Moving,
	Near,
	Waiting,
	CalledNotVisited,
	AbsentAfterCall,
	OverdueNoRecall
}
