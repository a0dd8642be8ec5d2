/*
 * Refit generates the HTTP client from this interface: each [Body] argument goes out as JSON, and
 * checkpointId, which is not in the route, becomes a query parameter.
 */
using System.Threading.Tasks;
using Peldevio.Agent.Api.Requests;
using Peldevio.Agent.Api.Responses;
using Refit;

namespace Peldevio.Agent.Api;

/// <summary>
/// A bare Bearer scheme makes Refit ask RefitSettings' AuthorizationHeaderValueGetter for the token
/// on each call.
/// </summary>
[Headers("Authorization: Bearer")]
public interface IBackofficeAgentController
{
		[Post("/api/v1/agent/changePositionState")]
		public Task<ChangePositionStateResponseDto> ChangePositionStateAsync(
			[Body] ChangePositionStateDto changePositionStateDto
		);

		[Post("/api/v1/agent/pause")]
		public Task PauseServiceAsync(
			[Body] PauseServiceDto pauseServiceDto
		);

		[Get("/api/v1/agent/checkpointHost")]
		public Task<CheckpointHostResponseDto> GetCheckpointHostAsync(long checkpointId);

		[Put("/api/v1/agent/checkpointHost")]
		public Task UpdateCheckpointHostAsync([Body] CheckpointHostUpdateRequestDto request);
}
