using System;

namespace Peldevio.Agent.Api.Errors;

public sealed class AgentApiException : Exception
{
	public AgentApiError Error { get; }
}
