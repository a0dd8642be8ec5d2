/*
 * Turns a failed HTTP response into an exception that carries the server's AgentApiError, or a
 * built HttpRequest error when the body can't be read as one; a success status yields null.
 */
using System;
using System.Text.Json;

namespace Peldevio.Agent.Api.Errors;

public sealed class AgentApiException : Exception
{
	public AgentApiException(AgentApiError error) : base(error.Message) => Error = error;

	public AgentApiError Error { get; }

	public static async ValueTask<Exception?> FromResponseAsync(HttpResponseMessage response)
	{
		if (response.IsSuccessStatusCode)
		{
			return null;
		}

		AgentApiError? error = null;
		try
		{
			// Malformed JSON is swallowed by the catch below, and a literal null body also leaves
			// error null.
			error = JsonSerializer.Deserialize<AgentApiError>(await response.Content.ReadAsStringAsync(), JsonSerializerOptions.Web);
		}
		catch (JsonException)
		{
		}

		// For example, an HTML 502 page becomes "The agent API answered 502 (BadGateway)."
		return new AgentApiException(error ?? new AgentApiError
		{
			Type = AgentApiErrorTypes.HttpRequest,
			Message = $"The agent API answered {(int)response.StatusCode} ({response.StatusCode})."
		});
	}
}
