/*
 * Error body of the agent API, read from failed responses; AdditionalData starts empty when the
 * body omits it.
 */
using System.Collections.Generic;

namespace Peldevio.Agent.Api.Errors;

public sealed class AgentApiError
{
	public required string Type { get; init; }

	public required string Message { get; init; }

	public Dictionary<string, object?> AdditionalData { get; init; } = new Dictionary<string, object?>();
}
