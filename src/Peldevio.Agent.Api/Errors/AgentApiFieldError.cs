/*
 * Pairs a field name with the message about it.
 */
namespace Peldevio.Agent.Api.Errors;

public sealed record AgentApiFieldError(
		string Field,
		string Message
);
